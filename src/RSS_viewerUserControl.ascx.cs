/*
 * Builds the web part's child controls in code. It adds a fixed block of markup that loads jQuery,
 * jQuery UI and local script and style files and holds an empty tab list, then three hidden fields
 * with static client IDs. InitializeControl adds these in order and then subscribes Page_Load,
 * which fills the fields. The implicit conversion and the Eval helpers let the part stand in where
 * a TemplateControl or a data-binding expression is expected.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Web;

namespace RSS_Viewer_for_Lists.RSS_viewer
{
    public partial class RSS_viewer
    {
        protected HiddenField RSSURLsHidden;
        protected HiddenField RSSHeadersHidden;
        protected HiddenField Theme;

        /// <summary>
        /// The tab list is empty and the feed area starts hidden while the loading text shows; no
        /// server code here fills or reveals them.
        /// </summary>
        private const string Markup =
            "\r\n\r\n<script src=\"https://ajax.googleapis.com/ajax/libs/jquery/2.1.4/jquery.min.js\"></script>\r\n" +
            "<script src=\"https://ajax.googleapis.com/ajax/libs/jqueryui/1.11.4/jquery-ui.min.js\"></script>\r\n" +
            "<link rel=\"stylesheet\" href=\"https://ajax.googleapis.com/ajax/libs/jqueryui/1.11.4/themes/redmond/jquery-ui.css\"/>\r\n\r\n" +
            "<link href=\"/ScriptsAndStyles/APP.css\" rel=\"stylesheet\" />\r\n" +
            "<script src=\"/ScriptsAndStyles/APP.js\"></script>\r\n" +
            "<div id=\"LoadingDiv\">Loading ...<img src=\"/ScriptsAndStyles/loading.gif\" /></div>\r\n" +
            "<div id=\"RSSFeedsMain\" style=\"display:none;\">\r\n" +
            "            <div id=\"RSSViewer\">           \r\n\r\n" +
            "                <ul class=\"tabs\">\r\n\r\n" +
            "                </ul> \r\n" +
            "             </div>\r\n" +
            "        </div>\r\n";

        /// <summary>
        /// A null part converts to null instead of throwing.
        /// </summary>
        public static implicit operator TemplateControl(RSS_viewer target)
        {
            return target == null ? null : target.TemplateControl;
        }

        private static HiddenField CreateHiddenField(string id)
        {
            HiddenField field = new HiddenField();
            field.ID = id;
            // A static mode keeps the rendered id equal to the ID, for example "RSSURLsHidden",
            // with no naming-container prefix, so page script can look it up by that fixed id.
            field.ClientIDMode = ClientIDMode.Static;
            return field;
        }

        private void BuildControlTree(RSS_viewer control)
        {
            IParserAccessor parser = control;
            // Sub-objects render in the order they are added, so the markup comes out before the
            // three fields.
            parser.AddParsedSubObject(new LiteralControl(Markup));

            // The field is stored in the member before it is added, so Fire can set its value
            // later.
            RSSURLsHidden = CreateHiddenField("RSSURLsHidden");
            parser.AddParsedSubObject(RSSURLsHidden);
            parser.AddParsedSubObject(new LiteralControl("\r\n"));

            RSSHeadersHidden = CreateHiddenField("RSSHeadersHidden");
            parser.AddParsedSubObject(RSSHeadersHidden);
            parser.AddParsedSubObject(new LiteralControl("\r\n"));

            Theme = CreateHiddenField("Theme");
            parser.AddParsedSubObject(Theme);
            parser.AddParsedSubObject(new LiteralControl("\r\n"));
        }

        private void InitializeControl()
        {
            BuildControlTree(this);
            // Load is subscribed only after the tree exists, so Page_Load always finds the fields.
            this.Load += new EventHandler(Page_Load);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual object Eval(string expression)
        {
            // Page.GetDataItem throws when no data-binding context is active, so this works only
            // inside a binding expression.
            return DataBinder.Eval(this.Page.GetDataItem(), expression);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual string Eval(string expression, string format)
        {
            return DataBinder.Eval(this.Page.GetDataItem(), expression, format);
        }
    }
}
