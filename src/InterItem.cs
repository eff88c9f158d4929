using System.Collections.Generic;

namespace InterMsg
{
    /// <summary>
    /// One item instance: its type, rolled values, refine and extra attributes.
    /// </summary>
    public class InterItem
    {
        public int mTypeID;
        /// <summary>
        /// Plus (enhancement) level, the key of InterItemDef.mPlusAttr; 0 is none.
        /// </summary>
        public int mPlusLevel;
        public int mLuck;
        public int mCritRate;
        public int mComat_effectiveness;
        // Refine flag and value of the own character's items, and the same for other players'.
        public int mWashPrayflags;
        public int mWashPrayAdd;
        public int washprayflags;
        public int washprayadd;
        public int mAddDC;
        public int mAddMC;
        public int mAddSC;
        public int mAddAC;
        public int mAddMAC;
        public int mUpdDC;
        public int mUpdMC;
        public int mUpdSC;
        public int mUpdAC;
        public int mUpdMAC;
        public int mAddHp;
        public int mAddMp;
        public int mPAccuracy;
        public int mPDodge;
        // 灵魂锁链
        public int rankAttrFlag;
        public int activeFlag;
        public int rankValue;
        /// <summary>
        /// Extra attributes: InterItemExtraInfo.ExtraType value to the value as text.
        /// </summary>
        public Dictionary<int, string> mExtraAttr = new Dictionary<int, string>();
    }
}
