/*
 * Round-trip tests for the pile record formats. A sample record is written as PDT with one blow or
 * all blows, as PDTX with one blow or all blows, and as a saved analysis through the controller.
 * Each file is then reopened through the CPDTData constructor, and its header fields and channel
 * waves are compared with the source. The blow whose waves srcData holds follows m_curHammerSeq,
 * so both objects are set to the same blow before their waves are compared. The tests also check
 * that a truncated PDTX reports failure with a reason, and that a file holding an object of
 * another type is refused.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

namespace JalviRix.Tests
{
    public class FileTests
    {
        [Fact]
        public void PdtWritersReadBack()
        {
            CPDTData data = new CPDTData(TestData.Sample);
            // Blow 2 is the one SaveAHammerData writes, so the file holds one hammer whose pile
            // number is P-13 rather than the P-12 of blow 1.
            data.m_curHammerSeq = 2;
            string blow = TestData.TempFile("blow.PDT");
            data.SaveAHammerData(blow);
            CPDTData one = new CPDTData(blow);
            Assert.Equal(1, one.fileInfo.hammerCount);
            Assert.Equal("P-13", one.fileInfo.pileNo);
            for (int c = 0; c < 4; c++)
            {
                // All four channels are compared, indices 0 to 3.
                TestData.Close(data.srcData[c], one.srcData[c]);
            }

            string all = TestData.TempFile("all.PDT");
            data.SaveAllHammerData(all);
            CPDTData every = new CPDTData(all);
            Assert.Equal(3, every.fileInfo.hammerCount);
            // The comparison relies on assigning m_curHammerSeq on both objects, which switches
            // srcData to blow 3 before channels 0 and 2 are checked.
            every.m_curHammerSeq = 3;
            data.m_curHammerSeq = 3;
            TestData.Close(data.srcData[0], every.srcData[0]);
            TestData.Close(data.srcData[2], every.srcData[2]);
        }

        [Fact]
        public void PdtxWritersReadBackTheSameWaves()
        {
            CPDTData data = new CPDTData(TestData.Sample);
            // buildData is set by hand so that the value read back can be compared exactly.
            data.fileInfo.buildData = "2026-10-01 15:30:00";
            string blow = TestData.TempFile("blow.PDTX");
            data.writePdtxFile(blow, true);
            CPDTData one = new CPDTData(blow);
            Assert.True(one.ReadXmlSuccess);
            Assert.Equal("Bridge 7", one.fileInfo.prjName);
            Assert.Equal("2026-10-01 15:30:00", one.fileInfo.buildData);
            Assert.Equal(1024, one.fileInfo.sampleLen);
            for (int c = 0; c < 4; c++)
            {
                TestData.Close(data.srcData[c], one.srcData[c]);
            }

            string all = TestData.TempFile("all.PDTX");
            // Passing false writes every blow, which is why the file reads back with a hammerCount
            // of 3. Passing true, above, writes only the current blow.
            data.writePdtxFile(all, false);
            CPDTData every = new CPDTData(all);
            Assert.Equal(3, every.fileInfo.hammerCount);
            every.m_curHammerSeq = 2;
            data.m_curHammerSeq = 2;
            TestData.Close(data.srcData[1], every.srcData[1]);
        }

        [Fact]
        public void BrokenPdtxKeepsItsReason()
        {
            string broken = TestData.TempFile("broken.PDTX");
            // The XML is left unclosed, so parsing fails part way.
            File.WriteAllText(broken, "<pdt><fileInfo>");
            CPDTData data = new CPDTData(broken);
            Assert.False(data.ReadXmlSuccess);
            // A failed parse is reported through ReadXmlSuccess and the Readxmlinfo text rather
            // than by an exception from the constructor.
            Assert.False(string.IsNullOrEmpty(data.Readxmlinfo));
        }

        [Fact]
        public void SavedAnalysisReopensInCaseModeWithItsMarkersAndChannels()
        {
            CPDTController ctrl = new CPDTController(TestData.Sample);
            // Velocity channel 0 and force channel 1 are chosen for the composite slot 2, which
            // the reopened file must keep as caseChn 0 and 1.
            ctrl.resetCaseContext(0, 1);
            ctrl.setDWaveViewType(EWaveControlType.CASE);
            ctrl.getCaseRSP(0);
            // The markers are overwritten after getCaseRSP, so the values checked after reopening
            // are these hand-set ones.
            ctrl.dWave.m_pileJumpPointSeq = 90;
            ctrl.dWave.m_pileTopPointSeq = 110;
            ctrl.dWave.m_pileBtmPointSeq = 330;
            string psd = TestData.TempFile("case.psd");
            Assert.True(ctrl.save(psd));

            CPDTController back = new CPDTController(psd);
            Assert.Equal(EWaveControlType.CASE, back.dWave.m_waveControlType);
            Assert.Equal(90, back.dWave.m_pileJumpPointSeq);
            Assert.Equal(110, back.dWave.m_pileTopPointSeq);
            Assert.Equal(330, back.dWave.m_pileBtmPointSeq);
            Assert.Equal(0, back.vContext[2].caseChn);
            Assert.Equal(1, back.fContext[2].caseChn);

            // Rebuilt outside CASE mode, the composite curves come from the saved channels.
            back.setDWaveViewType(EWaveControlType.ORIGINAL);
            back.getCaseRSP(0);
            // After the rebuild, the composite slot 2 must equal the chosen source channels:
            // vContext[0] and fContext[1].
            TestData.Close(back.vContext[0].data, back.vContext[2].data);
            TestData.Close(back.fContext[1].data, back.fContext[2].data);

            // A file holding an object of any other type is refused.
            string foreign = TestData.TempFile("foreign.PSD");
            using (FileStream fs = File.Create(foreign))
            {
                // The serialized Version is a valid payload of the wrong type, so reading it must
                // throw SerializationException.
                new BinaryFormatter().Serialize(fs, new Version(1, 2));
            }
            Assert.Throws<SerializationException>(() => new CPDTData(foreign));
        }

        [Fact]
        public void SavedAnalysisCanBeSavedAsPdt()
        {
            CPDTController ctrl = new CPDTController(TestData.Sample);
            string psd = TestData.TempFile("a.PSD");
            ctrl.save(psd);
            // CPDTData opens the saved analysis directly, and its first blow can then be written
            // out as a plain PDT.
            CPDTData back = new CPDTData(psd);
            string pdt = TestData.TempFile("b.PDT");
            back.SaveAHammerData(pdt);
            TestData.Close(ctrl.pdtData.srcData[0], new CPDTData(pdt).srcData[0]);
        }
    }
}
