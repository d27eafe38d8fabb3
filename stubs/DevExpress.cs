// Stand-in for DevExpress's tab control (DevExpress is not served by NuGet): the members that
// the panels call, built on System.Windows.Forms. Each page has a header on the side that
// HeaderLocation names, with the page's image and tooltip; only the selected page shows.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.Utils
{
    /// <summary>
    /// DevExpress's DefaultBoolean also has a Default member; this stub has only True and False.
    /// </summary>
    public enum DefaultBoolean { True, False }
}

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// DevExpress's BorderStyles has several more members; this stub has only NoBorder.
    /// </summary>
    public enum BorderStyles { NoBorder }
}

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top = DockStyle.Top, Bottom = DockStyle.Bottom, Left = DockStyle.Left, Right = DockStyle.Right }

    /// <summary>
    /// Carries no Page or PrevPage here, unlike DevExpress's arguments, so a handler has to read
    /// SelectedTabPage from the sender.
    /// </summary>
    public class TabPageChangedEventArgs : EventArgs
    {
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class XtraTabPage : Panel
    {
        internal readonly Label Header = new Label { Size = new Size(28, 28), BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
        internal ToolTip HeaderToolTip;
        private string m_tooltip;

        public XtraTabPage()
        {
            Dock = DockStyle.Fill;
            Visible = false;
        }

        public int ImageIndex { get; set; }

        public string Tooltip
        {
            get { return m_tooltip; }
            set
            {
                m_tooltip = value;
                HeaderToolTip?.SetToolTip(Header, value);
            }
        }
    }

    public class XtraTabPageCollection : Collection<XtraTabPage>
    {
        private readonly XtraTabControl m_owner;

        internal XtraTabPageCollection(XtraTabControl owner)
        {
            m_owner = owner;
        }

        protected override void InsertItem(int index, XtraTabPage page)
        {
            base.InsertItem(index, page);
            m_owner.AddPage(page);
        }
    }

    public class XtraTabControl : Control, ISupportInitialize
    {
        private readonly FlowLayoutPanel m_headers = new FlowLayoutPanel { Width = 34, Height = 34 };
        private readonly ToolTip m_toolTip = new ToolTip();
        private TabHeaderLocation m_headerLocation;
        private DefaultBoolean m_showTabHeader = DefaultBoolean.True;
        private XtraTabPage m_selectedTabPage;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
            HeaderLocation = TabHeaderLocation.Top;
            Controls.Add(m_headers);
        }

        public event TabPageChangedEventHandler SelectedPageChanged;

        public XtraTabPageCollection TabPages { get; }
        public ImageList Images { get; set; }
        /// <summary>
        /// In this stub these four are only stored and change nothing on screen, while DevExpress
        /// applies them to the borders and the header layout.
        /// </summary>
        public BorderStyles BorderStyle { get; set; }
        public BorderStyles BorderStylePage { get; set; }
        public DefaultBoolean HeaderAutoFill { get; set; }
        public DefaultBoolean MultiLine { get; set; }

        public TabHeaderLocation HeaderLocation
        {
            get { return m_headerLocation; }
            set
            {
                m_headerLocation = value;
                m_headers.Dock = (DockStyle)value;
                m_headers.FlowDirection = value == TabHeaderLocation.Left || value == TabHeaderLocation.Right ? FlowDirection.TopDown : FlowDirection.LeftToRight;
            }
        }

        public DefaultBoolean ShowTabHeader
        {
            get { return m_showTabHeader; }
            set
            {
                m_showTabHeader = value;
                m_headers.Visible = value == DefaultBoolean.True;
            }
        }

        /// <summary>
        /// The page shown, or null for none. A page that is not in TabPages is not selected.
        /// </summary>
        public XtraTabPage SelectedTabPage
        {
            get { return m_selectedTabPage; }
            set
            {
                if (value == m_selectedTabPage || (value != null && !TabPages.Contains(value)))
                    return;
                m_selectedTabPage = value;
                foreach (XtraTabPage page in TabPages)
                {
                    page.Visible = page == value;
                    page.Header.BackColor = page == value ? SystemColors.Highlight : SystemColors.Control;
                }
                SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs());
            }
        }

        public int SelectedTabPageIndex
        {
            get { return TabPages.IndexOf(m_selectedTabPage); }
            set { SelectedTabPage = TabPages[value]; }
        }

        internal void AddPage(XtraTabPage page)
        {
            page.Header.Image = Images?.Images[page.ImageIndex];
            page.Header.Click += delegate { SelectedTabPage = page; };
            page.HeaderToolTip = m_toolTip;
            m_toolTip.SetToolTip(page.Header, page.Tooltip);
            m_headers.Controls.Add(page.Header);
            Controls.Add(page);
            page.BringToFront();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
