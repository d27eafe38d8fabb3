/*
 * Hosts a right-side tab strip with one page per log type the license allows, and shows that
 * type's log module inside whichever page is selected. On selection the panel raises a
 * TabPageSelected event, creates the log module through ModuleInfoCollection when none exists yet,
 * shows it in the page and focuses it. Three supported actions drive it from outside: SetItemCount
 * writes incoming counts into a page tooltip and caches them per item type, GetCurrentPanel
 * reports the selected page, and ShowTabPage hides or shows the headers and selects a page. A
 * language change replays the cached counts, so the tooltips are rebuilt in the new language.
 */
using System;
using System.Collections.Generic;

using PELDEBEX.ServerCluster.Common;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Framework.Main.NewItemPanel;
using PELDEBEX.Client.Framework.Main.NewItemPanel.EventArgs;

using ServerClusterLicense = PELDEBEX.ServerCluster.License;
using EventArgs = System.EventArgs;

namespace PELDEBEX.Client.Main.NewItemPanel
{
    [Module("Main.NewItemPanel.Modules.ctrlNewItemPanel")]
    public partial class ctrlNewItemPanel : BaseUserControl
    {
        /// <summary>
        /// Signature for ChangeUILanguage, used with BeginInvoke when the language event arrives
        /// off the UI thread.
        /// </summary>
        private delegate void ChangeUILanguageDlg();
        /// <summary>
        /// Holds the latest SetItemCountArgs for each item type; a later count for the same type
        /// replaces the earlier one. SetToolTip replays these values, which lets a language switch
        /// rebuild every tooltip without asking for the counts again.
        /// </summary>
        private Dictionary<ItemType, SetItemCountArgs> m_countArgs = new Dictionary<ItemType, SetItemCountArgs>();
        /// <summary>
        /// The call order matters: InitializeComponent creates m_tclMain, which InitControls fills
        /// with pages. InitEvents subscribes to page changes only after the pages exist, and
        /// RegisterHandlers comes last.
        /// </summary>
        public ctrlNewItemPanel()
        {
            // Creates m_tclMain and docks it; every later step dereferences it.
            InitializeComponent();

            // Builds the licensed pages and selects index 0. The SelectedPageChanged handler is
            // not subscribed yet, so no module is loaded at this point.
            InitControls();
            // Subscribes Load, page-change and language events. Dispose in the designer part
            // removes the language subscription again.
            InitEvents();
            // Without this call the panel answers none of the SetItemCount, GetCurrentPanel or
            // ShowTabPage actions.
            RegisterHandlers();
        }

        /// <summary>
        /// Adds pages in a fixed order, so the page at index 0 is the first licensed one, with
        /// Email first when it is allowed. Task, Opportunity and Sales are added unconditionally,
        /// so the control always ends up with at least three pages. The field of a page that is not
        /// licensed stays null, and GetCurrentPanel, OnShowTabPage and the selection handler
        /// compare against these fields.
        /// </summary>
        private void InitControls()
        {
            // Batches the page additions into one layout pass, which is closed by ResumeLayout
            // below.
            SuspendLayout();

            // Each page's ImageIndex is an index into ControlIconList.ImageList, so the tab
            // control must use that same list.
            m_tclMain.Images = ControlIconList.ImageList;

            // Email page only when the Email_list feature is licensed.
            if (Global.Global.IsEnabled(ServerClusterLicense.ClientFeatureType.Email_list))
            {
                m_tpgEmailLog = new DevExpress.XtraTab.XtraTabPage { Name = "Email", ImageIndex = ControlIconList.Email };
                m_tclMain.TabPages.Add(m_tpgEmailLog);
            }

            if (Global.Global.IsEnabled(ServerClusterLicense.ClientFeatureType.Calendar_list))
            {
                m_tpgCalendarLog = new DevExpress.XtraTab.XtraTabPage { Name = "Calendar", ImageIndex = ControlIconList.Calendar };
                m_tclMain.TabPages.Add(m_tpgCalendarLog);
            }

            if (Global.Global.IsEnabled(ServerClusterLicense.ClientFeatureType.Notes))
            {
                m_tpgNoteLog = new DevExpress.XtraTab.XtraTabPage { Name = "Note", ImageIndex = ControlIconList.Note };
                m_tclMain.TabPages.Add(m_tpgNoteLog);
            }

            m_tpgTaskLog = new DevExpress.XtraTab.XtraTabPage { Name = "Task", ImageIndex = ControlIconList.Task };
            m_tclMain.TabPages.Add(m_tpgTaskLog);

            m_tpgOpportunityLog = new DevExpress.XtraTab.XtraTabPage { Name = "Opportunity", ImageIndex = ControlIconList.Opportunity };
            m_tclMain.TabPages.Add(m_tpgOpportunityLog);

            m_tpgSalesLog = new DevExpress.XtraTab.XtraTabPage { Name = "Sales", ImageIndex = ControlIconList.Sales };
            m_tclMain.TabPages.Add(m_tpgSalesLog);

            // The Telephone page needs Unified_telephony, but the Recording page below accepts
            // Telephony as well. With Telephony alone, Recording appears without Telephone.
            if (Global.Global.IsEnabled(ServerClusterLicense.ClientFeatureType.Unified_telephony))
            {
                m_tpgPhoneLog = new DevExpress.XtraTab.XtraTabPage { Name = "Telephone", ImageIndex = ControlIconList.PhoneCall };
                m_tclMain.TabPages.Add(m_tpgPhoneLog);
            }

            // Recording is added when either telephony feature is licensed.
            if (Global.Global.IsEnabled(ServerClusterLicense.ClientFeatureType.Telephony) || Global.Global.IsEnabled(ServerClusterLicense.ClientFeatureType.Unified_telephony))
            {
                m_tpgRecordingLog = new DevExpress.XtraTab.XtraTabPage { Name = "Recording", ImageIndex = ControlIconList.Recording };
                m_tclMain.TabPages.Add(m_tpgRecordingLog);
            }

            if (Global.Global.IsEnabled(ServerClusterLicense.ClientFeatureType.Fax))
            {
                m_tpgFaxLog = new DevExpress.XtraTab.XtraTabPage { Name = "Fax", ImageIndex = ControlIconList.Fax };
                m_tclMain.TabPages.Add(m_tpgFaxLog);
            }

            // Either imaging feature enables the Scan page.
            if (Global.Global.IsEnabled(ServerClusterLicense.ClientFeatureType.Imaging) || Global.Global.IsEnabled(ServerClusterLicense.ClientFeatureType.Imaging_Client))
            {
                m_tpgScanLog = new DevExpress.XtraTab.XtraTabPage { Name = "Scan", ImageIndex = ControlIconList.Scan };
                m_tclMain.TabPages.Add(m_tpgScanLog);
            }

            //
            // this way default tab will be set for unlicensed
            // 
            if (m_tclMain.TabPages.Count != 0)
                m_tclMain.SelectedTabPageIndex = 0;
            
            // At construction m_countArgs is still empty, because OnSetItemCount is only
            // registered later. This call therefore sets no tooltip, and tooltips appear only
            // after the first SetItemCount.
            ChangeUILanguage(); 
            
            // Passing false lets the next natural layout apply the changes instead of forcing one
            // now.
            ResumeLayout(false);
        }

        /// <summary>
        /// The page-change handler is attached after InitControls has already set
        /// SelectedTabPageIndex. For that reason the first page's module is loaded from the Load
        /// handler, not from the selection event.
        /// </summary>
        private void InitEvents()
        {
            // Load supplies the initial module display, see ctrlNewItemPanel_Load.
            Load += new EventHandler(ctrlNewItemPanel_Load);
            m_tclMain.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(m_tclMain_SelectedPageChanged);
            // LanguageService raises OnLanguageChanged with a sender and the new language name;
            // Dispose unsubscribes this exact handler.
            LanguageService.OnLanguageChanged += new LanguageChangedDlg(LanguageService_OnLanguageChanged);
        }

        /// <summary>
        /// Binds three string keys to handlers via the base class. Each handler receives the key, a
        /// sender and EventArgs, and returns EventArgs as its reply, which is null when there is
        /// nothing to report.
        /// </summary>
        public override void RegisterHandlers()
        {
            base.AddSupportedAction("Main.NewItemPanel.SupportedKeys.SetItemCount", new ActionModuleHandler(OnSetItemCount));
            base.AddSupportedAction("Main.NewItemPanel.SupportedKeys.GetCurrentPanel", new ActionModuleHandler(GetCurrentPanel));
            base.AddSupportedAction("Main.NewItemPanel.SupportedKeys.ShowTabPage", new ActionModuleHandler(OnShowTabPage));
        }    

        #region Endpoints
        /// <summary>
        /// Runs the selection handler once by hand for the page selected in InitControls. The null
        /// argument is fine because the handler reads only m_tclMain.SelectedTabPage.
        /// </summary>
        private void ctrlNewItemPanel_Load(object sender, EventArgs e)
        {
            // causes start module to be launched
            m_tclMain_SelectedPageChanged(this, null);    
        }

        /// <summary>
        /// Expects e to be a SetItemCountArgs. The tooltip is updated first and the args are cached
        /// afterwards, so SetToolTip can reapply the latest count per type later. Returns null
        /// because the action has no result.
        /// </summary>
        private EventArgs OnSetItemCount(string key, object sender, EventArgs e)
        {
            SetItemCountArgs args = e as SetItemCountArgs;
            SetItemCount(args);
            m_countArgs[args.ItemType] = args;
            return null;
        }

        /// <summary>
        /// Chooses the page by ItemType and sets its tooltip. When both counts are zero, the
        /// tooltip is the localized plural alone; otherwise the known and unknown counts are
        /// appended. For example, Email with IncomingKnown 3 and IncomingUnknown 1 gives
        /// "&lt;EmailPlural text&gt; [3/1]". The string is looked up on every call, so a replay
        /// after a language change yields the new language. Item types not listed change nothing.
        /// </summary>
        private void SetItemCount(SetItemCountArgs args)
        {
            switch (args.ItemType)
            {
                // Each case has the same shape and differs only in the page field and the language
                // key.
                case ItemType.Email:
                    if (args.IncomingKnown == 0 && args.IncomingUnknown == 0)
                        m_tpgEmailLog.Tooltip = LanguageService.GetString("Common.Entity.EmailPlural");
                    else
                        m_tpgEmailLog.Tooltip = string.Format("{0} [{1}/{2}]", LanguageService.GetString("Common.Entity.EmailPlural"), args.IncomingKnown, args.IncomingUnknown);
                    break;
                case ItemType.Fax:
                    if (args.IncomingKnown == 0 && args.IncomingUnknown == 0)
                        m_tpgFaxLog.Tooltip = LanguageService.GetString("Common.Entity.FaxPlural");
                    else
                        m_tpgFaxLog.Tooltip = string.Format("{0} [{1}/{2}]", LanguageService.GetString("Common.Entity.FaxPlural"), args.IncomingKnown, args.IncomingUnknown);
                    break;
                // Recording counts go to the Recording page, which exists with Telephony or
                // Unified_telephony.
                case ItemType.Recording:
                    if (args.IncomingKnown == 0 && args.IncomingUnknown == 0)
                        m_tpgRecordingLog.Tooltip = LanguageService.GetString("Common.Entity.RecordingPlural");
                    else
                        m_tpgRecordingLog.Tooltip = string.Format("{0} [{1}/{2}]", LanguageService.GetString("Common.Entity.RecordingPlural"), args.IncomingKnown, args.IncomingUnknown);
                    break;
                // ScanFile counts go to the Scan page.
                case ItemType.ScanFile:
                    if (args.IncomingKnown == 0 && args.IncomingUnknown == 0)
                        m_tpgScanLog.Tooltip = LanguageService.GetString("Common.Entity.ScanPlural");
                    else
                        m_tpgScanLog.Tooltip = string.Format("{0} [{1}/{2}]", LanguageService.GetString("Common.Entity.ScanPlural"), args.IncomingKnown, args.IncomingUnknown);
                    break;
                // PhoneCall counts go to the page named "Telephone".
                case ItemType.PhoneCall:
                    if (args.IncomingKnown == 0 && args.IncomingUnknown == 0)
                        m_tpgPhoneLog.Tooltip = LanguageService.GetString("Common.Entity.PhoneCallPlural");
                    else
                        m_tpgPhoneLog.Tooltip = string.Format("{0} [{1}/{2}]", LanguageService.GetString("Common.Entity.PhoneCallPlural"), args.IncomingKnown, args.IncomingUnknown);
                    break;
                case ItemType.Calendar:
                    if (args.IncomingKnown == 0 && args.IncomingUnknown == 0)
                        m_tpgCalendarLog.Tooltip = LanguageService.GetString("Common.Entity.CalendarPlural");
                    else
                        m_tpgCalendarLog.Tooltip = string.Format("{0} [{1}/{2}]", LanguageService.GetString("Common.Entity.CalendarPlural"), args.IncomingKnown, args.IncomingUnknown);
                    break;
                case ItemType.Note:
                    if (args.IncomingKnown == 0 && args.IncomingUnknown == 0)
                        m_tpgNoteLog.Tooltip = LanguageService.GetString("Common.Entity.NotePlural");
                    else
                        m_tpgNoteLog.Tooltip = string.Format("{0} [{1}/{2}]", LanguageService.GetString("Common.Entity.NotePlural"), args.IncomingKnown, args.IncomingUnknown);
                    break;
                case ItemType.Task:
                    if (args.IncomingKnown == 0 && args.IncomingUnknown == 0)
                        m_tpgTaskLog.Tooltip = LanguageService.GetString("Common.Entity.TaskPlural");
                    else
                        m_tpgTaskLog.Tooltip = string.Format("{0} [{1}/{2}]", LanguageService.GetString("Common.Entity.TaskPlural"), args.IncomingKnown, args.IncomingUnknown);
                    break;
                case ItemType.Opportunity:
                    if (args.IncomingKnown == 0 && args.IncomingUnknown == 0)
                        m_tpgOpportunityLog.Tooltip = LanguageService.GetString("Common.Entity.OpportunityPlural");
                    else
                        m_tpgOpportunityLog.Tooltip = string.Format("{0} [{1}/{2}]", LanguageService.GetString("Common.Entity.OpportunityPlural"), args.IncomingKnown, args.IncomingUnknown);
                    break;
                // Sales counts go to the Sales page, which is always present.
                case ItemType.Sales:
                    if (args.IncomingKnown == 0 && args.IncomingUnknown == 0)
                        m_tpgSalesLog.Tooltip = LanguageService.GetString("Common.Entity.SalesPlural");
                    else
                        m_tpgSalesLog.Tooltip = string.Format("{0} [{1}/{2}]", LanguageService.GetString("Common.Entity.SalesPlural"), args.IncomingKnown, args.IncomingUnknown);
                    break;
            }
        }

        /// <summary>
        /// Maps the selected page to the framework's TabPage value by comparing references. The
        /// page field and enum names differ in places: the Note page reports Notes, and the
        /// Telephone page reports Phone.
        /// </summary>
        private EventArgs GetCurrentPanel(string key, object sender, EventArgs e)
        {
            // The fields of unlicensed tabs are null, so no selection would match the first of them.
            if (m_tclMain.SelectedTabPage == null)
                return null;
            // Each page field is a distinct object, so at most one branch can match.
            if (m_tclMain.SelectedTabPage == m_tpgEmailLog)
                return new PELDEBEX.Client.Framework.Main.NewItemPanel.EventArgs.TabPageSelectedArgs(PELDEBEX.Client.Framework.Main.NewItemPanel.TabPage.Email);
            else if (m_tclMain.SelectedTabPage == m_tpgFaxLog)
                return new PELDEBEX.Client.Framework.Main.NewItemPanel.EventArgs.TabPageSelectedArgs(PELDEBEX.Client.Framework.Main.NewItemPanel.TabPage.Fax);
            else if (m_tclMain.SelectedTabPage == m_tpgRecordingLog)
                return new PELDEBEX.Client.Framework.Main.NewItemPanel.EventArgs.TabPageSelectedArgs(PELDEBEX.Client.Framework.Main.NewItemPanel.TabPage.Recording);
            else if (m_tclMain.SelectedTabPage == m_tpgScanLog)
                return new PELDEBEX.Client.Framework.Main.NewItemPanel.EventArgs.TabPageSelectedArgs(PELDEBEX.Client.Framework.Main.NewItemPanel.TabPage.Scan);
            else if (m_tclMain.SelectedTabPage == m_tpgPhoneLog)
                return new PELDEBEX.Client.Framework.Main.NewItemPanel.EventArgs.TabPageSelectedArgs(PELDEBEX.Client.Framework.Main.NewItemPanel.TabPage.Phone);
            else if (m_tclMain.SelectedTabPage == m_tpgCalendarLog)
                return new PELDEBEX.Client.Framework.Main.NewItemPanel.EventArgs.TabPageSelectedArgs(PELDEBEX.Client.Framework.Main.NewItemPanel.TabPage.Calendar);
            else if (m_tclMain.SelectedTabPage == m_tpgNoteLog)
                return new PELDEBEX.Client.Framework.Main.NewItemPanel.EventArgs.TabPageSelectedArgs(PELDEBEX.Client.Framework.Main.NewItemPanel.TabPage.Notes);
            else if (m_tclMain.SelectedTabPage == m_tpgTaskLog)
                return new PELDEBEX.Client.Framework.Main.NewItemPanel.EventArgs.TabPageSelectedArgs(PELDEBEX.Client.Framework.Main.NewItemPanel.TabPage.Task);
            else if (m_tclMain.SelectedTabPage == m_tpgOpportunityLog)
                return new PELDEBEX.Client.Framework.Main.NewItemPanel.EventArgs.TabPageSelectedArgs(PELDEBEX.Client.Framework.Main.NewItemPanel.TabPage.Opportunity);
            else if (m_tclMain.SelectedTabPage == m_tpgSalesLog)
                return new PELDEBEX.Client.Framework.Main.NewItemPanel.EventArgs.TabPageSelectedArgs(PELDEBEX.Client.Framework.Main.NewItemPanel.TabPage.Sales);
            
            // Reached when the selected page matches none of the fields; the caller gets null,
            // just as with no selection.
            return null;
        }

        /// <summary>
        /// Expects e to be a ShowTabPageArgs. With IfShowAll the headers become visible and the
        /// current selection is kept. Otherwise the headers are hidden and the page for args.Type
        /// is selected, which goes through the SelectedPageChanged handler to load and focus that
        /// page's module.
        /// </summary>
        private EventArgs OnShowTabPage(string key, object sender, EventArgs e)
        {
            ShowTabPageArgs args=e as ShowTabPageArgs;

            // Showing all headers does not change which page is selected.
            if(args.IfShowAll)
            {
                m_tclMain.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
                
            }
            else
            {
                    // The headers are hidden, so the chosen page remains the only way to reach a
                    // log.
                    m_tclMain.ShowTabHeader =DevExpress.Utils.DefaultBoolean.False;

                    // ItemType values map to page fields in the same way as in SetItemCount:
                    // PhoneCall to the Telephone page and ScanFile to the Scan page. A type not
                    // listed leaves the selection unchanged.
                    if(args.Type==ItemType.Email)
                        m_tclMain.SelectedTabPage=m_tpgEmailLog;
                    else if(args.Type==ItemType.Note)
                        m_tclMain.SelectedTabPage=m_tpgNoteLog;
                    else if(args.Type==ItemType.PhoneCall)
                        m_tclMain.SelectedTabPage=m_tpgPhoneLog;
                    else if(args.Type==ItemType.Recording)
                        m_tclMain.SelectedTabPage=m_tpgRecordingLog;
                    else if(args.Type==ItemType.Fax)
                        m_tclMain.SelectedTabPage=m_tpgFaxLog;
                    else if(args.Type==ItemType.ScanFile)
                        m_tclMain.SelectedTabPage=m_tpgScanLog;
                    else if(args.Type==ItemType.Calendar)
                        m_tclMain.SelectedTabPage=m_tpgCalendarLog;
                    else if(args.Type==ItemType.Task )
                        m_tclMain.SelectedTabPage=m_tpgTaskLog;
                    else if(args.Type==ItemType.Opportunity)
                        m_tclMain.SelectedTabPage=m_tpgOpportunityLog;
                    else if (args.Type == ItemType.Sales)
                        m_tclMain.SelectedTabPage = m_tpgSalesLog;
                }

           
        
          
                // The action returns no result.
                return null;
                
            
           
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// For the selected page, this notifies listeners through TabPageSelected first, then makes
        /// sure a log module exists, shows it inside that page and moves focus to it. Listeners are
        /// notified before the module is created or shown.
        /// </summary>
        private void m_tclMain_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // ShowTabPage of an unlicensed type leaves no tab selected: nothing to load or announce.
            if (m_tclMain.SelectedTabPage == null)
                return;

            // Every branch below repeats the same four steps, each with its own module key, page
            // field and TabPage value.
            if (m_tclMain.SelectedTabPage == m_tpgEmailLog)
            {
                // Inform Inspector to change
                RaiseSupportedEvent("Main.NewItemPanel.EventKeys.TabPageSelected", this, new PELDEBEX.Client.Framework.Main.NewItemPanel.EventArgs.TabPageSelectedArgs(PELDEBEX.Client.Framework.Main.NewItemPanel.TabPage.Email));

                // A module is created only when the collection reports no instances for this key;
                // later selections reuse the module kept in the field.
                if (ModuleInfoCollection.InstanceOf()["Email.LogPanel.Modules.ctrlEmailLog"].NumItems == 0)
                    m_modEmailLog = ModuleInfoCollection.InstanceOf()["Email.LogPanel.Modules.ctrlEmailLog"].CreateModule(this, true);

                // Shows the module's UI inside the Email page.
                m_modEmailLog.ShowUI(false, m_tpgEmailLog);

                //Set focus onto the log module
                ((System.Windows.Forms.Control)m_modEmailLog).Focus();
            }
            else if (m_tclMain.SelectedTabPage == m_tpgFaxLog)
            {
                // Inform Inspector to change
                RaiseSupportedEvent("Main.NewItemPanel.EventKeys.TabPageSelected", this, new PELDEBEX.Client.Framework.Main.NewItemPanel.EventArgs.TabPageSelectedArgs(PELDEBEX.Client.Framework.Main.NewItemPanel.TabPage.Fax));

                // Fax pages use the module key "Fax.LogPanel.Modules.ctrlFaxLog".
                if (ModuleInfoCollection.InstanceOf()["Fax.LogPanel.Modules.ctrlFaxLog"].NumItems == 0)
                    m_modFaxLog = ModuleInfoCollection.InstanceOf()["Fax.LogPanel.Modules.ctrlFaxLog"].CreateModule(this, true);

                m_modFaxLog.ShowUI(false, m_tpgFaxLog);

                //Set focus onto the log module
                ((System.Windows.Forms.Control)m_modFaxLog).Focus();
            }
            else if (m_tclMain.SelectedTabPage == m_tpgRecordingLog)
            {
                // Inform Inspector to change
                RaiseSupportedEvent("Main.NewItemPanel.EventKeys.TabPageSelected", this, new PELDEBEX.Client.Framework.Main.NewItemPanel.EventArgs.TabPageSelectedArgs(PELDEBEX.Client.Framework.Main.NewItemPanel.TabPage.Recording));

                // Recording uses its own module key and hosts the module in the Recording page.
                if (ModuleInfoCollection.InstanceOf()["Recording.LogPanel.Modules.ctrlRecordingLog"].NumItems == 0)
                    m_modRecordingLog = ModuleInfoCollection.InstanceOf()["Recording.LogPanel.Modules.ctrlRecordingLog"].CreateModule(this, true);

                m_modRecordingLog.ShowUI(false, m_tpgRecordingLog);

                //Set focus onto the log module
                ((System.Windows.Forms.Control)m_modRecordingLog).Focus();
            }
            else if (m_tclMain.SelectedTabPage == m_tpgScanLog)
            {
                // Inform Inspector to change
                RaiseSupportedEvent("Main.NewItemPanel.EventKeys.TabPageSelected", this, new PELDEBEX.Client.Framework.Main.NewItemPanel.EventArgs.TabPageSelectedArgs(PELDEBEX.Client.Framework.Main.NewItemPanel.TabPage.Scan));

                // The Scan page hosts the module registered as ctrlScanFileLog.
                if (ModuleInfoCollection.InstanceOf()["Scan.LogPanel.Modules.ctrlScanFileLog"].NumItems == 0)
                    m_modScanLog = ModuleInfoCollection.InstanceOf()["Scan.LogPanel.Modules.ctrlScanFileLog"].CreateModule(this, true);

                m_modScanLog.ShowUI(false, m_tpgScanLog);

                //Set focus onto the log module
                ((System.Windows.Forms.Control)m_modScanLog).Focus();
            }
            else if (m_tclMain.SelectedTabPage == m_tpgPhoneLog)
            {
                // Inform Inspector to change
                RaiseSupportedEvent("Main.NewItemPanel.EventKeys.TabPageSelected", this, new PELDEBEX.Client.Framework.Main.NewItemPanel.EventArgs.TabPageSelectedArgs(PELDEBEX.Client.Framework.Main.NewItemPanel.TabPage.Phone));

                // The Telephone page hosts the module registered as ctrlPhoneLineLog.
                if (ModuleInfoCollection.InstanceOf()["Phone.LogPanel.Modules.ctrlPhoneLineLog"].NumItems == 0)
                    m_modPhoneLog = ModuleInfoCollection.InstanceOf()["Phone.LogPanel.Modules.ctrlPhoneLineLog"].CreateModule(this, true);

                m_modPhoneLog.ShowUI(false, m_tpgPhoneLog);

                //Set focus onto the log module
                ((System.Windows.Forms.Control)m_modPhoneLog).Focus();
            }
            else if (m_tclMain.SelectedTabPage == m_tpgCalendarLog)
            {
                // Inform Inspector to change
                RaiseSupportedEvent("Main.NewItemPanel.EventKeys.TabPageSelected", this, new PELDEBEX.Client.Framework.Main.NewItemPanel.EventArgs.TabPageSelectedArgs(PELDEBEX.Client.Framework.Main.NewItemPanel.TabPage.Calendar));

                // Calendar follows the same create-once rule.
                if (ModuleInfoCollection.InstanceOf()["Calendar.LogPanel.Modules.ctrlCalendarLog"].NumItems == 0)
                    m_modCalendarLog = ModuleInfoCollection.InstanceOf()["Calendar.LogPanel.Modules.ctrlCalendarLog"].CreateModule(this, true);

                m_modCalendarLog.ShowUI(false, m_tpgCalendarLog);

                //Set focus onto the log module
                ((System.Windows.Forms.Control)m_modCalendarLog).Focus();
            }
            else if (m_tclMain.SelectedTabPage == m_tpgNoteLog)
            {
                // Inform Inspector to change
                RaiseSupportedEvent("Main.NewItemPanel.EventKeys.TabPageSelected", this, new PELDEBEX.Client.Framework.Main.NewItemPanel.EventArgs.TabPageSelectedArgs(PELDEBEX.Client.Framework.Main.NewItemPanel.TabPage.Notes));

                // Note module is created on the first selection of the Note page.
                if (ModuleInfoCollection.InstanceOf()["Note.LogPanel.Modules.ctrlNoteLog"].NumItems == 0)
                    m_modNoteLog = ModuleInfoCollection.InstanceOf()["Note.LogPanel.Modules.ctrlNoteLog"].CreateModule(this, true);

                m_modNoteLog.ShowUI(false, m_tpgNoteLog);

                //Set focus onto the log module
                ((System.Windows.Forms.Control)m_modNoteLog).Focus();
            }
            else if (m_tclMain.SelectedTabPage == m_tpgTaskLog)
            {
                // Inform Inspector to change
                RaiseSupportedEvent("Main.NewItemPanel.EventKeys.TabPageSelected", this, new PELDEBEX.Client.Framework.Main.NewItemPanel.EventArgs.TabPageSelectedArgs(PELDEBEX.Client.Framework.Main.NewItemPanel.TabPage.Task));

                // The Task key has a different form from the LogPanel.Modules keys above.
                if (ModuleInfoCollection.InstanceOf()["Task.Module.LogPanel"].NumItems == 0)
                    m_modTaskLog = ModuleInfoCollection.InstanceOf()["Task.Module.LogPanel"].CreateModule(this, true);

                m_modTaskLog.ShowUI(false, m_tpgTaskLog);

                //Set focus onto the log module
                ((System.Windows.Forms.Control)m_modTaskLog).Focus();
            }
            else if (m_tclMain.SelectedTabPage == m_tpgOpportunityLog)
            {
                // Inform Inspector to change
                RaiseSupportedEvent("Main.NewItemPanel.EventKeys.TabPageSelected", this, new PELDEBEX.Client.Framework.Main.NewItemPanel.EventArgs.TabPageSelectedArgs(PELDEBEX.Client.Framework.Main.NewItemPanel.TabPage.Opportunity));

                // Opportunity uses "Opportunity.Module.LogPanel".
                if (ModuleInfoCollection.InstanceOf()["Opportunity.Module.LogPanel"].NumItems == 0)
                    m_modOpportunityLog = ModuleInfoCollection.InstanceOf()["Opportunity.Module.LogPanel"].CreateModule(this, true);

                m_modOpportunityLog.ShowUI(false, m_tpgOpportunityLog);

                //Set focus onto the log module
                ((System.Windows.Forms.Control)m_modOpportunityLog).Focus();
            }
            else if (m_tclMain.SelectedTabPage == m_tpgSalesLog)
            {
                // Inform Inspector to change
                RaiseSupportedEvent("Main.NewItemPanel.EventKeys.TabPageSelected", this, new PELDEBEX.Client.Framework.Main.NewItemPanel.EventArgs.TabPageSelectedArgs(PELDEBEX.Client.Framework.Main.NewItemPanel.TabPage.Sales));

                // The Sales page takes its module from the Opportunity namespace, under the
                // SalesLogPanel key.
                if (ModuleInfoCollection.InstanceOf()["Opportunity.Module.SalesLogPanel"].NumItems == 0)
                    m_modSalesLog = ModuleInfoCollection.InstanceOf()["Opportunity.Module.SalesLogPanel"].CreateModule(this, true);

                // Shows the Sales module inside the Sales page; the focus call below casts it to a
                // WinForms Control.
                m_modSalesLog.ShowUI(false, m_tpgSalesLog);

                //Set focus onto the log module
                ((System.Windows.Forms.Control)m_modSalesLog).Focus();
            }
        }
        #endregion

        /// <summary>
        /// The language event may arrive on another thread. BeginInvoke posts the refresh to the UI
        /// thread without waiting, and it runs directly when already on that thread.
        /// </summary>
        private void LanguageService_OnLanguageChanged(object sender, string newLanguage)
        {
            // InvokeRequired is true when the caller is not on the thread that created this
            // control.
            if (InvokeRequired)
                BeginInvoke(new ChangeUILanguageDlg(ChangeUILanguage));
            else
                ChangeUILanguage();
        }

        /// <summary>
        /// A language change only refreshes tooltips here, by replaying the cached counts.
        /// </summary>
        private void ChangeUILanguage()
        {
            // Rebuilds the tooltips from m_countArgs.
            SetToolTip(); 
        }

        /// <summary>
        /// Reapplies every cached count through SetItemCount. Each entry targets a different page,
        /// so the order of the dictionary does not matter, and types never counted keep no tooltip.
        /// </summary>
        private void SetToolTip()
        {
            foreach (SetItemCountArgs args in m_countArgs.Values)
                SetItemCount(args);
        }
    }
}
