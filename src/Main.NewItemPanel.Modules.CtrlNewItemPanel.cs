/*
 * Hosts a tab strip with headers on the right, one tab per kind of work item, and creates tabs
 * only for features that are enabled. The constructor builds the tabs, hooks the load, tab-change
 * and language events, and registers three message handlers. The first time a tab is selected, its
 * panel module is created and placed in the tab. On every selection the module is focused and two
 * events naming the tab are raised. Messages can set count tooltips on tabs, ask which tab is
 * selected, or select one tab and hide the headers. The last counts for each item type are kept
 * and replayed when the UI language changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Main.NewItemPanel;
using PELDEBEX.Client.Framework.Main.NewItemPanel.EventArgs;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.BaseTabControl;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Common;
using TabPage = PELDEBEX.Client.Framework.Main.NewItemPanel.TabPage;

namespace PELDEBEX.Client.Main.NewItemPanel {
    /// <summary>
    /// The module name string has the same dotted form as the panel keys looked up in
    /// ModuleInfoCollection further down.
    /// </summary>
    [Module("Main.NewItemPanel.Modules.CtrlNewItemPanel")]
    public sealed class CtrlNewItemPanel : BaseUserControl {
        /// <summary>
        /// Panel module instances placed inside the tabs, one per item type. Each stays null until
        /// its tab is selected while the module registry reports no instance for it.
        /// </summary>
        private IModule m_iEmailModule;
        private IModule m_iCallModule;
        private IModule m_iScanModule;
        private IModule m_iRosterModule;
        private IModule m_iGatheringModule;
        private IModule m_iInvoiceModule;
        private IModule m_iTicketModule;
        private IModule m_iWaybillModule;
        private IModule m_iNoteModule;
        private IModule m_iAppointmentModule;
        private IModule m_iTaskModule;
        private IModule m_iOpportunityModule;
        private IModule m_iSavedSearchModule;
        private IModule m_iSMSModule;
        /// <summary>
        /// Tab pages. A page whose feature check fails in SetupUi is never created, so its field
        /// stays null.
        /// </summary>
        private XtraTabPage m_tabEmail;
        private XtraTabPage m_tabGathering;
        private XtraTabPage m_tabRoster;
        private XtraTabPage m_tabInvoice;
        private XtraTabPage m_tabWaybill;
        private XtraTabPage m_tabTicket;
        private XtraTabPage m_tabProduct;
        private XtraTabPage m_tabNote;
        private XtraTabPage m_tabTask;
        private XtraTabPage m_tabOpportunity;
        private XtraTabPage m_tabScan;
        private XtraTabPage m_tabAppointment;
        private XtraTabPage m_tabCall;
        private XtraTabPage m_tabSavedSearch;
        private XtraTabPage m_tabSMS;
        /// <summary>
        /// Holds the last count message received for each item type, keyed by ItemType, so a newer
        /// message replaces the older one. UpdateItemNumbers replays these values to rebuild
        /// tooltips after a language change.
        /// </summary>
        private readonly Dictionary<ItemType, SetItemCountArgs> m_dicItemNumber;

        /// <summary>
        /// The steps run in this order: designer setup creates the tab control, SetupUi fills it,
        /// event hooks follow, and message handlers are registered last.
        /// </summary>
        public CtrlNewItemPanel() {
            // The dictionary must exist before SetupUi, because SetupUi ends by calling
            // ChangeUILanguage, which iterates it.
            m_dicItemNumber = new Dictionary<ItemType, SetItemCountArgs>();
            // Creates m_tclMain, which SetupUi fills, so this call has to come first.
            InitializeComponent();

            SetupUi();

            // Events are hooked only after SetupUi. The SelectedTabPage assignment inside SetupUi
            // therefore runs before TabPage_SelectedPageChanged is attached, and it creates no
            // module.
            AttachEventHandlers();

            RegisterHandlers();
        }

        /// <summary>
        /// Adds one page per enabled feature, in the order of the checks below, which is the order
        /// the headers appear in. Layout is suspended so the additions are laid out together at the
        /// end.
        /// </summary>
        private void SetupUi() {
            SuspendLayout();
            // Each page's ImageIndex below refers to an entry of this shared image list.
            m_tclMain.Images = ControlIconList.ImageList;

            if(Global.Global.IsEnabled(ClientFeatureType.Email)) {
                m_tabEmail = new XtraTabPage {
                    Name = "Email",
                    ImageIndex = ControlIconList.Email,
                    Tooltip = ItemName.EmailPlural
                };
                m_tclMain.TabPages.Add(m_tabEmail);
            }

            // The Roster tab needs the ProductModule feature.
            if(Global.Global.IsEnabled(ClientFeatureType.ProductModule)) {
                m_tabRoster = new XtraTabPage {
                    Name = "Roster",
                    ImageIndex = ControlIconList.Roster,
                    Tooltip = ItemName.RosterPlural
                };
                m_tclMain.TabPages.Add(m_tabRoster);

                // The Gathering tab needs both the ProductModule and the General feature. With
                // ProductModule off, it is not created even when General is on.
                if(Global.Global.IsEnabled(ClientFeatureType.General)) {
                    m_tabGathering = new XtraTabPage {
                        Name = "Gathering",
                        ImageIndex = ControlIconList.Gathering,
                        Tooltip = ItemName.GatheringPlural
                    };
                    m_tclMain.TabPages.Add(m_tabGathering);
                }
            }

            // The Orders feature creates both m_tabInvoice and m_tabProduct. GetSelectedPage and
            // ShowTabPageMessageReceived refer to m_tabProduct.
            if(Global.Global.IsEnabled(ClientFeatureType.Orders)) {
                m_tabInvoice = new XtraTabPage {
                    Name = "Invoice",
                    ImageIndex = ControlIconList.Invoice,
                    Tooltip = ItemName.InvoicePlural
                };
                m_tclMain.TabPages.Add(m_tabInvoice);

                m_tabProduct = new XtraTabPage {
                    Name = "Product",
                    ImageIndex = ControlIconList.PurchaseOrder
                };
            }

            if(Global.Global.IsEnabled(ClientFeatureType.Waybill)) {
                m_tabWaybill = new XtraTabPage {
                    Name = "Waybill",
                    ImageIndex = ControlIconList.Waybill,
                    Tooltip = ItemName.WaybillPlural
                };
                m_tclMain.TabPages.Add(m_tabWaybill);
            }

            if(Global.Global.IsEnabled(ClientFeatureType.Ticket)) {
                m_tabTicket = new XtraTabPage {
                    Name = "Ticket",
                    ImageIndex = ControlIconList.Ticket,
                    Tooltip = ItemName.TicketPlural
                };
                m_tclMain.TabPages.Add(m_tabTicket);
            }

            if(Global.Global.IsEnabled(ClientFeatureType.Appointment)) {
                m_tabAppointment = new XtraTabPage {
                    Name = "Appointment",
                    ImageIndex = ControlIconList.Calendar,
                    Tooltip = ItemName.AppointmentPlural
                };
                m_tclMain.TabPages.Add(m_tabAppointment);
            }

            if(Global.Global.IsEnabled(ClientFeatureType.Note)) {
                m_tabNote = new XtraTabPage {
                    Name = "Note",
                    ImageIndex = ControlIconList.Note,
                    Tooltip = ItemName.NotePlural
                };
                m_tclMain.TabPages.Add(m_tabNote);
            }

            // Task, Opportunity, SavedSearch and SMS pages are added with no feature check, so
            // their fields are never null after SetupUi.
            m_tabTask = new XtraTabPage {
                Name = "Task",
                ImageIndex = ControlIconList.Task,
                Tooltip = ItemName.TaskPlural
            };
            m_tclMain.TabPages.Add(m_tabTask);

            m_tabOpportunity = new XtraTabPage {
                Name = "Opportunity",
                ImageIndex = ControlIconList.Opportunity,
                Tooltip = ItemName.OpportunityPlural
            };
            m_tclMain.TabPages.Add(m_tabOpportunity);

            m_tabSavedSearch = new XtraTabPage {
                Name = "SavedSearch",
                ImageIndex = ControlIconList.SearchAdvanced,
                Tooltip = ItemName.SavedSearchPlural
            };
            m_tclMain.TabPages.Add(m_tabSavedSearch);

            m_tabSMS = new XtraTabPage {
                Name = "SMS",
                ImageIndex = ControlIconList.SMS,
                Tooltip = ItemName.SMSPlural
            };
            m_tclMain.TabPages.Add(m_tabSMS);

            // Call and Scan come last, after the four unconditional tabs, each only when its
            // feature is enabled.
            if(Global.Global.IsEnabled(ClientFeatureType.Phone)) {
                m_tabCall = new XtraTabPage {
                    Name = "Call",
                    ImageIndex = ControlIconList.PhoneCall,
                    Tooltip = ItemName.CallPlural
                };
                m_tclMain.TabPages.Add(m_tabCall);
            }

            if(Global.Global.IsEnabled(ClientFeatureType.Scanner)) {
                m_tabScan = new XtraTabPage {
                    Name = "Scan",
                    ImageIndex = ControlIconList.Scan,
                    Tooltip = ItemName.ScanPlural
                };
                m_tclMain.TabPages.Add(m_tabScan);
            }

            // Leaves no page selected. The first module appears only when the user or a show-tab
            // message selects a page.
            m_tclMain.SelectedTabPage = null;
            // The dictionary is still empty here, so this replays no counts and every tooltip
            // keeps the plain text set above.
            ChangeUILanguage();
            // Passing false skips an immediate layout pass; the pending layout is done on the next
            // one.
            ResumeLayout(false);
        }

        /// <summary>
        /// The LanguageService event is reached through the class, not an instance. Subscribing
        /// ties this control to it until Dispose removes the handler.
        /// </summary>
        private void AttachEventHandlers() {
            Load += OnLoad;
            m_tclMain.SelectedPageChanged += TabPage_SelectedPageChanged;
            LanguageService.OnLanguageChanged += OnLanguageChanged;
        }

        /// <summary>
        /// Maps message keys to handlers; a sender must use exactly these strings, including the
        /// spelling "WhatsGetSelectedTapPage". Each handler returns EventArgs as its answer, or
        /// null when it has nothing to give back.
        /// </summary>
        public override void RegisterHandlers() {
            AddSupportedAction("WhatsItemCountChange", SetItemCountMessageReceived);
            AddSupportedAction("WhatsGetSelectedTapPage", GetSelectedPage);
            AddSupportedAction("WhatsNewItemPanelShowTabPage", ShowTabPageMessageReceived);
        }


        /// <summary>
        /// Repeats the selection handling once the control loads. With no page selected, the
        /// handler returns at once. With a page selected, it raises both selection events again and
        /// focuses that page's module, creating the module only if the registry has none yet.
        /// Passing null event args is harmless because the handler never reads them.
        /// </summary>
        private void OnLoad(Object sender, EventArgs e) {
            TabPage_SelectedPageChanged(this, null);
        }

        private EventArgs SetItemCountMessageReceived(String key, Object sender, EventArgs e) {
            // The message must carry a SetItemCountArgs; any other EventArgs type makes this cast
            // throw.
            SetItemCountArgs eArg = (SetItemCountArgs)e;

            SetItemCount(eArg);
            // Stored after the tooltip update, replacing any earlier counts for the same item
            // type, so a later language change rebuilds the tooltip from the latest counts.
            m_dicItemNumber[eArg.ItemType] = eArg;

            return null;
        }

        /// <summary>
        /// Builds the tooltip of the tab for e.ItemType from a label plus counts, and falls back to
        /// the bare label when the counts are zero. Email, Scan, Call and Appointment show the
        /// IncomingKnown/IncomingUnknown pair; the other types show Count. An item type with no
        /// case here, such as Product, leaves every tooltip unchanged.
        /// </summary>
        private void SetItemCount(SetItemCountArgs e) {
            switch(e.ItemType) {
                case ItemType.Email:
                   // Only when both counts are zero is the bare label used. For example,
                   // IncomingKnown 3 and IncomingUnknown 0 give the plural name followed by "
                   // [3/0]".
                   if(e.IncomingKnown==0 && e.IncomingUnknown==0) {
                        m_tabEmail.Tooltip = ItemName.EmailPlural;
                    } else {
                        m_tabEmail.Tooltip = String.Format("{0} [{1}/{2}]", ItemName.EmailPlural, e.IncomingKnown, e.IncomingUnknown);
                    }
                    break;
                case ItemType.Scan:
                    if(e.IncomingKnown==0 && e.IncomingUnknown==0) {
                        // Scan, Call and Appointment take their label from LanguageService at call
                        // time, so calling again after a language change yields the text in the
                        // new language.
                        m_tabScan.Tooltip = LanguageService.GetString("tabPageScanPageToolTipTextScan");
                    } else {
                        m_tabScan.Tooltip = String.Format("{0} [{1}/{2}]", LanguageService.GetString("tabPageScanPageToolTipTextScan"), e.IncomingKnown, e.IncomingUnknown);
                    }
                    break;
                case ItemType.Call:
                    if(e.IncomingKnown==0 && e.IncomingUnknown==0) {
                        m_tabCall.Tooltip = LanguageService.GetString("tabPageScanPageToolTipTextCall");
                    } else {
                        m_tabCall.Tooltip = String.Format("{0} [{1}/{2}]", LanguageService.GetString("tabPageScanPageToolTipTextCall"), e.IncomingKnown, e.IncomingUnknown);
                    }
                    break;
                case ItemType.Appointment:
                    if(e.IncomingKnown==0 && e.IncomingUnknown==0) {
                        m_tabAppointment.Tooltip = LanguageService.GetString("tabPageScanPageToolTipTextAppointment");
                    } else {
                        m_tabAppointment.Tooltip = String.Format("{0} [{1}/{2}]", LanguageService.GetString("tabPageScanPageToolTipTextAppointment"), e.IncomingKnown, e.IncomingUnknown);
                    }
                    break;
                case ItemType.Note:
                    // Note also reads its label from LanguageService. For the Count-only types,
                    // Count 5 gives the label followed by " [5]", and Count 0 gives the bare
                    // label.
                    m_tabNote.Tooltip = (e.Count==0) ? LanguageService.GetString("tabPageNotesToolTip") : String.Format("{0} [{1}]", LanguageService.GetString("tabPageNotesToolTip"), e.Count);
                    break;
                case ItemType.Task:
                    m_tabTask.Tooltip = (e.Count==0) ? ItemName.TaskPlural : String.Format("{0} [{1}]", ItemName.TaskPlural, e.Count);
                    break;
                case ItemType.Opportunity:
                    m_tabOpportunity.Tooltip = (e.Count==0) ? ItemName.OpportunityPlural : String.Format("{0} [{1}]", ItemName.OpportunityPlural, e.Count);
                    break;
                case ItemType.SavedSearch:
                    m_tabSavedSearch.Tooltip = (e.Count==0) ? ItemName.SavedSearchPlural : String.Format("{0} [{1}]", ItemName.SavedSearchPlural, e.Count);
                    break;
                case ItemType.SMS:
                    m_tabSMS.Tooltip = (e.Count==0) ? ItemName.SMSPlural : String.Format("{0} [{1}]", ItemName.SMSPlural, e.Count);
                    break;
                case ItemType.Waybill:
                    m_tabWaybill.Tooltip = (e.Count==0) ? ItemName.WaybillPlural : String.Format("{0} [{1}]", ItemName.WaybillPlural, e.Count);
                    break;
                case ItemType.Ticket:
                    m_tabTicket.Tooltip = (e.Count==0) ? ItemName.TicketPlural : String.Format("{0} [{1}]", ItemName.TicketPlural, e.Count);
                    break;
                case ItemType.Invoice:
                    m_tabInvoice.Tooltip = (e.Count==0) ? ItemName.InvoicePlural : String.Format("{0} [{1}]", ItemName.InvoicePlural, e.Count);
                    break;
                case ItemType.Roster:
                    m_tabRoster.Tooltip = (e.Count==0) ? ItemName.RosterPlural : String.Format("{0} [{1}]", ItemName.RosterPlural, e.Count);
                    break;
                case ItemType.Gathering:
                    m_tabGathering.Tooltip = (e.Count==0) ? ItemName.GatheringPlural : String.Format("{0} [{1}]", ItemName.GatheringPlural, e.Count);
                    break;
            }
        }

        /// <summary>
        /// Answers which work area is shown, as a TabPageSelectedArgs. It returns null when no page
        /// is selected or the selected page matches none of the pages listed.
        /// </summary>
        private EventArgs GetSelectedPage(String key, Object sender, EventArgs e) {
            // The fields of unlicensed tabs are null, so no selection would match the first of them.
            if(m_tclMain.SelectedTabPage == null) {
                return null;
            }
            // The roster tab answers with TabPage.Customer. Callers receive that value, not a
            // Roster name, for this tab.
            if(m_tclMain.SelectedTabPage == m_tabEmail)        { return new TabPageSelectedArgs(TabPage.Email);        }
            if(m_tclMain.SelectedTabPage == m_tabGathering)    { return new TabPageSelectedArgs(TabPage.Gathering);    }
            if(m_tclMain.SelectedTabPage == m_tabRoster)       { return new TabPageSelectedArgs(TabPage.Customer);     }
            if(m_tclMain.SelectedTabPage == m_tabInvoice)      { return new TabPageSelectedArgs(TabPage.Invoice);      }
            if(m_tclMain.SelectedTabPage == m_tabWaybill)      { return new TabPageSelectedArgs(TabPage.Waybill);      }
            if(m_tclMain.SelectedTabPage == m_tabTicket)       { return new TabPageSelectedArgs(TabPage.Ticket);       }
            if(m_tclMain.SelectedTabPage == m_tabProduct)      { return new TabPageSelectedArgs(TabPage.Product);      }
            if(m_tclMain.SelectedTabPage == m_tabScan)         { return new TabPageSelectedArgs(TabPage.Scan);         }
            if(m_tclMain.SelectedTabPage == m_tabCall)         { return new TabPageSelectedArgs(TabPage.Call);         }
            if(m_tclMain.SelectedTabPage == m_tabAppointment)  { return new TabPageSelectedArgs(TabPage.Appointment);  }
            if(m_tclMain.SelectedTabPage == m_tabNote)         { return new TabPageSelectedArgs(TabPage.Note);         }
            if(m_tclMain.SelectedTabPage == m_tabTask)         { return new TabPageSelectedArgs(TabPage.Task);         }
            if(m_tclMain.SelectedTabPage == m_tabOpportunity)  { return new TabPageSelectedArgs(TabPage.Opportunity);  }
            if(m_tclMain.SelectedTabPage == m_tabSavedSearch)  { return new TabPageSelectedArgs(TabPage.SavedSearch);  }
            if(m_tclMain.SelectedTabPage == m_tabSMS)          { return new TabPageSelectedArgs(TabPage.SMS);          }

            return null;
        }

        /// <summary>
        /// Always returns null; its effect is on the tab strip. With IfShowAll, the headers come
        /// back and the current page stays selected. Otherwise, the headers are hidden and the page
        /// for eArg.Type is selected, so only that work area is shown.
        /// </summary>
        private EventArgs ShowTabPageMessageReceived(String key, Object sender, EventArgs e) {
            ShowTabPageArgs eArg = (ShowTabPageArgs)e;
            if(eArg.IfShowAll) {
                m_tclMain.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
                return null;
            }
            // Headers are hidden even when eArg.Type matches no branch below, in which case the
            // current page stays selected.
            m_tclMain.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;

            // Changing SelectedTabPage raises SelectedPageChanged, so TabPage_SelectedPageChanged
            // creates and focuses the module of the chosen page.
            if     (eArg.Type==ItemType.Email)        { m_tclMain.SelectedTabPage = m_tabEmail;        }
            else if(eArg.Type==ItemType.Gathering)    { m_tclMain.SelectedTabPage = m_tabGathering;    }
            else if(eArg.Type==ItemType.Roster)       { m_tclMain.SelectedTabPage = m_tabRoster;       }
            else if(eArg.Type==ItemType.Invoice)      { m_tclMain.SelectedTabPage = m_tabInvoice;      }
            else if(eArg.Type==ItemType.Waybill)      { m_tclMain.SelectedTabPage = m_tabWaybill;      }
            else if(eArg.Type==ItemType.Ticket)       { m_tclMain.SelectedTabPage = m_tabTicket;       }
            else if(eArg.Type==ItemType.Product)      { m_tclMain.SelectedTabPage = m_tabProduct;      }
            else if(eArg.Type==ItemType.Note)         { m_tclMain.SelectedTabPage = m_tabNote;         }
            else if(eArg.Type==ItemType.Scan)         { m_tclMain.SelectedTabPage = m_tabScan;         }
            else if(eArg.Type==ItemType.Call)         { m_tclMain.SelectedTabPage = m_tabCall;         }
            else if(eArg.Type==ItemType.Appointment)  { m_tclMain.SelectedTabPage = m_tabAppointment;  }
            else if(eArg.Type==ItemType.Task)         { m_tclMain.SelectedTabPage = m_tabTask;         }
            else if(eArg.Type==ItemType.Opportunity)  { m_tclMain.SelectedTabPage = m_tabOpportunity;  }
            else if(eArg.Type==ItemType.SavedSearch)  { m_tclMain.SelectedTabPage = m_tabSavedSearch;  }
            else if(eArg.Type==ItemType.SMS)          { m_tclMain.SelectedTabPage = m_tabSMS;          }

            return null;
        }

        /// <summary>
        /// For the selected page, four steps run in order: raise NewItemPanelTabSelected on this
        /// module with a TabPage value; create the panel module if the registry's ModuleInfo for it
        /// reports NumItems 0; focus the module; and raise
        /// NewItemPanelTabChangedOnWhatsNewItemPanel through the default module with an ItemType. A
        /// page that matches no branch does nothing.
        /// </summary>
        private void TabPage_SelectedPageChanged(Object sender, TabPageChangedEventArgs e) {
            // With no selection, nothing is raised or created. OnLoad relies on this when nothing
            // has been selected yet.
            if(m_tclMain.SelectedTabPage == null) {
                return;
            }

            if(m_tclMain.SelectedTabPage == m_tabEmail) {
                RaiseSupportedEvent("NewItemPanelTabSelected", this, new TabPageSelectedArgs(TabPage.Email));
                // NumItems 0 means the registry holds no instance of this panel yet. CreateModule,
                // given this control, makes one, and ShowUI(false, m_tabEmail) places it in the
                // tab. Later selections skip this block and reuse m_iEmailModule.
                if(ModuleInfoCollection.InstanceOf()["Main.EmailPanel.Modules.CtrlEmailPanel"].NumItems == 0) {
                    m_iEmailModule = ModuleInfoCollection.InstanceOf()["Main.EmailPanel.Modules.CtrlEmailPanel"].CreateModule(this, true);
                    m_iEmailModule.ShowUI(false, m_tabEmail);
                }
                ((Control)m_iEmailModule).Refresh();
                ((Control)m_iEmailModule).Focus();

                // The second event goes through ModuleInfoCollection.DefaultModule rather than
                // this control. It carries an ItemType, where the first event carries a TabPage
                // value.
                ModuleInfoCollection.DefaultModule.RaiseSupportedEvent(
                    "NewItemPanelTabChangedOnWhatsNewItemPanel",
                    this,
                    new NewItemPanelTabPageChangedEventArgs(ItemType.Email));
            }
            else if(m_tclMain.SelectedTabPage == m_tabGathering) {
                RaiseSupportedEvent("NewItemPanelTabSelected", this, new TabPageSelectedArgs(TabPage.Gathering));
                if(ModuleInfoCollection.InstanceOf()["Main.GatheringPanel.Modules.CtrlGatheringPanel"].NumItems == 0) {
                    m_iGatheringModule = ModuleInfoCollection.InstanceOf()["Main.GatheringPanel.Modules.CtrlGatheringPanel"].CreateModule(this, true);
                    m_iGatheringModule.ShowUI(false, m_tabGathering);
                }
                ((Control)m_iGatheringModule).Focus();

                ModuleInfoCollection.DefaultModule.RaiseSupportedEvent(
                    "NewItemPanelTabChangedOnWhatsNewItemPanel",
                    this,
                    new NewItemPanelTabPageChangedEventArgs(ItemType.Gathering));
            }
            else if(m_tclMain.SelectedTabPage == m_tabRoster) {
                // The roster tab reports TabPage.Customer in the first event but ItemType.Roster
                // in the second.
                RaiseSupportedEvent("NewItemPanelTabSelected", this, new TabPageSelectedArgs(TabPage.Customer));
                if(ModuleInfoCollection.InstanceOf()["Main.RosterPanel.Modules.CtrlRosterPanel"].NumItems == 0) {
                    m_iRosterModule = ModuleInfoCollection.InstanceOf()["Main.RosterPanel.Modules.CtrlRosterPanel"].CreateModule(this, true);
                    m_iRosterModule.ShowUI(false, m_tabRoster);
                }
                ((Control)m_iRosterModule).Focus();

                ModuleInfoCollection.DefaultModule.RaiseSupportedEvent(
                    "NewItemPanelTabChangedOnWhatsNewItemPanel",
                    this,
                    new NewItemPanelTabPageChangedEventArgs(ItemType.Roster));
            }
            else if(m_tclMain.SelectedTabPage == m_tabInvoice) {
                RaiseSupportedEvent("NewItemPanelTabSelected", this, new TabPageSelectedArgs(TabPage.Invoice));
                if(ModuleInfoCollection.InstanceOf()["Main.InvoicePanel.Modules.CtrlInvoicePanel"].NumItems == 0) {
                    m_iInvoiceModule = ModuleInfoCollection.InstanceOf()["Main.InvoicePanel.Modules.CtrlInvoicePanel"].CreateModule(this, true);
                    m_iInvoiceModule.ShowUI(false, m_tabInvoice);
                }
                ((Control)m_iInvoiceModule).Focus();

                ModuleInfoCollection.DefaultModule.RaiseSupportedEvent(
                    "NewItemPanelTabChangedOnWhatsNewItemPanel",
                    this,
                    new NewItemPanelTabPageChangedEventArgs(ItemType.Invoice));
            }
            else if(m_tclMain.SelectedTabPage == m_tabWaybill) {
                RaiseSupportedEvent("NewItemPanelTabSelected", this, new TabPageSelectedArgs(TabPage.Waybill));
                if(ModuleInfoCollection.InstanceOf()["Main.WaybillPanel.Modules.CtrlWaybillPanel"].NumItems == 0) {
                    m_iWaybillModule = ModuleInfoCollection.InstanceOf()["Main.WaybillPanel.Modules.CtrlWaybillPanel"].CreateModule(this, true);
                    m_iWaybillModule.ShowUI(false, m_tabWaybill);
                }
                ((Control)m_iWaybillModule).Focus();

                ModuleInfoCollection.DefaultModule.RaiseSupportedEvent(
                    "NewItemPanelTabChangedOnWhatsNewItemPanel",
                    this,
                    new NewItemPanelTabPageChangedEventArgs(ItemType.Waybill));
            }
            else if(m_tclMain.SelectedTabPage == m_tabTicket) {
                RaiseSupportedEvent("NewItemPanelTabSelected", this, new TabPageSelectedArgs(TabPage.Ticket));
                if(ModuleInfoCollection.InstanceOf()["Main.TicketPanel.Modules.CtrlTicketPanel"].NumItems == 0) {
                    m_iTicketModule = ModuleInfoCollection.InstanceOf()["Main.TicketPanel.Modules.CtrlTicketPanel"].CreateModule(this, true);
                    m_iTicketModule.ShowUI(false, m_tabTicket);
                }
                ((Control)m_iTicketModule).Focus();

                ModuleInfoCollection.DefaultModule.RaiseSupportedEvent(
                    "NewItemPanelTabChangedOnWhatsNewItemPanel",
                    this,
                    new NewItemPanelTabPageChangedEventArgs(ItemType.Ticket));
            }
            else if(m_tclMain.SelectedTabPage == m_tabScan) {
                RaiseSupportedEvent("NewItemPanelTabSelected", this, new TabPageSelectedArgs(TabPage.Scan));
                if(ModuleInfoCollection.InstanceOf()["Main.ScanPanel.Modules.CtrlScanPanel"].NumItems == 0) {
                    m_iScanModule = ModuleInfoCollection.InstanceOf()["Main.ScanPanel.Modules.CtrlScanPanel"].CreateModule(this, true);
                    m_iScanModule.ShowUI(false, m_tabScan);
                }
                ((Control)m_iScanModule).Refresh();
                ((Control)m_iScanModule).Focus();

                ModuleInfoCollection.DefaultModule.RaiseSupportedEvent(
                    "NewItemPanelTabChangedOnWhatsNewItemPanel",
                    this,
                    new NewItemPanelTabPageChangedEventArgs(ItemType.Scan));
            }
            else if(m_tclMain.SelectedTabPage == m_tabAppointment) {
                RaiseSupportedEvent("NewItemPanelTabSelected", this, new TabPageSelectedArgs(TabPage.Appointment));
                if(ModuleInfoCollection.InstanceOf()["Main.AppointmentPanel.Modules.CtrlAppointmentPanel"].NumItems == 0) {
                    m_iAppointmentModule = ModuleInfoCollection.InstanceOf()["Main.AppointmentPanel.Modules.CtrlAppointmentPanel"].CreateModule(this, true);
                    m_iAppointmentModule.ShowUI(false, m_tabAppointment);
                }
                ((Control)m_iAppointmentModule).Refresh();
                ((Control)m_iAppointmentModule).Focus();

                ModuleInfoCollection.DefaultModule.RaiseSupportedEvent(
                    "NewItemPanelTabChangedOnWhatsNewItemPanel",
                    this,
                    new NewItemPanelTabPageChangedEventArgs(ItemType.Appointment));
            }
            else if(m_tclMain.SelectedTabPage == m_tabCall) {
                RaiseSupportedEvent("NewItemPanelTabSelected", this, new TabPageSelectedArgs(TabPage.Call));
                if(ModuleInfoCollection.InstanceOf()["Main.CallPanel.Modules.CtrlCallPanel"].NumItems == 0) {
                    m_iCallModule = ModuleInfoCollection.InstanceOf()["Main.CallPanel.Modules.CtrlCallPanel"].CreateModule(this, true);
                    m_iCallModule.ShowUI(false, m_tabCall);
                }
                ((Control)m_iCallModule).Focus();

                ModuleInfoCollection.DefaultModule.RaiseSupportedEvent(
                    "NewItemPanelTabChangedOnWhatsNewItemPanel",
                    this,
                    new NewItemPanelTabPageChangedEventArgs(ItemType.Call));
            }
            else if(m_tclMain.SelectedTabPage == m_tabNote) {
                RaiseSupportedEvent("NewItemPanelTabSelected", this, new TabPageSelectedArgs(TabPage.Note));
                if(ModuleInfoCollection.InstanceOf()["Main.NotePanel.Modules.CtrlNotePanel"].NumItems == 0) {
                    m_iNoteModule = ModuleInfoCollection.InstanceOf()["Main.NotePanel.Modules.CtrlNotePanel"].CreateModule(this, true);
                    m_iNoteModule.ShowUI(false, m_tabNote);
                }
                ((Control)m_iNoteModule).Focus();

                ModuleInfoCollection.DefaultModule.RaiseSupportedEvent(
                    "NewItemPanelTabChangedOnWhatsNewItemPanel",
                    this,
                    new NewItemPanelTabPageChangedEventArgs(ItemType.Note));
            }
            else if(m_tclMain.SelectedTabPage == m_tabTask) {
                RaiseSupportedEvent("NewItemPanelTabSelected", this, new TabPageSelectedArgs(TabPage.Task));
                if(ModuleInfoCollection.InstanceOf()["Main.TaskPanel.Modules.CtrlTaskPanel"].NumItems == 0) {
                    m_iTaskModule = ModuleInfoCollection.InstanceOf()["Main.TaskPanel.Modules.CtrlTaskPanel"].CreateModule(this, true);
                    m_iTaskModule.ShowUI(false, m_tabTask);
                }
                ((Control)m_iTaskModule).Focus();

                ModuleInfoCollection.DefaultModule.RaiseSupportedEvent(
                    "NewItemPanelTabChangedOnWhatsNewItemPanel",
                    this,
                new NewItemPanelTabPageChangedEventArgs(ItemType.Task));
            }
            else if(m_tclMain.SelectedTabPage == m_tabOpportunity) {
                RaiseSupportedEvent("NewItemPanelTabSelected", this, new TabPageSelectedArgs(TabPage.Opportunity));
                if(ModuleInfoCollection.InstanceOf()["Main.OpportunityPanel.Modules.CtrlOpportunityPanel"].NumItems == 0) {
                    m_iOpportunityModule = ModuleInfoCollection.InstanceOf()["Main.OpportunityPanel.Modules.CtrlOpportunityPanel"].CreateModule(this, true);
                    m_iOpportunityModule.ShowUI(false, m_tabOpportunity);
                }
                ((Control)m_iOpportunityModule).Focus();

                ModuleInfoCollection.DefaultModule.RaiseSupportedEvent(
                    "NewItemPanelTabChangedOnWhatsNewItemPanel",
                    this,
                new NewItemPanelTabPageChangedEventArgs(ItemType.Opportunity));
            }
            else if(m_tclMain.SelectedTabPage == m_tabSavedSearch) {
                RaiseSupportedEvent("NewItemPanelTabSelected", this, new TabPageSelectedArgs(TabPage.SavedSearch));
                if(ModuleInfoCollection.InstanceOf()["Main.SavedSearchPanel.Modules.CtrlSavedSearchPanel"].NumItems == 0) {
                    m_iSavedSearchModule = ModuleInfoCollection.InstanceOf()["Main.SavedSearchPanel.Modules.CtrlSavedSearchPanel"].CreateModule(this, true);
                    m_iSavedSearchModule.ShowUI(false, m_tabSavedSearch);
                }
                ((Control)m_iSavedSearchModule).Focus();

                ModuleInfoCollection.DefaultModule.RaiseSupportedEvent(
                    "NewItemPanelTabChangedOnWhatsNewItemPanel",
                    this,
                    new NewItemPanelTabPageChangedEventArgs(ItemType.SavedSearch));
            }
            else if(m_tclMain.SelectedTabPage == m_tabSMS) {
                RaiseSupportedEvent("NewItemPanelTabSelected", this, new TabPageSelectedArgs(TabPage.SMS));
                if(ModuleInfoCollection.InstanceOf()["Main.SMSPanel.Modules.CtrlSMSPanel"].NumItems == 0) {
                    m_iSMSModule = ModuleInfoCollection.InstanceOf()["Main.SMSPanel.Modules.CtrlSMSPanel"].CreateModule(this, true);
                    m_iSMSModule.ShowUI(false, m_tabSMS);
                }
                ((Control)m_iSMSModule).Focus();

                ModuleInfoCollection.DefaultModule.RaiseSupportedEvent(
                    "NewItemPanelTabChangedOnWhatsNewItemPanel",
                    this,
                    new NewItemPanelTabPageChangedEventArgs(ItemType.SMS));
            }
        }

        /// <summary>
        /// The language event can arrive on a thread other than the one that owns the control.
        /// BeginInvoke queues ChangeUILanguage to that thread without waiting; the direct call
        /// covers the case where this already runs on it.
        /// </summary>
        private void OnLanguageChanged(Object sender, String languageId) {
            if(InvokeRequired) {
                BeginInvoke(new Action(ChangeUILanguage));
                return;
            }
            ChangeUILanguage();
        }

        /// <summary>
        /// Only tooltips that carry counts are rebuilt; a tab with no stored count keeps the text
        /// set in SetupUi.
        /// </summary>
        private void ChangeUILanguage() {
            UpdateItemNumbers();
        }

        /// <summary>
        /// Replays each stored count message through SetItemCount, so labels taken from
        /// LanguageService are fetched again in the current language.
        /// </summary>
        private void UpdateItemNumbers() {
            foreach(SetItemCountArgs e in m_dicItemNumber.Values) {
                SetItemCount(e);
            }
        }

        /// <summary>
        /// Removing the handler stops the LanguageService event from holding this control and
        /// calling into it after disposal.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing) {
                LanguageService.OnLanguageChanged -= OnLanguageChanged;

                if(components!=null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer

        /// <summary>
        /// Tab control created in InitializeComponent and docked to fill this control; SetupUi adds
        /// every tab page to it.
        /// </summary>
        private ctrlBaseTabControl m_tclMain;
        private IContainer components;

        /// <summary>
        /// The tab strip has no borders and fills the 456 by 232 control. Its headers sit on the
        /// right, wrap onto several lines and do not stretch. BeginInit and EndInit bracket the
        /// property setup.
        /// </summary>
        private void InitializeComponent() {
            this.m_tclMain = new PELDEBEX.Library.BaseTabControl.ctrlBaseTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_tclMain)).BeginInit();
            this.SuspendLayout();
            //
            // m_tclMain
            //
            this.m_tclMain.AllowDrop = true;
            this.m_tclMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_tclMain.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_tclMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tclMain.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.False;
            this.m_tclMain.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Right;
            this.m_tclMain.Location = new System.Drawing.Point(0, 0);
            this.m_tclMain.MultiLine = DevExpress.Utils.DefaultBoolean.True;
            this.m_tclMain.Name = "m_tclMain";
            this.m_tclMain.Size = new System.Drawing.Size(456, 232);
            this.m_tclMain.TabIndex = 2;
            //
            // CtrlNewItemPanel
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tclMain);
            this.Name = "CtrlNewItemPanel";
            this.Size = new System.Drawing.Size(456, 232);
            ((System.ComponentModel.ISupportInitialize)(this.m_tclMain)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
