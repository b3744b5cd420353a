namespace JalviRix
{
    partial class CYBENIAFrmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSavePdt = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSavePdtAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSavePdtx = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSavePdtxAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuExportImage = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExportWord = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.menuReport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewAE = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewVD = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewVSE = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewFVED = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewFZV = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewWDWU = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewDEN = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewTSCS = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewResult = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewSummary = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHammer = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrevHammer = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNextHammer = new System.Windows.Forms.ToolStripMenuItem();
            this.menuWave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuReverse = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRecoveryAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExpand = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCompress = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAmplify = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDiminish = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSwitchWave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCase = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCaseSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOriginal = new System.Windows.Forms.ToolStripMenuItem();
            this.waveView = new pdtInitialWave();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile, this.menuView, this.menuHammer, this.menuWave, this.menuCase});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1000, 25);
            this.menuStrip1.TabIndex = 0;
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOpen,
            this.menuSaveAnalysis,
            this.menuSavePdt,
            this.menuSavePdtAll,
            this.menuSavePdtx,
            this.menuSavePdtxAll,
            this.toolStripSeparator1,
            this.menuExportImage,
            this.menuExportWord,
            this.menuPrintPreview,
            this.menuPrint,
            this.menuReport,
            this.toolStripSeparator2,
            this.menuSettings,
            this.toolStripSeparator3,
            this.menuExit});
            this.menuFile.Name = "menuFile";
            // 
            // menuOpen
            // 
            this.menuOpen.Name = "menuOpen";
            this.menuOpen.Click += new System.EventHandler(this.menuOpen_Click);
            // 
            // menuSaveAnalysis
            // 
            this.menuSaveAnalysis.Name = "menuSaveAnalysis";
            this.menuSaveAnalysis.Click += new System.EventHandler(this.menuSaveAnalysis_Click);
            // 
            // menuSavePdt
            // 
            this.menuSavePdt.Name = "menuSavePdt";
            this.menuSavePdt.Click += new System.EventHandler(this.menuSavePdt_Click);
            // 
            // menuSavePdtAll
            // 
            this.menuSavePdtAll.Name = "menuSavePdtAll";
            this.menuSavePdtAll.Click += new System.EventHandler(this.menuSavePdtAll_Click);
            // 
            // menuSavePdtx
            // 
            this.menuSavePdtx.Name = "menuSavePdtx";
            this.menuSavePdtx.Click += new System.EventHandler(this.menuSavePdtx_Click);
            // 
            // menuSavePdtxAll
            // 
            this.menuSavePdtxAll.Name = "menuSavePdtxAll";
            this.menuSavePdtxAll.Click += new System.EventHandler(this.menuSavePdtxAll_Click);
            // 
            // menuExportImage
            // 
            this.menuExportImage.Name = "menuExportImage";
            this.menuExportImage.Click += new System.EventHandler(this.menuExportImage_Click);
            // 
            // menuExportWord
            // 
            this.menuExportWord.Name = "menuExportWord";
            this.menuExportWord.Click += new System.EventHandler(this.menuExportWord_Click);
            // 
            // menuPrintPreview
            // 
            this.menuPrintPreview.Name = "menuPrintPreview";
            this.menuPrintPreview.Click += new System.EventHandler(this.menuPrintPreview_Click);
            // 
            // menuPrint
            // 
            this.menuPrint.Name = "menuPrint";
            this.menuPrint.Click += new System.EventHandler(this.menuPrint_Click);
            // 
            // menuReport
            // 
            this.menuReport.Name = "menuReport";
            this.menuReport.Click += new System.EventHandler(this.menuReport_Click);
            // 
            // menuSettings
            // 
            this.menuSettings.Name = "menuSettings";
            this.menuSettings.Click += new System.EventHandler(this.menuSettings_Click);
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // menuView
            // 
            this.menuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuViewAE,
            this.menuViewVD,
            this.menuViewVSE,
            this.menuViewFVED,
            this.menuViewFZV,
            this.menuViewWDWU,
            this.menuViewDEN,
            this.menuViewTSCS,
            this.menuViewResult,
            this.menuViewSummary});
            this.menuView.Name = "menuView";
            // 
            // menuViewAE
            // 
            this.menuViewAE.Name = "menuViewAE";
            this.menuViewAE.Tag = EInitWaveViewType.A_E;
            this.menuViewAE.Click += new System.EventHandler(this.menuViewItem_Click);
            // 
            // menuViewVD
            // 
            this.menuViewVD.Name = "menuViewVD";
            this.menuViewVD.Tag = EInitWaveViewType.V_D;
            this.menuViewVD.Click += new System.EventHandler(this.menuViewItem_Click);
            // 
            // menuViewVSE
            // 
            this.menuViewVSE.Name = "menuViewVSE";
            this.menuViewVSE.Tag = EInitWaveViewType.V_SE;
            this.menuViewVSE.Click += new System.EventHandler(this.menuViewItem_Click);
            // 
            // menuViewFVED
            // 
            this.menuViewFVED.Name = "menuViewFVED";
            this.menuViewFVED.Tag = EInitWaveViewType.FVED;
            this.menuViewFVED.Click += new System.EventHandler(this.menuViewItem_Click);
            // 
            // menuViewFZV
            // 
            this.menuViewFZV.Name = "menuViewFZV";
            this.menuViewFZV.Tag = EInitWaveViewType.F_ZV;
            this.menuViewFZV.Click += new System.EventHandler(this.menuViewItem_Click);
            // 
            // menuViewWDWU
            // 
            this.menuViewWDWU.Name = "menuViewWDWU";
            this.menuViewWDWU.Tag = EInitWaveViewType.FZV_WDWU;
            this.menuViewWDWU.Click += new System.EventHandler(this.menuViewItem_Click);
            // 
            // menuViewDEN
            // 
            this.menuViewDEN.Name = "menuViewDEN";
            this.menuViewDEN.Tag = EInitWaveViewType.FZV_DEN;
            this.menuViewDEN.Click += new System.EventHandler(this.menuViewItem_Click);
            // 
            // menuViewTSCS
            // 
            this.menuViewTSCS.Name = "menuViewTSCS";
            this.menuViewTSCS.Tag = EInitWaveViewType.FZV_TSCS;
            this.menuViewTSCS.Click += new System.EventHandler(this.menuViewItem_Click);
            // 
            // menuViewResult
            // 
            this.menuViewResult.Name = "menuViewResult";
            this.menuViewResult.Tag = EInitWaveViewType.RESULT;
            this.menuViewResult.Click += new System.EventHandler(this.menuViewItem_Click);
            // 
            // menuViewSummary
            // 
            this.menuViewSummary.Name = "menuViewSummary";
            this.menuViewSummary.Tag = EInitWaveViewType.SUMMARY;
            this.menuViewSummary.Click += new System.EventHandler(this.menuViewItem_Click);
            // 
            // menuHammer
            // 
            this.menuHammer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPrevHammer,
            this.menuNextHammer});
            this.menuHammer.Name = "menuHammer";
            // 
            // menuPrevHammer
            // 
            this.menuPrevHammer.Name = "menuPrevHammer";
            this.menuPrevHammer.Click += new System.EventHandler(this.menuPrevHammer_Click);
            // 
            // menuNextHammer
            // 
            this.menuNextHammer.Name = "menuNextHammer";
            this.menuNextHammer.Click += new System.EventHandler(this.menuNextHammer_Click);
            // 
            // menuWave
            // 
            this.menuWave.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuReverse,
            this.menuRecoveryAll,
            this.menuExpand,
            this.menuCompress,
            this.menuAmplify,
            this.menuDiminish,
            this.menuSwitchWave,
            this.menuFilter});
            this.menuWave.Name = "menuWave";
            // 
            // menuReverse
            // 
            this.menuReverse.Name = "menuReverse";
            this.menuReverse.Click += new System.EventHandler(this.menuReverse_Click);
            // 
            // menuRecoveryAll
            // 
            this.menuRecoveryAll.Name = "menuRecoveryAll";
            this.menuRecoveryAll.Click += new System.EventHandler(this.menuRecoveryAll_Click);
            // 
            // menuExpand
            // 
            this.menuExpand.Name = "menuExpand";
            this.menuExpand.Click += new System.EventHandler(this.menuExpand_Click);
            // 
            // menuCompress
            // 
            this.menuCompress.Name = "menuCompress";
            this.menuCompress.Click += new System.EventHandler(this.menuCompress_Click);
            // 
            // menuAmplify
            // 
            this.menuAmplify.Name = "menuAmplify";
            this.menuAmplify.Click += new System.EventHandler(this.menuAmplify_Click);
            // 
            // menuDiminish
            // 
            this.menuDiminish.Name = "menuDiminish";
            this.menuDiminish.Click += new System.EventHandler(this.menuDiminish_Click);
            // 
            // menuSwitchWave
            // 
            this.menuSwitchWave.Name = "menuSwitchWave";
            this.menuSwitchWave.Click += new System.EventHandler(this.menuSwitchWave_Click);
            // 
            // menuFilter
            // 
            this.menuFilter.Name = "menuFilter";
            this.menuFilter.Click += new System.EventHandler(this.menuFilter_Click);
            // 
            // menuCase
            // 
            this.menuCase.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCaseSetup,
            this.menuOriginal});
            this.menuCase.Name = "menuCase";
            // 
            // menuCaseSetup
            // 
            this.menuCaseSetup.Name = "menuCaseSetup";
            this.menuCaseSetup.Click += new System.EventHandler(this.menuCaseSetup_Click);
            // 
            // menuOriginal
            // 
            this.menuOriginal.Name = "menuOriginal";
            this.menuOriginal.Click += new System.EventHandler(this.menuOriginal_Click);
            // 
            // waveView
            // 
            this.waveView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.waveView.Location = new System.Drawing.Point(0, 25);
            this.waveView.Margin = new System.Windows.Forms.Padding(0);
            this.waveView.Name = "waveView";
            this.waveView.Size = new System.Drawing.Size(1000, 675);
            this.waveView.TabIndex = 1;
            this.waveView.WaveClickEvent += new WaveClickEventHandler(this.waveView_WaveClickEvent);
            // 
            // CYBENIAFrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.waveView);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "CYBENIAFrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuOpen;
        private System.Windows.Forms.ToolStripMenuItem menuSaveAnalysis;
        private System.Windows.Forms.ToolStripMenuItem menuSavePdt;
        private System.Windows.Forms.ToolStripMenuItem menuSavePdtAll;
        private System.Windows.Forms.ToolStripMenuItem menuSavePdtx;
        private System.Windows.Forms.ToolStripMenuItem menuSavePdtxAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuExportImage;
        private System.Windows.Forms.ToolStripMenuItem menuExportWord;
        private System.Windows.Forms.ToolStripMenuItem menuPrintPreview;
        private System.Windows.Forms.ToolStripMenuItem menuPrint;
        private System.Windows.Forms.ToolStripMenuItem menuReport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menuSettings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem menuExit;
        private System.Windows.Forms.ToolStripMenuItem menuView;
        private System.Windows.Forms.ToolStripMenuItem menuViewAE;
        private System.Windows.Forms.ToolStripMenuItem menuViewVD;
        private System.Windows.Forms.ToolStripMenuItem menuViewVSE;
        private System.Windows.Forms.ToolStripMenuItem menuViewFVED;
        private System.Windows.Forms.ToolStripMenuItem menuViewFZV;
        private System.Windows.Forms.ToolStripMenuItem menuViewWDWU;
        private System.Windows.Forms.ToolStripMenuItem menuViewDEN;
        private System.Windows.Forms.ToolStripMenuItem menuViewTSCS;
        private System.Windows.Forms.ToolStripMenuItem menuViewResult;
        private System.Windows.Forms.ToolStripMenuItem menuViewSummary;
        private System.Windows.Forms.ToolStripMenuItem menuHammer;
        private System.Windows.Forms.ToolStripMenuItem menuPrevHammer;
        private System.Windows.Forms.ToolStripMenuItem menuNextHammer;
        private System.Windows.Forms.ToolStripMenuItem menuWave;
        private System.Windows.Forms.ToolStripMenuItem menuReverse;
        private System.Windows.Forms.ToolStripMenuItem menuRecoveryAll;
        private System.Windows.Forms.ToolStripMenuItem menuExpand;
        private System.Windows.Forms.ToolStripMenuItem menuCompress;
        private System.Windows.Forms.ToolStripMenuItem menuAmplify;
        private System.Windows.Forms.ToolStripMenuItem menuDiminish;
        private System.Windows.Forms.ToolStripMenuItem menuSwitchWave;
        private System.Windows.Forms.ToolStripMenuItem menuFilter;
        private System.Windows.Forms.ToolStripMenuItem menuCase;
        private System.Windows.Forms.ToolStripMenuItem menuCaseSetup;
        private System.Windows.Forms.ToolStripMenuItem menuOriginal;
        private pdtInitialWave waveView;
    }
}
