/*
 * Holds a set of preset pile, material and sampling values, with the same four-entry factors
 * layout as CFileInfo.
 */
using System.Collections.Generic;

namespace JalviRix
{
    public class CFileInfoTest
    {
        public string prjName;
        public string pileNo;
        public string pileDate;
        public string pileTime;

        public float hammerWeight;
        public float fallenDisplace;

        public string testDate;
        public string testTime;

        public float pileBelowLen = 43.5f;   //m
        public float interval = 0.06F;       //ms
        public float tArea = 0.236f;         //m^2
        public float tDensity = 2450f;       //kg/m3
        public float jc = 0.8f;
        public float tVelocity = 4.2f;       //m/ms
        public float avgVelocity = 4.2f;     //m/ms
        public float pArea = 0.09103f;       //m^2
        public float pBottomArea = 1f;       //m^2
        public float pDensity = 2650.3567f;  //kg/m3
        public int sampleLen = 1024;

        public List<float> factors = new List<float> { };
        public float a1AdjFactor = 0.35636327f;
        public float a2AdjFactor = 0.35636327f;
        public float e1AdjFactor = 7.13f;
        public float e2AdjFactor = 7.13f;

        public CFileInfoTest()
        {
            // Copies the four factor defaults into factors in the order a1, a2, e1, e2. The first
            // two start at 0.35636327 here, where CFileInfo starts them at 3.
            this.factors.Add(this.a1AdjFactor);
            this.factors.Add(this.a2AdjFactor);
            this.factors.Add(this.e1AdjFactor);
            this.factors.Add(this.e2AdjFactor);
        }
    }
}
