/*
 * Builds and prints a single-page pile test report. The page has a bordered report area with a
 * project information row, two stacked wave panels, a grid of case results at the bottom, and
 * optional header, footer and page number. PrintDocument_PrintPage draws these parts in a fixed
 * order whenever the printer or preview asks for a page, reading positions and sizes from
 * LayoutArgs and values from the controller. LayoutArgs either comes from the caller or is built
 * by the dimension-based constructor and filled in through the Append methods. It can be written
 * to and read back from a binary file in the application directory.
 */
using System;  
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Runtime.Serialization;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace JalviRix
{
    /// <summary>
    /// classe for output waves and results
    /// </summary>
    class CPDTReport
    {
        /// <summary>
        /// print document
        /// </summary>
        private PrintDocument printDoc;

        /// <summary>
        /// print preview dialog
        /// </summary>
        private PrintPreviewDialog printPrevDlg;

        /// <summary>
        /// print dialog
        /// </summary>
        private PrintDialog printDlg;

        /// <summary>
        /// page setup dialog
        /// </summary>
        private PageSetupDialog pageSetDlg;

        /// <summary>
        /// page setting
        /// </summary>
        private PageSettings pageSetting;

        /// <summary>
        /// layout of report document
        /// </summary>
        public CReportLayoutArgs LayoutArgs;
               
        /// <summary>
        /// page index in print preview
        /// </summary>
        private int curPageIndex;

        /// <summary>
        /// reference to controller
        /// </summary>
        private CPDTController controller;

        /// <summary>
        /// wave view type to output
        /// </summary>
        private EInitWaveViewType waveType;

        /// <summary>
        /// pages count
        /// </summary>
        private int pageCount = 1;// default =1,this page is used by output wave

        /// <summary>
        /// zoom in printed page
        /// </summary>
        private double zoom = 1.0;

        /// <summary>
        /// dpi infomation
        /// </summary>  
        private float dpi;

        /// <summary>
        /// Draws one complete report page. The order is header, then the project row with the outer
        /// frame, the wave panels, the results grid and finally the footer, which all share the
        /// same Graphics.
        /// </summary>
        private void PrintDocument_PrintPage(Object sender, PrintPageEventArgs e)
        {
            Graphics graph = e.Graphics;

            _printReportHeader(ref graph);   
            _printProjectInfo(ref graph);   
            _printWave(ref graph);
            _printCaseResults(ref graph);
            _printReportFooter(ref graph);

            // curPageIndex is advanced before the page number is drawn, so the first page is
            // labelled 1. Reaching pageCount ends the job and rewinds the counter to 0 for the
            // next print or preview.
            this.curPageIndex++;
            _printReportPage(ref graph);
            if (this.curPageIndex == this.pageCount)
            {
                this.curPageIndex = 0;
                e.HasMorePages = false;
            }
            else
                e.HasMorePages = true;
        }

        /// <summary>
        /// zoom in or out when double click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintPrewDialog_Zoom(Object sender, EventArgs e)
        {
            // Double-clicks cycle the zoom through 1.0, 1.5 and 2.0; adding 0.5 to 2.0 hits
            // exactly 2.5 and restarts at 1.0.
            this.zoom += 0.5;
            if (zoom == 2.5)//begin again
                zoom = 1.0;

            printPrevDlg.PrintPreviewControl.Zoom = zoom;
        }

        /// <summary>
        /// change page when wheel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintPreviewControl_MouseWheel(Object sender, MouseEventArgs e)
        {
            if (!SystemInformation.MouseWheelPresent)
                return;

            // Wheel up moves to the previous page and wheel down to the next, wrapping at both
            // ends; with a single page the index never leaves 0.
            if (e.Delta > 0)
            {
                if (this.curPageIndex == 0)
                    this.curPageIndex = this.pageCount - 1;
                else
                    this.curPageIndex--;
            }
            else
            {
                this.curPageIndex++;
                if (this.curPageIndex == this.pageCount)
                    this.curPageIndex = 0;
            }
            // This shares curPageIndex with PrintDocument_PrintPage, so scrolling and rendering
            // read and write the same counter.
            printPrevDlg.PrintPreviewControl.StartPage = this.curPageIndex;
        }

        /// <summary>
        /// print report header
        /// </summary>
        /// <param name="graph"></param>
        private void _printReportHeader(ref Graphics graph)
        {
            // Nothing is drawn when the header is hidden, so the band above the top margin stays
            // empty.
            if (!LayoutArgs.Header.Show)
                return;

            StringFormat textFormat = new StringFormat();
            textFormat.LineAlignment = StringAlignment.Center;
            // The ETextAlign value is cast straight to StringAlignment, so its numeric values must
            // line up with Near, Center and Far.
            textFormat.Alignment = (StringAlignment)LayoutArgs.Header.Align;

            // The header band sits just above the top margin and is Size + 10 tall. For example,
            // MarginTop 100 and Size 20 give a band from y 70 to 100, with the text centred
            // vertically.
            int height = LayoutArgs.Header.Size + 10;
            RectangleF headerRect = new RectangleF(LayoutArgs.MarginLeft, LayoutArgs.MarginTop - height, LayoutArgs.Layout.ReportWidth, height);
            // GraphicsUnit.Pixel makes Header.Size a pixel height rather than a point size.
            graph.DrawString(this.LayoutArgs.Header.Text, new Font("宋体", LayoutArgs.Header.Size, FontStyle.Regular, GraphicsUnit.Pixel), Brushes.Black, headerRect, textFormat);
        }

        /// <summary>
        /// print report footer
        /// </summary>
        /// <param name="graph"></param>
        private void _printReportFooter(ref Graphics graph)
        {
            if (!LayoutArgs.Footer.Show)
                return;

            StringFormat textFormat = new StringFormat();
            textFormat.LineAlignment = StringAlignment.Center;
            textFormat.Alignment = (StringAlignment)LayoutArgs.Footer.Align;

            // The footer band starts exactly at the bottom margin line, PaperHeight -
            // MarginBottom, and is Footer.Size + 20 tall, so it lies below the results grid.
            RectangleF footerRect = new RectangleF(LayoutArgs.MarginLeft, LayoutArgs.PaperHeight - LayoutArgs.MarginBottom,
                LayoutArgs.Layout.ReportWidth, LayoutArgs.Footer.Size + 20);
            graph.DrawString(this.LayoutArgs.Footer.Text, new Font("宋体", LayoutArgs.Footer.Size, FontStyle.Regular, GraphicsUnit.Pixel), Brushes.Black, footerRect, textFormat);
        }

        /// <summary>
        /// print report page
        /// </summary>
        /// <param name="graph"></param>
        private void _printReportPage(ref Graphics graph)
        {
            // Page numbers are skipped when hidden. Otherwise the text is built from curPageIndex,
            // which PrintPage has already advanced, so the first page shows 1.
            if (LayoutArgs.PageNum.Show == false)
                return;

            String str = "";
            switch (LayoutArgs.PageNum.Style)
            {
                // Style 0 is the bare number and style 1 wraps it in dashes, for example -1-.
                // Style 2 and any other value surround it with fixed text, and the fallback also
                // includes pageCount.
                case 0:
                    str = this.curPageIndex.ToString();
                    break;
                case 1:
                    str = String.Format("-{0}-", this.curPageIndex);
                    break;
                case 2:
                    str = String.Format("第{0}页", this.curPageIndex);
                    break;
                default:
                    str = String.Format("第{0}页 共{1}页", this.curPageIndex, pageCount);
                    break;
            }

            StringFormat textFormat = new StringFormat();
            textFormat.LineAlignment = StringAlignment.Center;
            textFormat.Alignment = (StringAlignment)LayoutArgs.PageNum.Align;

            // The number reuses the footer band, including its height from Footer.Size, and
            // differs from the footer text only by its alignment and its body-size font.
            RectangleF footerRect = new RectangleF(LayoutArgs.MarginLeft, LayoutArgs.PaperHeight - LayoutArgs.MarginBottom,
                LayoutArgs.Layout.ReportWidth, LayoutArgs.Footer.Size + 20);
            graph.DrawString(str, new Font("宋体", LayoutArgs.Layout.BodySize, FontStyle.Regular, GraphicsUnit.Pixel), Brushes.Black, footerRect, textFormat);
        }

        /// <summary>
        /// print report Title
        /// </summary>
        /// <param name="graph"></param>
        private void _printReportTitle(ref Graphics graph)
        {
            // A null Title skips drawing; otherwise the text is centred horizontally in a
            // TitleHeight-tall box starting at the top margin.
            if (LayoutArgs.Title == null)
                return;

            StringFormat textFormat = new StringFormat();
            textFormat.Alignment = StringAlignment.Center;

            RectangleF titleRect = new RectangleF(LayoutArgs.MarginLeft,LayoutArgs.MarginTop,
                LayoutArgs.Layout.ReportWidth,LayoutArgs.Layout.TitleHeight);
            graph.DrawString(this.LayoutArgs.Title.Text, new Font("宋体",LayoutArgs.Layout.TitleSize,FontStyle.Bold,GraphicsUnit.Pixel), Brushes.Black, titleRect, textFormat);
        }

        /// <summary>
        /// print project information 
        /// </summary>
        /// <param name="graph"></param>
        private void _printProjectInfo(ref Graphics graph)
        {
            Pen boldPen = new Pen(Color.Black, 1.0f);
            Font font = new Font("宋体",LayoutArgs.Layout.BodySize,FontStyle.Regular,GraphicsUnit.Pixel);
            
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Near;

            String str;
            int x = LayoutArgs.MarginLeft;
            int y = LayoutArgs.MarginTop;

            // The outer frame covers the whole report area, ReportWidth × ReportHeight from the
            // top-left margin corner, and the other parts are drawn inside it.
            graph.DrawRectangle(boldPen, x, y, LayoutArgs.Layout.ReportWidth, LayoutArgs.Layout.ReportHeight);
            // The first row is split into three equal cells of ReportWidth / 3 (integer division),
            // filled left to right by moving rect.X one cell width per field. For example,
            // ReportWidth 700 gives cells at x, x+233 and x+466.
            RectangleF rect = new RectangleF(x, y, LayoutArgs.Layout.ReportWidth / 3, LayoutArgs.Layout.RowHeight);
            str=String.Format("  Project: {0}", this.controller.pdtData.fileInfo.prjName);
            graph.DrawString(str, font, Brushes.Black, rect, format);                        
            rect.X += rect.Width;
            str=String.Format("  Pile No: {0}", this.controller.pdtData.fileInfo.pileNo);
            graph.DrawString(str, font, Brushes.Black, rect, format);
            rect.X += rect.Width;
            str = String.Format("  Test Time: {0}", this.controller.pdtData.fileInfo.testDate);
            graph.DrawString(str, font, Brushes.Black, rect, format);          
            // The separator under the row runs from the left margin to PaperWidth - MarginRight.
            graph.DrawLine(boldPen, x, rect.Bottom, LayoutArgs.PaperWidth - LayoutArgs.MarginRight, rect.Bottom);
            boldPen.Dispose();
            format.Dispose();
        }

        /// <summary>
        /// print case results
        /// </summary>
        /// <param name="graph"></param>
        private void _printCaseResults(ref Graphics graph)
        {
            Pen boldPen = new Pen(Color.Black, 1.0f);
            Font font = new Font("宋体", LayoutArgs.Layout.BodySize, FontStyle.Regular, GraphicsUnit.Pixel);
            StringFormat format = new StringFormat();
            String str;
            float value=0f;

            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Near;
            
            int x=LayoutArgs.MarginLeft;
            // The results block is anchored to the bottom, five rows above the bottom margin, so
            // it holds one heading row plus four rows of results. For example, PaperHeight 1123,
            // MarginBottom 50 and RowHeight 30 give y = 923.
            int y = LayoutArgs.PaperHeight - LayoutArgs.MarginBottom - LayoutArgs.Layout.RowHeight * 5;
            int cols = 3;
            int cellWidth = LayoutArgs.Layout.ReportWidth / cols;
            int cellHeight = LayoutArgs.Layout.RowHeight;
            int pRow = 0;
            int pCol = 0;
            float fBeta;
            String sUtit = "kN";
            // A full-width line separates the wave area from the results block.
            graph.DrawLine(boldPen, x, y, LayoutArgs.PaperWidth - LayoutArgs.MarginRight, y);

            RectangleF rect = new RectangleF(x, y, cellWidth, cellHeight);
            // Row 0 holds the pile number and pileBelowLen with two decimals, so the results
            // proper begin at row 1, column 0.
            str = String.Format("Pile No: {0}", this.controller.pdtData.fileInfo.pileNo);
            graph.DrawString(str, font, Brushes.Black, rect, format);
         
            rect.X = x + cellWidth;
            str = String.Format("Pile Len: {0:F2} m", this.controller.pdtData.fileInfo.pileBelowLen);
            graph.DrawString(str, font, Brushes.Black, rect, format);
            pRow++;
            // Results are placed three per row in list order. Seven parameters fill rows 1 and 2
            // and put the last one in row 3, column 0. Twelve fill rows 1 to 4, and a thirteenth
            // would start row 5, which lies on the footer band at the bottom margin.
            for (int i = 0; i < LayoutArgs.results.Count; i++)
            {
                CReportParameter param = LayoutArgs.results[i];
                // value and unit are reset for every parameter, so tag 12 and any unlisted tag
                // print 0.00 with the kN unit.
                value = 0;
                sUtit = "kN";
                switch (param.tag)
                {
                    case 0:
                        // Tag 0 prints getCaseBETA's return value and discards the out value
                        // fBeta.
                        value = this.controller.getCaseBETA(out fBeta);
                        sUtit = "";
                        break;
                    case 1:
                        value = this.controller.pdtData.fileInfo.jc;
                        sUtit = "";
                        break;
                    case 2:
                        // Tags 2 and 6 both call getCaseRSP with 0f, so they print the same value.
                        value = this.controller.getCaseRSP(0f);
                        break;
                    case 3://max bending moment
                        value = this.controller.getCaseRMX();
                        break;
                    case 4://min bending moment
                        value = this.controller.getCaseRMN();
                        break;
                    case 5://vertical soil resistance
                        value = this.controller.getCaseRSU();
                        break;
                    case 6://point resistance
                        value = this.controller.getCaseRSP(0f);
                        break;
                    case 7://max force
                        value = this.controller.getCaseFMX();
                        break;
                    case 8://displace
                        value = this.controller.getCaseDMXDFN(0);
                        sUtit = "mm";
                        break;
                    case 9://velocity
                        value = this.controller.getCaseVMXVFN(false);
                        sUtit = "m/s";
                        break;
                    case 10://energy
                        value = this.controller.getCaseEMXEMN(false);
                        sUtit = "kJ";
                        break;
                    case 11://PGMX
                        value = this.controller.getCaseDMXDFN(2);
                        sUtit = "mm";
                        break;
                    case 12://TSICS
                        break;
                }
                rect.X = x + pCol * cellWidth;
                rect.Y = y + pRow * cellHeight;
                // Values are formatted to two decimals with the unit appended directly, for
                // example name RMX and value 1234.5 give "RMX: 1234.50kN".
                str = String.Format("{0}: {1:F2}{2}", param.name, value, sUtit);
                graph.DrawString(str, font, Brushes.Black, rect, format);
                // The column counter wraps after cols and moves placement to the next row.
                pCol++;
                if (pCol == cols)
                {
                    pCol = 0;
                    pRow++;
                }
            }
            boldPen.Dispose();
            format.Dispose(); 
        }

        /// <summary>
        /// print wave-force and zv
        /// </summary>
        /// <param name="graph"></param>
        private void _printWave(ref Graphics graph)
        {
            int space = 5;
            int x = LayoutArgs.MarginLeft + space;
            // Panels start below the title and the cells area, 5 units inside the margin.
            int y = LayoutArgs.MarginTop + LayoutArgs.Layout.TitleHeight + LayoutArgs.Layout.CellsHeight + space;
            int width = LayoutArgs.Layout.ReportWidth - 2 * space;
            // The height drops the cells area, the five result rows and two gaps. For example,
            // ReportHeight 1000, CellsHeight 40 and RowHeight 30 give 1000 - 40 - 150 - 10 = 800.
            int height = LayoutArgs.Layout.ReportHeight - LayoutArgs.Layout.CellsHeight - LayoutArgs.Layout.RowHeight * 5 - 2 * space;

            // Each of the two panels is (800 - 5) / 2 = 397 tall, and the second starts 397 + 5 =
            // 402 below the first.
            Rectangle rcWave = new Rectangle(x, y, width, (height - space) / 2);
            // Only dWave's info flag is switched off for paper output, and it is restored once
            // both panels are drawn.
            this.controller.dWave.m_showWaveInfo = false;
            this.controller.drawDChannel(EWaveType.FZV, graph, rcWave);
            rcWave.Y += rcWave.Height + space;
            this.controller.drawDChannel(EWaveType.WDWU, graph, rcWave);
            this.controller.dWave.m_showWaveInfo = true;
        }
                 
        /// <summary>
        /// redirect from CPDTController
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ctrl"></param>
        public CPDTReport(CReportLayoutArgs args,Object ctrl)
        {
            LayoutArgs = args;
            // ctrl must be a CPDTController, or the cast throws. This constructor takes a
            // ready-made layout and also wires the preview's zoom and wheel handlers.
            this.controller = (CPDTController)ctrl;
            _getDpi();
  
            printDoc = new PrintDocument();
            printPrevDlg = new PrintPreviewDialog();
            printDlg = new PrintDialog();
            pageSetDlg = new PageSetupDialog();
            pageSetting = new PageSettings();

            // The paper size comes from the layout's own width and height, and RawKind then labels
            // it as A4.
            printDoc.DefaultPageSettings.PaperSize = new PaperSize("PaperA4", LayoutArgs.PaperWidth, LayoutArgs.PaperHeight);
            printDoc.DefaultPageSettings.PaperSize.RawKind = (int)PaperKind.A4;
            printDoc.PrintPage += new PrintPageEventHandler(this.PrintDocument_PrintPage);
            
            printPrevDlg.Document = printDoc;

            //used for report page
            printPrevDlg.PrintPreviewControl.DoubleClick += new EventHandler(PrintPrewDialog_Zoom);
            printPrevDlg.PrintPreviewControl.MouseWheel += new MouseEventHandler(PrintPreviewControl_MouseWheel);
        }

        /// <summary>
        /// constructor for new design
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="mLeft"></param>
        /// <param name="mRight"></param>
        /// <param name="mTop"></param>
        /// <param name="mBottom"></param>
        /// <param name="titleSize"></param>
        /// <param name="bodySize"></param>
        /// <param name="rows"></param>
        public CPDTReport(int width,int height,int mLeft,int mRight,int mTop,int mBottom,int titleSize,
            int bodySize,int rows)
        {
            // This constructor builds its own layout from raw dimensions and does not assign
            // controller. Title, Header, Footer and PageNum are supplied afterwards through the
            // Append methods.
            LayoutArgs = new CReportLayoutArgs();

            _getDpi();
            // k = dpi / 25.4 treats the arguments as millimetres and converts them to screen
            // pixels. At 96 dpi, k ≈ 3.78, so a width of 210 becomes Convert.ToInt32(793.7) = 794
            // and a margin of 20 becomes 76.
            float k = dpi * 10.0f / 254.0f;
            LayoutArgs.PaperWidth = Convert.ToInt32(width * k);
            LayoutArgs.PaperHeight = Convert.ToInt32(height * k);
            LayoutArgs.MarginLeft = Convert.ToInt32(mLeft * k);
            LayoutArgs.MarginRight = Convert.ToInt32(mRight * k);
            LayoutArgs.MarginTop = Convert.ToInt32(mTop * k);
            LayoutArgs.MarginBottom = Convert.ToInt32(mBottom * k);

            printDoc = new PrintDocument();
            printPrevDlg = new PrintPreviewDialog();
            printDlg = new PrintDialog();
            pageSetDlg = new PageSetupDialog();
            pageSetting = new PageSettings();

            // The paper size uses the converted pixel values; RawKind is left untouched, and no
            // zoom or wheel handlers are attached here.
            printDoc.DefaultPageSettings.PaperSize = new PaperSize("PaperA4", LayoutArgs.PaperWidth, LayoutArgs.PaperHeight);
            printDoc.PrintPage += new PrintPageEventHandler(this.PrintDocument_PrintPage);

            printPrevDlg.Document = printDoc;

            // w and h are the area inside the margins, for example 794 - 76 - 76 = 642, and
            // SReportLayout is constructed from them together with the font sizes and row count.
            int w = LayoutArgs.PaperWidth - LayoutArgs.MarginLeft - LayoutArgs.MarginRight;
            int h = LayoutArgs.PaperHeight - LayoutArgs.MarginTop - LayoutArgs.MarginBottom;
            LayoutArgs.Layout = new SReportLayout(w, h, titleSize, bodySize, rows);          
        }
 
        /// <summary>
        /// append report title
        /// </summary>
        /// <param name="text"></param>
        /// <param name="size"></param>
        public void AppendReportTitle(String text,int size)
        {
            // Each Append call replaces that part of LayoutArgs outright, so a later call wins.
            LayoutArgs.Title=new SReportTitle(text,size);
        }

        /// <summary>
        /// append report header
        /// </summary>
        /// <param name="text"></param>
        /// <param name="align"></param>
        /// <param name="size"></param>
        /// <param name="show"></param>
        public void AppendReportHeader(String text, ETextAlign align, int size, bool show)
        {
            // The header and footer share SReportHeaderBottom, and show decides at print time
            // whether the band is drawn.
            LayoutArgs.Header = new SReportHeaderBottom(text, align, size, show);
        }

       /// <summary>
        /// append report footer
       /// </summary>
       /// <param name="text"></param>
       /// <param name="align"></param>
       /// <param name="size"></param>
       /// <param name="show"></param>
        public void AppendReportFooter(String text, ETextAlign align, int size, bool show)
        {
            LayoutArgs.Footer = new SReportHeaderBottom(text, align, size, show);
        }
        
        /// <summary>
        /// append report page number
        /// </summary>
        /// <param name="align"></param>
        /// <param name="style"></param>
        /// <param name="show"></param>
        public void AppendReportPageNum(ETextAlign align,int style,bool show)
        {
            // style selects the page number text in _printReportPage: 0, 1, 2 or any other value
            // for the fallback form.
            LayoutArgs.PageNum = new SReportPageNum(align,style,show);
        }
      
        /// <summary>
        /// print dialog
        /// </summary>
        public void ShowPreviewDlg()
        {
            // With pageCount at zero nothing opens; Output resets the count to 1 on every call.
            if (this.pageCount == 0)
                return;

            try
            {
                printDlg.Document = printDoc;
                // Cancel in the printer dialog skips the preview; otherwise the preview opens at
                // the stored zoom.
                if (printDlg.ShowDialog() != DialogResult.OK)
                    return;

                printPrevDlg.PrintPreviewControl.Zoom = zoom;
                printPrevDlg.ShowDialog();
            }
            catch (Exception ex)
            {
                // Errors from either dialog or from page drawing are shown in a message box rather
                // than thrown.
                MessageBox.Show("打印失败！"+ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }           
        }

        /// <summary>
        /// output report with current layout
        /// </summary>
        /// <param name="type"></param>
        /// <param name="print"></param>
        public void Output(EInitWaveViewType type,Boolean print)
        {
            // The view type is stored and the job is reset to a single page before either dialog
            // opens.
            waveType = type;
            pageCount = 1;
            
            try
            {
                if (print)
                {
                    //direct print
                    this.printDlg.Document = printDoc;
                    // The page is printed only after the user confirms the printer dialog.
                    if (printDlg.ShowDialog() == DialogResult.OK)
                    {                        
                        this.printDoc.Print();
                    }
                }
                else
                {
                    // The preview opens maximized at the current zoom and renders through the same
                    // PrintPage handler.
                    printPrevDlg.WindowState = FormWindowState.Maximized;
                    //show zoom
                    printPrevDlg.PrintPreviewControl.Zoom = zoom;
                    printPrevDlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("打印失败！" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
                
        /// <summary>
        ///  read report layout and return ReportParameter list
        /// </summary>
        /// <param name="layoutArgs"></param>
        /// <param name="fname"></param>
        /// <returns></returns>
        public static Boolean ReadReportLayout(out CReportLayoutArgs layoutArgs, String fname)
        {
            // fname is appended directly to the application base directory, so it must be a
            // relative name; a missing file returns false with layoutArgs null.
            String sourceFile =AppDomain.CurrentDomain.BaseDirectory+fname;
            if (!File.Exists(sourceFile))
            {
                layoutArgs = null;
                return false;
            }
     
            try
            {
                IFormatter form=new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                using (FileStream stream = new FileStream(sourceFile,FileMode.Open,FileAccess.Read))
                {
                    // The as cast yields null when the stream holds another type, and the method
                    // still returns true in that case.
                    layoutArgs = form.Deserialize(stream) as CReportLayoutArgs;
                }
            }
            catch (Exception)
            {
                // Any read or deserialization error is absorbed and reported only as false with a
                // null layout.
                layoutArgs = null;
                return false;
            }

           return true;
        }

        /// <summary>
        ///  save report layout 
        /// </summary>
        /// <param name="layoutArgs"></param>
        /// <param name="fname"></param>
        /// <returns></returns>
        public static Boolean SaveReportLayout(CReportLayoutArgs layoutArgs, String fname)
        {
            // The same path rule as ReadReportLayout applies, so the file lands in the application
            // base directory.
            String desFile = AppDomain.CurrentDomain.BaseDirectory + fname;

            try
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter form = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // FileMode.Create overwrites an existing layout file, and any error returns false.
                using (FileStream stream = new FileStream(desFile, FileMode.Create, FileAccess.Write))
                {
                    form.Serialize(stream, layoutArgs);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the vertical screen dpi through a temporary Panel's window handle; the
        /// dimension-based constructor needs it before converting its arguments.
        /// </summary>
        private void _getDpi()
        {
            using (var panel = new Panel())
            {
                var graphic = Graphics.FromHwnd(panel.Handle);
                dpi = graphic.DpiY;
                graphic.Dispose();
            }
        }
    }
}
