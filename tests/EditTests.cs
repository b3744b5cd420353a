/*
 * xUnit tests that build a controller from TestData.Sample and check its editing commands:
 * filtering, recovery, reversal, moves, rotation, amplitude and expand steps. Each test first
 * snapshots the source channels. It then picks a view and an active strip through curWaveViewType
 * and curActiveChnSeq, runs one command, and compares against the snapshot or against
 * CPDTAlogrithm applied by hand. The view and strip index together decide which source channel or
 * curve context a command edits, so both are set before each command.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Xunit;

namespace JalviRix.Tests
{
    public class EditTests
    {
        /// <summary>
        /// A new list of the same values, so later in-place edits of the controller's channels
        /// leave the snapshot unchanged.
        /// </summary>
        private static List<float> copy(List<float> data)
        {
            return new List<float>(data);
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(0)]
        public void FilterKindChangesOnlyTheActiveChannel(int fType)
        {
            CPDTController ctrl = new CPDTController(TestData.Sample);
            // In F_ZV the first strip is force 1, which lives in srcData[2].
            ctrl.curWaveViewType = EInitWaveViewType.F_ZV;
            ctrl.curActiveChnSeq = 0;
            List<float> expected = copy(ctrl.pdtData.srcData[2]);
            List<float>[] before = ctrl.pdtData.srcData.Select(copy).ToArray();
            CPDTAlogrithm alogrithm = new CPDTAlogrithm();
            float cycle = ctrl.pdtData.fileInfo.interval * 1000;
            // Expected result by kind: 1 is low-pass only, 2 is high-pass only, 0 is low-pass at
            // 1000 and then high-pass at 20, in the order the test expects digitalFilter to use.
            if (fType != 2)
            {
                alogrithm.lowPassFilter(expected, cycle, 1000);
            }
            if (fType != 1)
            {
                alogrithm.highPassFilter(expected, cycle, 20);
            }

            // With false, only the active strip's channel is filtered, so the other three must
            // come out unchanged.
            ctrl.digitalFilter(fType, 1000, 20, false);

            TestData.Close(expected, ctrl.pdtData.srcData[2]);
            Assert.Equal(before[0], ctrl.pdtData.srcData[0]);
            Assert.Equal(before[1], ctrl.pdtData.srcData[1]);
            Assert.Equal(before[3], ctrl.pdtData.srcData[3]);
            CFileInfo info = ctrl.pdtData.fileInfo;
            // The rebuilt force strip should equal the filtered channel divided by its factor,
            // times density × velocity² × area, divided by 1000.
            float c2a = info.pDensity * info.tVelocity * info.tVelocity * info.tArea;
            TestData.Close(expected.Select(v => v / info.factors[2] * c2a / 1000).ToList(), ctrl.fContext[0].data);
        }

        [Theory]
        [InlineData(EInitWaveViewType.A_E)]
        [InlineData(EInitWaveViewType.V_D)]
        public void FilteringAllChannelsIsUndoneByRecoveringAll(EInitWaveViewType view)
        {
            CPDTController ctrl = new CPDTController(TestData.Sample);
            List<float>[] before = ctrl.pdtData.srcData.Select(copy).ToArray();
            List<float> velocity = copy(ctrl.vContext[1].data);
            // Each source channel is filtered once, also in V_D, which shows no force strip.
            List<float> force = copy(before[2]);
            new CPDTAlogrithm().lowPassFilter(force, ctrl.pdtData.fileInfo.interval * 1000, 500);
            ctrl.curWaveViewType = view;
            ctrl.curActiveChnSeq = 1;

            // With true, all four channels are low-passed at 500, and the view and active strip
            // must stay as they were.
            ctrl.digitalFilter(1, 500, 20, true);
            for (int c = 0; c < 4; c++)
            {
                Assert.NotEqual(before[c], ctrl.pdtData.srcData[c]);
            }
            TestData.Close(force, ctrl.pdtData.srcData[2]);
            Assert.Equal(1, ctrl.curActiveChnSeq);
            Assert.Equal(view, ctrl.curWaveViewType);

            // Exact equality, not Close, so recovery must restore the stored samples exactly, and
            // the velocity strip is rebuilt from them.
            ctrl.recovery(true);
            for (int c = 0; c < 4; c++)
            {
                Assert.Equal(before[c], ctrl.pdtData.srcData[c]);
            }
            TestData.Close(velocity, ctrl.vContext[1].data);
        }

        [Fact]
        public void ReverseInvertsTheSourceChannelBehindTheStrip()
        {
            CPDTController ctrl = new CPDTController(TestData.Sample);
            List<float>[] before = ctrl.pdtData.srcData.Select(copy).ToArray();
            List<float> force = copy(ctrl.fContext[0].data);

            ctrl.curWaveViewType = EInitWaveViewType.F_ZV;
            ctrl.curActiveChnSeq = 0;
            ctrl.reverse();
            Assert.Equal(before[2].Select(v => -v), ctrl.pdtData.srcData[2]);
            Assert.Equal(before[0], ctrl.pdtData.srcData[0]);
            // A rebuild from srcData keeps the new sign.
            ctrl.resetForceData(0, true);
            TestData.Close(force.Select(v => -v).ToList(), ctrl.fContext[0].data);

            // The second displacement strip of V_D reverses velocity channel 1, from its first
            // sample.
            ctrl.pdtData.srcData[1][0] = 7f;
            // Set in both the data and the snapshot so only the reversal differs; a first sample
            // of 0 would look the same negated and hide a reversal that skipped it.
            before[1][0] = 7f;
            ctrl.curWaveViewType = EInitWaveViewType.V_D;
            ctrl.curActiveChnSeq = 3;
            ctrl.reverse();
            Assert.Equal(before[1].Select(v => -v), ctrl.pdtData.srcData[1]);
            Assert.Equal(before[0], ctrl.pdtData.srcData[0]);
            Assert.Equal(before[3], ctrl.pdtData.srcData[3]);
        }

        [Fact]
        public void MovesAndScalesApplyToTheCurveBehindTheSelection()
        {
            CPDTController ctrl = new CPDTController(TestData.Sample);
            int lr = ctrl.config.waveMoveLRStep;
            int ud = ctrl.config.waveMoveUDStep;
            // In F_ZV the third strip is the Z*V curve of velocity channel 0.
            ctrl.curWaveViewType = EInitWaveViewType.F_ZV;
            ctrl.curActiveChnSeq = 2;
            // These add one LR step and subtract one UD step on velocity context 0, leaving the
            // force context's counter at 0.
            ctrl.moveLeftRight(false);
            ctrl.moveUpDown(true);
            Assert.Equal(lr, ctrl.vContext[0].moveLRCounter);
            Assert.Equal(-ud, ctrl.vContext[0].moveUDCounter);
            Assert.Equal(0, ctrl.fContext[0].moveLRCounter);

            // The readout gives the value of the shifted curve under the mouse.
            ctrl.refreshMouseInfo(0.15f);
            using (Bitmap bmp = new Bitmap(600, 100))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                ctrl.drawChannel(EWaveType.ZV, 0, g, new Rectangle(0, 0, 600, 100));
            }
            // Mouse position 0.15 of the record maps to sample (int)(0.15 × SampleLen), and
            // info[3] shows that shifted sample with two decimals.
            int pos = (int)(0.15f * TestData.SampleLen);
            List<string> info = TestData.Field<List<string>>(ctrl.sWave, "info");
            Assert.Equal(string.Format("ZV1:{0:F2}kN", ctrl.sWave.eData[pos]), info[3]);

            // Rotating left of the shifted curve tilts it from its first sample, about a pivot
            // 5 samples before it.
            ctrl.refreshMouseInfo((lr - 4.5f) / TestData.SampleLen);
            List<float> unrotated = copy(ctrl.vContext[0].data);
            ctrl.rotate(true);
            float d0 = ctrl.vContext[0].data[0] - unrotated[0];
            Assert.True(d0 > 0);
            // A linear tilt about the pivot: sample 1 is 6 samples from it and sample 0 is 5, so
            // its change is 6/5 of sample 0's, e.g. 1.2 when d0 is 1.
            TestData.Close(d0 * 6 / 5, ctrl.vContext[0].data[1] - unrotated[1]);

            // In the two-curve views the active curve starts as force and switches to velocity.
            ctrl.curWaveViewType = EInitWaveViewType.FZV_WDWU;
            ctrl.amplitudeMultiple(true);
            // One step up gives 1.1 on force context 2, the active curve at first.
            TestData.Close(1.1, ctrl.fContext[2].waveMultiple);
            ctrl.switchCurActiveDWave();
            for (int i = 0; i < 12; i++)
            {
                ctrl.amplitudeMultiple(false);
            }
            // Twelve steps down end at 0.1, not below it.
            TestData.Close(0.1, ctrl.vContext[2].waveMultiple);

            for (int i = 0; i < 6; i++)
            {
                ctrl.expand();
            }
            // Six expands leave the velocity context at 4, and one compress lowers it by one.
            Assert.Equal(4, ctrl.vContext[2].waveExpand);
            ctrl.compress();
            Assert.Equal(3, ctrl.vContext[2].waveExpand);
        }
    }
}
