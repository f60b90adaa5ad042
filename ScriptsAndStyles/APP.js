// Turns the RSS viewer web part's hidden fields into jQuery UI tabs, one a feed, in the chosen theme.
$(function () {
    var urls = $('#RSSURLsHidden').val(), names = $('#RSSHeadersHidden').val().split(','),
        viewer = $('#RSSViewer'), tabs = viewer.children('ul.tabs');
    $('link[href*="/themes/redmond/"]').attr('href', function (i, href) {
        return href.replace('/themes/redmond/', '/themes/' + $('#Theme').val() + '/');
    });
    var requests = $.map(urls ? urls.split(',') : [], function (url, i) {
        var panel = $('<div>', { id: 'RSSFeed' + i }).appendTo(viewer);
        $('<li>').append($('<a>', { href: '#RSSFeed' + i, text: names[i] || url })).appendTo(tabs);
        return $.ajax({ url: url, dataType: 'xml' }).then(function (xml) {
            var list = $('<ul class="items">').appendTo(panel);
            $(xml).find('item').each(function () {
                var item = $(this);
                $('<li>').append(
                    $('<a>', { href: item.children('link').text(), text: item.children('title').text() }),
                    $('<span class="date">').text(item.children('pubDate').text()),
                    $('<p>').text(item.children('description').text())).appendTo(list);
            });
        }, function () {
            panel.text('This feed could not be loaded.');
            return $.Deferred().resolve();
        });
    });
    $.when.apply($, requests).always(function () {
        viewer.tabs();
        $('#LoadingDiv').hide();
        $('#RSSFeedsMain').show();
    });
});
