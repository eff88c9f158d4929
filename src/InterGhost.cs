/*
 * Holds the public state of one world entity, tagged in mType by one of the GHOST_TYPE codes, with
 * appearance, position, stats, group, guild and NPC fields set from outside. DDX and DDY read the
 * position while taking status into account. They return mX or mY, or -10000 when the entity is
 * hidden. On their first sight of an active Hide status on any entity other than GHOST_TYPE_THIS,
 * they set mHide, which later calls honour without rechecking.
 */
using System;
using System.Collections.Generic;

namespace InterMsg
{
    public class InterGhost
    {
        /// <summary>
        /// The codes run 500 to 505 and then 507; 506 has no constant here.
        /// </summary>
        public const int GHOST_TYPE_NPC = 500;
        public const int GHOST_TYPE_PLAYER = 501;
        public const int GHOST_TYPE_MONSTER = 502;
        public const int GHOST_TYPE_MAP_ITEM = 503;
        public const int GHOST_TYPE_SLAVE = 504;
        public const int GHOST_TYPE_NEUTRAL = 505;
        public const int GHOST_TYPE_PLANT = 507;
        /// <summary>
        /// DDX and DDY compare mType against this value to exempt the entity from hiding by a Hide
        /// status.
        /// </summary>
        public const int GHOST_TYPE_THIS = 999;
        public uint mID;
        public int mType;
        public volatile String mName;
        public volatile String mGuildName = "";
        public int mCloth;
        public int mWeapon;
        public int mHair;
        public int mGhostGender;
        public int mGhostJob;
        public int mVip;
        public int mVipDraw;
        public int mWing;
        public int mMount;
        public int mX;
        public int mY;
        public int mDir;
        public int mHp;
        public int mMp;
        public int timelevel;
        public int yuanshenlevel;
        public int yuanshenhplevel;
        public int yuanshenmaclevel;
        public int yuanshenaclevel;
        public int yuanshenpower1level;
        public int yuanshenpower2level;
        public int mRemainTimeTipEquipt;
        public int mAnger;
        public int mAngerMax;
        public int mShenshi;
        public int mZhenqi;
        //角色（或者Ghost）属性
        public int mMaxHp;
        public int mMaxMp;
        public int mMaxAC;
        public int mAC;
        public int mMaxMAC;
        public int mMAC;
        public int mMaxDC;
        public int mDC;
        public int mMaxMC;
        public int mMC;
        public int mMaxSC;
        public int mSC;
        public int mAccuracy;
        public int mDodge;
        public int mCritRate;
        public int mLuckyValue;
        public int mNpcGoodPage;
        public List<InterGoods> mNpcGoods;
        public int mNpcShowFlags;
        /// <summary>
        /// Values are read as InterStatus by id; keys are object, so ids must be stored as int to
        /// match the boxed int lookups in DDX, DDY and IsStatus.
        /// </summary>
        public Dictionary<object, object> mStatus = new Dictionary<object, object>();
        public int mShowFlags;
        public int mGuildTitle;
        public int GuildDonation;
        public int MemberDonation;
        public UInt32 mGuildSet;
        public int GuildIntegral;
        public int mGroupID;
        public string mGroupName = "";
        public string mGroupLeader = "";
        public int mNameColor;
        public int mMapItemOwner;
        public int mMapItemType;
        public int mPKState;
        public int mPKValue;
        public int mDead;
        public volatile int mLevel;
        public int mRebornLevel;
        public int mTeXiao;
        public int mEquipEffect;
        public int mVcoinAccu;
        public InterMount mInfoMounts;
        public Dictionary<object, object> mInfoItems = new Dictionary<object, object>();
        public int mIconAdd;
        public int mGameMoney;
        public int mTeamID;
        public String mNamePre = "";
        public String mNamePro = "";
        /// <summary>
        /// Once this is true, DDX and DDY return -10000 at once. Neither method sets it back to
        /// false, so the entity stays hidden until a caller clears the field.
        /// </summary>
        public bool mHide;
        public Dictionary<object, object> mModel = new Dictionary<object, object>();
        public String mAI = "";
        public String mNpcTalk = "";
        public int mNpcTalkTime;
        public int mTeamLeader;
        public String mTeamName = "";
        public int mNameHeight = 108;
        public int mAllce;
        public int mGemStone;
        public int mInsignia;
        public int mUpgradeCount;
        public int mZhanShenSpecial;
        public bool mSpecialMonster;
        /// <summary>
        /// Returns mX unless the entity counts as hidden. It scans only status ids 0 to 36, and
        /// only the Hide id with dura above 0 has any effect. Example: mType 502 with Hide active
        /// returns -10000 and sets mHide, while mType 999 with the same status returns mX.
        /// </summary>
        public int DDX()
        {
            if (this.mHide) return -10000;
            for (int i = 0; i < 37; i++)
            {
                if (this.mStatus.ContainsKey(i))
                {
                    var status = this.mStatus[i] as InterStatus;
                    if (status.dura > 0)
                    {
                        // Every other status id falls through the switch without effect.
                        switch ((StatusType)i)
                        {
                            case StatusType.Hide:
                                if (this.mType != InterGhost.GHOST_TYPE_THIS)
                                {
                                    // Storing the result in mHide makes later calls skip the scan,
                                    // even after the status has expired.
                                    this.mHide = true;
                                    return -10000;
                                }
                                break;
                        }
                    }
                }
            }
            return this.mX;
        }

        /// <summary>
        /// Runs the same scan with the same side effect as DDX but returns mY; a call to either one
        /// can set mHide for both.
        /// </summary>
        public int DDY()
        {
            if (this.mHide) return -10000;
            for (int i = 0; i < 37; i++)
            {
                if (this.mStatus.ContainsKey(i))
                {
                    var status = this.mStatus[i] as InterStatus;
                    if (status.dura > 0)
                    {
                        switch ((StatusType)i)
                        {
                            case StatusType.Hide:
                                if (this.mType != InterGhost.GHOST_TYPE_THIS)
                                {
                                    this.mHide = true;
                                    return -10000;
                                }
                                break;    
                        }
                    }
                }
            }
            return this.mY;
        }

        /// <summary>
        /// DDType and DDColor are plain accessors with no status check, unlike DDX and DDY.
        /// </summary>
        public int DDType()
        {
            return this.mType;
        }

        public int DDColor()
        {
            return this.mNameColor;
        }

        public Dictionary<object, object> mAchAttrib = new Dictionary<object, object>();
        public Dictionary<int, object> mAchList = new Dictionary<int, object>();

        public Dictionary<object, object> mTitleAttributeDic = new Dictionary<object, object>();
        public Dictionary<int, object> mTitleDic = new Dictionary<int, object>();
        /// <summary>
        /// Fixed at three slots, each starting at 0; writing to index 3 or more throws
        /// IndexOutOfRangeException.
        /// </summary>
        public Int16[] mUsedTitles = new Int16[3];
    }
}
