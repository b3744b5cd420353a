/*
 * Shows a modal dialog that gathers filter settings into public fields for the caller to read
 * after ShowDialog returns OK. The constructor loads the localized texts, fills the kind list and
 * selects its first entry. The confirm handler maps the chosen entry through filterTypes, copies
 * the two frequency boxes and the checkbox into the fields, then sets DialogResult so the dialog
 * closes. Cancel leaves the fields at their defaults.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Threading;
using System.Globalization;

namespace JalviRix
{
    /// <summary>
    /// Asks for the digital filter: its kind, the low-pass and high-pass frequencies in Hz and
    /// whether every channel is filtered.
    /// </summary>
    public partial class CYBENIAFrmFilter : Form
    {
        private ResourceManager res;
        private CPDTController controller;
        /// <summary>
        /// The controller's filter kind: 1 low-pass, 2 high-pass, 0 both. The list shows them in
        /// that order.
        /// </summary>
        private static readonly int[] filterTypes = { 1, 2, 0 };
        /// <summary>
        /// These four are written only by the confirm handler, so they hold real choices only after
        /// ShowDialog returns OK.
        /// </summary>
        public int fType;
        public int lowPass;
        public int highPass;
        public bool allChannels;

        public CYBENIAFrmFilter(object ctrl)
        {
            InitializeComponent();
            this.controller = (CPDTController)ctrl;
            // updateUI adds the three list entries, so it must run before SelectedIndex is set,
            // because index 0 on an empty list throws.
            this.updateUI();
            this.cbType.SelectedIndex = 0;
        }

        private void updateUI()
        {
            // lang 0 selects Chinese texts and any other value selects English.
            if (this.controller.config.lang == 0)
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CHS");
            }
            else
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            }

            this.res = JalviRix.Properties.Resources.ResourceManager;
            // The same resource string labels the main window's menu item, and trailing dots are
            // cut here for the title.
            this.Text = res.GetString("str_filter").TrimEnd('.');
            this.lblType.Text = res.GetString("str_filterType");
            // The entry order must match filterTypes: index 0 gives 1, index 1 gives 2, index 2
            // gives 0.
            this.cbType.Items.Add(res.GetString("str_lowPass"));
            this.cbType.Items.Add(res.GetString("str_highPass"));
            this.cbType.Items.Add(res.GetString("str_bothPass"));
            this.lblLowPass.Text = res.GetString("str_lowPassFreq");
            this.lblHighPass.Text = res.GetString("str_highPassFreq");
            this.chkAllChannels.Text = res.GetString("str_allChannels");
            this.btnConfirm.Text = res.GetString("btnOK");
            this.btnCancel.Text = res.GetString("btnCancel");
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // For example, the third entry, index 2, gives fType 0. The list is drop-down only and
            // starts at 0, so the index is never -1 here.
            this.fType = filterTypes[this.cbType.SelectedIndex];
            // Both boxes keep their values within 1..100000, so the conversion fits an int.
            this.lowPass = Convert.ToInt32(this.numLowPass.Value);
            this.highPass = Convert.ToInt32(this.numHighPass.Value);
            this.allChannels = this.chkAllChannels.Checked;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
