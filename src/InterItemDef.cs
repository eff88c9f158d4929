using System.Collections.Generic;

namespace InterMsg
{
    /// <summary>
    /// The definition shared by all items of one type id.
    /// </summary>
    public class InterItemDef
    {
        // Type id layout: equipment is EQUIP_BEGIN to EQUIP_END - 1, and the thousands digit of an
        // equipment id is its equip position. Weapons, gem stones, magic equipment and YuanShen
        // equipment are each one position's range of EQUIP_POS_SPAN ids.
        public const int EQUIP_BEGIN = 10000;
        public const int EQUIP_END = 20000;
        public const int EQUIP_POS_SPAN = 1000;
        public const int WEAPON_BEGIN = 10000;
        public const int GEMSTONE_BEGIN = 17000;
        public const int MAGIC_EQUIP_BEGIN = 18000;
        public const int YUANSHEN_EQUIP_BEGIN = 19000;

        public int mTypeID;
        public int SubType;
        public int mDC;
        public int mDCMax;
        public int mMC;
        public int mMCMax;
        public int mSC;
        public int mSCMax;
        public int mAC;
        public int mACMax;
        public int mMAC;
        public int mMACMax;
        public int mLuck;
        public int mCurse;
        public int mMaxHp;
        public int mMaxMp;
        public int mMaxHpPres;
        public int mMaxMpPres;
        public int mAccuracy;
        public int mDodge;
        public int mCritRate;
        public int mAntiMagic;
        public int mAntiPoison;
        public int mHpRecover;
        public int mMpRecover;
        public int mPoisonRecover;
        public int mPhysicalPenetration;
        public int mMagicPenetration;
        public int mPhysicalBlood;
        public int mMagicBlood;
        public int mPhysicalReduce;
        public int mMagicReduce;
        public string mDesp2;
        /// <summary>
        /// Plus bonus: for each plus level, attribute name ("mDCMax", "MaxHP", ...) to value.
        /// </summary>
        public Dictionary<int, Dictionary<string, int>> mPlusAttr = new Dictionary<int, Dictionary<string, int>>();

        public static bool IsEquipment(int typeId)
        {
            return typeId >= EQUIP_BEGIN && typeId < EQUIP_END;
        }

        public static bool IsWeapon(int typeId)
        {
            return InPosition(typeId, WEAPON_BEGIN);
        }

        public static bool IsGemStone(int typeId)
        {
            return InPosition(typeId, GEMSTONE_BEGIN);
        }

        public static bool IsMagicEquipment(int typeId)
        {
            return InPosition(typeId, MAGIC_EQUIP_BEGIN);
        }

        public static bool IsYuanShenEquip(int typeId)
        {
            return InPosition(typeId, YUANSHEN_EQUIP_BEGIN);
        }

        public static int GetEquipPosition(int typeId)
        {
            return (typeId - EQUIP_BEGIN) / EQUIP_POS_SPAN;
        }

        private static bool InPosition(int typeId, int begin)
        {
            return typeId >= begin && typeId < begin + EQUIP_POS_SPAN;
        }
    }
}
