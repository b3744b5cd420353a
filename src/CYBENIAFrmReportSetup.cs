/*
 * Lets the user edit a report page layout and then print, preview or just save it. The constructor
 * measures screen pixels per millimetre, collects the twelve result check boxes in index order,
 * loads the saved layout from report.cfg into the controls and then localizes the labels. Preview,
 * Print and Exit each build a new layout from the controls through validateLayoutInput and
 * updateLayoutFile and write it back to the same file. Preview and Print then render a report from
 * that layout, using the controller passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using System.Resources;

namespace JalviRix
{
    public partial class CYBENIAFrmReportSetup : Form
    {    
        private ResourceManager res;
        private CReportLayoutArgs layoutArgs;   //相关参数设定
        /// <summary>
        /// Screen pixels per millimetre, from the vertical DPI; refreshLayoutFile divides the
        /// stored margins by it to show millimetres.
        /// </summary>
        private float ratio;
        private const string cfgfileName = @"report.cfg";
        private CPDTController controller;
        /// <summary>
        /// The position of a box in this list is the tag saved for its result, so the order filled
        /// in the constructor must not change, or saved files will tick the wrong boxes.
        /// </summary>
        private List<CheckBox> printParameters = new List<CheckBox>();

        public CYBENIAFrmReportSetup(object ctrl)
        {
            InitializeComponent();

            // The throwaway Panel only supplies a window handle so a Graphics object can report
            // the screen DPI.
            using (Panel pan = new Panel())
            {
                Graphics g = Graphics.FromHwnd(pan.Handle); 
                // One inch is 25.4 mm, so at 96 DPI this gives 960 / 254 ≈ 3.78 pixels per mm.
                ratio = (g.DpiY*10)/254; //ppmm
                g.Dispose();
            }

            printParameters.Add(chkParam1);
            printParameters.Add(chkParam2);
            printParameters.Add(chkParam3);
            printParameters.Add(chkParam4);
            printParameters.Add(chkParam5);
            printParameters.Add(chkParam6);
            printParameters.Add(chkParam7);
            printParameters.Add(chkParam8);
            printParameters.Add(chkParam9);
            printParameters.Add(chkParam10);
            printParameters.Add(chkParam11);
            printParameters.Add(chkParam12);

            // ctrl must be a CPDTController; any other type throws InvalidCastException here.
            controller = (CPDTController)ctrl;
            layoutArgs = new CReportLayoutArgs();
            // ReadReportLayout assigns layoutArgs through its out parameter, so its result
            // replaces the instance created just above, whether or not the read succeeds.
            refreshLayoutFile(cfgfileName);

            updateUI();
        }

        private void updateUI()
        {
            // Sets the UI culture of the whole current thread, not just this form: 0 selects
            // Simplified Chinese and any other value selects English. The GetString calls below
            // look up text in that culture.
            if (controller.config.lang == 0)
            {
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CHS");
            }
            else
            {
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            }

            res = JalviRix.Properties.Resources.ResourceManager;
            btnPrintPreview.Text = res.GetString("str_preview");
            btnPrint.Text = res.GetString("str_print");
            btnExit.Text = res.GetString("str_exit");
            groupBox2.Text = res.GetString("str_outputResult");
            groupBox8.Text = res.GetString("str_pageSetup");
            groupBox12.Text = res.GetString("str_pageHeader");
            groupBox9.Text = res.GetString("str_pageFooter");
            groupBox13.Text = res.GetString("str_pageNumber");
            groupBox14.Text = res.GetString("str_margin");

            
            label20.Text =
            label12.Text = res.GetString("str_content");
            
            label18.Text =
            label11.Text =
            label22.Text = res.GetString("str_position");

            label10.Text = 
            label15.Text = 
            label19.Text = res.GetString("str_fontSize");
            label21.Text = res.GetString("str_style");

            cbPrintFooter.Text =
            cbPrintHeader.Text =
            cbPrintPageNum.Text = res.GetString("str_print");

            label26.Text = res.GetString("str_left"); 
            label25.Text = res.GetString("str_right");  
            label23.Text = res.GetString("str_up");
            label24.Text = res.GetString("str_down");

            this.Text = res.GetString("str_report");
        }

        private void refreshLayoutFile(string fileName)
        {
            // When reading fails, the controls keep their designer defaults, such as 20 mm margins
            // and only the first result box ticked.
            if (!CPDTReport.ReadReportLayout(out layoutArgs, fileName))
            {
                return;
            }

            //Header
            cbPrintHeader.Checked = layoutArgs.Header.Show;
            if (cbPrintHeader.Checked)
            {
                txtHeaderData.Text = layoutArgs.Header.Text;
                cbHeaderSize.Text = layoutArgs.Header.Size.ToString();
                // The enum value is used as the list index, so Align must be 0 to 2 to match the
                // three position entries; any other value throws ArgumentOutOfRangeException.
                cbHeaderLocation.SelectedIndex = (int)layoutArgs.Header.Align;
            }
            else
            {
                txtHeaderData.Text = "";
                cbHeaderSize.SelectedIndex = -1;
                cbHeaderLocation.SelectedIndex = -1;
            }

            //Body
            cbFieldSize.Text = layoutArgs.Layout.BodySize.ToString();

            //Footer
            cbPrintFooter.Checked = layoutArgs.Footer.Show;
            if (cbPrintFooter.Checked)
            {
                txtFooterData.Text = layoutArgs.Footer.Text;
                cbFooterSize.Text = layoutArgs.Footer.Size.ToString();
                cbFooterLocation.SelectedIndex = (int)layoutArgs.Footer.Align;
            }
            else
            {
                txtFooterData.Text = "";
                cbFooterSize.SelectedIndex = -1;
                cbFooterLocation.SelectedIndex = -1;
            }

            //Margin (mm)
            numMarginLeft.Value = (int)(layoutArgs.MarginLeft / ratio);
            numMarginRight.Value = (int)(layoutArgs.MarginRight / ratio);
            numMarginTop.Value = (int)(layoutArgs.MarginTop / ratio);
            numMarginBottom.Value = (int)(layoutArgs.MarginBottom / ratio);

            //PageNumber
            cbPrintPageNum.Checked = layoutArgs.PageNum.Show;
            if (cbPrintPageNum.Checked)
            {
                // Style 0 to 3 selects one of the four page number formats in the list.
                cbPageNumsStyle.SelectedIndex = layoutArgs.PageNum.Style;
                cbPageNumLocation.SelectedIndex = (int)layoutArgs.PageNum.Align;
            }
            else
            {
                cbPageNumLocation.SelectedIndex = -1;
                cbPageNumsStyle.SelectedIndex = -1;
            }

            //OutputResult
            foreach (CReportParameter rp in layoutArgs.results)
            {
                // A tag outside 0 to 11 throws. Boxes are only ticked here, never cleared.
                printParameters[rp.tag].Checked = true;
            }
        }

        private bool updateLayoutFile(string fileName)
        {
            // Validation runs first because the Convert.ToInt32 calls on combo text below would
            // throw on an empty selection.
            if (!validateLayoutInput())
            {
                return false;
            }

            int marginLeft = Convert.ToInt32(numMarginLeft.Value);
            int marginRight = Convert.ToInt32(numMarginRight.Value);
            int marginTop = Convert.ToInt32(numMarginTop.Value);
            int marginBottom = Convert.ToInt32(numMarginBottom.Value);
            // The margins are passed on as the whole millimetres entered, with the page size taken
            // from the A4 constants.
            int bodySize = Convert.ToInt32(cbFieldSize.Text);
            int bodyMarginTop = 0;
            int rowHeight = 1;
            CPDTReport reportAnalyser = new CPDTReport((int)EA4Paper.Width, (int)EA4Paper.Height,
                marginLeft, marginRight, marginTop, marginBottom,
                bodyMarginTop, bodySize, rowHeight);

            //Header
            string txt;
            int fontSize;
            ETextAlign align;
            bool show = cbPrintHeader.Checked;
            if (show)
            {
                txt = txtHeaderData.Text;
                fontSize = Convert.ToInt32(cbHeaderSize.Text);
                // Casting the list index to ETextAlign assumes the left, centre and right entries
                // follow the enum order.
                align = (ETextAlign)cbHeaderLocation.SelectedIndex;  
                reportAnalyser.AppendReportHeader(txt, align, fontSize, show);
            }
            else
            {
                // A hidden section is still appended, with empty text, left alignment, size 0 and
                // show set to false, so the saved layout records it as off.
                reportAnalyser.AppendReportHeader("", ETextAlign.Left, 0, show);
            }

            //Footer
            show = cbPrintFooter.Checked;
            if (show)
            {
                txt = txtFooterData.Text;
                fontSize = Convert.ToInt32(cbFooterSize.Text);
                align = (ETextAlign)cbFooterLocation.SelectedIndex;
                reportAnalyser.AppendReportFooter(txt, align, fontSize, show);
            }
            else
            {
                reportAnalyser.AppendReportFooter("", ETextAlign.Left, 0, show);
            }
            
            //Page number
            show = cbPrintPageNum.Checked;
            if (show)
            {            
                align = (ETextAlign)cbPageNumLocation.SelectedIndex;             
                reportAnalyser.AppendReportPageNum(align, cbPageNumsStyle.SelectedIndex,show);
            }
            else
            {
                reportAnalyser.AppendReportPageNum(ETextAlign.Left, 0, show);
            }

            //OutputResult
            // layoutArgs is null when no layout file was read, so the new layout's list is used.
            reportAnalyser.LayoutArgs.results.Clear();
            for (int i = 0; i < printParameters.Count; i++)
            {
                if (printParameters[i].Checked)
                {
                    CReportParameter rp = new CReportParameter();
                    // Each result is saved with its check box caption and its list index, which
                    // refreshLayoutFile later reads back as the tag.
                    rp.name = printParameters[i].Text;
                    rp.tag = i;
                    reportAnalyser.LayoutArgs.results.Add(rp);
                }
            }

            //Generate CfgFile
            layoutArgs = reportAnalyser.LayoutArgs;
            return CPDTReport.SaveReportLayout(reportAnalyser.LayoutArgs, fileName);
        }

        private bool validateLayoutInput()
        {
            // Checks run in order (body, header, footer, page number). The first failure shows a
            // red message and stops. On success, lblStatus is left unchanged.
            if (string.IsNullOrEmpty(cbFieldSize.Text))
            {
                lblStatus.ForeColor = Color.Red;
                lblStatus.Text = "标题区输入错误";
                return false;
            }

            if (cbPrintHeader.Checked)
            {
                // A shown header also needs non-empty text, not just a position and a size.
                if (cbHeaderLocation.Text == "" || cbHeaderSize.Text == "" || txtHeaderData.Text == "")
                {
                    lblStatus.ForeColor = Color.Red;
                    lblStatus.Text = "页眉区输入错误";
                    return false;
                }
            }

            if (cbPrintFooter.Checked)
            {
                if (cbFooterLocation.Text == "" || cbFooterSize.Text == "" || txtFooterData.Text == "")
                {
                    lblStatus.ForeColor = Color.Red;
                    lblStatus.Text = "页脚区输入错误";
                    return false;
                }
            }

            if (cbPrintPageNum.Checked)
            {
                if (cbPageNumLocation.Text == "" || cbPageNumsStyle.Text == "")
                {
                    lblStatus.ForeColor = Color.Red;
                    lblStatus.Text = "页码区输入错误";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Serves the Preview and the Print button alike; Print sends the report to the printer.
        /// </summary>
        private void btnPrintPreview_Click(object sender, EventArgs e)
        {
            // The layout is saved before the preview or print, so it always uses what was just
            // written. Invalid input cancels both.
            if (!updateLayoutFile(cfgfileName))
            {
                return;
            }

            CPDTReport dr = new CPDTReport(layoutArgs, controller);
            // The second argument is true only for the Print button; Preview passes false.
            dr.Output(EInitWaveViewType.FZV_WDWU, sender == btnPrint);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Exit saves the layout too. If validation fails, the form stays open with the red
            // message shown.
            if (!updateLayoutFile(cfgfileName))
            {
                return;
            }

            // Setting DialogResult closes the form when it was opened with ShowDialog, and the
            // caller sees OK.
            this.DialogResult = DialogResult.OK;
        }
    }
}
