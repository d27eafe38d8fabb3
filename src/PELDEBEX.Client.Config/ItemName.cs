/*
 * Gives the current language's plural label for each item type by looking its key up in
 * LanguageService. Each property is expression-bodied, so every read calls GetString again: after
 * ChangeLanguage the next read already returns the new wording.
 */
using PELDEBEX.Client.Language;

namespace PELDEBEX.Client.Config
{
    /// <summary>
    /// The plural names of the item types in the current language.
    /// </summary>
    public static class ItemName
    {
        /// <summary>
        /// GetString indexes the loaded dictionary directly, so a key missing from the current
        /// language file throws KeyNotFoundException on read rather than returning null.
        /// </summary>
        public static string EmailPlural => LanguageService.GetString("Common.Entity.EmailPlural");
        public static string RosterPlural => LanguageService.GetString("Common.Entity.RosterPlural");
        public static string GatheringPlural => LanguageService.GetString("Common.Entity.GatheringPlural");
        public static string InvoicePlural => LanguageService.GetString("Common.Entity.InvoicePlural");
        public static string WaybillPlural => LanguageService.GetString("Common.Entity.WaybillPlural");
        public static string TicketPlural => LanguageService.GetString("Common.Entity.TicketPlural");
        public static string AppointmentPlural => LanguageService.GetString("Common.Entity.AppointmentPlural");
        public static string NotePlural => LanguageService.GetString("Common.Entity.NotePlural");
        public static string TaskPlural => LanguageService.GetString("Common.Entity.TaskPlural");
        public static string OpportunityPlural => LanguageService.GetString("Common.Entity.OpportunityPlural");
        public static string SavedSearchPlural => LanguageService.GetString("Common.Entity.SavedSearchPlural");
        public static string SMSPlural => LanguageService.GetString("Common.Entity.SMSPlural");
        public static string CallPlural => LanguageService.GetString("Common.Entity.CallPlural");
        public static string ScanPlural => LanguageService.GetString("Common.Entity.ScanPlural");
    }
}
