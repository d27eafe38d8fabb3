// Stand-in for the server cluster, which cannot be had here: its item types, its licence
// features and its licence answer, which always refuses.
namespace PELDEBEX.ServerCluster.License
{
    public enum ClientFeatureType
    {
        Email_list, Calendar_list, Notes, Unified_telephony, Telephony, Fax, Imaging, Imaging_Client, Email,
        ProductModule, General, Orders, Waybill, Ticket, Appointment, Note, Phone, Scanner
    }

    public static class LicenseServer
    {
        /// <summary>
        /// No licence server answers here, so no feature is licensed.
        /// </summary>
        public static bool IsLicensed(ClientFeatureType feature)
        {
            return false;
        }
    }
}

namespace PELDEBEX.ServerCluster.Common
{
    public enum ItemType
    {
        Email, Fax, Recording, ScanFile, PhoneCall, Calendar, Note, Task, Opportunity, Sales, Scan, Call,
        Appointment, SavedSearch, SMS, Waybill, Ticket, Invoice, Roster, Gathering, Product
    }
}
