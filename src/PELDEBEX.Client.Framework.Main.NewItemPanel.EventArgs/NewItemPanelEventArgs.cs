using PELDEBEX.ServerCluster.Common;

namespace PELDEBEX.Client.Framework.Main.NewItemPanel.EventArgs
{
    /// <summary>
    /// Which tab page the panel shows.
    /// </summary>
    public class TabPageSelectedArgs : System.EventArgs
    {
        public TabPageSelectedArgs(TabPage tabPage)
        {
            TabPage = tabPage;
        }

        public TabPage TabPage { get; }
    }

    /// <summary>
    /// Which item type the panel shows, for the rest of the client.
    /// </summary>
    public class NewItemPanelTabPageChangedEventArgs : System.EventArgs
    {
        public NewItemPanelTabPageChangedEventArgs(ItemType itemType)
        {
            ItemType = itemType;
        }

        public ItemType ItemType { get; }
    }

    /// <summary>
    /// Pending counts of one item type: known and unknown incoming, or a single count.
    /// </summary>
    public class SetItemCountArgs : System.EventArgs
    {
        public ItemType ItemType { get; set; }
        public int IncomingKnown { get; set; }
        public int IncomingUnknown { get; set; }
        public int Count { get; set; }
    }

    /// <summary>
    /// Show every tab header, or hide them and show the page of Type alone.
    /// </summary>
    public class ShowTabPageArgs : System.EventArgs
    {
        public bool IfShowAll { get; set; }
        public ItemType Type { get; set; }
    }
}
