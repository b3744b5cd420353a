/*
 * Dialog for choosing which of two A channels and two E channels are used, shown beside two wave
 * views bound to the same controller. Each check box change recomputes its group's channel code
 * with selectAEChannel and does not let a group become empty. It then passes both codes to the
 * controller's resetCaseContext and redraws the first view. OK closes the dialog only when both
 * groups have a box checked.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Threading;
using System.Globalization;


namespace JalviRix
{
    public partial class CYBENIAFrmCaseSetup : Form
    {
        /// <summary>
        /// Assigned only in updateUI, and read by selectAEChannel for its warnings. No check box
        /// event fires during InitializeComponent, because each handler is attached after that
        /// box's Checked value is set.
        /// </summary>
        private ResourceManager res;
        private CPDTController controller;
        /// <summary>
        /// Channel codes: -1 means none, 0 the first box only, 1 the second box only, and 2 both.
        /// Both start at 2, matching all four boxes starting checked.
        /// </summary>
        public int vCaseChn = 2;
        public int fCaseChn = 2;

        public CYBENIAFrmCaseSetup(ref object ctrl)
        {
            InitializeComponent();
            // Throws InvalidCastException unless ctrl is a CPDTController.
            this.controller = (CPDTController)ctrl;
            this.pdtInitialWave1.reset(ref ctrl);
            // curWaveViewType is set to each view's type just before that view repaints, and is
            // left at A_E once both views are set up.
            this.pdtInitialWave1.m_waveType = EInitWaveViewType.FZV_WDWU;
            this.controller.curWaveViewType = this.pdtInitialWave1.m_waveType;
            this.pdtInitialWave1.rePaint();

            this.pdtInitialWave2.reset(ref ctrl);
            this.pdtInitialWave2.m_waveType = EInitWaveViewType.A_E;
            this.controller.curWaveViewType = this.pdtInitialWave2.m_waveType;
            this.pdtInitialWave2.rePaint();

            this.updateUI();
        }

        private void updateUI()
        {
            // Sets the UI culture of the whole current thread, not just this form. lang 0 selects
            // zh-CHS and any other value selects en, before the texts are loaded.
            if (this.controller.config.lang == 0)
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CHS");
            }
            else
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            }

            this.res = JalviRix.Properties.Resources.ResourceManager;
            this.btnConfirm.Text = res.GetString("btnOK");
            this.btnCancel.Text = res.GetString("btnCancel");

            this.Text = res.GetString("str_caseConfig");
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // Both groups are checked again here, and the A group's warning comes first. Setting
            // DialogResult closes the modal dialog only when both groups pass.
            if (!selectAEChannel(true))
            {
                return;
            }

            if (!selectAEChannel(false))
            {
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void chkA1_CheckedChanged(object sender, EventArgs e)
        {
            // With A2 unchecked, unchecking A1 gives code -1, shows the warning and checks A1
            // again. That change raises this handler again, which now gets code 0 and resets the
            // case context.
            if (!selectAEChannel(true))
            {
                this.chkA1.Checked = true;
                return;
            }

            if (this.vCaseChn >= 0 && this.fCaseChn >= 0)
            {
                controller.resetCaseContext(this.vCaseChn, this.fCaseChn);
                // Only the first wave view is refreshed after the context changes.
                this.pdtInitialWave1.Refresh();
            }
        }

        private void chkA2_CheckedChanged(object sender, EventArgs e)
        {
            if (!selectAEChannel(true))
            {
                this.chkA2.Checked = true;
                return;
            }

            if (this.vCaseChn >= 0 && this.fCaseChn >= 0)
            {
                controller.resetCaseContext(this.vCaseChn, this.fCaseChn);
                this.pdtInitialWave1.Refresh();
            }
        }

        private void chkE1_CheckedChanged(object sender, EventArgs e)
        {
            if (!selectAEChannel(false))
            {
                this.chkE1.Checked = true;
                return;
            }

            if (this.vCaseChn >= 0 && this.fCaseChn >= 0)
            {
                controller.resetCaseContext(this.vCaseChn, this.fCaseChn);
                this.pdtInitialWave1.Refresh();
            }
        }

        private void chkE2_CheckedChanged(object sender, EventArgs e)
        {
            if (!selectAEChannel(false))
            {
                this.chkE2.Checked = true;
                return;
            }

            if (this.vCaseChn >= 0 && this.fCaseChn >= 0)
            {
                controller.resetCaseContext(this.vCaseChn, this.fCaseChn);
                this.pdtInitialWave1.Refresh();
            }
        }
        
        /// <summary>
        /// Later assignments win, so with both boxes checked the code goes through 0 and 1 and ends
        /// at 2. Only when neither box is checked does the code stay at -1, a warning show and
        /// false return.
        /// </summary>
        private bool selectAEChannel(bool isA)
        {
            bool success = true;

            if (isA)
            {
                this.vCaseChn = -1;
                if (chkA1.Checked)
                {
                    this.vCaseChn = 0;
                }

                if (chkA2.Checked)
                {
                    this.vCaseChn = 1;
                }

                if (chkA1.Checked && chkA2.Checked)
                {
                    this.vCaseChn = 2;
                }

                if (-1 == this.vCaseChn)
                {
                    MessageBox.Show(res.GetString("str_info1"), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                    success = false;
                }
            }
            else
            {
                this.fCaseChn = -1;
                if (chkE1.Checked)
                {
                    this.fCaseChn = 0;
                }

                if (chkE2.Checked)
                {
                    this.fCaseChn = 1;
                }

                if (chkE1.Checked && chkE2.Checked)
                {
                    this.fCaseChn = 2;
                }

                if (-1 == this.fCaseChn)
                {
                    MessageBox.Show(res.GetString("str_info2"), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                    success = false;
                }
            }

            return success;
        }
    }
}
