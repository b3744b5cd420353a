/*
 * Tests for reading a record and deriving curves from it. A PDT sample must give its header
 * fields, and channels scaled by their per-channel factors, with a backup copy. A lower-case
 * extension is accepted, and a channel switched off in the file reads as zeros. The controller
 * must turn acceleration into velocity by a running sum and strain into force through the pile's
 * modulus and area. The CASE resistance must come from the down and up waves at the two markers,
 * and a raw DAT file must be scaled from volts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace JalviRix.Tests
{
    public class ReadingTests
    {
        [Fact]
        public void PdtRecordIsReadAndScaledByFactorAndFlag()
        {
            CPDTData data = new CPDTData(TestData.Sample);
            CFileInfo info = data.fileInfo;
            Assert.Equal("Bridge 7", info.prjName);
            Assert.Equal("P-12", info.pileNo);
            Assert.Equal(1024, info.sampleLen);
            Assert.Equal(3, info.hammerCount);
            TestData.Close(0.05, info.interval);
            TestData.Close(4.0, info.tVelocity);

            // Columns 0 and 5 of blow 1's raw values are A1 and E2, which land in srcData[0] and
            // srcData[3].
            float[] a1 = TestData.Raw(TestData.Sample, 1, 0);
            float[] e2 = TestData.Raw(TestData.Sample, 1, 5);
            for (int i = 0; i < info.sampleLen; i++)
            {
                TestData.Close(a1[i] * info.factors[0], data.srcData[0][i]);
                // Channel 3 carries an extra factor of 1e6 on top of its file factor, while
                // channel 0 uses its factor alone.
                TestData.Close(e2[i] * info.factors[3] * 1e6f, data.srcData[3][i]);
            }
            // bakData starts as an equal copy of srcData.
            Assert.Equal(data.srcData[0], data.bakData[0]);
            // The extension may be written in lower case.
            string lower = TestData.TempFile("lower.pdt");
            File.Copy(TestData.Sample, lower);
            Assert.Equal(data.srcData[3], new CPDTData(lower).srcData[3]);

            // A channel switched off in the file reads as zeros; the others are untouched.
            string copy = TestData.TempFile("off.PDT");
            byte[] bytes = File.ReadAllBytes(TestData.Sample);
            // Zeroing this byte of the first blow's record makes channel 1 read as zeros while
            // channel 0 stays unchanged, as the asserts below show.
            bytes[TestData.FirstHammer + 171] = 0;
            File.WriteAllBytes(copy, bytes);
            CPDTData off = new CPDTData(copy);
            Assert.All(off.srcData[1], v => Assert.Equal(0f, v));
            Assert.Equal(data.srcData[0], off.srcData[0]);
        }

        [Fact]
        public void ControllerBuildsVelocityAndForceFromTheRecord()
        {
            CPDTController ctrl = new CPDTController(TestData.Sample);
            CFileInfo info = ctrl.pdtData.fileInfo;
            // The product density × c² × area is the modulus ρc² times the area, which turns
            // strain into force.
            float c2a = info.pDensity * info.tVelocity * info.tVelocity * info.tArea;
            List<float> velocity = new List<float> { 0 };
            for (int j = 1; j < info.sampleLen; j++)
            {
                // Velocity is a running sum that starts at 0. Each step adds the unscaled
                // acceleration times the interval / 1000, so v[j] = v[j-1] + a[j]·dt/1000.
                velocity.Add(velocity[j - 1] + ctrl.pdtData.srcData[0][j] / info.factors[0] * info.interval / 1000);
            }
            TestData.Close(velocity, ctrl.vContext[0].data);
            for (int j = 0; j < info.sampleLen; j++)
            {
                // Force is not integrated: each sample is the unscaled strain × c2a / 1000.
                TestData.Close(ctrl.pdtData.srcData[2][j] / info.factors[2] * c2a / 1000, ctrl.fContext[0].data[j]);
            }
        }

        [Fact]
        public void CaseRspComesFromTheDownAndUpWavesAtTheMarkers()
        {
            CPDTController ctrl = new CPDTController(TestData.Sample);
            float rsp = ctrl.getCaseRSP(0.5f);

            CFileInfo info = ctrl.pdtData.fileInfo;
            int top = ctrl.dWave.m_pileTopPointSeq;
            int btm = ctrl.dWave.m_pileBtmPointSeq;
            // The bottom marker lies 2L/c after the top: 2 * 20 m / 4 m/ms / 0.05 ms.
            Assert.Equal(200, btm - top);
            // The pile impedance is Z = ρcA.
            float z = info.pDensity * info.tVelocity * info.tArea;
            // Each value is the mean of the two channels of its kind at the marker.
            float fTop = (ctrl.fContext[0].data[top] + ctrl.fContext[1].data[top]) / 2;
            float vTop = (ctrl.vContext[0].data[top] + ctrl.vContext[1].data[top]) / 2;
            float fBtm = (ctrl.fContext[0].data[btm] + ctrl.fContext[1].data[btm]) / 2;
            float vBtm = (ctrl.vContext[0].data[btm] + ctrl.vContext[1].data[btm]) / 2;
            // The down wave is taken at the top as (F + Zv)/2 and the up wave at the bottom as (F
            // − Zv)/2. RSP is (1 − JC)·Wd + (1 + JC)·Wu, which for JC 0.5 is 0.5·Wd + 1.5·Wu.
            float wd = (fTop + z * vTop) / 2;
            float wu = (fBtm - z * vBtm) / 2;
            TestData.Close(0.5 * wd + 1.5 * wu, rsp);

            // A JC of zero or less falls back to the file's JC.
            TestData.Close(ctrl.getCaseRSP(info.jc), ctrl.getCaseRSP(0));
            // The summary table's JC=0.0 column asks for JC 0 itself.
            TestData.Close(wd + wu, ctrl.getCaseRSP(0, false));
        }

        [Fact]
        public void RawTestFileIsScaledFromVolts()
        {
            // A 256-byte header, then A1, A2, E1 and E2, 1024 samples each.
            byte[] bytes = new byte[256 + 4 * 4 * TestData.SampleLen];
            // A1 holds i and E1, two columns further on, holds −i. Every sample is a 4-byte float
            // after the 256-byte header.
            for (int i = 0; i < TestData.SampleLen; i++)
            {
                BitConverter.GetBytes((float)i).CopyTo(bytes, 256 + 4 * i);
                BitConverter.GetBytes((float)-i).CopyTo(bytes, 256 + 2 * 4 * TestData.SampleLen + 4 * i);
            }
            string file = TestData.TempFile("raw.DAT");
            File.WriteAllBytes(file, bytes);
            CPDTData data = new CPDTData(file);

            Assert.True(data.loadPDTFileTest(file));
            for (int i = 0; i < TestData.SampleLen; i++)
            {
                // A1 is scaled by 5/32767 × 1000 × 10 and E1 by 5/32767 × 2 × 1000. For example, a
                // raw value of 32767 gives 50000 for A1 and −10000 for E1.
                TestData.Close(i * 5.0 / 32767 * 1000 * 10, data.srcData[0][i]);
                TestData.Close(-i * 5.0 / 32767 * 2 * 1000, data.srcData[2][i]);
            }
            // The backup copy is filled for raw files as well.
            Assert.Equal(data.srcData[2], data.bakData[2]);
        }
    }
}
