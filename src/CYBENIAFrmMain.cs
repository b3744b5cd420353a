/*
 * Main window that opens a record file, shows it in the wave view and routes menu commands to one
 * shared controller. Opening a file builds a new controller. setController hands it to the wave
 * view, restores the case channels and refreshes menus and title through updateUI. Wave commands
 * change the controller and then repaint. Blow changes and case setup rebuild contexts through
 * rebuildContexts or enterCaseMode. After every change of view the window copies its view type
 * into controller.curWaveViewType, so the two agree. Exports, print and preview each build a fresh
 * CPDTExporter from the saved report layout.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Threading;
using System.Globalization;

namespace JalviRix
{
    public partial class CYBENIAFrmMain : Form
    {
        private ResourceManager res;
        private CPDTController controller;
        /// <summary>
        /// Path of the open file, null before one is open. updateUI puts its name in the title.
        /// </summary>
        private string fileName;
        /// <summary>
        /// Case channels chosen in case setup, in the dialog's codes. A hammer change rebuilds the
        /// composite contexts from them.
        /// </summary>
        private int vCaseChn = 2;
        /// <summary>
        /// Both start at 2. setController sets 2 again for every new record that was not saved in
        /// CASE mode.
        /// </summary>
        private int fCaseChn = 2;

        /// <summary>
        /// Before a file is open the controller holds no data, so the wave view draws nothing.
        /// </summary>
        public CYBENIAFrmMain(string path)
        {
            InitializeComponent();
            // This must run before openFile because it also runs updateUI, which sets every menu
            // text. A failed openFile leaves this controller in place.
            setController(new CPDTController(null), null);
            if (!string.IsNullOrEmpty(path))
            {
                // If this is a PDTX that does not parse, the empty controller stays on screen.
                openFile(path);
            }
        }

        private void updateUI()
        {
            // The culture stays set on this thread, so dialogs opened later read their texts in
            // the same language.
            if (this.controller.config.lang == 0)
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CHS");
            }
            else
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            }

            this.res = JalviRix.Properties.Resources.ResourceManager;
            this.menuFile.Text = res.GetString("str_file");
            this.menuOpen.Text = res.GetString("str_open");
            this.menuSaveAnalysis.Text = res.GetString("str_saveAnalysis");
            this.menuSavePdt.Text = res.GetString("str_savePdt");
            this.menuSavePdtAll.Text = res.GetString("str_savePdtAll");
            this.menuSavePdtx.Text = res.GetString("str_savePdtx");
            this.menuSavePdtxAll.Text = res.GetString("str_savePdtxAll");
            this.menuExportImage.Text = res.GetString("str_exportImage");
            this.menuExportWord.Text = res.GetString("str_exportWord");
            this.menuPrintPreview.Text = res.GetString("str_preview");
            this.menuPrint.Text = res.GetString("str_print");
            this.menuReport.Text = res.GetString("str_report");
            this.menuSettings.Text = res.GetString("str_settings");
            this.menuExit.Text = res.GetString("str_exit");

            this.menuView.Text = res.GetString("str_view");
            this.menuViewAE.Text = res.GetString("str_viewAE");
            this.menuViewVD.Text = res.GetString("str_viewVD");
            this.menuViewVSE.Text = res.GetString("str_viewVSE");
            this.menuViewFVED.Text = res.GetString("str_viewFVED");
            this.menuViewFZV.Text = res.GetString("str_viewFZV");
            this.menuViewWDWU.Text = res.GetString("str_viewWDWU");
            this.menuViewDEN.Text = res.GetString("str_viewDEN");
            this.menuViewTSCS.Text = res.GetString("str_viewTSCS");
            this.menuViewResult.Text = res.GetString("str_viewResult");
            this.menuViewSummary.Text = res.GetString("str_viewSummary");

            this.menuHammer.Text = res.GetString("str_hammer");
            this.menuPrevHammer.Text = res.GetString("str_prevHammer");
            this.menuNextHammer.Text = res.GetString("str_nextHammer");

            this.menuWave.Text = res.GetString("str_wave");
            this.menuReverse.Text = res.GetString("str_reverse");
            this.menuRecoveryAll.Text = res.GetString("str_recoveryAll");
            this.menuExpand.Text = res.GetString("str_expand");
            this.menuCompress.Text = res.GetString("str_compress");
            this.menuAmplify.Text = res.GetString("str_amplify");
            this.menuDiminish.Text = res.GetString("str_diminish");
            this.menuSwitchWave.Text = res.GetString("str_switchWave");
            this.menuFilter.Text = res.GetString("str_filter");

            this.menuCase.Text = res.GetString("str_case");
            this.menuCaseSetup.Text = res.GetString("str_caseConfig");
            this.menuOriginal.Text = res.GetString("str_originalMode");

            // Commands that need a record stay off until a file is open.
            bool loaded = this.controller.pdtData != null;
            // Separators are in this list too and simply follow loaded.
            foreach (ToolStripItem item in this.menuFile.DropDownItems)
            {
                item.Enabled = loaded || item == this.menuOpen || item == this.menuSettings || item == this.menuExit;
            }
            // Hammer, Wave and Case are switched off at their top items. View stays enabled in
            // both states.
            this.menuHammer.Enabled = this.menuWave.Enabled = this.menuCase.Enabled = loaded;

            this.Text = res.GetString("str_appTitle");
            if (loaded)
            {
                CFileInfo info = this.controller.pdtData.fileInfo;
                // For example, with m_curHammerSeq 3 and hammerCount 12, the last part is str_blow
                // formatted with 3 and 12. A blow change calls updateUI, so the title follows it.
                this.Text = string.Format("{0} - {1} - {2} - {3}", this.Text, Path.GetFileName(this.fileName), info.pileNo,
                    string.Format(res.GetString("str_blow"), this.controller.pdtData.m_curHammerSeq, info.hammerCount));
            }
        }

        /// <summary>
        /// Hands the controller to the wave view. A saved analysis comes back in CASE mode, with
        /// the markers and case channels it was saved with.
        /// </summary>
        private void setController(CPDTController ctrl, string path)
        {
            this.controller = ctrl;
            // The file name is stored together with the controller, so the title always names the
            // file this controller read.
            this.fileName = path;
            object obj = ctrl;
            // reset takes the controller by ref as an object. obj is a local copy of the
            // reference, so anything reset assigns to it never reaches this.controller.
            this.waveView.reset(ref obj);
            if (ctrl.pdtData != null)
            {
                // The channels are read from context index 2. Reading them only in CASE mode keeps
                // 2 for records that never went through case setup.
                this.vCaseChn = 2;
                this.fCaseChn = 2;
                if (ctrl.dWave.m_waveControlType == EWaveControlType.CASE)
                {
                    this.vCaseChn = ctrl.vContext[2].caseChn;
                    this.fCaseChn = ctrl.fContext[2].caseChn;
                }
                // The control type is copied only when there is a record. With none, the view
                // keeps its previous mode.
                this.waveView.m_waveControlType = ctrl.dWave.m_waveControlType;
            }
            // This runs even without a record, so the controller always knows the view type on
            // screen.
            this.controller.curWaveViewType = this.waveView.m_waveType;
            this.waveView.rePaint();
            // updateUI runs last so that the menus and title reflect the new record.
            this.updateUI();
        }

        internal void openFile(string path)
        {
            // pdtData is read straight away, so a constructor given a path is expected to set it.
            CPDTController ctrl = new CPDTController(path);
            // A PDTX that does not parse leaves an empty record; its reason is shown instead.
            if (ctrl.pdtData.FileType == EFileType.PDTX && !ctrl.pdtData.ReadXmlSuccess)
            {
                MessageBox.Show(ctrl.pdtData.Readxmlinfo, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning before setController keeps the previously open record and its
                // controller.
                return;
            }
            setController(ctrl, path);
        }

        /// <summary>
        /// Rebuilds the contexts from the record's current hammer blow, the composite ones with
        /// the case channels in use.
        /// </summary>
        private void rebuildContexts()
        {
            // The case channels come from the fields, not from a dialog, so a blow change keeps
            // the channels last chosen.
            this.controller.resetFactorData();
            this.controller.resetCaseContext(this.vCaseChn, this.fCaseChn);
            this.waveView.rePaint();
            // updateUI refreshes the blow number in the title.
            this.updateUI();
        }

        /// <summary>
        /// The record refuses a blow outside 1..hammerCount, and then nothing is rebuilt.
        /// </summary>
        internal void changeHammer(int step)
        {
            // For example, at blow 1, a step of -1 asks for 0. The record keeps 1, which equals
            // seq, so nothing is rebuilt. From 1, a step of +1 gives 2 and the contexts are
            // rebuilt.
            int seq = this.controller.pdtData.m_curHammerSeq;
            this.controller.pdtData.m_curHammerSeq = seq + step;
            if (this.controller.pdtData.m_curHammerSeq != seq)
            {
                rebuildContexts();
            }
        }

        internal void enterCaseMode(int vChn, int fChn)
        {
            // The channels are stored first so that later blow changes rebuild the case contexts
            // with them.
            this.vCaseChn = vChn;
            this.fCaseChn = fChn;
            this.controller.resetCaseContext(vChn, fChn);
            // Only the control type changes. The view type shown stays the same and is copied to
            // the controller again.
            this.waveView.m_waveControlType = EWaveControlType.CASE;
            this.controller.curWaveViewType = this.waveView.m_waveType;
            this.waveView.rePaint();
        }

        private string askSaveName(string filter)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = filter;
                // The pile number is offered as the file name.
                dlg.FileName = this.controller.pdtData.fileInfo.pileNo;
                dlg.RestoreDirectory = true;
                // null means the user cancelled, and every save handler does nothing on null.
                return dlg.ShowDialog(this) == DialogResult.OK ? dlg.FileName : null;
            }
        }

        /// <summary>
        /// Saving every blow steps the record through all of them and leaves it on the last, so
        /// the blow on screen is loaded again afterwards.
        /// </summary>
        internal void saveAllBlows(string name, Action<string> save)
        {
            // The delegate receives one name for all blows. Nothing here catches an exception from
            // save, so if it throws, the blow is not restored.
            int seq = this.controller.pdtData.m_curHammerSeq;
            save(name);
            this.controller.pdtData.m_curHammerSeq = seq;
            rebuildContexts();
        }

        /// <summary>
        /// The layout saved by the report setup, else the A4 page with 20 mm margins that the
        /// report setup starts from. The body size does not change an exported view.
        /// </summary>
        private CPDTExporter newExporter()
        {
            CReportLayoutArgs args;
            // When ReadReportLayout returns false, whatever it put in args is replaced by the
            // default layout.
            if (!CPDTReport.ReadReportLayout(out args, "report.cfg"))
            {
                // Only LayoutArgs is kept from this short-lived report. The EA4Paper sizes are
                // cast to int for its constructor.
                args = new CPDTReport((int)EA4Paper.Width, (int)EA4Paper.Height, 20, 20, 20, 20, 0, 10, 1).LayoutArgs;
            }
            // A fresh exporter for each command picks up any layout the report setup saved since
            // the last export.
            return new CPDTExporter(args, this.controller);
        }

        private void menuOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // Both cases of each extension are listed, so the match does not depend on the
                // dialog's case handling.
                dlg.Filter = "PDT, PDTX, PSD (*.PDT;*.PDTX;*.PSD)|*.PDT;*.PDTX;*.PSD;*.pdt;*.pdtx;*.psd";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    openFile(dlg.FileName);
                }
            }
        }

        private void menuSaveAnalysis_Click(object sender, EventArgs e)
        {
            string name = askSaveName("PSD (*.PSD)|*.PSD");
            if (name != null)
            {
                // The .PSD written here is one of the types menuOpen accepts.
                this.controller.save(name);
            }
        }

        private void menuSavePdt_Click(object sender, EventArgs e)
        {
            string name = askSaveName("PDT (*.PDT)|*.PDT");
            if (name != null)
            {
                // This is called directly, unlike the all-blows save, so the blow on screen is not
                // changed.
                this.controller.pdtData.SaveAHammerData(name);
            }
        }

        private void menuSavePdtAll_Click(object sender, EventArgs e)
        {
            string name = askSaveName("PDT (*.PDT)|*.PDT");
            if (name != null)
            {
                saveAllBlows(name, this.controller.pdtData.SaveAllHammerData);
            }
        }

        private void menuSavePdtx_Click(object sender, EventArgs e)
        {
            string name = askSaveName("PDTX (*.PDTX)|*.PDTX");
            if (name != null)
            {
                // The single-blow save passes true here, and menuSavePdtxAll passes false.
                this.controller.pdtData.writePdtxFile(name, true);
            }
        }

        private void menuSavePdtxAll_Click(object sender, EventArgs e)
        {
            string name = askSaveName("PDTX (*.PDTX)|*.PDTX");
            if (name != null)
            {
                // The lambda adapts writePdtxFile's two parameters to the Action<string> that
                // saveAllBlows takes.
                saveAllBlows(name, file => this.controller.pdtData.writePdtxFile(file, false));
            }
        }

        private void menuExportImage_Click(object sender, EventArgs e)
        {
            // Every export reads the view type the window shows at the moment of the click.
            newExporter().toImage(this.waveView.m_waveType);
        }

        private void menuExportWord_Click(object sender, EventArgs e)
        {
            newExporter().toWord(this.waveView.m_waveType);
        }

        private void menuPrintPreview_Click(object sender, EventArgs e)
        {
            // The preview handler passes false and the print handler passes true. Both use the
            // same view type.
            newExporter().Print(this.waveView.m_waveType, false);
        }

        private void menuPrint_Click(object sender, EventArgs e)
        {
            newExporter().Print(this.waveView.m_waveType, true);
        }

        private void menuReport_Click(object sender, EventArgs e)
        {
            using (CYBENIAFrmReportSetup dlg = new CYBENIAFrmReportSetup(this.controller))
            {
                dlg.ShowDialog(this);
            }
            // The repaint runs whatever the dialog returned.
            this.waveView.rePaint();
        }

        /// <summary>
        /// The wave view reads its texts again in reset, so every text follows a new language.
        /// </summary>
        private void menuSettings_Click(object sender, EventArgs e)
        {
            using (CYBENIAFrmSettings dlg = new CYBENIAFrmSettings(this.controller))
            {
                // On cancel nothing is reset, so the view and menus keep their current texts.
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }
            object obj = this.controller;
            // reset is given a local copy of the reference, as in setController. updateUI then
            // reads config.lang again and switches the thread culture.
            this.waveView.reset(ref obj);
            updateUI();
        }

        private void menuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void menuViewItem_Click(object sender, EventArgs e)
        {
            // Each View item carries its EInitWaveViewType in Tag, set in the designer, so this
            // one handler serves all ten items.
            this.waveView.m_waveType = (EInitWaveViewType)((ToolStripMenuItem)sender).Tag;
            // The controller's view type is kept equal to the window's after every change.
            this.controller.curWaveViewType = this.waveView.m_waveType;
            this.waveView.rePaint();
        }

        private void menuPrevHammer_Click(object sender, EventArgs e)
        {
            changeHammer(-1);
        }

        private void menuNextHammer_Click(object sender, EventArgs e)
        {
            changeHammer(1);
        }

        private void menuReverse_Click(object sender, EventArgs e)
        {
            // The Wave commands change the controller's data in place, and the repaint shows the
            // result.
            this.controller.reverse();
            this.waveView.rePaint();
        }

        private void menuRecoveryAll_Click(object sender, EventArgs e)
        {
            this.controller.recovery(true);
            this.waveView.rePaint();
        }

        private void menuExpand_Click(object sender, EventArgs e)
        {
            this.controller.expand();
            this.waveView.rePaint();
        }

        private void menuCompress_Click(object sender, EventArgs e)
        {
            this.controller.compress();
            this.waveView.rePaint();
        }

        private void menuAmplify_Click(object sender, EventArgs e)
        {
            // Amplify passes true and Diminish passes false.
            this.controller.amplitudeMultiple(true);
            this.waveView.rePaint();
        }

        private void menuDiminish_Click(object sender, EventArgs e)
        {
            this.controller.amplitudeMultiple(false);
            this.waveView.rePaint();
        }

        private void menuSwitchWave_Click(object sender, EventArgs e)
        {
            this.controller.switchCurActiveDWave();
            this.waveView.rePaint();
        }

        private void menuFilter_Click(object sender, EventArgs e)
        {
            // The dialog receives the same controller and reads its language setting from it.
            using (CYBENIAFrmFilter dlg = new CYBENIAFrmFilter(this.controller))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // The values are passed in the dialog's order: kind code 1, 2 or 0, low-pass Hz,
                // high-pass Hz, then the all-channels flag. The call runs before using disposes
                // the dialog.
                this.controller.digitalFilter(dlg.fType, dlg.lowPass, dlg.highPass, dlg.allChannels);
            }
            this.waveView.rePaint();
        }

        /// <summary>
        /// The dialog shows its own views through the same controller, so the controller's view
        /// type is set back to the window's afterwards.
        /// </summary>
        private void menuCaseSetup_Click(object sender, EventArgs e)
        {
            // The controller is passed through a local, so the dialog's ref parameter cannot
            // replace this.controller.
            object obj = this.controller;
            using (CYBENIAFrmCaseSetup dlg = new CYBENIAFrmCaseSetup(ref obj))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Only OK enters case mode, using the channels the dialog chose.
                    enterCaseMode(dlg.vCaseChn, dlg.fCaseChn);
                }
            }
            this.controller.curWaveViewType = this.waveView.m_waveType;
            this.waveView.rePaint();
        }

        private void menuOriginal_Click(object sender, EventArgs e)
        {
            // Returning to ORIGINAL leaves the case channels and contexts as they were. Opening
            // case setup again rebuilds them.
            this.waveView.m_waveControlType = EWaveControlType.ORIGINAL;
            this.controller.curWaveViewType = this.waveView.m_waveType;
            this.waveView.rePaint();
        }

        /// <summary>
        /// A new reflect point changes the average wave speed, and with it every result.
        /// </summary>
        private void waveView_WaveClickEvent(object sender, WaveClickEventArgs e)
        {
            // The event arguments are not read here. Repainting is all the window does.
            this.waveView.rePaint();
        }
    }
}
