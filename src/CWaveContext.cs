/*
 * Holds the display state of one wave: the source samples, a displayed copy, shift and scale
 * settings, and three point markers. reset restores the defaults and then either empties both
 * sample lists or rebuilds the displayed copy from the source. copyContext calls reset(true) and
 * then takes another context's view settings and samples.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace JalviRix
{
    [Serializable]
    public class CWaveContext
    {
        public CWaveContext(EWaveType type, CPDTData pdt)
        {
            this.waveType = type;
            this.pdtData = pdt;
            this.data = new List<float>();
            this.srcData = new List<float>();
        }

        /// <summary>
        /// Leaves pdtData null and waveType at Velocity.
        /// </summary>
        public CWaveContext()
        {
            this.data = new List<float>();
            this.srcData = new List<float>();
        }

        public void copyContext(CWaveContext ctx)
        {
            this.reset(true);
            this.moveLRCounter = ctx.moveLRCounter;
            this.moveUDCounter = ctx.moveUDCounter;
            this.waveExpand = ctx.waveExpand;
            this.waveMultiple = ctx.waveMultiple;
            this.waveReverse = ctx.waveReverse;
            this.pc2a = ctx.pc2a;
            this.sensorArg = ctx.sensorArg;

            this.caseChn = ctx.caseChn;

            this.pileJumpPointSeq = ctx.pileJumpPointSeq;
            this.pileTopPointSeq = ctx.pileTopPointSeq;
            this.pileBtmPointSeq = ctx.pileBtmPointSeq;

            // The loop runs over ctx.srcData's count but also reads ctx.data at each index, so
            // ctx.data must hold at least as many items. pdtData and waveType keep this object's
            // values, and mouseClickPos and mouseXPosPercent keep the values reset gave them.
            for (int i = 0; i < ctx.srcData.Count; i++)
            {
                this.srcData.Add(ctx.srcData[i]);
                this.data.Add(ctx.data[i]);
            }
        }

        public void reset(bool clear)
        {
            this.moveLRCounter = 0;
            this.moveUDCounter = 0;
            this.mouseClickPos.X = -1;
            this.mouseClickPos.Y = -1;

            this.waveExpand = 0;
            this.waveMultiple = 1f;
            this.waveReverse = 1;
            this.mouseXPosPercent = 0;

            this.pileTopPointSeq = 0;
            this.pileJumpPointSeq = 0;
            this.pileBtmPointSeq = 0;

            // data is always emptied. clear decides whether srcData is emptied too, or whether
            // data is rebuilt item by item from srcData, which drops any changes made to the
            // displayed copy.
            this.data.Clear();
            if (clear)
            {
                this.srcData.Clear();
            }
            else            
            {
                for (int i = 0; i < this.srcData.Count; i++)
                {
                    this.data.Add(this.srcData[i]);
                }
            }
        }

        public System.Drawing.Point mouseClickPos = new System.Drawing.Point(-1, -1);
        public int moveLRCounter = 0;    //left count is negtive, right count is positive
        public int moveUDCounter = 0;

        public int waveExpand = 0;
        public float waveMultiple = 1f;
        public int waveReverse = 1;

        //background value
        public float mouseXPosPercent = 0f;

        public CPDTData pdtData;

        public int caseChn = 0;

        public int pileJumpPointSeq = 0;
        public int pileTopPointSeq = 0;
        public int pileBtmPointSeq = 0;

        //displayed wave data
        public List<float> data;
        public List<float> srcData;

        public EWaveType waveType = EWaveType.Velocity;
        public float pc2a = 1f;
        public float sensorArg = 1f;
    }
}
