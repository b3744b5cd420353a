/*
 * Checks that the report setup dialog, on exit, writes report.cfg beside the executable.
 * CPDTReport.ReadReportLayout must then return the chosen field size and checked parameters.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace JalviRix.Tests
{
    public class ReportSetupTests
    {
        [Fact]
        public void FirstLayoutIsSavedAndReadBack()
        {
            // The path as CPDTReport builds it.
            string cfg = AppDomain.CurrentDomain.BaseDirectory + "report.cfg";
            // The file is deleted first, so the dialog starts without a saved layout and the file
            // read back is the one it writes. It is deleted again at the end.
            File.Delete(cfg);
            using (CYBENIAFrmReportSetup dlg = new CYBENIAFrmReportSetup(new CPDTController(TestData.Sample)))
            {
                // Index 4 reads back as a body size of 12, and the third parameter box adds a
                // result tagged 2.
                TestData.Field<ComboBox>(dlg, "cbFieldSize").SelectedIndex = 4;
                TestData.Field<CheckBox>(dlg, "chkParam3").Checked = true;
                // Invoking the exit handler saves the layout and closes the dialog with OK.
                typeof(CYBENIAFrmReportSetup).GetMethod("btnExit_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(dlg, new object[] { null, EventArgs.Empty });
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
            }

            CReportLayoutArgs args;
            Assert.True(CPDTReport.ReadReportLayout(out args, "report.cfg"));
            Assert.Equal(12, args.Layout.BodySize);
            Assert.Contains(args.results, r => r.tag == 2);
            File.Delete(cfg);
        }
    }
}
