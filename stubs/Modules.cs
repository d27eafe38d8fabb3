// Stand-ins for the client's other modules that the panels open by name: whole work areas
// that are not part of this panel. Each one only shows the name it is registered under.
using System;
using System.Drawing;
using System.Windows.Forms;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;

namespace PELDEBEX.Client.StandInModules
{
    public class StandInModule : BaseUserControl
    {
        public StandInModule()
        {
            string name = ((ModuleAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ModuleAttribute))).Name;
            Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = name });
        }
    }

    [Module("Email.LogPanel.Modules.ctrlEmailLog")]
    public class ctrlEmailLog : StandInModule { }

    [Module("Fax.LogPanel.Modules.ctrlFaxLog")]
    public class ctrlFaxLog : StandInModule { }

    [Module("Recording.LogPanel.Modules.ctrlRecordingLog")]
    public class ctrlRecordingLog : StandInModule { }

    [Module("Scan.LogPanel.Modules.ctrlScanFileLog")]
    public class ctrlScanFileLog : StandInModule { }

    [Module("Phone.LogPanel.Modules.ctrlPhoneLineLog")]
    public class ctrlPhoneLineLog : StandInModule { }

    [Module("Calendar.LogPanel.Modules.ctrlCalendarLog")]
    public class ctrlCalendarLog : StandInModule { }

    [Module("Note.LogPanel.Modules.ctrlNoteLog")]
    public class ctrlNoteLog : StandInModule { }

    [Module("Task.Module.LogPanel")]
    public class TaskLogPanel : StandInModule { }

    [Module("Opportunity.Module.LogPanel")]
    public class OpportunityLogPanel : StandInModule { }

    [Module("Opportunity.Module.SalesLogPanel")]
    public class OpportunitySalesLogPanel : StandInModule { }

    [Module("Main.EmailPanel.Modules.CtrlEmailPanel")]
    public class CtrlEmailPanel : StandInModule { }

    [Module("Main.GatheringPanel.Modules.CtrlGatheringPanel")]
    public class CtrlGatheringPanel : StandInModule { }

    [Module("Main.RosterPanel.Modules.CtrlRosterPanel")]
    public class CtrlRosterPanel : StandInModule { }

    [Module("Main.InvoicePanel.Modules.CtrlInvoicePanel")]
    public class CtrlInvoicePanel : StandInModule { }

    [Module("Main.WaybillPanel.Modules.CtrlWaybillPanel")]
    public class CtrlWaybillPanel : StandInModule { }

    [Module("Main.TicketPanel.Modules.CtrlTicketPanel")]
    public class CtrlTicketPanel : StandInModule { }

    [Module("Main.ScanPanel.Modules.CtrlScanPanel")]
    public class CtrlScanPanel : StandInModule { }

    [Module("Main.AppointmentPanel.Modules.CtrlAppointmentPanel")]
    public class CtrlAppointmentPanel : StandInModule { }

    [Module("Main.CallPanel.Modules.CtrlCallPanel")]
    public class CtrlCallPanel : StandInModule { }

    [Module("Main.NotePanel.Modules.CtrlNotePanel")]
    public class CtrlNotePanel : StandInModule { }

    [Module("Main.TaskPanel.Modules.CtrlTaskPanel")]
    public class CtrlTaskPanel : StandInModule { }

    [Module("Main.OpportunityPanel.Modules.CtrlOpportunityPanel")]
    public class CtrlOpportunityPanel : StandInModule { }

    [Module("Main.SavedSearchPanel.Modules.CtrlSavedSearchPanel")]
    public class CtrlSavedSearchPanel : StandInModule { }

    [Module("Main.SMSPanel.Modules.CtrlSMSPanel")]
    public class CtrlSMSPanel : StandInModule { }
}
