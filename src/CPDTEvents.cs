/*
 * Event arguments for wave view clicks: one carries a click kind and a value, the other carries a
 * channel number.
 */
using System;
using System.Windows.Forms;

namespace JalviRix
{
    public class WaveClickEventArgs : EventArgs
    {
        public EWaveClickType clickType;
        public float clickVal;

        public WaveClickEventArgs(EWaveClickType type, float val)
        {
            clickType = type;
            clickVal = val;
        }

        /// <summary>
        /// Leaves clickType at the enum's zero value and clickVal at 0 until the caller sets them.
        /// </summary>
        public WaveClickEventArgs()
        {
        }
    }

    public class WaveDbClickEventArgs : EventArgs
    {
        public WaveDbClickEventArgs()
        {
        }

        public int Channel;
    }
}
