<%-- Stand-in for the SharePoint page that hosts the web part: the query string stands in for the
     settings of the editor pane, and the placeholder for the zone that renders the part's contents. --%>
<%@ Page Language="C#" %>
<%@ Import Namespace="RSS_Viewer_for_Lists.RSS_viewer" %>
<script runat="server">
    void Page_Init(object sender, EventArgs e)
    {
        RSS_viewer part = new RSS_viewer();
        if (Request.QueryString["urls"] != null) part._RSSUrls = Request.QueryString["urls"];
        if (Request.QueryString["headers"] != null) part._RSSHeaders = Request.QueryString["headers"];
        if (Request.QueryString["theme"] != null)
            part.eProperties = (RSS_viewer.EnumProperties)Enum.Parse(typeof(RSS_viewer.EnumProperties), Request.QueryString["theme"]);
        Zone.Controls.Add(part);
        Zone.SetRenderMethodDelegate((writer, zone) =>
        {
            foreach (Control child in ((Control)part).Controls) child.RenderControl(writer);
        });
    }
</script>
<!DOCTYPE html>
<html>
<head><title>RSS viewer</title></head>
<body><form runat="server"><asp:PlaceHolder ID="Zone" runat="server" /></form></body>
</html>
