/*
 * Renders the controller's waveform panels for one chosen view type onto a single page, then sends
 * that page to a printer, a print preview, a PNG file or a Word document. Every output path first
 * stores the view type in waveType and then reaches _printWave. _printWave lays out two or four
 * stacked panels inside the report area of LayoutArgs and asks the controller to draw each one.
 * Printing and previewing go through the PrintDocument's PrintPage event, which shares
 * curPageIndex and pageCount with the preview's mouse-wheel handler. The image and Word paths draw
 * into an in-memory bitmap sized to the paper instead. The preview dialog and the zoom field
 * persist across calls, so a zoom chosen by double-clicking carries over to the next preview.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using Novacode;
using System.IO;

namespace JalviRix
{
    /// <summary>
    /// classe for output waves
    /// </summary>
    class CPDTExporter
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
        /// Fills dpi with the vertical screen resolution: a throwaway Panel supplies a window
        /// handle, Graphics.FromHwnd wraps it, and both are released before returning.
        /// </summary>
        private void _getDpi() {
            using (var panel = new Panel()) {
                var graphic = Graphics.FromHwnd(panel.Handle);
                dpi = graphic.DpiY;
                graphic.Dispose();
            }
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ctrl"></param>
        public CPDTExporter(CReportLayoutArgs args, Object ctrl) {
            // ctrl must be a CPDTController, because the cast throws InvalidCastException
            // otherwise, and every drawing and export method later dereferences controller.
            LayoutArgs = args;
            this.controller = (CPDTController)ctrl;
            _getDpi();

            printDoc = new PrintDocument();
            printPrevDlg = new PrintPreviewDialog();
            printDlg = new PrintDialog();
            pageSetDlg = new PageSetupDialog();
            pageSetting = new PageSettings();

            // The paper size is built from LayoutArgs rather than taken from a stock size.
            // PaperWidth and PaperHeight therefore also match the bitmap size used by toImage and
            // toWord, and RawKind is then tagged as A4 on that same custom size.
            printDoc.DefaultPageSettings.PaperSize = new PaperSize("PaperA4", LayoutArgs.PaperWidth, LayoutArgs.PaperHeight);
            printDoc.DefaultPageSettings.PaperSize.RawKind = (int)PaperKind.A4;
            // All printing and previewing is driven by this handler; the preview dialog renders
            // its pages by raising the same event.
            printDoc.PrintPage += new PrintPageEventHandler(this.PrintDocument_PrintPage);

            printPrevDlg.Document = printDoc;

            //used for report page
            printPrevDlg.PrintPreviewControl.DoubleClick += new EventHandler(PrintPrewDialog_Zoom);
            // A double-click cycles the preview zoom and the wheel steps StartPage through
            // curPageIndex; both handlers touch only the preview control.
            printPrevDlg.PrintPreviewControl.MouseWheel += new MouseEventHandler(PrintPreviewControl_MouseWheel);
        }

        /// <summary>
        /// print dialog
        /// </summary>
        public void ShowPreviewDlg() {
            // A pageCount of zero means there is nothing to show, so no dialog opens; Print resets
            // the count to 1 on every call.
            if (this.pageCount == 0)
                return;

            try {
                // The printer dialog comes first, and Cancel skips the preview entirely; the
                // preview then opens at the last zoom chosen by double-click.
                printDlg.Document = printDoc;
                if (printDlg.ShowDialog() != DialogResult.OK)
                    return;

                printPrevDlg.PrintPreviewControl.Zoom = zoom;
                printPrevDlg.ShowDialog();
            } catch (Exception ex) {
                // Any failure from either dialog or from page rendering is reported in a message
                // box instead of propagating to the caller.
                MessageBox.Show("Print Error！" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// print or preview
        /// </summary>
        /// <param name="type"></param>
        /// <param name="print"></param>
        public void Print(EInitWaveViewType type, Boolean print) {
            // waveType must be stored before any dialog opens, because PrintDocument_PrintPage
            // reads it when the printer or the preview asks for the page. pageCount is forced back
            // to a single page here.
            waveType = type;
            pageCount = 1;

            try {
                if (print) {
                    //direct print
                    this.printDlg.Document = printDoc;
                    // Printing starts only when the user confirms, and Print raises PrintPage
                    // exactly once because pageCount is 1.
                    if (printDlg.ShowDialog() == DialogResult.OK) {
                        this.printDoc.Print();
                    }
                } else {
                    // On the preview path, the maximized dialog renders the page through the same
                    // PrintPage handler, starting at the stored zoom.
                    printPrevDlg.WindowState = FormWindowState.Maximized;
                    //show zoom
                    printPrevDlg.PrintPreviewControl.Zoom = zoom;
                    printPrevDlg.ShowDialog();
                }
            } catch (Exception ex) {
                MessageBox.Show("Print Error！" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// to image
        /// </summary>
        /// <param name="type"></param>
        public void toImage(EInitWaveViewType type) {
            waveType = type;

            // The image is PaperWidth × PaperHeight pixels, the same coordinate space _printWave
            // uses on the printed page, and it is drawn before the save dialog appears.
            Bitmap img = new Bitmap(LayoutArgs.PaperWidth, LayoutArgs.PaperHeight);
            Graphics graph = Graphics.FromImage(img);

            _printWave(ref graph);
            // graph is released right after drawing, while the bitmap itself is disposed on both
            // the cancel path and the save path.
            graph.Dispose();

            SaveFileDialog sfDialog = new SaveFileDialog();
            sfDialog.Filter = "image File(*.png)|*.png";
            // The pile number of the loaded data is offered as the default file name.
            sfDialog.FileName = this.controller.pdtData.fileInfo.pileNo;
            sfDialog.RestoreDirectory = true;
            if (sfDialog.ShowDialog() == DialogResult.Cancel) {
                img.Dispose();
                return;
            }

            // The file is always written as PNG whatever extension the user typed, and IO errors
            // here are not caught, so they reach the caller.
            img.Save(sfDialog.FileName, System.Drawing.Imaging.ImageFormat.Png);
            img.Dispose();

            MessageBox.Show("Success!", "Save", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Exports the same page as a Word document. The page is rendered to a PNG beside the
        /// executable, that image is embedded in a new DocX file with zero margins, and the saved
        /// document is opened with the shell's default handler. The temporary image is deleted on
        /// cancel, after a successful save and after a failure.
        /// </summary>
        public void toWord(EInitWaveViewType type) {
            waveType = type;
            // tempf is a fixed name in the application base directory, so each call overwrites any
            // tmp.png left there.
            string tempf = AppDomain.CurrentDomain.BaseDirectory + "tmp.png";
            Bitmap img = new Bitmap(LayoutArgs.PaperWidth, LayoutArgs.PaperHeight);
            Graphics graph = Graphics.FromImage(img);
            _printWave(ref graph);
            graph.Dispose();
            img.Save(tempf, System.Drawing.Imaging.ImageFormat.Png);
            img.Dispose();

            SaveFileDialog sfDialog = new SaveFileDialog();
            sfDialog.Filter = "Word File(*.doc)|*.doc";
            sfDialog.FileName = this.controller.pdtData.fileInfo.pileNo;
            sfDialog.RestoreDirectory = true;
            // Cancelling removes the temporary image before returning, so no document is created.
            if (sfDialog.ShowDialog() == DialogResult.Cancel) {
                File.Delete(tempf);
                return;
            }
            try {
                var doc = DocX.Create(sfDialog.FileName);
                // With zero margins, pageWidth and pageHigh equal the full page size, so the
                // picture is sized to the whole sheet.
                doc.MarginLeft = 0.0f;
                doc.MarginRight = 0.0f;
                doc.MarginTop = 0.0f;
                doc.MarginBottom = 0.0f;
                var pageHigh = doc.PageHeight - doc.MarginTop - doc.MarginBottom;
                var pageWidth = doc.PageWidth - doc.MarginLeft - doc.MarginRight;

                var p = doc.InsertParagraph();
                var oImg = doc.AddImage(tempf);
                // The picture size is the usable page size scaled by 1.333333, with 2 taken off
                // the width. For a page width of 600 this gives (int)799.9998 - 2 = 797.
                // CreatePicture is given the height first, then the width.
                int imgWidth = (int)((pageWidth) * 1.333333f) - 2;
                int imgHigh = (int)(pageHigh * 1.333333f);
                var picture = oImg.CreatePicture(imgHigh, imgWidth);
                p.AppendPicture(picture);
                doc.Save();
                // The temporary image is removed only once the document has been saved.
                File.Delete(tempf);
            } catch (Exception ex) {
                // On any DocX failure the temporary image is still removed, the error is shown,
                // and the method returns without opening the file.
                File.Delete(tempf);
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // This is reached only after a successful save; Process.Start hands the path to the
            // shell, which opens it with the application registered for that extension.
            System.Diagnostics.Process.Start(sfDialog.FileName);
        }

        /// <summary>
        /// PrintDoc event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintDocument_PrintPage(Object sender, PrintPageEventArgs e) {
            // Each call draws the whole wave page onto the printer or preview surface.
            Graphics graph = e.Graphics;

            _printWave(ref graph);

            // curPageIndex advances after drawing; reaching pageCount ends the job and rewinds to
            // 0, so the next print or preview starts at the first page. With pageCount 1, every
            // job is exactly one page: 0 becomes 1, which equals 1, so HasMorePages is false.
            this.curPageIndex++;
            if (this.curPageIndex == this.pageCount) {
                this.curPageIndex = 0;
                e.HasMorePages = false;
            } else
                e.HasMorePages = true;
        }

        /// <summary>
        /// zoom in or out when double click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintPrewDialog_Zoom(Object sender, EventArgs e) {
            // Each double-click adds 0.5 and wraps after 2.0: 1.0 → 1.5 → 2.0 → 2.5, which resets
            // to 1.0. The exact comparison holds because these halves are exactly representable as
            // doubles.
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
        private void PrintPreviewControl_MouseWheel(Object sender, MouseEventArgs e) {
            if (!SystemInformation.MouseWheelPresent)
                return;

            // Wheel up steps back and wheel down steps forward, wrapping at both ends. With 3
            // pages, up from 0 goes to 2 and down from 2 goes to 0; with the usual single page the
            // index stays 0.
            if (e.Delta > 0) {
                if (this.curPageIndex == 0)
                    this.curPageIndex = this.pageCount - 1;
                else
                    this.curPageIndex--;
            } else {
                this.curPageIndex++;
                if (this.curPageIndex == this.pageCount)
                    this.curPageIndex = 0;
            }
            // StartPage makes the preview show the page at the new index, and PrintPage advances
            // the same curPageIndex.
            printPrevDlg.PrintPreviewControl.StartPage = this.curPageIndex;
        }

        /// <summary>
        /// print wave
        /// </summary>
        /// <param name="graph"></param>
        private void _printWave(ref Graphics graph) {
            // space is the gap between panels, and footerHeight reserves 50 units above and below
            // the panel stack inside the report area.
            int space = 10;
            int footerHeight = 50;

            int x = LayoutArgs.MarginLeft + space;
            int y = LayoutArgs.MarginTop + space + footerHeight;
            int width = LayoutArgs.Layout.ReportWidth - 2 * space;
            // For example, ReportWidth 700 and ReportHeight 1000 give a width of 680 and a height
            // of 900.
            int height = LayoutArgs.Layout.ReportHeight - 2 * footerHeight;

            // The default panel is a quarter of the height after three gaps: (900 - 30) / 4 = 217.
            // Stepping Y by space + Height places four panels at y, y+227, y+454 and y+681, with
            // the last ending at y+898.
            Rectangle rcWave = new Rectangle(x, y, width, (height - 3 * space) / 4);
            // Wave info is hidden on both wave views while drawing to paper and switched back on
            // after the switch, so the on-screen views show it again.
            this.controller.dWave.m_showWaveInfo = false;
            this.controller.sWave.m_showWaveInfo = false;

            // Four-panel views draw channels 0 and 1 of two wave types in order, while FVED draws
            // channel 2 of four wave types.
            switch (waveType) {
                case EInitWaveViewType.A_E:
                    this.controller.drawChannel(EWaveType.Acceleration, 0, graph, rcWave);
                    rcWave.Y += space + rcWave.Height;
                    this.controller.drawChannel(EWaveType.Acceleration, 1, graph, rcWave);
                    rcWave.Y += space + rcWave.Height;
                    this.controller.drawChannel(EWaveType.Strain, 0, graph, rcWave);
                    rcWave.Y += space + rcWave.Height;
                    this.controller.drawChannel(EWaveType.Strain, 1, graph, rcWave);
                    break;
                case EInitWaveViewType.V_D:
                    this.controller.drawChannel(EWaveType.Velocity, 0, graph, rcWave);
                    rcWave.Y += space + rcWave.Height;
                    this.controller.drawChannel(EWaveType.Velocity, 1, graph, rcWave);
                    rcWave.Y += space + rcWave.Height;
                    this.controller.drawChannel(EWaveType.Displace, 0, graph, rcWave);
                    rcWave.Y += space + rcWave.Height;
                    this.controller.drawChannel(EWaveType.Displace, 1, graph, rcWave);
                    break;
                case EInitWaveViewType.V_SE:
                    this.controller.drawChannel(EWaveType.Velocity, 0, graph, rcWave);
                    rcWave.Y += space + rcWave.Height;
                    this.controller.drawChannel(EWaveType.Velocity, 1, graph, rcWave);
                    rcWave.Y += space + rcWave.Height;
                    this.controller.drawChannel(EWaveType.Stress, 0, graph, rcWave);
                    rcWave.Y += space + rcWave.Height;
                    this.controller.drawChannel(EWaveType.Stress, 1, graph, rcWave);
                    break;
                case EInitWaveViewType.FVED:
                    this.controller.drawChannel(EWaveType.Velocity, 2, graph, rcWave);
                    rcWave.Y += space + rcWave.Height;
                    this.controller.drawChannel(EWaveType.Force, 2, graph, rcWave);
                    rcWave.Y += space + rcWave.Height;
                    this.controller.drawChannel(EWaveType.Displace, 2, graph, rcWave);
                    rcWave.Y += space + rcWave.Height;
                    this.controller.drawChannel(EWaveType.Energy, 2, graph, rcWave);
                    break;
                case EInitWaveViewType.F_ZV:
                    this.controller.drawChannel(EWaveType.Force, 0, graph, rcWave);
                    rcWave.Y += space + rcWave.Height;
                    this.controller.drawChannel(EWaveType.Force, 1, graph, rcWave);
                    rcWave.Y += space + rcWave.Height;
                    this.controller.drawChannel(EWaveType.ZV, 0, graph, rcWave);
                    rcWave.Y += space + rcWave.Height;
                    this.controller.drawChannel(EWaveType.ZV, 1, graph, rcWave);
                    break;
                case EInitWaveViewType.FZV_WDWU:
                    // Two-panel views replace the height with (height - space) / 2, for example
                    // (900 - 10) / 2 = 445, so two panels and one gap fill the area.
                    rcWave.Height = (height - space) / 2;
                    this.controller.drawDChannel(EWaveType.FZV, graph, rcWave);
                    rcWave.Y += space + rcWave.Height;
                    this.controller.drawDChannel(EWaveType.WDWU, graph, rcWave);
                    break;
                case EInitWaveViewType.FZV_DEN:
                    rcWave.Height = (height - space) / 2;
                    this.controller.drawDChannel(EWaveType.FZV, graph, rcWave);
                    rcWave.Y += space + rcWave.Height;
                    this.controller.drawDChannel(EWaveType.DEN, graph, rcWave);
                    break;
                case EInitWaveViewType.FZV_TSCS:
                    rcWave.Height = (height - space) / 2;
                    this.controller.drawDChannel(EWaveType.FZV, graph, rcWave);
                    rcWave.Y += space + rcWave.Height;
                    this.controller.drawDChannel(EWaveType.TSCS, graph, rcWave);
                    break;
                case EInitWaveViewType.RESULT:
                    // RESULT keeps the quarter-height panels and draws four combined views through
                    // drawDChannel.
                    this.controller.drawDChannel(EWaveType.FZV, graph, rcWave);
                    rcWave.Y += space + rcWave.Height;
                    this.controller.drawDChannel(EWaveType.WDWU, graph, rcWave);
                    rcWave.Y += space + rcWave.Height;
                    this.controller.drawDChannel(EWaveType.TSCS, graph, rcWave);
                    rcWave.Y += space + rcWave.Height;
                    this.controller.drawDChannel(EWaveType.DEN, graph, rcWave);
                    break;
                case EInitWaveViewType.SUMMARY:
                    // SUMMARY gives its single panel the whole height, 900 in the example above.
                    rcWave.Height = height;
                    this.controller.drawDChannel(EWaveType.SUMMARY, graph, rcWave);
                    break;
                // An unlisted view type draws nothing but still restores the wave info flags
                // below.
                default:
                    break;
            }
            this.controller.sWave.m_showWaveInfo = true;
            this.controller.dWave.m_showWaveInfo = true;
        }
    }
}
