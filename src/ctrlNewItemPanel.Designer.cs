using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Language;

namespace PELDEBEX.Client.Main.NewItemPanel
{
    public partial class ctrlNewItemPanel
    {
        private System.ComponentModel.IContainer components = null;

        private PELDEBEX.Library.BaseTabControl.ctrlBaseTabControl m_tclMain;
        private IModule m_modCalendarLog;
        private IModule m_modEmailLog;
        private IModule m_modFaxLog;
        private IModule m_modNoteLog;
        private IModule m_modTaskLog;
        private IModule m_modPhoneLog;
        private IModule m_modRecordingLog;
        private IModule m_modScanLog;
        private IModule m_modOpportunityLog;
        private IModule m_modSalesLog;
        private DevExpress.XtraTab.XtraTabPage m_tpgEmailLog;
        private DevExpress.XtraTab.XtraTabPage m_tpgFaxLog;
        private DevExpress.XtraTab.XtraTabPage m_tpgNoteLog;
        private DevExpress.XtraTab.XtraTabPage m_tpgTaskLog;
        private DevExpress.XtraTab.XtraTabPage m_tpgPhoneLog;
        private DevExpress.XtraTab.XtraTabPage m_tpgRecordingLog;
        private DevExpress.XtraTab.XtraTabPage m_tpgScanLog;
        private DevExpress.XtraTab.XtraTabPage m_tpgCalendarLog;
        private DevExpress.XtraTab.XtraTabPage m_tpgOpportunityLog;
        private DevExpress.XtraTab.XtraTabPage m_tpgSalesLog;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                LanguageService.OnLanguageChanged -= new LanguageChangedDlg(LanguageService_OnLanguageChanged);
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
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
            // ctrlNewItemPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tclMain);
            this.Name = "ctrlNewItemPanel";
            this.Size = new System.Drawing.Size(456, 232);
            ((System.ComponentModel.ISupportInitialize)(this.m_tclMain)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
