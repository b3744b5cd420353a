/*
 * Turns one channel of a CPDTData recording into a display series, eData, and draws it with GDI+.
 * setChannelData picks the source by wave type. Acceleration and strain use raw srcData rows
 * divided by a per-row factor. The other types read a CWaveContext array and apply its sample
 * shift, gain, sign and percent-of-peak offset, rebuilding channel 2 as the mean of channels 0 and
 * 1. drawChannel draws eData, refreshes the max, min and mouse-position strings, and shows them in
 * a right column. CPDTAlogrithm supplies extremum searches, two recursive filters and a jump-point
 * search.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace JalviRix
{
    public class CSWave
    {
        public EWaveType type;
        public int chn;
        /// <summary>
        /// moveLR is a shift in samples, and moveUD is a percentage of the peak magnitude used as a
        /// vertical offset. waveExpand is a zoom exponent: drawing divides the time per pixel by 1
        /// &lt;&lt; waveExpand, so each step doubles the width of a sample.
        /// </summary>
        public int moveLR = 0, moveUD = 0;
        public int waveExpand = 0;
        /// <summary>
        /// context is the array the builders read for the current type; vContext and fContext keep
        /// both arrays so the energy series can combine them.
        /// </summary>
        private CWaveContext[] context;
        private CWaveContext[] vContext;
        private CWaveContext[] fContext;
        private CPDTData pdtData;
        private int sampleLen;
        private float interval;
        /// <summary>
        /// Holds one value per sample once a builder has run. Drawing indexes eData[0], so the list
        /// is expected to be filled before any draw call.
        /// </summary>
        public List<float> eData = new List<float>();

        public Color waveColor = Color.Blue;
        public string unitStr = "m/s^2";
        public string typeStr = "A1";
        private List<string> info = new List<string>();

        private CPDTAlogrithm alogrithm = new CPDTAlogrithm();
        /// <summary>
        /// Pixel widths of the left axis strip and the right info column; m_showWaveInfo keeps
        /// rightInfoWidth at either 0 or 120.
        /// </summary>
        private int leftVwidth = 50, rightInfoWidth = 120;

        private bool showWaveInfo = true;   //是否显示波形信息
        public bool m_showWaveInfo
        {
            get
            { return showWaveInfo; }
            set
            {
                showWaveInfo = value;
                // Hiding the info also frees its column, so drawChannel widens the wave area by
                // 120 pixels.
                if (!showWaveInfo) rightInfoWidth = 0;
                else rightInfoWidth = 120;
            }
        }

        //构造函数
        public CSWave(EWaveType t, int c, CPDTData pdt)
        {
            type = t;
            chn = c;
            pdtData = pdt;
            sampleLen = pdt.fileInfo.sampleLen;
            interval = pdt.fileInfo.interval;

            // Odd channel numbers draw blue and even ones orange; setChannelData later recolours
            // by chn == 0 instead.
            if (chn % 2 > 0) waveColor = Color.Blue;
            else waveColor = Color.DarkOrange;
        }

        public CSWave(CPDTData pdt)
        {
            // Type, channel and contexts stay unset until setChannelData is called.
            pdtData = pdt;
            sampleLen = pdt.fileInfo.sampleLen;
            interval = pdt.fileInfo.interval;
        }

        /// <summary>
        /// 设置数据类型
        /// </summary>
        /// <param name="waveType"></param>
        /// <param name="sensorChnId"></param>
        /// <param name="vctx"></param>
        /// <param name="fctx"></param>
        public void setChannelData(EWaveType waveType, int sensorChnId, CWaveContext[] vctx, CWaveContext[] fctx)
        {
            // Both arrays are stored before the switch because the energy case reads velocity and
            // force together.
            vContext = vctx;
            fContext = fctx;

            chn = sensorChnId;
            type = waveType;
            if (chn == 0) waveColor = Color.Blue;
            else waveColor = Color.DarkOrange;
            string numStr = "";
            // Only channels 0 and 1 get a number, so chn 1 with Strain gives "E2" while the
            // composite channel 2 gives a bare "E".
            if (chn < 2) numStr = string.Format("{0}", (chn + 1));

            // Acceleration and strain build eData from raw data. Every other case first points
            // context at the velocity-side or force-side array, then runs its builder.
            switch (type)
            {
                case EWaveType.Acceleration:
                    unitStr = "m/s²";
                    typeStr = string.Format("A{0}", numStr);
                    context = vContext;
                    getAWaveData();
                    break;
                case EWaveType.Strain:
                    unitStr = "με";
                    typeStr = string.Format("E{0}", numStr);
                    context = fContext;
                    getEWaveData();
                    break;
                case EWaveType.Velocity:
                    unitStr = "m/s";
                    typeStr = string.Format("V{0}", numStr);
                    context = vContext;
                    getVelocityForceData();
                    break;
                case EWaveType.Stress:
                    unitStr = "MPa";
                    typeStr = string.Format("SE{0}", numStr);
                    context = fContext;
                    getStressData();
                    break;
                case EWaveType.Displace:
                    unitStr = "mm";
                    typeStr = string.Format("D{0}", numStr);
                    context = vContext;
                    getDisplaceData();

                    break;
                case EWaveType.Force:
                    unitStr = "kN";
                    typeStr = string.Format("F{0}", numStr);
                    context = fContext;
                    getVelocityForceData();
                    break;
                case EWaveType.ZV:
                    unitStr = "kN";
                    typeStr = string.Format("ZV{0}", numStr);
                    context = vContext;
                    getZVData();
                    break;
                case EWaveType.Energy:
                    unitStr = "kJ";
                    typeStr = string.Format("EN{0}", numStr);
                    // No context is chosen here; getEnergyData leaves it pointing at fContext.
                    getEnergyData();
                    break;
                // WDWU and unknown types change only chn, type and colour, leaving eData, context
                // and the labels as they were.
                case EWaveType.WDWU:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 计算A数据
        /// </summary>
        private void getAWaveData()
        {
            eData.Clear();
            // Rows 0 and 1 of srcData are divided by the matching entry of factors; a zero factor
            // yields infinite or NaN values because the division is in float.
            float factor = pdtData.fileInfo.factors[chn];

            for (int i = 0; i < sampleLen; i++)
            {
                eData.Add(pdtData.srcData[chn][i] / factor);
            }

            // Raw series ignore the context settings, so shift, offset and zoom are reset to zero.
            moveLR = 0;
            moveUD = 0;
            waveExpand = 0;
        }

        /// <summary>
        /// 计算E数据
        /// </summary>
        private void getEWaveData()
        {
            eData.Clear();
            // Strain reads rows offset by two, so chn 1 uses srcData[3] and factors[3].
            float factor = pdtData.fileInfo.factors[2 + chn];

            for (int i = 0; i < sampleLen; i++)
            {
                eData.Add(pdtData.srcData[2 + chn][i] / factor);
            }

            moveLR = 0;
            moveUD = 0;
            waveExpand = 0;
        }

        /// <summary>
        /// 计算V/F数据
        /// </summary>
        private void getVelocityForceData()
        {
            eData.Clear();
            // Copies the context settings into the fields so they match what is baked into this
            // series.
            moveLR = context[chn].moveLRCounter;
            moveUD = context[chn].moveUDCounter;
            waveExpand = context[chn].waveExpand;
            // Channel 2 is derived, so it is rebuilt from channels 0 and 1 before being read;
            // otherwise it holds whatever calComplexData last stored.
            if (chn == 2) calComplexData();
            int idx;
            // The offset is a percentage of the raw peak magnitude, taken before gain: a peak of
            // 2.0 with moveUDCounter 25 adds 0.5 to every sample.
            float maxVal = alogrithm.getMaxAbsVal(context[chn].data, out idx);
            maxVal = maxVal * context[chn].moveUDCounter / 100f;
            idx = 0;
            for (int i = 0; i < sampleLen; i++)
            {
                float sv;
                // Each output is shifted right by moveLR samples, scaled by waveMultiple and
                // waveReverse, and lifted by the offset. Samples whose source index falls outside
                // the data are plain 0. With moveLR 3, the first three values are 0 and eData[3]
                // comes from data[0].
                if (i - moveLR >= 0 && i - moveLR < sampleLen) sv = context[chn].data[i - moveLR] * context[chn].waveMultiple * context[chn].waveReverse + maxVal;
                else sv = 0;
                eData.Add(sv);
            }
        }

        /// <summary>
        /// 计算位移数据
        /// </summary>
        private void getDisplaceData()
        {
            // Builds the velocity series, then integrates it in place as a running sum of value
            // times interval from a zero start. Velocities 0, 2, 2 with interval 0.5 become 0, 1,
            // 2.
            getVelocityForceData();
            eData[0] = 0f;
            for (int i = 1; i < sampleLen; i++)
            {
                eData[i] = eData[i] * interval + eData[i - 1];

            }
        }

        /// <summary>
        /// 计算F数据
        /// </summary>
        private void getForceData()
        {
            eData.Clear();
            moveLR = context[chn].moveLRCounter;
            moveUD = context[chn].moveUDCounter;
            waveExpand = context[chn].waveExpand;
            if (chn == 2) calComplexData();
            for (int i = 0; i < sampleLen; i++)
            {
                eData.Add(context[chn].data[i]);
            }
        }

        /// <summary>
        /// 计算S数据
        /// </summary>
        private void getStressData()
        {
            eData.Clear();
            moveLR = context[chn].moveLRCounter;
            moveUD = context[chn].moveUDCounter;
            waveExpand = context[chn].waveExpand;
            // Same shifted and scaled series as velocity and force, with each value then divided
            // by tArea and by 1000: a value of 50 with tArea 10 gives 0.005.
            float tArea = pdtData.fileInfo.tArea;
            int idx;
            float maxVal = alogrithm.getMaxAbsVal(context[chn].data, out idx);
            maxVal = maxVal * context[chn].moveUDCounter / 100f;
            idx = 0;
            for (int i = 0; i < sampleLen; i++)
            {
                float sv;
                if (i - moveLR >= 0 && i - moveLR < sampleLen) sv = context[chn].data[i - moveLR] * context[chn].waveMultiple * context[chn].waveReverse + maxVal;
                else sv = 0;
                eData.Add(sv / tArea / 1000f);
            }
        }

        /// <summary>
        /// 计算ZV数据
        /// </summary>
        private void getZVData()
        {
            eData.Clear();
            moveLR = context[chn].moveLRCounter;
            moveUD = context[chn].moveUDCounter;
            waveExpand = context[chn].waveExpand;
            // Constant factor built from density, velocity and area; every shifted, scaled sample
            // is multiplied by it.
            float zv = pdtData.fileInfo.pDensity * pdtData.fileInfo.tVelocity * pdtData.fileInfo.tArea;
            int idx;
            float maxVal = alogrithm.getMaxAbsVal(context[chn].data, out idx);
            maxVal = maxVal * context[chn].moveUDCounter / 100f;
            idx = 0;
            for (int i = 0; i < sampleLen; i++)
            {
                float sv;
                if (i - moveLR >= 0 && i - moveLR < sampleLen) sv = context[chn].data[i - moveLR] * context[chn].waveMultiple * context[chn].waveReverse + maxVal;
                else sv = 0;
                eData.Add(sv * zv);
            }
        }

        /// <summary>
        /// 计算Energy数据
        /// </summary>
        private void getEnergyData()
        {
            // Shift and offset are zeroed because the composite data already carry each source
            // channel's settings; waveExpand keeps its previous value.
            moveLR = 0;
            moveUD = 0;
            // calComplexData works on the context field, so the field is pointed at each array in
            // turn to rebuild channel 2 of both.
            context = vContext;
            calComplexData();
            context = fContext;
            calComplexData();
            float fV = 0, fF = 0;

            eData.Clear();
            eData.Add(0f);
            // Accumulates from 0. Each step multiplies the mean of two adjacent force samples by
            // the mean of two velocity samples times interval / 1000. Velocity 2, 4 and force 10,
            // 20 at interval 0.5 add 15 × 0.0015 = 0.0225.
            for (int i = 1; i < sampleLen; i++)
            {
                fV = (vContext[2].data[i] + vContext[2].data[i - 1]) / 2 * interval / 1000f;
                fF = (fContext[2].data[i] + fContext[2].data[i - 1]) / 2;
                eData.Add(fF * fV + eData[i - 1]);
            }
        }

        /// <summary>
        /// 计算三轴复合数据，用于V，F，E
        /// </summary>
        private void calComplexData()
        {
            // Rebuilds context[2].data as the mean of channels 0 and 1. Each channel is shifted by
            // its own moveLRCounter, scaled by waveMultiple and waveReverse, and lifted by its own
            // percent-of-peak offset. Values 4 and 2 with no offsets give 3. A channel shifted out
            // of range contributes only its offset. The list is refilled with sampleLen values, so
            // channels 0 and 1 must hold at least sampleLen samples.
            float valX = 0;float valY = 0;float val = 0;
            int idx;
            int moveX = context[0].moveLRCounter;
            int moveY = context[1].moveLRCounter;
            float maxValX = 0,maxValY =0;

            maxValX = alogrithm.getMaxAbsVal(context[0].data, out idx);
            maxValX = context[0].moveUDCounter * maxValX / 100f;
            maxValY = alogrithm.getMaxAbsVal(context[1].data, out idx);
            maxValY = context[1].moveUDCounter * maxValY / 100f;
            context[2].data.Clear();
            for (int i = 0; i < sampleLen; i++)
            {
                if (i - moveX >= 0 && i - moveX < sampleLen) valX = context[0].data[i - moveX] * context[0].waveMultiple * context[0].waveReverse;
                else valX = 0;
                if (i - moveY >= 0 && i - moveY < sampleLen) valY = context[1].data[i - moveY] * context[1].waveMultiple * context[1].waveReverse;
                else valY = 0;
                val = (valX + maxValX + valY + maxValY) / 2;
                context[2].data.Add(val);
            }
        }

        /// <summary>
        /// 绘波形控件中的波形
        /// </summary>
        /// <param name="grap"></param>
        public void drawChannel(Graphics grap,Rectangle rect)
        {
            // The wave area is the rectangle minus the info column. The info strings are
            // recomputed before drawInfo runs, so the column shows current values.
            Rectangle rectWave = new Rectangle(rect.X, rect.Y, rect.Width - rightInfoWidth, rect.Height);
            drawWave(grap, rectWave);
            getMousePosInfo(rect.Width - rightInfoWidth - leftVwidth);
            rectWave.Width = rightInfoWidth;
            rectWave.X = rect.Width - rightInfoWidth;
            drawInfo(grap, rectWave);
        }

        /// <summary>
        /// Draws the curve like drawWave but applies moveUD and moveLR at draw time. The curve is
        /// lifted by the percent-of-peak offset and starts moveLR samples right of the axis. The
        /// vertical scale fits whichever of max + offset and min + offset is larger in magnitude.
        /// No ticks or time labels are drawn.
        /// </summary>
        public void drawWave29(Graphics grap, Rectangle rect)
        {
            float plotX = rect.X + leftVwidth;
            float plotX1 = rect.X + leftVwidth;
            float plotY = rect.Y;
            float plotY1 = rect.Y;
            Color backgroundColor = Color.FromArgb(255, 255, 255);
            Color zeroLineColor = Color.FromArgb(0, 0, 0);
            int fontsize = 10;
            Color color_baisc = Color.FromArgb(22, 65, 139);
            SolidBrush solidBrush = new SolidBrush(backgroundColor);
            Pen pen_pu = new Pen(zeroLineColor, 1.0f);
            Font font = new Font("宋体", fontsize);

            grap.FillRectangle(solidBrush, rect);
            //修改左Y轴，因把这些内容移在Y轴刻度上
            grap.DrawLine(pen_pu, plotX - 1, plotY, plotX - 1, plotY + rect.Height);
            solidBrush.Color = color_baisc;
            //设置显示格式，A1...
            StringFormat stringFormat = new StringFormat();
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Alignment = StringAlignment.Center;
            //显示单位
            RectangleF textRec = new RectangleF(rect.X, rect.Y, leftVwidth, 2 * fontsize);
            grap.DrawString(unitStr, font, solidBrush, textRec, stringFormat);

            float zeroY = (rect.Bottom + rect.Top) / 2;
            //画中间线,从leftVwidth + rect.X 开始画
            grap.DrawLine(pen_pu, leftVwidth + rect.X, zeroY, rect.Right, zeroY);
            pen_pu.Color = waveColor;

            float plotWidth = rect.Width - 50;
            float plotHalfHeight = rect.Height / 2;
            // Time per pixel is the total duration over the plot width, divided by 2^waveExpand.
            // With 2048 samples at interval 0.2 over 800 pixels it is 0.512. At waveExpand 1 it is
            // 0.256, and each sample then spans 0.2 / 0.256 ≈ 0.78 pixels.
            float plotDotWidth = (sampleLen * interval) / plotWidth / (1 << waveExpand);

            int idx;
            float max = alogrithm.getMaxAbsVal(eData, out idx);
            float maxVal = max * moveUD / 100f;
            float maxv = alogrithm.getMaxVal(eData, out idx);
            float minv = alogrithm.getMinVal(eData, out idx);
            if (System.Math.Abs(maxv + maxVal) > System.Math.Abs(minv + maxVal)) max = System.Math.Abs(maxv + maxVal);
            else max = System.Math.Abs(minv + maxVal);
            // The larger-magnitude extreme, after the offset, reaches 90% of the half height.
            float expand = plotHalfHeight * 0.9f / max;
            float upDownPos = maxVal * expand;

            // A positive moveLR starts the curve right of the axis; the block below then draws the
            // flat lead-in and the step up to the first sample.
            plotX = plotX1 = moveLR * interval / plotDotWidth + leftVwidth + rect.X;
            plotY = zeroY - eData[0] * expand - upDownPos;
            //加会上下极限值
            if (plotY < zeroY - plotHalfHeight) plotY = zeroY - plotHalfHeight;
            else if (plotY > zeroY + plotHalfHeight) plotY = zeroY + plotHalfHeight;
            //画移动后零后面的直线
            if (plotX > (leftVwidth + rect.X))
            {
                grap.DrawLine(pen_pu, leftVwidth, zeroY, plotX, zeroY);
                grap.DrawLine(pen_pu, plotX, zeroY, plotX, plotY);
            }

            // Points are clamped to the plot height. The loop stops at the first point past the
            // right edge, and a segment is drawn only when its start lies right of the axis.
            for (int i = 1; i < sampleLen; i++)
            {
                plotX1 = plotX1 + interval / plotDotWidth;
                plotY1 = zeroY - eData[i] * expand - upDownPos;
                //+脉冲和 -脉冲限制
                if (plotY1 < zeroY - plotHalfHeight) plotY1 = zeroY - plotHalfHeight;
                else if (plotY1 > zeroY + plotHalfHeight) plotY1 = zeroY + plotHalfHeight;

                //不是基于x轴的像素比例来作图，如果放到最大就是10Px对应1点
                if (plotX1 > rect.Right) break;
                //不要绘制最左侧的两个未滚动位置超过X区域
                if (plotX > (leftVwidth + rect.X))
                {
                    grap.DrawLine(pen_pu, plotX, plotY, plotX1, plotY1);
                }
                plotX = plotX1;
                plotY = plotY1;
            }
            // When the samples end before the right side, the curve is closed with a drop to the
            // zero line and a flat line onward.
            if (plotX1 < plotWidth + rect.X)
            {
                grap.DrawLine(pen_pu, plotX1, plotY1, plotX1, zeroY);
                grap.DrawLine(pen_pu, plotX1, zeroY, plotWidth, zeroY);
            }

            // Legend: a 50-pixel line in the wave colour, 150 pixels from the right edge, with
            // typeStr beside it.
            solidBrush.Color = waveColor;
            plotX = rect.Right - 150;
            plotY = rect.Y + 15;
            grap.DrawLine(pen_pu, plotX, plotY, plotX + 50, plotY);
            textRec.X = plotX + 50;
            textRec.Y = plotY - 5;
            textRec.Width = 50;
            textRec.Height = 10;
            stringFormat.Alignment = StringAlignment.Near;
            grap.DrawString(typeStr, font, solidBrush, textRec, stringFormat);

            // The brush, format, font and pen are created per call and released here.
            solidBrush.Dispose();
            stringFormat.Dispose();
            font.Dispose();
            pen_pu.Dispose();

        }


        public void drawWave(Graphics grap,Rectangle rect)
        {
            float plotX = rect.X + leftVwidth;
            float plotX1 = rect.X + leftVwidth;
            float plotY = rect.Y;
            float plotY1 = rect.Y;
            Color backgroundColor =Color.FromArgb(255, 255, 255);
            Color zeroLineColor = Color.FromArgb(0, 0, 0);
            int fontsize = 10;
            Color color_baisc = Color.FromArgb(22, 65, 139);
            SolidBrush solidBrush = new SolidBrush(backgroundColor);
            Pen pen_pu = new Pen(zeroLineColor, 1.0f);
            Font font = new Font("宋体", fontsize);

            grap.FillRectangle(solidBrush, rect);

            int idx;
            float max = alogrithm.getMaxAbsVal(eData, out idx);
            // A peak below 0.00001 is treated as 1, which keeps the scale finite; an all-zero
            // series then draws flat on the zero line.
            if (max < 0.00001)
            {
                max = 1;
            }
            float plotWidth = rect.Width - 50;
            float plotHalfHeight = rect.Height / 2;
            float plotDotWidth = (sampleLen * interval) / plotWidth / (1 << waveExpand);
            // The peak magnitude maps to 90% of the half height: a height of 200 and a peak of 5
            // give 18 pixels per unit, placing the peak 90 pixels from the zero line.
            float expand = plotHalfHeight * 0.9f / max * 1.0f; // 1.0 是可根据数据情况调节波形幅值大小
            float zeroY = (rect.Bottom + rect.Top) / 2;
            // Both tick blocks below run only when the info column is hidden, so wherever they
            // draw, tickLen is 6.
            int tickLen = 0;//显示波形信息 为0，未显示波形信息时为6
            if (showWaveInfo) tickLen = 0;
            else tickLen = 6;
            grap.DrawLine(pen_pu, plotX - 1, plotY, plotX - 1, plotY + rect.Height);
            solidBrush.Color = color_baisc;
            //设置显示格式，A1...
            StringFormat stringFormat = new StringFormat();
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Alignment = StringAlignment.Center;
            //显示单位
            RectangleF textRec = new RectangleF(rect.X, rect.Y + 5, leftVwidth, 40);
            // Without the info column, the axis gets nine ticks at quarter steps of the peak, zero
            // line included. The unit label also shows the peak value, with no decimals from 1000
            // up and two below.
            if (!showWaveInfo)
            {
                //坐标右侧标记
                grap.DrawLine(pen_pu, plotX - tickLen, zeroY - max * expand, plotX - 1, zeroY - max * expand);
                grap.DrawLine(pen_pu, plotX - tickLen, zeroY - (max * 0 / 4) * expand, plotX - 1, zeroY - (max * 0 / 4) * expand);
                grap.DrawLine(pen_pu, plotX - tickLen, zeroY - (max * 1 / 4) * expand, plotX - 1, zeroY - (max * 1 / 4) * expand);
                grap.DrawLine(pen_pu, plotX - tickLen, zeroY - (max * 2 / 4) * expand, plotX - 1, zeroY - (max * 2 / 4) * expand);
                grap.DrawLine(pen_pu, plotX - tickLen, zeroY - (max * 3 / 4) * expand, plotX - 1, zeroY - (max * 3 / 4) * expand);
                grap.DrawLine(pen_pu, plotX - tickLen, zeroY + (max * 1 / 4) * expand, plotX - 1, zeroY + (max * 1 / 4) * expand);
                grap.DrawLine(pen_pu, plotX - tickLen, zeroY + (max * 2 / 4) * expand, plotX - 1, zeroY + (max * 2 / 4) * expand);
                grap.DrawLine(pen_pu, plotX - tickLen, zeroY + (max * 3 / 4) * expand, plotX - 1, zeroY + (max * 3 / 4) * expand);
                grap.DrawLine(pen_pu, plotX - tickLen, zeroY + (max * 4 / 4) * expand, plotX - 1, zeroY + (max * 4 / 4) * expand);
                //最大值处显示单位，不要覆盖最大刻度了
                if (max >= 1000)
                {
                    grap.DrawString(max.ToString("F0") + "\n" + unitStr, font, solidBrush, textRec, stringFormat);
                }
                else
                {
                    grap.DrawString(max.ToString("F2") + "\n" + unitStr, font, solidBrush, textRec, stringFormat);
                }
            }
            else
            {
                grap.DrawString(unitStr, font, solidBrush, textRec, stringFormat);
            }
            //画中间线,从leftVwidth + rect.X 开始画
            grap.DrawLine(pen_pu, leftVwidth + rect.X, zeroY, rect.Right, zeroY);
            //显示横坐标
            if (!showWaveInfo)
            {
                //横坐标单位显示
                textRec.X = plotX;
                textRec.Y = zeroY - 2 * fontsize;
                textRec.Width = 4 * fontsize;
                textRec.Height = (float)(1.5 * fontsize);
                stringFormat.Alignment = StringAlignment.Near;
                //循环数据中我只需要整毫秒数，要取最大整数的倍数，目前按每个数据0.2 ms，当需要放到最大时 时间的精确
                int time = 0;
                //上面加x轴文字说明ms
                for (int i = 0; i < sampleLen; i++)
                {
                    // Convert.ToInt32 rounds to the nearest whole time, so at interval 0.2 samples
                    // 48 to 52 all round to 10. Each of them draws the "10" label at the same x,
                    // which is taken from the time rather than the sample index.
                    time = Convert.ToInt32(i * interval); //取整数毫秒时间
                    //改为10的倍数
                    if ((time) % 10 == 0)
                    {
                        //得到整毫秒数对应的位置，在plotX 与 真实的位置有差值，需要在减去
                        textRec.X = plotX + (time / plotDotWidth);

                        //判断有效性,如果文字达到最右侧，并且时间不会显示
                        if (textRec.X < (rect.Right - textRec.Width))
                        {
                            //如果在最开始的X位置值大于curveX，则文字与线不能相交，否则显示零，不显示线
                            if (textRec.X > plotX + 2)
                            {
                                // The tick is left out within 2 pixels of the axis so it does not
                                // cross the 0 label; labels too close to the right edge are
                                // skipped by the test above.
                                grap.DrawLine(pen_pu, textRec.X, zeroY, textRec.X, zeroY - tickLen);
                            }
                            //显示ms
                            grap.DrawString(time.ToString(), font, solidBrush, textRec, stringFormat);
                        }
                    }
                }
                // The unit sits at the far right, in the slot that the label loop's right-edge
                // test leaves free.
                textRec.X = rect.Right - textRec.Width;
                grap.DrawString("ms", font, solidBrush, textRec, stringFormat);


                textRec.X = plotX;
                textRec.Y = zeroY + tickLen;
                time = 0;
                // lc is 2L/C, the round-trip travel time of the wave along the pile below the
                // sensors. A second tick row is spaced by lc, numbering the reflections 0, 1, 2…
                // When lc is not positive, as with no pile length below the sensors, the row is
                // left out.
                float lc = Convert.ToSingle((2f * pdtData.fileInfo.pileBelowLen) / pdtData.fileInfo.avgVelocity);
                textRec.X = plotX;
                int i1 = 0;
                // Each step moves lc / plotDotWidth pixels, so lc 2.0 at 0.5 per pixel spaces the
                // labels 4 pixels apart. A zero avgVelocity makes lc infinite when pileBelowLen is
                // positive, which draws only the 0 label. When pileBelowLen is also zero, lc is
                // NaN and the row is skipped.
                while (lc > 0 && textRec.X <= (rect.Right - textRec.Width))
                {
                    //如果文字在y轴的右侧，画刻度和文字
                    if (textRec.X > plotX + 2)
                    {
                        grap.DrawLine(pen_pu, textRec.X, zeroY, textRec.X, zeroY + tickLen);
                    }
                    grap.DrawString(i1.ToString(), font, solidBrush, textRec, stringFormat);
                    i1++;
                    textRec.X = textRec.X + (lc / plotDotWidth);
                }
                textRec.X = rect.Right - textRec.Width;
                grap.DrawString("2L/C", font, solidBrush, textRec, stringFormat);
            }
            pen_pu.Color = waveColor;

            // Unlike drawWave29, this curve always starts at the axis, since any shift and offset
            // are already part of eData.
            plotX = plotX1 = leftVwidth + rect.X;
            plotY = zeroY - eData[0] * expand;
            //加会上下极限值
            if (plotY < zeroY - plotHalfHeight) plotY = zeroY - plotHalfHeight;
            else if (plotY > zeroY + plotHalfHeight) plotY = zeroY + plotHalfHeight;
            //画移动后零后面的直线
            if (plotX > (leftVwidth + rect.X))
            {
                grap.DrawLine(pen_pu, leftVwidth, zeroY, plotX, zeroY);
                grap.DrawLine(pen_pu, plotX, zeroY, plotX, plotY);
            }

            // Same walk as drawWave29: clamp to the plot height, stop past the right edge, and
            // draw a segment only when it starts right of the axis, which skips the first one.
            for (int i = 1; i < sampleLen; i++)
            {
                plotX1 = plotX1 + interval / plotDotWidth;
                plotY1 = zeroY - eData[i] * expand;
                //+脉冲和 -脉冲限制
                if (plotY1 < zeroY - plotHalfHeight) plotY1 = zeroY - plotHalfHeight;
                else if (plotY1 > zeroY + plotHalfHeight) plotY1 = zeroY + plotHalfHeight;

                //不是基于x轴的像素比例来作图，如果放到最大就是10Px对应1点
                if (plotX1 > rect.Right) break;
                //不要绘制最左侧的两个未滚动位置超过X区域
                if (plotX > (leftVwidth + rect.X))
                {
                    grap.DrawLine(pen_pu, plotX, plotY, plotX1, plotY1);
                }
                plotX = plotX1;
                plotY = plotY1;
            }
            if (plotX1 < plotWidth + rect.X)
            {
                grap.DrawLine(pen_pu, plotX1, plotY1, plotX1, zeroY);
                grap.DrawLine(pen_pu, plotX1, zeroY, plotWidth, zeroY);
            }

            solidBrush.Color = waveColor;
            plotX = rect.Right - 150;
            plotY = rect.Y + 20;
            grap.DrawLine(pen_pu, plotX, plotY, plotX + 50, plotY);
            textRec.X = plotX + 50;
            textRec.Y = plotY - 5;
            textRec.Width = 50;
            textRec.Height = 12;
            stringFormat.Alignment = StringAlignment.Near;
            grap.DrawString(typeStr, font, solidBrush, textRec, stringFormat);

            solidBrush.Dispose();
            stringFormat.Dispose();
            font.Dispose();
            pen_pu.Dispose();
        }
        /// <summary>
        /// 绘制两侧波形信息
        /// </summary>
        /// <param name="grap"></param>
        public void drawInfo(Graphics grap, Rectangle rect)
        {
            // Nothing is drawn while the info column is hidden, since its width is then 0.
            if (!showWaveInfo) return;
            int fontsize = 10;
            Color color_baisc = Color.FromArgb(22, 65, 139);
            Font font = new Font("宋体", fontsize);
            Font font1 = new Font("宋体", 9);
            SolidBrush solidBrush = new SolidBrush(color_baisc);
            StringFormat stringFormat = new StringFormat();
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Alignment = StringAlignment.Center;
            RectangleF textRec = new RectangleF(rect.X + 2, rect.Y + 10, rect.Width - 2, fontsize);
            grap.DrawString(typeStr, font, solidBrush, textRec, stringFormat);

            stringFormat.Alignment = StringAlignment.Near;
            // typeStr heads the column, and each info string sits 20 pixels below the previous
            // one, so the four strings from getMousePosInfo fill rows 1 to 4.
            int txth = 20;
            textRec.Height = textRec.Height + 5;
            for (int i = 0; i < info.Count; i++)
            {
                textRec.Y = textRec.Y + txth;
                grap.DrawString(info[i], font1, solidBrush, textRec, stringFormat);
            }

            solidBrush.Dispose();
            stringFormat.Dispose();
            font1.Dispose();
            font.Dispose();
        }

        /// <summary>
        /// 计算信息值
        /// </summary>
        /// <param name="waveWdith"></param>
        private void getMousePosInfo(int waveWdith)
        {
            info.Clear();
            float val;
            string str;
            //最大值
            int idx;
            // The extremes cover all of eData, not only the part visible at the current zoom.
            val = alogrithm.getMaxVal(eData, out idx);
            str = string.Format("MAX:{0:F2}{1}", val, unitStr);
            info.Add(str);
            //最小值
            val = alogrithm.getMinVal(eData, out idx);
            str = string.Format("MIN:{0:F2}{1}", val, unitStr);
            info.Add(str);
            //当前坐标位置的值
            // eData is already shifted by moveLR, so the sample under the mouse is read as it is.
            idx = (int)(context[chn].mouseXPosPercent * sampleLen);
            // mouseXPosPercent is scaled by sampleLen and clamped to a valid index: 0.5 with 2048
            // samples gives index 1024, shown as 204.80ms at interval 0.2.
            if (idx < 0) idx = 0;
            if (idx >= sampleLen) idx = sampleLen - 1;
            str = string.Format("TC:{0:F2}ms", idx * interval);
            info.Add(str);
            str = string.Format("{0}:{1:F2}{2}", typeStr, eData[idx], unitStr);
            info.Add(str);
        }
    }

    /// <summary>
    /// Helpers on List&lt;float&gt;: in-place second-order recursive filters plus searches for
    /// extremes and a jump point. Each one reads list[0], so an empty list throws.
    /// </summary>
    class CPDTAlogrithm
    {
        /// <summary>
        /// Filters in place with y[i] = a1·y[i−1] − a2·y[i−2] + a0·(x[i−2] + 2x[i−1] + x[i]). y0
        /// and y1 keep the original inputs because the list is overwritten as the loop goes. T is
        /// 1,000,000 / cycle and F is lpVal. The coefficients satisfy 4·a0 + a1 − a2 = 1, so a
        /// constant input comes out unchanged. The first two samples are left as they are, and a
        /// list shorter than two throws.
        /// </summary>
        public void lowPassFilter(List<float> listY, float cycle, int lpVal)
        {
            int listLen = listY.Count;
            float PI = (float)Math.PI;
            double T = 1000 * 1000 / cycle;
            double F = lpVal;
            double k = T * T + PI * PI * F * F + 1.41421356 * PI * F * T;
            float a0, a1, a2;
            a1 = (float)((2 * T * T - 2 * PI * PI * F * F) / k);
            a2 = (float)((T * T + PI * PI * F * F - 1.41421356 * PI * F * T) / k);
            a0 = (float)(PI * PI * F * F / k);

            float y0 = listY[0];
            float y1 = listY[1];
            float ynew;
            for (int i = 2; i < listLen; i++)
            {
                ynew = listY[i];
                listY[i] = (float)(-a2 * listY[i - 2] + a1 * listY[i - 1] + a0 * (y0 + 2 * y1 + ynew));
                y0 = y1;
                y1 = ynew;
            }
        }

        /// <summary>
        /// Uses the same recursion shape with x[i−2] − 2x[i−1] + x[i] as the input term, so a
        /// constant input adds nothing after the first two samples. Here g = tan(π · hpVal · cycle
        /// / 1,000,000). Samples 0 and 1 are seeded before the loop, and sample 1 uses the already
        /// scaled sample 0. A list shorter than two throws.
        /// </summary>
        public void highPassFilter(List<float> listY, float cycle, int hpVal)
        {
            int listLen = listY.Count;
            float PI = (float)Math.PI;
            float f = hpVal;
            float g = (float)(Math.Tan(PI * f * cycle / 1000000f));
            float d = (float)(g * g + 1.41421356 * g + 1);
            float w0, w1, w2;
            w1 = (float)(-1 * (2 * g * g - 2) / d);
            w2 = (float)((g * g + 1 - 1.41421356 * g) / d);
            w0 = (float)(1 / d);
            float x0 = listY[0];
            float x1 = listY[1];
            float xnew;
            listY[0] = w0 * listY[0];
            listY[1] = w1 * listY[0] + w0 * (listY[1] - 2 * x0);

            for (int i = 2; i < listLen; i++)
            {
                xnew = listY[i];
                listY[i] = (float)(-w2 * listY[i - 2] + w1 * listY[i - 1] + w0 * (x0 - 2 * x1 + xnew));
                x0 = x1;
                x1 = xnew;
            }
        }

        //获取最大值
        public float getMaxVal(List<float> list, out int maxIdx)
        {
            // Ties take the later index because of >=: for 1, 3, 3 the result is 3 at index 2.
            float max = list[0];
            int idx = 0;
            float val;
            for (int i = 1; i < list.Count; i++)
            {
                val = list[i];
                if (val >= max)
                {
                    max = val;
                    idx = i;
                }
            }
            maxIdx = idx;
            return max;
        }

        public float getMaxAbsVal(List<float> list, out int maxIdx)
        {
            // Works like getMaxVal on magnitudes and returns the magnitude, not the signed value:
            // for −4, 2, 4 it returns 4 at index 2.
            float max = Math.Abs(list[0]);
            int idx = 0;
            float val;
            for (int i = 1; i < list.Count; i++)
            {
                val = Math.Abs(list[i]);
                if (val >= max)
                {
                    max = val;
                    idx = i;
                }
            }
            maxIdx = idx;
            return max;
        }

        public float getMinVal(List<float> list, out int minIdx)
        {
            // The strict < keeps the first of equal minima.
            float min = list[0];
            int idx = 0;
            float val;
            for (int i = 1; i < list.Count; i++)
            {
                val = list[i];
                if (val < min)
                {
                    min = val;
                    idx = i;
                }
            }
            minIdx = idx;
            return min;
        }

        //获取跳变点的位置
        public float getJumpPointVal(List<float> list, out int idx)
        {
            // Finds where the rise toward the peak begins. First it takes the earliest sample
            // after index 0 strictly between max/2 and max/1.5 (5 and about 6.67 when max is 10),
            // noting its rise from the previous sample. It then walks back for the first sample
            // where all of these hold: rise below next rise / 2.5, next rise at most maxInc / 3,
            // value below max/6. A value below max/15 also qualifies on its own, because && binds
            // tighter than ||.
            float val = 0;
            int maxIdx;
            int listLen = list.Count;
            float max = getMaxVal(list, out maxIdx);
            float maxInc = 0;
            int incIdx = 0;
            idx = 0;
            for (int i = 1; i < listLen; i++)
            {
                if (list[i] > ((max / 2f)) && list[i] < ((max / (1.5f))))
                {
                    maxInc = list[i] - list[i - 1];
                    incIdx = i;
                    break;
                }
            }
            // If no sample falls in the window, incIdx stays 0 and the walk does not run, so the
            // result is 0 with idx 0.
            for (int i = incIdx; i > 0; i--)
            {
                if (((list[i] - list[i - 1]) < (list[i + 1] - list[i]) / 2.5f)
                   && (list[i + 1] - list[i]) <= maxInc / 3 && list[i] < max / 6 || list[i] < max / 15)
                {
                    // A start found after the peak index is rejected and returns 0 with idx 0.
                    if (i > maxIdx)
                    {
                        idx = 0;
                        val = 0;
                        break;
                    }
                    idx = i;
                    val = list[i];
                    break;
                }
            }

            return val;
        }
    }
}
