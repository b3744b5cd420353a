/*
 * UI tests that drive CYBENIAFrmMain opened on the sample record, reaching its private controller,
 * wave view and exporter by reflection. They cover the title's language, the way a hammer change
 * rebuilds the velocity and force contexts, and saving every blow while the blow on screen is
 * kept. They also cover entering CASE mode with chosen channels, the reflect-point command
 * deriving wave speed, and the exported page following the on-screen view. Each test gets a fresh
 * window on blow 1, which Dispose releases afterwards.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace JalviRix.Tests
{
    /// <summary>
    /// Jobs that only the main window joins. The forms need a display (xvfb-run).
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test starts from its
        /// own window showing blow 1 of the sample.
        /// </summary>
        private readonly CYBENIAFrmMain window = new CYBENIAFrmMain(TestData.Sample);

        private CPDTController controller
        {
            // The private field is looked up by the name "controller", so renaming that field
            // breaks every test here.
            get { return TestData.Field<CPDTController>(window, "controller"); }
        }

        public void Dispose()
        {
            window.Dispose();
        }

        [Fact]
        public void TextsFollowTheLanguageSetting()
        {
            // The language setting is saved to the shared configuration, so the finally block
            // saves the original value back even when an assert fails.
            CPDTSysConfig config = controller.config;
            int lang = config.lang;
            try
            {
                config.lang = 1;
                config.Save();
                using (CYBENIAFrmMain english = new CYBENIAFrmMain(TestData.Sample))
                {
                    // In English the title joins the application name, the file name, the blow's
                    // pile number and "Blow n of m".
                    Assert.StartsWith("Pile Dynamic Test Analysis - sample.PDT - P-12 - Blow 1 of 3", english.Text);
                }
                config.lang = 0;
                config.Save();
                // With no file open, the title is only the application name.
                using (CYBENIAFrmMain chinese = new CYBENIAFrmMain(null))
                {
                    Assert.Equal("桩基动测分析", chinese.Text);
                }
            }
            finally
            {
                config.lang = lang;
                config.Save();
            }
        }

        [Fact]
        public void HammerChangeRebuildsTheContextsFromTheNewBlow()
        {
            CPDTController ctrl = controller;
            // The counter is a marker: it survives when the contexts are left alone and returns to
            // 0 when they are rebuilt.
            ctrl.vContext[0].moveLRCounter = 5;
            // Stepping back from blow 1 leaves the blow at 1 and the contexts untouched.
            window.changeHammer(-1);
            Assert.Equal(1, ctrl.pdtData.m_curHammerSeq);
            Assert.Equal(5, ctrl.vContext[0].moveLRCounter);

            // Moving to blow 2 rebuilds the contexts. The counter is reset, the composite slot is
            // emptied and vContext[0] matches a fresh controller set to blow 2.
            window.changeHammer(1);
            Assert.Equal(2, ctrl.pdtData.m_curHammerSeq);
            Assert.Equal(0, ctrl.vContext[0].moveLRCounter);
            Assert.Empty(ctrl.vContext[2].data);
            CPDTController blow2 = new CPDTController(TestData.Sample);
            blow2.pdtData.m_curHammerSeq = 2;
            blow2.resetFactorData();
            TestData.Close(blow2.vContext[0].data, ctrl.vContext[0].data);
            Assert.Contains("P-13", window.Text);
        }

        [Fact]
        public void SavingAllBlowsReturnsToTheBlowOnScreen()
        {
            CPDTController ctrl = controller;
            window.changeHammer(1);
            // The curve is copied with ToArray so that the later comparison is not affected if the
            // list is changed in place.
            float[] shown = ctrl.vContext[0].data.ToArray();
            string file = TestData.TempFile("all.PDT");
            // saveAllBlows receives the writer as a delegate. Afterwards blow 2 must still be
            // current and show the same curve.
            window.saveAllBlows(file, ctrl.pdtData.SaveAllHammerData);
            Assert.Equal(2, ctrl.pdtData.m_curHammerSeq);
            TestData.Close(shown, ctrl.vContext[0].data);
            Assert.Equal(3, new CPDTData(file).fileInfo.hammerCount);
        }

        [Fact]
        public void CaseSetupSwitchesToCaseModeWithTheChosenChannels()
        {
            CPDTController ctrl = controller;
            // Entering CASE mode with channels 0 and 1 also switches the view to FZV_WDWU.
            window.enterCaseMode(0, 1);
            Assert.Equal(EWaveControlType.CASE, ctrl.dWave.m_waveControlType);
            Assert.Equal(EInitWaveViewType.FZV_WDWU, ctrl.curWaveViewType);
            using (Bitmap bmp = new Bitmap(600, 300))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The composite comparisons that follow are made only after the FZV channel has
                // been drawn once.
                ctrl.drawDChannel(EWaveType.FZV, g, new Rectangle(0, 0, 600, 300));
            }
            TestData.Close(ctrl.vContext[0].data, ctrl.vContext[2].data);
            TestData.Close(ctrl.fContext[1].data, ctrl.fContext[2].data);

            // A hammer change rebuilds the composite curves from the same channels.
            window.changeHammer(1);
            // After the hammer change, setChannelData rebuilds the composite from the same
            // channels, so fContext[2] again equals fContext[1] of the new blow.
            ctrl.dWave.setChannelData(EWaveType.FZV, ctrl.vContext, 0, ctrl.fContext, 1);
            TestData.Close(ctrl.fContext[1].data, ctrl.fContext[2].data);
        }

        [Fact]
        public void ReflectPointClickIsHandled()
        {
            CPDTController ctrl = controller;
            pdtInitialWave view = TestData.Field<pdtInitialWave>(window, "waveView");
            window.enterCaseMode(2, 2);
            // The window is shown and its events are pumped so that the view is laid out before
            // the menu handler runs.
            window.Show();
            System.Windows.Forms.Application.DoEvents();
            // A mouse position of 0.5 is half of the 1024-sample record, which is sample 512,
            // where the handler places the bottom marker.
            ctrl.refreshMouseInfo(0.5f);
            typeof(pdtInitialWave).GetMethod("reflectPointToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(view, new object[] { null, EventArgs.Empty });
            int btm = ctrl.dWave.m_pileBtmPointSeq;
            Assert.Equal(512, btm);
            CFileInfo info = ctrl.pdtData.fileInfo;
            // Average velocity is 2L over the round-trip time. For example, a 20 m pile with 200
            // samples between the markers at 0.05 ms gives 40 / 10 = 4 m/ms.
            TestData.Close(2 * info.pileBelowLen / ((btm - ctrl.dWave.m_pileTopPointSeq) * info.interval), info.avgVelocity);
        }

        [Fact]
        public void ExportedPageHoldsTheViewOnScreen()
        {
            CPDTController ctrl = controller;
            pdtInitialWave view = TestData.Field<pdtInitialWave>(window, "waveView");
            Assert.Equal(EInitWaveViewType.A_E, view.m_waveType);
            // The export commands hand the view on screen to a new exporter; its page is printed
            // here through a preview controller instead of a dialog.
            CPDTExporter exporter = (CPDTExporter)typeof(CYBENIAFrmMain)
                .GetMethod("newExporter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, null);
            // The private waveType is set to the type on screen, as the export commands do before
            // printing.
            typeof(CPDTExporter).GetField("waveType", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(exporter, view.m_waveType);
            PrintDocument doc = TestData.Field<PrintDocument>(exporter, "printDoc");
            // Printing through a PreviewPrintController renders the page without a printer or
            // dialog. The first page image is copied into a Bitmap.
            Func<Bitmap> page = () =>
            {
                PreviewPrintController preview = new PreviewPrintController();
                doc.PrintController = preview;
                doc.Print();
                return new Bitmap(preview.GetPreviewPageInfo()[0].Image);
            };

            Bitmap before = page();
            // Reversing A1, the first of the view's four strips, changes the top of the page only.
            ctrl.curActiveChnSeq = 0;
            ctrl.reverse();
            Bitmap after = page();
            int changedRows = 0;
            // Each row is scanned until its first differing pixel, which must lie in the top half
            // of the page. The break makes each row count once.
            for (int y = 0; y < before.Height; y++)
            {
                for (int x = 0; x < before.Width; x++)
                {
                    if (before.GetPixel(x, y) != after.GetPixel(x, y))
                    {
                        Assert.True(y < before.Height / 2, "changed at row " + y);
                        changedRows++;
                        break;
                    }
                }
            }
            Assert.True(changedRows > 0);

            // With no pile length below the sensors the 2L/C tick row is left out, and the page
            // is still drawn.
            ctrl.pdtData.fileInfo.pileBelowLen = 0;
            // The run is wrapped in Task.Run with a 10-second wait, so a page that never finishes
            // drawing fails the test instead of hanging it.
            Assert.True(Task.Run(page).Wait(10000), "the page was not drawn");
        }

        [Fact]
        public void CaseModeSwitchSetsTheStripsAndTheMenuWaitsForData()
        {
            using (pdtInitialWave view = new pdtInitialWave())
            {
                ContextMenuStrip caseMenu = TestData.Field<ContextMenuStrip>(view, "caseContextMenu");
                view.m_waveControlType = EWaveControlType.CASE;
                // CASE mode shows two strips and ORIGINAL shows four, as the last assert checks.
                Assert.Equal(2, TestData.Field<int>(view, "waveCount"));

                // Before reset there is no controller, so the CASE menu is turned off.
                typeof(pdtInitialWave).GetMethod("pictureBoxGraph_MouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(view, new object[] { null, new MouseEventArgs(MouseButtons.Right, 1, 100, 100, 0) });
                Assert.False(caseMenu.Enabled);
                object ctrl = new CPDTController(TestData.Sample);
                // reset takes the controller by reference as an object, after which the same
                // right-click path leaves the menu enabled.
                view.reset(ref ctrl);
                Assert.True(caseMenu.Enabled);

                view.m_waveControlType = EWaveControlType.ORIGINAL;
                Assert.Equal(4, TestData.Field<int>(view, "waveCount"));
            }
        }
    }
}
