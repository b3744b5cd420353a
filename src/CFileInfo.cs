/*
 * Holds the header data of one test record: project and test details, pile geometry and material
 * values, hammer settings and four adjustment factors. CFileInfo is serializable except for its
 * jobInfo reference. The constructor fills the factors list from the four factor fields, and
 * DeepClone returns a copy whose factors list is separate from the original's.
 */
namespace JalviRix
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Groups per-job pile values in private fields. Only m_Sounding can be read or set from
    /// outside.
    /// </summary>
    public class CJobInfo
    {
        private string m_PileNo;
        private float m_PileTotalLen;
        private float m_PileTestLen;
        private float m_PileLen;
        private float m_PileDiameter;
        private float m_PileArea;
        private float m_PileTestArea;
        private float m_PileBottomArea;
        private float m_PileDensity;
        private float m_PileTestDensity;
        private float m_PileAvgSpeed;
        private float m_PileTestSpeed;
        private int m_PowerBearing;
        private float m_SecureQ;
        private int m_PreHammerCount;
        private string m_note;
        private string m_Time;
        public float m_Sounding;
    }

    [Serializable]
    public class CFileInfo
    {
        public CFileInfo()
        {
            // Field initializers have already run, so factors exists and the four factor fields
            // hold their defaults. The list receives copies of those values in the order a1, a2,
            // e1, e2, so index 0 is a1 and index 3 is e2. Later changes to the fields do not
            // update the list.
            this.jobInfo = new CJobInfo();
            this.factors.Add(this.a1AdjFactor);
            this.factors.Add(this.a2AdjFactor);
            this.factors.Add(this.e1AdjFactor);
            this.factors.Add(this.e2AdjFactor);
        }

        public object DeepClone()
        {
            CFileInfo clone = (CFileInfo)this.MemberwiseClone();
            // MemberwiseClone would share reference fields, so the clone drops jobInfo instead of
            // sharing it. It also gets its own factors list, so editing one copy's factors leaves
            // the other unchanged.
            clone.jobInfo = null;
            clone.factors = (this.factors == null) ? null : new List<float>(this.factors);
            return clone;
        }

        public string description;
        public int pdtVersion;
        public int projectPara;
        public int jobPara;
        public int firstHammerPara;
        public string prjName;
        public string testCom;
        public string tester;
        public int sampleLen;
        public int hammerCount;
        public string testDate;
        public string buildData;
        public string instrument;
        [NonSerialized]
        public CJobInfo jobInfo;
        public string pileNo;
        public float pileTotalLen;
        public float pileBelowLen;
        public float pileInLen;
        public float diameter;
        public float pArea;
        public float tArea;
        public float pBottomArea;
        public float pDensity;
        public float tDensity;
        public float avgVelocity;
        public float tVelocity;
        public int designLoad;
        public float secureQ;
        public float jc;
        public float interval = 0.06F;
        public float fallenDisplace;
        public float hammerWeight;
        public int hammerType;
        public float originalInLen;
        public float preDepthPerHammer;
        public int preHammerCount;
        public int calMethod;
        public string remark;
        public string time;
        public List<float> factors = new List<float> { };
        public float a1AdjFactor = 3F;
        public float a2AdjFactor = 3F;
        public float e1AdjFactor = 7.13f;
        public float e2AdjFactor = 7.13f;
    }
}
