/*
 * Loads a PDT or PSD data file and turns its four sample channels into display curves. Channels 0
 * and 1 are integrated into velocity contexts and channels 2 and 3 are scaled into force contexts,
 * and slot 2 of each context array is kept as the case curve that the D-wave views and the case
 * results use. Drawing calls pass these context arrays to sWave or dWave according to the wave
 * type. The editing commands (shift, rotate, amplify, filter, recover, reverse) map the active
 * channel and the current view type to one context and change its counters or samples, and curves
 * are rebuilt from srcData when the raw data changes. The getCase* methods load a wave type into
 * dWave (FZV, WDWU or TSCS) and read its m_eData1 and m_eData2 at the pile top and bottom indices,
 * so the order of loads inside them decides which curve each read sees, and dWave is left in the
 * last type set; save and recoveryCaseContext move the case contexts, channel ids and pile indices
 * to and from the file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace JalviRix
{
    /// <summary>
    /// PDT文件控制器类
    /// </summary>
    public class CPDTController
    {
        /********************************************************
         * 这里不使用属性简化代码的原因是：
         * 在类的成员相对较少（例如10个左右），但是读取和写入频繁的情况下
         * C#对属性中属性体的解释比直接对成员域直接临时变量的情况要慢很多，
         * 所以对于读取次数多的成员域，不使用属性。
         ********************************************************/
        //输入数据类
        public CPDTData pdtData;

        //S系列波形显示类
        public CSWave sWave;
        //D系列波形显示类
        public CDWave dWave;

        //当前激活通道，判断R系列波形属于哪个通道
        public int curActiveChnSeq;

        //当前激活的D波显示类，对于Z V F D E WD 波形都显示的情况来说，如果没有指定当前激活的显示类，就不能够
        //准确地操作数据显示
        private int curActiveDwaveSeq;
        /// <summary>
        /// Read-only view of the active D-wave selector. switchCurActiveDWave is the only code here
        /// that changes it, cycling 0 → 1 → 0. The shift, rotate, amplitude and recovery commands
        /// for the FZV_* views use 0 to pick fContext[2] and any other value to pick vContext[2].
        /// </summary>
        public int m_curActiveDwaveSeq
        {
            get { return curActiveDwaveSeq; }
        }

        /// <summary>
        /// Four lists, one per srcData channel, each holding every sample divided by that channel's
        /// factor. The constructor creates them empty and resetFactorData refills them; nothing
        /// else in this class reads them.
        /// </summary>
        public List<List<float>> srcFactorData = new List<List<float>>();

        //全局波形显示数据
        //因为存在加速度，速度，动位移三个波形显示数组的缘故，因此代码不可以通过sWave类库
        //和dWave类库直接共用，必须通过在CPDTController类中维护相应的全局数据，暂时维护如图：
        public CWaveContext[] vContext = new CWaveContext[3];
        /// <summary>
        /// Slots 0 and 1 of vContext and fContext belong to the two velocity channels (srcData 0
        /// and 1) and the two force channels (srcData 2 and 3). Slot 2 is the case context that the
        /// D-wave views and the getCase* calculations work on, and it is the slot saved to and
        /// restored from PSD files.
        /// </summary>
        public CWaveContext[] fContext = new CWaveContext[3];

        //系统配置类
        public CPDTSysConfig config = new CPDTSysConfig();

        //当前窗口显示类型，用于操作 数据移位，放大缩小等功能 针对具体的窗口
        public EInitWaveViewType curWaveViewType = EInitWaveViewType.A_E;

        //当前V和F对应的D图显示曲线，默认是2
        int vDChnId = 2;
        /// <summary>
        /// Channel ids handed to dWave together with the case contexts. resetCaseContext and
        /// recoveryCaseContext set them, and save writes them into the case contexts' caseChn.
        /// </summary>
        int fDChnId = 2;

        //小波变换类
        private CPDTAlogrithm alogrithm = new CPDTAlogrithm();
        
        /// <summary>
        /// PDT文件控制器类构造函数
        /// </summary>
        /// <param name="filename">PDT文件名</param>
        public CPDTController(string filename)
        {
            // With no file name the constructor leaves pdtData, sWave and dWave null and the
            // context slots empty. The commands that test pdtData for null then do nothing, but
            // the drawing and getCase* methods dereference these members and need a loaded file.
            if (string.IsNullOrEmpty(filename))
            {
                return;
            }
            pdtData = new CPDTData(filename);

            // srcFactorData must hold its four lists before resetFactorData clears and refills
            // them by index.
            for (int i = 0; i < 4; i++)
            {
                srcFactorData.Add(new List<float>());
            }

            sWave = new CSWave(pdtData);
            dWave = new CDWave(pdtData, this);

            // Both arrays receive new contexts in all three slots before resetFactorData computes
            // curves into slots 0 and 1. This class computes no data into slot 2: it is only reset
            // by resetCaseContext or copied in by recoveryCaseContext.
            for (int i = 0; i < 3; i++)
            {
                CWaveContext context = new CWaveContext(EWaveType.Velocity, pdtData);
                vContext[i] = context;

                context = new CWaveContext(EWaveType.Force, pdtData);
                fContext[i] = context;
            }           
            resetFactorData();


            // The suffix check ignores case, as CPDTData's, so names ending in "PSD" or "psd"
            // restore the saved case context. It runs after resetFactorData, so the restored
            // index-2 contexts replace the freshly built ones.
            if (filename.Substring(filename.Length - 3).Equals("PSD", StringComparison.OrdinalIgnoreCase))
            {
                //如果是从文件中读取archiveContext的情况下
                recoveryCaseContext();
            }
        }

        /// <summary>
        /// 更改因子数据
        /// </summary>
        public void resetFactorData()
        {
            // Each of the four channels is rebuilt as raw sample divided by factor, so a raw value
            // of 300 with factor 1.5 gives 200. Both velocity curves and both force curves are
            // then rebuilt with resetContext true, the same path that filtering and recovery use.
            for (int i = 0; i < 4; i++)
            {
                srcFactorData[i].Clear();
                // The inner loop reads sampleLen samples from each srcData channel, so every
                // channel must hold at least that many, and no factor may be zero.
                for (int j = 0; j < pdtData.fileInfo.sampleLen; j++)
                {
                    srcFactorData[i].Add(pdtData.srcData[i][j] / pdtData.fileInfo.factors[i]);
                }
            }

            resetVelocityData(0, true);
            resetVelocityData(1, true);

            resetForceData(0, true);
            resetForceData(1, true);
        }

        /// <summary>
        /// 根据srcData内容更改vContext的数据内容
        /// </summary>
        /// <param name="resetContext">变设置因子的情况为极运算的情况为1，其他均为0</param>
        public void resetVelocityData(int chn, bool resetContext)
        {
            // Callers here pass chn 0 or 1. That single index picks the velocity context, the
            // srcData channel and its factor.
            int sampleLen = pdtData.fileInfo.sampleLen;
            float msInt = pdtData.fileInfo.interval;
            float velo;
            int i, j;

            i = chn;

            if (resetContext)
            {
                vContext[i].reset(true);
            }

            // An empty context is built by rectangle-rule integration of sample / factor, starting
            // from 0. With samples 100 and 300, factor 2 and interval 0.05, the second value is
            // 300/2*0.05/1000 = 0.0075 added to 0. The first sample never enters the sum.
            if (vContext[i].data.Count == 0)
            {
                vContext[i].data.Add(0);
                for (j = 1; j < sampleLen; j++)
                {
                    velo = pdtData.srcData[i][j] / pdtData.fileInfo.factors[i] * msInt / 1000 + vContext[i].data[j - 1];
                    vContext[i].data.Add(velo);
                }
            }
            else
            {
                // A context that already holds data keeps it, including any edits such as a
                // rotation, and is only rescaled from the factor it was built with (sensorArg) to
                // the current one. Built with factor 2 and now at factor 4, the ratio 2/4 = 0.5
                // halves every sample. The current factor must not be zero.
                float ratio = vContext[i].sensorArg / pdtData.fileInfo.factors[i];

                for (j = 0; j < sampleLen; j++)
                {
                    vContext[i].data[j] *= ratio;
                }
            }

            // Recording the factor used is what makes the next rescale correct; without it a
            // second factor change would scale from the wrong base.
            vContext[i].sensorArg = pdtData.fileInfo.factors[i];
        }

        /// <summary>
        /// 根据srcData内容更改fContext的数据内容
        /// </summary>
        /// <param name="resetContext">变设置因子的情况为极运算的情况为1，其他均为0</param>
        public void resetForceData(int chn, bool resetContext)
        {
            int sampleLen = pdtData.fileInfo.sampleLen;
            float force = 0;

            // c2a is density × wave speed² × area, the multiplier applied to channel 2 and 3
            // samples to get the force curve. With density 2.5, speed 4 and area 0.1 it is 4, so a
            // sample of 200 with factor 4 gives 200/4*4/1000 = 0.2.
            float c2a = pdtData.fileInfo.pDensity * pdtData.fileInfo.tVelocity * pdtData.fileInfo.tVelocity * pdtData.fileInfo.tArea;
           
            int i, j;
            // chn 0 or 1 picks the force context, and 2 + chn picks the srcData channel and its
            // factor, so force context 0 comes from channel 2 and context 1 from channel 3.
            i = chn;

            if (resetContext)
            {
                fContext[i].reset(true);
            }

            if (fContext[i].data.Count == 0)
            {
                for (j = 0; j < sampleLen; j++)
                {
                    force = pdtData.srcData[2 + i][j] / pdtData.fileInfo.factors[2 + i] * c2a / 1000;
                    fContext[i].data.Add(force);
                }
            }
            else
            {
                //按k值更换
                float ratio = fContext[i].sensorArg / pdtData.fileInfo.factors[2 + i] * (c2a / fContext[i].pc2a);

                // The rescale combines two changes: the factor (old sensorArg over the new factor)
                // and the pile constant (new c2a over the stored pc2a). Factor 2 → 4 together with
                // c2a 4 → 6 gives 0.5 × 1.5 = 0.75.
                for (j = 0; j < sampleLen; j++)
                {
                    fContext[i].data[j] *= ratio;
                }
            }

            fContext[i].sensorArg = pdtData.fileInfo.factors[2 + i];
            fContext[i].pc2a = c2a;

            // The case force context's pc2a is set here as well, so a later resetForceComplexData
            // scales fContext[2] only by c2a changes made after the last resetForceData call.
            fContext[2].pc2a = c2a;
        }

        /// <summary>
        /// 计算综合波形的时候，按质量重新计算力值
        /// </summary>
        public void resetForceComplexData()
        {
            // Scales every case force sample by the new c2a over the stored pc2a, so c2a 4 → 6
            // multiplies by 1.5. fContext[2] must hold at least sampleLen samples, and pc2a must
            // not be zero.
            int sampleLen = pdtData.fileInfo.sampleLen;

            float c2a = pdtData.fileInfo.pDensity * pdtData.fileInfo.tVelocity * pdtData.fileInfo.tVelocity * pdtData.fileInfo.tArea;

            float ratio;
            ratio = c2a / fContext[2].pc2a;

            for (int i = 0; i < sampleLen; i++)
            {
                fContext[2].data[i] *= ratio;
            }

            // Storing the new c2a stops a repeated call from scaling the curve twice.
            fContext[2].pc2a = c2a;
        }

        public void resetCaseContext(int vCaseChn, int fCaseChn)
        {
            // Both case contexts are reset and the channels the D waves take are switched; nothing
            // is recomputed here.
            fContext[2].reset(true);
            vContext[2].reset(true);
            vDChnId = vCaseChn;
            fDChnId = fCaseChn;
        }

        public void recoveryCaseContext()
        {
            // This is the reverse of save. The contexts stored in pdtData are copied into slot 2,
            // and the case channel ids and the three pile point indices that save wrote into
            // vContext[2] are taken back.
            setDWaveViewType(EWaveControlType.CASE);

            vContext[2].copyContext(pdtData.vContext);
            fContext[2].copyContext(pdtData.fContext);

            vDChnId = vContext[2].caseChn;
            fDChnId = fContext[2].caseChn;

            // The pile jump, top and bottom indices live in dWave while the data is edited; within
            // this class vContext[2] only carries them to and from the file.
            dWave.m_pileJumpPointSeq = vContext[2].pileJumpPointSeq;
            dWave.m_pileTopPointSeq = vContext[2].pileTopPointSeq;
            dWave.m_pileBtmPointSeq = vContext[2].pileBtmPointSeq;
        }

        /// <summary>
        /// 将数据保存到PSD文件中去
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool save(string filename)
        {
            try
            {
                // Before writing, the live dWave pile indices and the current case channel ids are
                // copied into the case contexts, because those are the fields recoveryCaseContext
                // reads back.
                vContext[2].pileJumpPointSeq = dWave.m_pileJumpPointSeq;
                vContext[2].pileTopPointSeq = dWave.m_pileTopPointSeq;
                vContext[2].pileBtmPointSeq = dWave.m_pileBtmPointSeq;
                vContext[2].caseChn = vDChnId;
                fContext[2].caseChn = fDChnId;

                //将控制中维护的vContext和fContext写入文件
                pdtData.vContext = vContext[2];
                pdtData.fContext = fContext[2];

                // Any exception from these steps, savePSDFile included, is shown in a message box
                // and reported as false instead of propagating.
                pdtData.savePSDFile(filename);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Save", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        public void drawChannel(EWaveType type, int sensorChnId, Graphics grap, Rectangle rect)
        {
            // Chooses which context arrays sWave receives from the wave type. Velocity-based types
            // get only vContext, strain, stress and force get only fContext, and the combined
            // types get both; the unused array is passed as null. Types not listed draw nothing.
            switch (type)
            {
                case EWaveType.Acceleration:
                case EWaveType.Velocity:
                case EWaveType.Displace:
                case EWaveType.ZV:
                    {
                        sWave.setChannelData(type, sensorChnId, vContext, null);
                        sWave.drawChannel(grap, rect);
                    }
                    break;

                case EWaveType.Strain:
                case EWaveType.Stress:
                case EWaveType.Force:
                    {
                        sWave.setChannelData(type, sensorChnId, null, fContext);
                        sWave.drawChannel(grap, rect);
                    }
                    break;

                case EWaveType.Energy:
                case EWaveType.WDWU:
                case EWaveType.FZV:
                    {
                        sWave.setChannelData(type, sensorChnId, vContext, fContext);
                        sWave.drawChannel(grap, rect);
                    }
                    break;

            }
        }

        //设置D图波形显示范围，按照全局或者CASE方式显示
        public void setDWaveViewType(EWaveControlType type)
        {
            dWave.m_waveControlType = type;
        }

        public void switchCurActiveDWave()
        {
            // Toggles between the two D waves. In the FZV_* views, 0 selects the force case
            // context and 1 selects the velocity case context.
            curActiveDwaveSeq++;
            if (curActiveDwaveSeq >= 2)
            {
                curActiveDwaveSeq = 0;
            }
        }

        public void drawDChannel(EWaveType type, Graphics grap, Rectangle rect)
        {
            // Every listed type sends the same contexts and channel ids to dWave. SUMMARY then
            // draws the summary table instead of a curve, and unlisted types draw nothing.
            switch (type)
            {
                case EWaveType.WDWU:
                case EWaveType.FZV:
                    {
                        dWave.setChannelData(type, vContext, vDChnId, fContext, fDChnId);
                        dWave.drawChannel(grap, rect);
                    }
                    break;

                case EWaveType.RSK:
                    {
                        dWave.setChannelData(type, vContext, vDChnId, fContext, fDChnId);
                        dWave.drawChannel(grap, rect);
                    }
                    break;

                case EWaveType.DEN:
                    {
                        dWave.setChannelData(type, vContext, vDChnId, fContext, fDChnId);
                        dWave.drawChannel(grap, rect);
                    }
                    break;

                case EWaveType.TSCS:
                    {
                        dWave.setChannelData(type, vContext, vDChnId, fContext, fDChnId);
                        dWave.drawChannel(grap, rect);
                    }
                    break;

                case EWaveType.SUMMARY:
                    {
                        dWave.setChannelData(type, vContext, vDChnId, fContext, fDChnId);
                        dWave.drawSummaryTable(grap, rect);
                    }
                    break;
            }
        }
        //以下针对控制器所控制的所有对象

        /// <summary>
        /// 每个发生mouseMove事件时调用，刷新vContext和fContext的mouseXPosPercent
        /// </summary>
        /// <param name="mouseXPosPercent"></param>
        public void refreshMouseInfo(float mouseXPosPercent)
        {
            // The mouse position is divided by 2^waveExpand of each context, so with waveExpand 2
            // a position of 0.8 is stored as 0.8/4 = 0.2. rotate multiplies this stored fraction
            // by the sample count to find its pivot.
            for (int i = 0; i < 3; i++)
            {
                vContext[i].mouseXPosPercent = mouseXPosPercent / (1 << vContext[i].waveExpand);
                fContext[i].mouseXPosPercent = mouseXPosPercent / (1 << fContext[i].waveExpand);
            }
        }


        /// <summary>
        /// 向左移位和向右移位
        /// </summary>
        /// <param name="isLeft">向左移位为true</param>
        public void moveLeftRight(bool isLeft)
        {
            if (pdtData == null)
            {
                return;
            }

            // The view type decides how the active channel maps to a context. V_SE maps 0–1 to
            // vContext and 2–3 to fContext[chn-2], F_ZV does the reverse, V_D folds 2–3 onto
            // vContext 0–1, and the FZV_* views move the case context picked by curActiveDwaveSeq.
            // A_E and FVED change nothing, and rotate uses the same mapping.
            int seq = 0;
            EInitWaveViewType type = curWaveViewType;
            int chn = curActiveChnSeq;
            // The case calculations use moveLRCounter as a sample offset (they read data[i -
            // counter]), so a positive step moves a curve right by that many samples; moving left
            // negates the step.
            int step = config.waveMoveLRStep;

            if (isLeft)
            {
                step = 0 - step;
            }

            switch (type)
            {
                case EInitWaveViewType.A_E:
                    //暂时不需要该模式
                    break;

                case EInitWaveViewType.V_SE:
                    if (chn < 2)
                    {
                        vContext[chn].moveLRCounter += step;
                    }
                    else
                    {
                        fContext[chn - 2].moveLRCounter += step;
                    }
                    break;

                case EInitWaveViewType.F_ZV:
                    if (chn < 2)
                    {
                        fContext[chn].moveLRCounter += step;
                    }
                    else
                    {
                        vContext[chn - 2].moveLRCounter += step;
                    }
                    break;

                case EInitWaveViewType.V_D:
                    {
                        seq = chn > 1 ? chn - 2 : chn;
                        vContext[seq].moveLRCounter += step;
                    }
                    break;

                case EInitWaveViewType.FZV_WDWU:
                case EInitWaveViewType.FZV_TSCS:
                case EInitWaveViewType.FZV_DEN:
                    {
                        if (curActiveDwaveSeq == 0)
                        {
                            fContext[2].moveLRCounter += step;
                        }
                        else
                        {
                            vContext[2].moveLRCounter += step;
                        }
                    }
                    break;
                case EInitWaveViewType.FVED:
                    break;
            }
        }

        /// <summary>
        /// 向上移位和向下移位
        /// </summary>
        /// <param name="isDown">向下移位为true</param>
        public void moveUpDown(bool isDown)
        {
            if (pdtData == null)
            {
                return;
            }

            int seq = 0;
            EInitWaveViewType type = curWaveViewType;
            int chn = curActiveChnSeq;
            // The case calculations read moveUDCounter as a percentage of the curve's peak
            // magnitude, so with a peak of 500 and a counter of 10 the curve is offset by 50.
            // Moving down negates the step.
            int step = config.waveMoveUDStep;

            if (isDown)
            {
                step = 0 - step;
            }

            switch (type)
            {
                case EInitWaveViewType.A_E:
                    //暂时不需要该模式
                    break;

                case EInitWaveViewType.V_SE:
                    if (chn < 2)
                    {
                        vContext[chn].moveUDCounter += step;
                    }
                    else
                    {
                        fContext[chn - 2].moveUDCounter += step;
                    }
                    break;

                case EInitWaveViewType.F_ZV:
                    if (chn < 2)
                    {
                        fContext[chn].moveUDCounter += step;
                    }
                    else
                    {
                        vContext[chn - 2].moveUDCounter += step;
                    }
                    break;

                case EInitWaveViewType.V_D:
                    {
                        seq = chn > 1 ? chn - 2 : chn;
                        vContext[seq].moveUDCounter += step;
                    }
                    break;

                case EInitWaveViewType.FZV_WDWU:
                case EInitWaveViewType.FZV_TSCS:
                case EInitWaveViewType.FZV_DEN:
                    {
                        if (curActiveDwaveSeq == 0)
                        {
                            fContext[2].moveUDCounter += step;
                        }
                        else
                        {
                            vContext[2].moveUDCounter += step;
                        }
                    }
                    break;
                case EInitWaveViewType.FVED:
                    break;
            }
        }

        public void expand()
        {
            // Zoom stays within waveExpand 0–4, so refreshMouseInfo divides by at most 2^4 = 16.
            // Only the velocity case context is changed.
            if (vContext[2].waveExpand < 4)
            {
                vContext[2].waveExpand++;
            }
        }
        public void compress()
        {
            if (vContext[2].waveExpand > 0)
            {
                vContext[2].waveExpand--;
            }
        }

        public void rotate(bool isUp)
        {
            if (pdtData == null)
            {
                return;
            }

            // ratio sets the direction: up tilts the curve upward after the pivot and down tilts
            // it downward.
            int ratio = isUp ? 1 : -1;

            int seq = 0;
            EInitWaveViewType type = curWaveViewType;
            int chn = curActiveChnSeq;
            CWaveContext context = null;

            switch (type)
            {
                case EInitWaveViewType.V_D:
                    seq = chn > 1 ? chn - 2 : chn;
                    context = vContext[seq];
                    break;

                case EInitWaveViewType.V_SE:
                    if (chn < 2)
                    {
                        context = vContext[chn];
                    }
                    else
                    {
                        context = fContext[chn - 2];
                    }
                    break;

                case EInitWaveViewType.F_ZV:
                    if (chn < 2)
                    {
                        context = fContext[chn];
                    }
                    else
                    {
                        context = vContext[chn - 2];
                    }
                    break;

                case EInitWaveViewType.FZV_WDWU:
                case EInitWaveViewType.FZV_TSCS:
                case EInitWaveViewType.FZV_DEN:
                    {
                        if (curActiveDwaveSeq == 0)
                        {
                            context = fContext[2];
                        }
                        else
                        {
                            context = vContext[2];
                        }
                    }
                    break;

                case EInitWaveViewType.A_E:
                    break;
            }

            // Views with no matching case here, A_E among them, leave the data untouched.
            if (context == null)
            {
                return;
            }

            int len = pdtData.fileInfo.sampleLen;
            // The pivot is the sample under the mouse, corrected by the current left/right shift. It
            // lies before the first sample when the mouse is left of a curve shifted right, and the
            // tilt then starts at the first sample.
            int center = (int)(context.mouseXPosPercent * len) - context.moveLRCounter;

            int pos;
            // The tilt's full height is 5% of the curve's peak magnitude. With a peak of 200 and
            // len 1000, maxVal is 10; with the pivot at 400, sample 900 rises by 10*500/1000 = 5,
            // and samples before the pivot do not move. Only context.data is changed, not srcData.
            float maxVal = alogrithm.getMaxAbsVal(context.data, out pos) * 0.05f * ratio;

            for (int i = Math.Max(center, 0); i < len; i++)
            {
                context.data[i] += maxVal * (i - center) / len;
            }
        }

        public void amplitudeMultiple(bool isAmplify)
        {
            // Only the FZV_* views change amplitude, in steps of 0.1 on the selected case
            // context's waveMultiple, which the case calculations multiply into each curve. The
            // floor keeps waveMultiple at 0.1 or above, so it stays positive.
            float ratio = isAmplify ? 0.1f : -0.1f;
            CWaveContext context = null;

            switch (curWaveViewType)
            {
                case EInitWaveViewType.FZV_WDWU:
                case EInitWaveViewType.FZV_TSCS:
                case EInitWaveViewType.FZV_DEN:
                    {
                        if (curActiveDwaveSeq == 0)
                        {
                            context = fContext[2];
                        }
                        else
                        {
                            context = vContext[2];
                        }
                    }
                    break;
            }

            if (context == null)
            {
                return;
            }

            context.waveMultiple += ratio;
            if (context.waveMultiple <= 0.1f)
            {
                context.waveMultiple = 0.1f;
            }
        }

        /// <summary>
        /// 数字滤波
        /// </summary>

        public void digitalFilter(int fType, int lowPass, int highPass, bool allChn)
        {
            if (pdtData == null)
            {
                return;
            }

            // Each channel is filtered by temporarily pointing curActiveChnSeq at it and recursing
            // with allChn false. The original active channel is restored afterwards. V_D shows no
            // force strip, so its channels are taken in A_E order, once each.
            if (allChn)
            {
                //如果对所有通道进行数字滤波的情况下
                int oldChn = curActiveChnSeq;
                EInitWaveViewType oldType = curWaveViewType;
                curWaveViewType = oldType == EInitWaveViewType.V_D ? EInitWaveViewType.A_E : oldType;
                // In the FZV_* views each pass finds no context, so nothing is filtered.
                for (int i = 0; i < pdtData.srcData.Count; i++)
                {
                    curActiveChnSeq = i;
                    digitalFilter(fType, lowPass, highPass, false);
                }
                curActiveChnSeq = oldChn;
                curWaveViewType = oldType;
                return;
            }


            // chn is the srcData channel behind the selected context. F_ZV swaps the strip order,
            // so strip 0 filters channel 2 and strip 2 filters channel 0.
            int seq = curActiveChnSeq;
            // msInt1 is the interval times 1000, the form the filters receive here and in
            // getCaseBETA.
            float msInt1 = pdtData.fileInfo.interval * 1000;
            int chn = 0;
            EInitWaveViewType type = curWaveViewType;
            CWaveContext context = null;
            bool isVFilter = true;

            switch (type)
            {
                case EInitWaveViewType.V_D:
                    chn = seq > 1 ? seq - 2 : seq;
                    context = vContext[chn];
                    break;

                case EInitWaveViewType.A_E:
                case EInitWaveViewType.V_SE:
                    chn = seq;
                    if (seq < 2)
                    {
                        context = vContext[seq];
                    }
                    else
                    {
                        context = fContext[seq - 2];
                        isVFilter = false;
                    }
                    break;

                case EInitWaveViewType.F_ZV:
                    if (seq < 2)
                    {
                        chn = 2 + seq;
                        context = fContext[seq];
                        isVFilter = false;
                    }
                    else
                    {
                        context = vContext[seq - 2];
                        chn = seq - 2;
                    }
                    break;

                case EInitWaveViewType.FZV_WDWU:
                case EInitWaveViewType.FZV_TSCS:
                case EInitWaveViewType.FZV_DEN:
                    // The case views are not filtered: context stays null and the method returns.
                    break;
            }

            if (context == null)
            {
                return;
            }

            // fType 1 runs only the low pass, 2 only the high pass, and any other value runs both,
            // low pass first. The filters work on the srcData list itself. The curve is then
            // rebuilt with resetContext true, because otherwise the rescale branch of
            // resetVelocityData or resetForceData would keep the existing samples.
            if (fType != 2)
            {
                alogrithm.lowPassFilter(pdtData.srcData[chn], msInt1, lowPass);
            }

            if (fType != 1)
            {
                alogrithm.highPassFilter(pdtData.srcData[chn], msInt1, highPass);
            }

            if (isVFilter)
            {
                resetVelocityData(chn, true);
            }
            else
            {
                resetForceData(chn - 2, true);
            }
        }

        /// <summary>
        /// 数据恢复
        /// </summary>
        public void recovery(bool isRevAll)
        {
            if (pdtData == null)
            {
                return;
            }

            // As in digitalFilter, V_D recovers its channels in A_E order, once each.
            if (isRevAll)
            {
                //对于所有通道进行恢复操作
                int oldChn = curActiveChnSeq;
                EInitWaveViewType oldType = curWaveViewType;
                curWaveViewType = oldType == EInitWaveViewType.V_D ? EInitWaveViewType.A_E : oldType;
                // Unlike digitalFilter, this loop is fixed at four channels. In the FZV_* views
                // each pass resets the same case context again.
                for (int i = 0; i < 4; i++)
                {
                    curActiveChnSeq = i;
                    recovery(false);
                }
                curActiveChnSeq = oldChn;
                curWaveViewType = oldType;
                return;
            }

            int seq = 0;
            int chn = curActiveChnSeq;
            EInitWaveViewType type = curWaveViewType;
            CWaveContext context = null;

            switch (type)
            {
                case EInitWaveViewType.A_E:
                case EInitWaveViewType.V_SE:
                    // A_E and V_SE use chn as the srcData channel directly: pdtData recovers that
                    // channel, then the matching velocity curve (0–1) or force curve (2–3) is
                    // rebuilt.
                    pdtData.recoveryChannelData(chn);

                    if (chn < 2)
                    {
                        resetVelocityData(chn, true);
                    }
                    else
                    {
                        resetForceData(chn - 2, true);
                    }
                    break;
                // F_ZV swaps the strips, so strips 0–1 recover force channels 2–3 and strips 2–3
                // recover velocity channels 0–1.
                case EInitWaveViewType.F_ZV:
                    if (chn < 2)
                    {
                        pdtData.recoveryChannelData(chn + 2);
                        resetForceData(chn, true);
                    }
                    else
                    {
                        pdtData.recoveryChannelData(chn - 2);
                        resetVelocityData(chn - 2, true);
                    }
                    break;

                case EInitWaveViewType.V_D:
                    {
                        seq = chn > 1 ? chn - 2 : chn;
                        pdtData.recoveryChannelData(seq);
                        resetVelocityData(seq, true);
                    }
                    break;

                case EInitWaveViewType.FZV_WDWU:
                case EInitWaveViewType.FZV_DEN:
                case EInitWaveViewType.FZV_TSCS:
                    {
                        // The case views touch no srcData. Instead the selected case context is
                        // reset with false, the only call in this class that passes false.
                        if (curActiveDwaveSeq == 0)
                        {
                            context = fContext[2];
                        }
                        else
                        {
                            context = vContext[2];
                        }
                    }
                    break;

                case EInitWaveViewType.NONE:
                    break;
            }

            if (context == null)
            {
                return;
            }

            context.reset(false);
        }

        /// <summary>
        /// 反向
        /// </summary>
        public void reverse()
        {
            if (pdtData == null)
            {
                return;
            }

            // The context curve and its srcData channel are negated together, so a later rebuild
            // from srcData (filtering or a factor change) keeps the inversion. A second call
            // restores the original signs.
            int ratio = -1;
            int seq = 0;
            EInitWaveViewType type = curWaveViewType;
            int chn = curActiveChnSeq;
            // The srcData channel behind the context, mapped as in recovery().
            int src = chn;
            CWaveContext context = null;

            switch (type)
            {
                case EInitWaveViewType.A_E:
                case EInitWaveViewType.V_SE:
                    if (chn < 2)
                    {
                        context = vContext[chn];
                    }
                    else
                    {
                        context = fContext[chn - 2];
                    }
                    break;

                case EInitWaveViewType.V_D:
                    seq = chn > 1 ? chn - 2 : chn;
                    context = vContext[seq];
                    src = seq;
                    break;

                case EInitWaveViewType.F_ZV:
                    if (chn < 2)
                    {
                        context = fContext[chn];
                        src = chn + 2;
                    }
                    else
                    {
                        context = vContext[chn - 2];
                        src = chn - 2;
                    }
                    break;

                case EInitWaveViewType.FZV_WDWU:
                case EInitWaveViewType.FZV_DEN:
                case EInitWaveViewType.FZV_TSCS:
                    break;
            }

            if (context == null)
            {
                return;
            }

            int len = pdtData.fileInfo.sampleLen;
            for (int i = 0; i < len; i++)
            {

                context.data[i] *= ratio;
                pdtData.srcData[src][i] *= ratio;
            }
        }

        //获得RSP
        public float getCaseRSP(float tjc, bool zeroIsFileJc = true)
        {
            float jc;
            if (tjc > 0 || !zeroIsFileJc)
            {
                jc = tjc;
            }
            else
            {
                jc = pdtData.fileInfo.jc;
            }

            float eData1, eData2;
            eData1 = 0;
            eData2 = 0;

            // dWave must hold WDWU data before m_eData1 and m_eData2 are read, since the case
            // methods switch between types before reading them. The load is skipped when WDWU is
            // already current.
            if (dWave.m_curWavType != EWaveType.WDWU)
            {
                dWave.setChannelData(EWaveType.WDWU, vContext, vDChnId, fContext, fDChnId);
            }

            int topPos = dWave.m_pileTopPointSeq;
            int btmPos = dWave.m_pileBtmPointSeq;

            // m_eData1 is read at the pile top index and m_eData2 at the pile bottom index, both
            // taken from dWave.
            eData1 = dWave.m_eData1[topPos];
            eData2 = dWave.m_eData2[btmPos];

            // RSP = (1-jc)*e1[top] + (1+jc)*e2[bottom]. For example, jc 0.4, e1 1000 and e2 200
            // give 0.6*1000 + 1.4*200 = 880. A tjc of zero or less falls back to the file's jc
            // unless zeroIsFileJc is false, as for the summary table's JC=0.0 column.
            return (1 - jc) * eData1 + (1 + jc) * eData2;
        }

        public float getCaseRMX()
        {
            float rmx = 0;
            float rmx1;
            float msInt = pdtData.fileInfo.interval;
            int sampleLen = pdtData.fileInfo.sampleLen;

            //设置为30ms
            int maxPoint = Convert.ToInt32(30 / msInt);
            float jc = pdtData.fileInfo.jc;
            int tPos, bPos;
            float eData1 = 0, eData2 = 0;

            tPos = dWave.m_pileTopPointSeq;
            bPos = dWave.m_pileBtmPointSeq;

            if (dWave.m_curWavType != EWaveType.WDWU)
            {
                dWave.setChannelData(EWaveType.WDWU, vContext, vDChnId, fContext, fDChnId);
            }

            // The window is 30/interval samples, 600 at an interval of 0.05. Each step moves the
            // top and bottom indices forward by the same i, and an index past the end reads as 0.
            // Because rmx starts at 0, the result is the largest sum in the window, or 0 if every
            // sum is negative.
            for (int i = 0; i < maxPoint; i++)
            {
                if (tPos + i < sampleLen)
                {
                    eData1 = dWave.m_eData1[tPos + i];
                }
                else
                {
                    eData1 = 0;
                }
                if (bPos + i < sampleLen)
                {
                    eData2 = dWave.m_eData2[bPos + i];
                }
                else
                {
                    eData2 = 0;
                }

                rmx1 = (1 - jc) * eData1 + (1 + jc) * eData2;

                if (rmx < rmx1)
                {
                    rmx = rmx1;
                }
            }

            return rmx;
        }

        public float getCaseRMN()
        {
            float rmn = 0;

            float msInt = pdtData.fileInfo.interval;
            int sampleLen = pdtData.fileInfo.sampleLen;

            // The half window is 0.2 of the two-way travel time 2·pileBelowLen/avgVelocity, in
            // samples. Length 20, speed 4 and interval 0.05 give 2*20/4*0.2/0.05 = 40, so bottom
            // offsets −40 to 39 are tried.
            int maxPoint = Convert.ToInt32(2 * pdtData.fileInfo.pileBelowLen / pdtData.fileInfo.avgVelocity * 0.2f / msInt);

            float jc = pdtData.fileInfo.jc;
            int tPos, bPos;
            float eData1 = 0, eData2 = 0, rmn1 = 0;

            tPos = dWave.m_pileTopPointSeq;
            bPos = dWave.m_pileBtmPointSeq;

            if (dWave.m_curWavType != EWaveType.WDWU)
            {
                dWave.setChannelData(EWaveType.WDWU, vContext, vDChnId, fContext, fDChnId);
            }

            // The top term stays at the pile top index; only the bottom index moves, and
            // out-of-range positions read as 0. Like getCaseRMX, the result is the largest sum
            // found, floored at 0.
            for (int i = -maxPoint; i < maxPoint; i++)
            {
                eData1 = dWave.m_eData1[tPos];
                if (bPos + i < 0 || bPos + i >= sampleLen)
                {
                    eData2 = 0;
                }
                else
                {
                    eData2 = dWave.m_eData2[bPos + i];
                }
                rmn1 = (1 - jc) * eData1 + (1 + jc) * eData2;
                if (rmn < rmn1)
                {
                    rmn = rmn1;
                }
            }

            return rmn;
        }

        //Calculation of Measured Ultimate Skin Resistance (RSU)
        public float getCaseRSU()
        {
            float jc = pdtData.fileInfo.jc;

            int tPos, bPos;
            float rsu;
            float eData;

            tPos = dWave.m_pileTopPointSeq;
            bPos = dWave.m_pileBtmPointSeq;

            // The scan below needs the FZV curves, so they are loaded first. The later WDWU load
            // changes what m_eData2 holds before the final lookup.
            dWave.setChannelData(EWaveType.FZV, vContext, vDChnId, fContext, fDChnId);

            int dwlength = 0;
            int i;
            // dwlength becomes the first index after the top where the FZV m_eData2 goes negative,
            // or bPos when none does before the bottom.
            for (i = tPos + 1; i < bPos; i++)
            {
                eData = dWave.m_eData2[i];
                if (eData < 0)
                {
                    break;
                }
            }

            dwlength = i;

            dWave.setChannelData(EWaveType.WDWU, vContext, vDChnId, fContext, fDChnId);

            rsu = getCaseRSP(0.0f);
            // The mirrored index is tPos + bPos − (dwlength − 1): top 100, bottom 300 and a first
            // negative at 250 give 151, and with no negative value it is tPos + 1. getCaseRSP(0)
            // falls back to the file's jc.
            eData = dWave.m_eData2[tPos + bPos - (dwlength - 1)] - dWave.m_eData2[tPos];

            return rsu + (1.0f + jc) * eData;
        }

        //Calculation of Measured Skin Resistance
        public float getCaseRAU()
        {
            float msInt = pdtData.fileInfo.interval;
            int sampleLen = pdtData.fileInfo.sampleLen;

            float jc = pdtData.fileInfo.jc;

            int tPos, bPos;

            tPos = dWave.m_pileTopPointSeq;
            bPos = dWave.m_pileBtmPointSeq;

            if (dWave.m_curWavType != EWaveType.WDWU)
            {
                dWave.setChannelData(EWaveType.WDWU, vContext, vDChnId, fContext, fDChnId);
            }

            float eData, eData2;
            int dwlength = 0;
            int i;
            // Scans from the top for the first index where m_eData1 drops below m_eData2. dwlength
            // is the index before it: tPos when the first step already fails, and bPos − 1 when no
            // step fails.
            for (i = tPos + 1; i < bPos; i++)
            {
                eData = dWave.m_eData1[i];
                eData2 = dWave.m_eData2[i];
                if (eData - eData2 < 0)
                {
                    break;
                }
            }

            dwlength = i - 1;

            // The second index is dwlength plus the two-way travel time in samples, capped at the
            // last sample. dwlength 150 plus 400 is 550, which becomes 511 when there are 512
            // samples.
            int aveLength = dwlength + Convert.ToInt32(2 * pdtData.fileInfo.pileBelowLen / pdtData.fileInfo.avgVelocity / msInt);
            if (aveLength >= sampleLen - 1)
            {
                aveLength = sampleLen - 1;
            }

            eData = dWave.m_eData1[dwlength];
            eData2 = dWave.m_eData2[aveLength];

            return (1 - jc) * eData + (1 + jc) * eData2;
        }

        // Calculation of Maximum Unit Skin Resistance

        public float getCaseRA2()
        {
            float msInt = pdtData.fileInfo.interval;
            int sampleLen = pdtData.fileInfo.sampleLen;

            int tPos, bPos;
            tPos = dWave.m_pileTopPointSeq;
            bPos = dWave.m_pileBtmPointSeq;

            // The crossing search uses the FZV curves. The final sum is read after WDWU is loaded,
            // at the index the FZV search found.
            dWave.setChannelData(EWaveType.FZV, vContext, vDChnId, fContext, fDChnId);

            int i = tPos;

            int bms = Convert.ToInt32(2 * pdtData.fileInfo.pileBelowLen / pdtData.fileInfo.avgVelocity / msInt);

            // bms is the two-way travel time in samples, capped so that i + bms stays inside the
            // array for every i up to bPos.
            if (bms >= sampleLen - 1 - bPos)
            {
                bms = sampleLen - 1 - bPos;
            }

            float rau = 3 * dWave.m_eData2[i] - dWave.m_eData1[i] - (dWave.m_eData1[i + bms] - dWave.m_eData2[i + bms]);
            float rau1;
            // The first pass compares the top value with itself, so it breaks there only when that
            // value is below 10 in magnitude. Later passes stop at the first sign change from the
            // previous value or the first value within ±10; if neither happens, i ends at bPos.
            for (; i < bPos; i++)
            {
                rau1 = 3 * dWave.m_eData2[i] - dWave.m_eData1[i] - (dWave.m_eData1[i + bms] - dWave.m_eData2[i + bms]);
                if (rau1 * rau <= 0 || Math.Abs(rau1) < 10)
                {
                    break;
                }
                rau = rau1;
            }
            dWave.setChannelData(EWaveType.WDWU, vContext, vDChnId, fContext, fDChnId);

            return dWave.m_eData1[i] + dWave.m_eData2[i + bms];
        }

        //Calculation of Toe Resistance
        public float getCaseRSW()
        {
            float jc = pdtData.fileInfo.jc;

            float vtop;
            float rsw;
            float r;
            float eDataHead, eDataBottom;

            int tPos, bPos;
            tPos = dWave.m_pileTopPointSeq;
            bPos = dWave.m_pileBtmPointSeq;

            dWave.setChannelData(EWaveType.FZV, vContext, vDChnId, fContext, fDChnId);

            vtop = dWave.m_eData2[tPos];
            // vtop is read from the FZV m_eData2 at the top. getCaseRSP then finds FZV loaded and
            // switches dWave to WDWU itself, using the file's jc.
            rsw = getCaseRSP(0.0f);


            dWave.setChannelData(EWaveType.WDWU, vContext, vDChnId, fContext, fDChnId);

            eDataHead = dWave.m_eData2[tPos];
            eDataBottom = dWave.m_eData2[bPos];

            // r is 0.01·jc capped at 0.002, then replaced by e^(r·pileBelowLen/2). With jc 0.1 and
            // length 20, 0.001 becomes e^0.01 ≈ 1.01005. With jc 0, r becomes 1, the correction
            // term is zero and the result equals RSP.
            r = 0.01f * jc > 0.002f ? 0.002f : 0.01f * jc;
            r = Convert.ToSingle(Math.Pow(Math.E, (r * pdtData.fileInfo.pileBelowLen / 2)));

            return rsw + (1 - r) * (2 * vtop - r * (1 + jc) * (eDataBottom - eDataHead));
        }

        public float getCaseSFT()
        {
            int tPos, bPos;
            tPos = dWave.m_pileTopPointSeq;
            bPos = dWave.m_pileBtmPointSeq;

            if (dWave.m_curWavType != EWaveType.WDWU)
            {
                dWave.setChannelData(EWaveType.WDWU, vContext, vDChnId, fContext, fDChnId);
            }

            // Twice the WDWU m_eData2 value at the pile bottom index.
            return 2 * dWave.m_eData2[bPos];
        }

        public float getCaseCFB()
        {
            float cfb;
            float jc = pdtData.fileInfo.jc;

            int tPos, bPos;
            tPos = dWave.m_pileTopPointSeq;
            bPos = dWave.m_pileBtmPointSeq;

            if (dWave.m_curWavType != EWaveType.WDWU)
            {
                dWave.setChannelData(EWaveType.WDWU, vContext, vDChnId, fContext, fDChnId);
            }

            float eData1 = dWave.m_eData1[tPos];
            float eData2 = dWave.m_eData2[bPos];

            cfb = (1 - jc) * eData1 + (1 + jc) * eData2;
            // This reduces to jc·(e1 − e2). With jc 0.4, e1 1000 and e2 200, the weighted sum is
            // 880 and the result is 1200 − 880 = 320.
            return eData1 + eData2 - cfb;
        }

        public float getCaseBETA(out float betaT)
        {
            float betaForce = 0;

            float tmpX;
            int tmpPos;
            int sampleLen = pdtData.fileInfo.sampleLen;
            int mLen = 0;

            int i;
            float msInt = pdtData.fileInfo.interval;

            float[] vDAData = new float[sampleLen];
            float[] dDAData = new float[sampleLen];
            List<float> dData = new List<float>();
            float[] hgbgData = new float[sampleLen];

            int tPos, bPos;
            tPos = dWave.m_pileTopPointSeq;
            bPos = dWave.m_pileBtmPointSeq;


            if (dWave.m_curWavType != EWaveType.FZV)
            {
                dWave.setChannelData(EWaveType.FZV, vContext, vDChnId, fContext, fDChnId);
            }

            float vTmpX, vMul, vTmpY, vMulY;

            // The two FZV curves are rebuilt as they are displayed: m_eData1 with the force case
            // context's shift, offset and multiple, and m_eData2 with the velocity case context's.
            // A sample shifted in from outside the array is 0, and each offset is a percentage of
            // that raw curve's peak magnitude.
            int vMouseMove = vContext[2].moveLRCounter;
            int fMouseMove = fContext[2].moveLRCounter;

            int vPos;
            vTmpX = alogrithm.getMaxAbsVal(dWave.m_eData1, out vPos);
            tmpX = vTmpX * fContext[2].moveUDCounter / 100.0f;
            vMul = fContext[2].waveMultiple * fContext[2].waveReverse;
            vTmpX = alogrithm.getMaxAbsVal(dWave.m_eData2, out vPos);
            vTmpY = vTmpX * vContext[2].moveUDCounter / 100.0f;
            vMulY = vContext[2].waveMultiple * vContext[2].waveReverse;

            for (i = 0; i < sampleLen; i++)
            {
                if ((i - fMouseMove) >= 0 && (i - fMouseMove) < sampleLen)
                {
                    vDAData[i] = dWave.m_eData1[i - fMouseMove] * vMul + tmpX;
                }
                else
                {
                    vDAData[i] = 0;
                }

                if ((i - vMouseMove) >= 0 && (i - vMouseMove) < sampleLen)
                {
                    dDAData[i] = dWave.m_eData2[i - vMouseMove] * vMulY + vTmpY;
                }
                else
                {
                    dDAData[i] = 0;
                }
                dData.Add(dDAData[i]);
            }

            // Only the dDAData copy is low-pass filtered, at 2400 with the interval × 1000 form
            // used in digitalFilter. The filtered copy gives the rise length and the smoothed
            // slope, while vDAData and dDAData keep their unfiltered values.
            alogrithm.lowPassFilter(dData, msInt * 1000, 2400);

            float avg = 0;
            // The first 32 samples give the baseline, so at least 32 samples are needed.
            for (i = 0; i < 32; i++)
            {
                avg += dData[i];
            }
            avg /= 32;

            //求极大值
            vTmpX = alogrithm.getMaxAbsVal(dData, out vPos);

            int tmpMax1, tmpMax2;
            tmpMax1 = 0;
            tmpMax2 = 0;

            float tPro1 = 0.75f;
            float tPro2 = 0.25f;

            // Walking back from the peak, tmpMax1 is the last index at or below baseline + 75% of
            // the peak, and tmpMax2 the last one at or below baseline + 25%. Either stays 0 when
            // no such index is found.
            for (i = vPos; i >= 0; i--)
            {
                if (dData[i] <= avg + vTmpX * tPro1)
                {
                    tmpMax1 = i;
                    break;
                }
            }

            for (i = vPos; i >= 0; i--)
            {
                if (dData[i] <= avg + vTmpX * tPro2)
                {
                    tmpMax2 = i;
                    break;
                }
            }

            // The rise between the two levels is stretched to a full rise over half the peak, so
            // indices 120 and 100 give (120 − 100)/0.5 = 40 samples. The result is then held
            // between 3 and 10 ms: at interval 0.05, 40 samples is 2 ms, so mLen becomes 60.
            mLen = Convert.ToInt32((tmpMax1 - tmpMax2) / (tPro1 - tPro2));
            //检查是否在3ms――10ms之间
            if (mLen * msInt < 3) mLen = Convert.ToInt32(3.0f / msInt);
            else if (mLen * msInt > 10) mLen = Convert.ToInt32(10.0f / msInt);

            //求波形下（上）降平均值
            int bLen = mLen / 4;
            // bLen is a quarter of the rise, at least 3 samples, and cLen, twice that, is the
            // width of the moving average. mLen 60 gives bLen 15 and cLen 30.
            if (bLen < 3)
                bLen = 3;
            int cLen = bLen * 2;

            // hgbgData first holds running sums of the cLen samples ending at each index, with the
            // first cLen entries all set to the first sum.
            tmpX = 0;
            for (i = 0; i < cLen; i++)
            {
                tmpX += dData[i];
            }
            for (i = 0; i < cLen; i++)
            {
                hgbgData[i] = tmpX;
            }
            for (; i < sampleLen; i++)
            {
                tmpX += dData[i] - dData[i - cLen];
                hgbgData[i] = tmpX;
            }
            // Each entry then takes the sum ending bLen samples later divided by cLen, which is an
            // average over the window centred on it. The forward order matters because each index
            // reads a later entry that is still an unscaled sum. The last bLen entries copy the
            // last averaged value.
            for (i = 0; i < bLen; i++)
            {
                hgbgData[i] = hgbgData[i + bLen] / cLen;
            }
            for (; i < sampleLen - bLen; i++)
            {
                hgbgData[i] = hgbgData[i + bLen] / cLen;
            }
            for (; i < sampleLen; i++)
            {
                hgbgData[i] = hgbgData[sampleLen - bLen - 1];
            }

            //求波形的梯度值
            for (i = 0; i < sampleLen - 2; i++)
            {
                // This is the forward slope of the smoothed curve per millisecond. The last two
                // entries are not computed here and take the last slope.
                hgbgData[i] = (hgbgData[i + 1] - hgbgData[i]) / msInt;
            }

            hgbgData[i] = hgbgData[i + 1] = hgbgData[i - 1];
            //求最优波形
            List<float> bepVal = new List<float>();
            // bepVal starts at 1 everywhere, so any sample that is not scanned or not at a slope
            // peak counts as 1.
            for (i = 0; i < sampleLen; i++)
            {
                bepVal.Add(1);
            }

            // The scan covers bPos − tPos − 1.5·mLen samples from the top, at least 1 and never
            // past the last sample; top 100, bottom 300 and mLen 60 give 110.
            int bLen1 = bPos - tPos - Convert.ToInt32(mLen * 1.5f);

            if (bLen1 <= 0)
            {
                bLen1 = 1;
            }

            if (bLen1 + tPos >= sampleLen)
            {
                bLen1 = sampleLen - tPos - 1;
            }

            // tmpX is the sum of both displayed curves at the pile top, the reference every ratio
            // below uses.
            tmpX = vDAData[tPos] + dDAData[tPos];

            for (i = tPos; i <= tPos + bLen1; i++)
            {
                float bbb = vDAData[i] - dDAData[i];
                float bb = bbb;
                int iLeft = i - bLen;
                if (iLeft < tPos)
                {
                    iLeft = tPos;
                }
                int iRight = i + bLen;
                if (iRight > tPos + bLen1)
                {
                    iRight = tPos + bLen1;
                }

                // A ratio is computed only where the smoothed slope is positive on the left of i
                // and negative on the right, that is near a peak of the filtered dDAData copy.
                if (hgbgData[iLeft] > 0 && hgbgData[iRight] < 0)
                {
                    int n = i - mLen;
                    if (n < tPos)
                    {
                        n = tPos;
                    }

                    // bb is the largest vDAData − dDAData difference over the preceding mLen
                    // samples (none before the top), i included. With tmpX 1000, bb 600 and bbb
                    // 500 the ratio is (1000 − 1200 + 500)/(1000 − 500) = 0.6.
                    for (int j = n; j <= i; j++)
                    {
                        if (bb < vDAData[j] - dDAData[j])
                        {
                            bb = vDAData[j] - dDAData[j];
                        }
                    }

                    if (Math.Abs(tmpX - bbb) > 0.00001f)
                    {
                        bepVal[i] = (tmpX - 2 * bb + bbb) / (tmpX - bbb);
                    }
                }
            }
            betaForce = alogrithm.getMinVal(bepVal, out tmpPos);

            // When the minimum lies outside the scanned range, the end of the range is used
            // instead; the value there is then clamped to 0–1.
            if (tmpPos < tPos || tmpPos > tPos + bLen1)
            {
                tmpPos = tPos + bLen1;
            }

            betaForce = bepVal[tmpPos];

            if (betaForce < 0)
            {
                betaForce = 0;
            }
            if (betaForce > 1)
            {
                betaForce = 1;
            }

            // betaT is the chosen sample's time, index × interval, counted from the first sample;
            // getCaseBETAPos subtracts the top time.
            betaT = tmpPos * msInt;

            return betaForce;
        }

        public float getCaseVMXVFN(bool vfn = false)
        {
            if (dWave.m_curWavType != EWaveType.FZV)
            {
                dWave.setChannelData(EWaveType.FZV, vContext, vDChnId, fContext, fDChnId);
            }

            int pos;
            // The offset is a percentage of the raw peak and is added after scaling, so peak 2,
            // counter 10 and multiple × waveReverse 1 give 2 + 0.2 = 2.2. With vfn, the last
            // sample replaces the peak. dWave is switched to FZV, but the values come from
            // vContext[2] directly.
            float vTmpX = alogrithm.getMaxAbsVal(vContext[2].data, out pos);
            float vTmpY = vTmpX * vContext[2].moveUDCounter / 100.0f;
            float vMulY = vContext[2].waveMultiple * vContext[2].waveReverse;

            if (!vfn)
            {
                vTmpX = vTmpX * vMulY + vTmpY;
            }
            else
            {
                vTmpX = vContext[2].data[vContext[2].data.Count - 1] * vMulY + vTmpY;
            }

            return vTmpX;
        }

        public float getCaseBETAPos()
        {
            float betaT;
            getCaseBETA(out betaT);
            // The time from the pile top to the beta sample, times half the average speed. betaT
            // 6, top index 100 at interval 0.05 and speed 4 give (6 − 5)·4/2 = 2.
            return (betaT - dWave.m_pileTopPointSeq * pdtData.fileInfo.interval) * pdtData.fileInfo.avgVelocity / 2;
        }

        public float getCaseDMXDFN(int retType)
        {
            float val = 0;
            int pos;

            int sampleLen = vContext[2].data.Count;
            float msInt = pdtData.fileInfo.interval;

            List<float> displace = new List<float>();

            float mul = alogrithm.getMaxAbsVal(vContext[2].data, out pos);
            float tmpX = mul * vContext[2].moveUDCounter / 100.0f;
            float mul1 = vContext[2].waveMultiple * vContext[2].waveReverse;

            // Displacement is the running sum of the displayed velocity (multiple, waveReverse and
            // percentage offset applied) times the interval, starting at 0. No /1000 and no
            // left/right shift are applied here. retType 0 returns the maximum, 1 the minimum, and
            // any other value the last sample.
            displace.Add(0);
            for (int i = 1; i < sampleLen; i++)
            {
                mul = (vContext[2].data[i] * mul1 + tmpX) * msInt + displace[i - 1];
                displace.Add(mul);
            }

            if (retType == 0)
            {
                val = alogrithm.getMaxVal(displace, out pos);
            }
            else if (retType == 1)
            {
                val = alogrithm.getMinVal(displace, out pos);
            }
            else
            {
                val = displace[sampleLen - 1];
            }

            return val;
        }

        public float getCaseFMX()
        {
            float mul, tmpX, mul1;
            int pos;
            mul = alogrithm.getMaxAbsVal(fContext[2].data, out pos);
            tmpX = mul * fContext[2].moveUDCounter / 100.0f;
            mul1 = fContext[2].waveMultiple * fContext[2].waveReverse;


            // The peak magnitude scaled by multiple × waveReverse, plus the percentage offset of
            // that peak. Peak 500, product 1.2 and counter 10 give 600 + 50 = 650.
            return mul * mul1 + tmpX;
        }


        public float getCaseEMXEMN(bool emn = false)
        {
            float val = 0;
            int pos;
            int sampleLen = pdtData.fileInfo.sampleLen;
            float msInt = pdtData.fileInfo.interval;
            List<float> energy = new List<float>();
            int vMouseMove = vContext[2].moveLRCounter;
            int fMouseMove = fContext[2].moveLRCounter;
            
            float mul, tmpX, vMul;
            mul = alogrithm.getMaxAbsVal(vContext[2].data, out pos);
            tmpX = mul * vContext[2].moveUDCounter / 100.0f;
            vMul = vContext[2].waveMultiple * vContext[2].waveReverse;

            mul = alogrithm.getMaxAbsVal(fContext[2].data, out pos);
            float fTmpX = mul * fContext[2].moveUDCounter / 100.0f;
            float fVMul = fContext[2].waveMultiple * fContext[2].waveReverse;

            float vT, fT;
            energy.Add(0);
            // Energy is summed by trapezoids: each step multiplies the mean displayed force of two
            // neighbouring samples by their mean displayed velocity times interval/1000.
            // Velocities 1 and 3 with force 500 at interval 0.05 add 500·2·0.05/1000 = 0.05. Steps
            // that would read outside the shifted curves add 0. The result is the largest running
            // total, or the smallest when emn is set.
            for (int i = 1; i < sampleLen; i++)
            {
                if (i - 1 - vMouseMove >= 0 && i - vMouseMove < sampleLen)
                {
                    vT = (vContext[2].data[i - vMouseMove] * vMul + tmpX + (vContext[2].data[i - 1 - vMouseMove] * vMul + tmpX)) / 2.0f * msInt / 1000.0f;
                }
                else
                {
                    vT = 0;
                }

                if (i - 1 - fMouseMove >= 0 && i - fMouseMove < sampleLen)
                {
                    fT = (fContext[2].data[i - fMouseMove] * fVMul + fTmpX + (fContext[2].data[i - 1 - fMouseMove] * fVMul + fTmpX)) / 2.0f;
                }
                else
                {
                    fT = 0;
                }

                mul = fT * vT + energy[i - 1];
                energy.Add(mul);
            }

            if (!emn)
            {
                val = alogrithm.getMaxVal(energy, out pos);
            }
            else
            {
                val = alogrithm.getMinVal(energy, out pos);
            }

            return val;
        }

        public float getCaseTSX()
        {
            float ssMax = 0;
            int j, i;
            int lpTop, beP;

            int sampleLen = pdtData.fileInfo.sampleLen;
            float msInt = pdtData.fileInfo.interval;
            float avgVelo = pdtData.fileInfo.avgVelocity;
            float pileLen = pdtData.fileInfo.pileBelowLen;
            float area = pdtData.fileInfo.tArea;


            float[] vDAData = new float[sampleLen];
            float[] hgbgData = new float[sampleLen];
            List<float> vx = new List<float>();


            lpTop = dWave.m_pileTopPointSeq;
            // The pile top index is read before the FZV load. The method ends by switching dWave
            // to TSCS, so a later getCase* call sees TSCS unless it loads its own type.
            dWave.setChannelData(EWaveType.FZV, vContext, vDChnId, fContext, fDChnId);

            int vMouseMove = vContext[2].moveLRCounter;
            int fMouseMove = fContext[2].moveLRCounter;

            int vPos;
            float vTmpX = alogrithm.getMaxAbsVal(dWave.m_eData1, out vPos);
            float fTmpX = vTmpX * fContext[2].moveUDCounter / 100.0f;
            float fVMul = fContext[2].waveMultiple * fContext[2].waveReverse;
            vTmpX = alogrithm.getMaxAbsVal(dWave.m_eData2, out vPos);
            float vTmpY = vTmpX * vContext[2].moveUDCounter / 100.0f;
            float vMulY = vContext[2].waveMultiple * vContext[2].waveReverse;

            // These are the same displayed copies as in getCaseBETA: m_eData1 with the force case
            // settings goes into vDAData, and m_eData2 with the velocity case settings goes into
            // hgbgData.
            for (i = 0; i < sampleLen; i++)
            {
                if ((i - fMouseMove) >= 0 && (i - fMouseMove) < sampleLen)
                {
                    vDAData[i] = dWave.m_eData1[i - fMouseMove] * fVMul + fTmpX;
                }
                else
                {
                    vDAData[i] = 0;
                }

                if ((i - vMouseMove) >= 0 && (i - vMouseMove) < sampleLen)
                {
                    hgbgData[i] = dWave.m_eData2[i - vMouseMove] * vMulY + vTmpY;
                }
                else
                {
                    hgbgData[i] = 0;
                }
            }

            float tmpTsx = 0;
            for (i = lpTop; i < sampleLen; i++)
            {
                if (tmpTsx > ssMax)
                {
                    ssMax = tmpTsx;
                }
                
                // beP is the two-way travel time in samples, recomputed on each pass because the
                // clamp below may shorten it. Starting points within the last beP samples give 0.
                beP = Convert.ToInt32(2 * pileLen / avgVelo / msInt);
                if (i >= sampleLen - beP)
                {
                    tmpTsx = 0;
                }
                else
                {
                    if (i + beP >= sampleLen-1)
                    {
                        beP = sampleLen - 1 - i;
                    }
                    // vx is padded with sampleLen zeros on each pass so that indices lpTop to
                    // lpTop + beP exist; only those indices are written and compared.
                    for (j = 0; j < sampleLen; j++)
                    {
                        vx.Add(0);
                    }

                    tmpTsx = 0;
                    for (j = 0; j <= beP; j++)
                    {
                        // Each value is hgbgData minus vDAData at the window end, minus hgbgData
                        // and vDAData at j samples before the end, all divided by 2·area. A pass
                        // keeps its largest positive value, or 0 if there is none, and ssMax keeps
                        // the largest of these across passes.
                        vx[lpTop + j] = hgbgData[i + beP] - vDAData[i + beP] - hgbgData[i + beP - j] - vDAData[i + beP - j];
                        vx[lpTop + j] /= 2 * area;
                        if (vx[lpTop + j] > tmpTsx)
                        {
                            tmpTsx = vx[lpTop + j];
                        }
                    }
                }
            }

            dWave.setChannelData(EWaveType.TSCS, vContext, vDChnId, fContext, fDChnId);

            // ssMax is divided by 1000 before it is returned.
            return ssMax / 1000.0f;
        }

        public float getCaseAMX()
        {
            // The largest step between neighbouring raw samples of the velocity case curve,
            // divided by interval/1000, so a step of 0.01 at interval 0.05 gives 0.01/0.00005 =
            // 200. Multiple, waveReverse, offsets and shifts are not applied, and the curve needs
            // at least two samples.
            float ratio = vContext[2].data[1] - vContext[2].data[0], amx = ratio;
            int len = vContext[2].data.Count;
            float msInt = pdtData.fileInfo.interval / 1000;
            for (int i = 1; i < len; i++)
            {
                amx = vContext[2].data[i] - vContext[2].data[i - 1];
                if (amx > ratio)
                {
                    ratio = amx;
                }
            }

            amx = ratio / msInt;
            return amx;
        }
    }
}
