/*
 * Exposes three settings editable in the web part pane (a theme picked from a fixed list, plus
 * comma-separated feed URLs and header names) and hands them to the browser through hidden fields.
 * OnInit builds the child controls first, and every Load then copies the current settings into
 * those fields.
 */
using System;
using System.Security.Permissions;
using System.Security.Policy;
using System.Security;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


namespace RSS_Viewer_for_Lists.RSS_viewer
{
    [ToolboxItemAttribute(false)]
    public partial class RSS_viewer : WebPart
    {
        public static String RSSValue;
        public static String RSSHeadersString;
        /// <summary>
        /// Fire writes the member name verbatim as the theme value, so renaming a member changes
        /// the string the page receives.
        /// </summary>
        public enum EnumProperties { cupertino, overcast, redmond, humanity, smoothness, blitzer, eggplant, flick, start, sunny };

        /// <summary>
        /// With no stored setting this holds the zero member, cupertino.
        /// </summary>
        private EnumProperties _eProperties;

        [System.ComponentModel.Category("Mellerio Settings")]
        [WebBrowsable(true),
        WebDisplayName("Theme"),
        WebDescription("Select a theme"),
        Personalizable]
        public EnumProperties eProperties
        {
            get
            {
                return this._eProperties;
            }
            set
            {
                this._eProperties = value;
            }
        }


        private string rssUrls;
        /// <summary>
        /// Shared scope keeps one value for every user, unlike the theme, which takes the
        /// attribute's default per-user scope.
        /// </summary>
        [WebBrowsable(true), Personalizable(PersonalizationScope.Shared), WebDescription("Enter RSS URLs separated by commas")]
        [Category("Mellerio Settings"), WebDisplayName("Enter RSS URLs")]
        public string _RSSUrls
        {
            get { return rssUrls; }
            set { rssUrls = value; }
        }

        private string rssHeaders;
        [WebBrowsable(true), Personalizable(PersonalizationScope.Shared), WebDescription("Enter RSS Headers separated by commas")]
        [Category("Mellerio Settings"), WebDisplayName("Enter RSS Header Names")]
        public string _RSSHeaders
        {
            get { return rssHeaders; }
            set { rssHeaders = value; }
        }

        public RSS_viewer()
        {

        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Must follow base.OnInit and precede Load, because Fire needs the hidden fields that
            // InitializeControl creates.
            InitializeControl();
        }

     

        /// <summary>
        /// Settings map one-to-one to hidden fields; the theme becomes its enum name, for example
        /// "redmond".
        /// </summary>
        public void Fire()
        {
            RSSURLsHidden.Value = _RSSUrls;
            RSSHeadersHidden.Value = _RSSHeaders;
            Theme.Value = eProperties.ToString();
        }

        /// <summary>
        /// Runs only because InitializeControl adds it to the Load event.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            // Filled on every load, postbacks included, so settings changed in the edit pane reach
            // the page.
            Fire();
        }


        protected void FireEvent_Click(object sender, EventArgs e)
        {

        }
    }
}
