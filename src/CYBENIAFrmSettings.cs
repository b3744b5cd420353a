/*
 * A modal dialog that copies the controller's config into its controls and shows its captions in
 * the language that config already holds. It writes the edited values back and saves them only
 * when OK is pressed. Cancel, Esc or closing the window leaves the config as it was.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Threading;
using System.Globalization;

namespace JalviRix
{
    /// <summary>
    /// The settings the program reads from app.cfg: language (0 Chinese, 1 English) and the
    /// left/right and up/down steps of the move commands. OK saves them.
    /// </summary>
    public partial class CYBENIAFrmSettings : Form
    {
        private ResourceManager res;
        private CPDTController controller;

        public CYBENIAFrmSettings(object ctrl)
        {
            InitializeComponent();
            this.controller = (CPDTController)ctrl;
            // Must run before SelectedIndex is set: it fills the two language items, and setting
            // index 0 or 1 on an empty list throws.
            this.updateUI();
            // Any language value but 0 reads as English.
            this.cbLanguage.SelectedIndex = this.controller.config.lang == 0 ? 0 : 1;
            // NumericUpDown throws if a stored step lies outside 0 to 1000, the range the designer
            // gives both boxes.
            this.numStepLR.Value = this.controller.config.waveMoveLRStep;
            this.numStepUD.Value = this.controller.config.waveMoveUDStep;
        }

        private void updateUI()
        {
            if (this.controller.config.lang == 0)
            {
                // This sets the UI culture of the whole calling thread, so it stays in force after
                // the dialog closes.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CHS");
            }
            else
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            }

            this.res = JalviRix.Properties.Resources.ResourceManager;
            // Trailing dots are dropped, so a caption such as "Settings..." shows as "Settings".
            this.Text = res.GetString("str_settings").TrimEnd('.');
            this.lblLanguage.Text = res.GetString("str_language");
            this.cbLanguage.Items.Add(res.GetString("str_chinese"));
            this.cbLanguage.Items.Add(res.GetString("str_english"));
            this.lblStepLR.Text = res.GetString("str_stepLR");
            this.lblStepUD.Text = res.GetString("str_stepUD");
            this.btnConfirm.Text = res.GetString("btnOK");
            this.btnCancel.Text = res.GetString("btnCancel");
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // The new language is saved, but this open dialog keeps its old captions.
            this.controller.config.lang = this.cbLanguage.SelectedIndex;
            this.controller.config.waveMoveLRStep = Convert.ToInt32(this.numStepLR.Value);
            this.controller.config.waveMoveUDStep = Convert.ToInt32(this.numStepUD.Value);
            this.controller.config.Save();
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
