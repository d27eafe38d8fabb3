namespace PELDEBEX.Client.Framework.Main.NewItemPanel
{
    /// <summary>
    /// The work areas of the new item panel.
    /// </summary>
    public enum TabPage
    {
        Email, Fax, Recording, Scan, Phone, Calendar, Notes, Task, Opportunity, Sales,
        Gathering, Customer, Invoice, Waybill, Ticket, Product, Call, Appointment, Note, SavedSearch, SMS
    }
}
