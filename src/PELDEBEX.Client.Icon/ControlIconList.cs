/*
 * Holds one shared ImageList of blank 16×16 bitmaps, with one image for each named icon index.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PELDEBEX.Client.Icon
{
    /// <summary>
    /// The client's control icons, by index into ImageList. The images are blank placeholders.
    /// </summary>
    public static class ControlIconList
    {
        /// <summary>
        /// Each constant is a position in ImageList.
        /// </summary>
        public const int Email = 0, Calendar = 1, Note = 2, Task = 3, Opportunity = 4, Sales = 5, PhoneCall = 6, Recording = 7, Fax = 8,
            Scan = 9, Roster = 10, Gathering = 11, Invoice = 12, PurchaseOrder = 13, Waybill = 14, Ticket = 15, SearchAdvanced = 16, SMS = 17;

        public static readonly ImageList ImageList = CreateImageList();

        private static ImageList CreateImageList()
        {
            ImageList imageList = new ImageList();
            // Runs from 0 through SMS inclusive, so it adds 18 images. A constant added above SMS
            // needs this bound moved too.
            for (int index = 0; index <= SMS; index++)
                imageList.Images.Add(new Bitmap(16, 16));
            return imageList;
        }
    }
}
