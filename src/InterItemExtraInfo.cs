/*
 * Defines the kinds of extra equipment attributes and the static helpers that classify them. Two
 * name tables give each kind other than Null a display label. Three switch-based helpers pair each
 * base attack or defence kind with its Max kind, flag five kinds through TypeUnitIsPer, and test
 * whether an item definition carries a nonzero base value for a kind. None of the helpers keeps
 * state, so they can be called in any order.
 */
using System;
using System.Collections.Generic;

namespace InterMsg
{
    /// <summary>
    /// Only static members; an instance carries no data.
    /// </summary>
    public class InterItemExtraInfo
    {
        #region 装备附加属性类型
        /// <summary>
        /// 装备附加属性类型
        /// </summary>
        public enum ExtraType
        {
            /// <summary>
            /// 空
            /// </summary>
            Null = 0,
            /// <summary>
            /// 生命上限
            /// </summary>
            Life = 1,
            /// <summary>
            /// 物理防御
            /// </summary>
            PhyDef = 2,
            /// <summary>
            /// 魔法防御
            /// </summary>
            MagicDef = 3,
            /// <summary>
            /// 物理攻击
            /// </summary>
            PhyAtk = 4,
            /// <summary>
            /// 魔法攻击
            /// </summary>
            MagicAtk = 5,
            /// <summary>
            /// 道术攻击
            /// </summary>
            TaoistAtk = 6,
            /// <summary>
            /// 精准
            /// </summary>
            Aaccurate = 7,
            /// <summary>
            /// 闪避
            /// </summary>
            Dodge = 8,
            /// <summary>
            /// 暴击
            /// </summary>
            CriticalStrike = 9,
            /// <summary>
            /// 物防穿透
            /// </summary>
            PhyPenetrate = 10,
            /// <summary>
            /// 魔防穿透
            /// </summary>
            MagicPenetrate = 11,
            /// <summary>
            /// 物理吸血
            /// </summary>
            PhyHemophagia = 12,
            /// <summary>
            /// 魔法吸血
            /// </summary>
            MagicHemophagia = 13,
            /// <summary>
            /// 物理减伤
            /// </summary>
            PhyReductionInjury = 14,
            /// <summary>
            /// 魔法减伤
            /// </summary>
            MagicReductionInjury = 15,
            /// <summary>
            /// 最大物攻
            /// </summary>
            PhyAtkMax = 16,
            /// <summary>
            /// 最大魔攻
            /// </summary>
            MagicAtkMax = 17,
            /// <summary>
            /// 最大道攻
            /// </summary>
            TaoistAtkMax = 18,
            /// <summary>
            /// 最大物防
            /// </summary>
            PhyDefMax = 19,
            /// <summary>
            /// 最大魔防
            /// </summary>
            MagicDefMax = 20,
        }

        /// <summary>
        /// Has an entry for every kind except Null, so reading ExtraTypeName[ExtraType.Null] with
        /// the indexer throws KeyNotFoundException; TryGetValue returns false instead. As a public
        /// static field, it is shared by every caller.
        /// </summary>
        public static Dictionary<ExtraType, String> ExtraTypeName = new Dictionary<ExtraType, string>
            {
                {ExtraType.Life,"生命上限"},
                {ExtraType.PhyDef,"物理防御"},
                {ExtraType.MagicDef,"魔法防御"},
                {ExtraType.PhyAtk,"物理攻击"},
                {ExtraType.MagicAtk,"魔法攻击"},
                {ExtraType.TaoistAtk,"道术攻击"},
                {ExtraType.Aaccurate,"精准"},
                {ExtraType.Dodge,"闪避"},
                {ExtraType.CriticalStrike,"暴击"},
                {ExtraType.PhyPenetrate,"物防穿透"},
                {ExtraType.MagicPenetrate,"魔防穿透"},
                {ExtraType.PhyHemophagia,"物理吸血"},
                {ExtraType.MagicHemophagia,"魔法吸血"},
                {ExtraType.PhyReductionInjury,"物理减伤"},
                {ExtraType.MagicReductionInjury,"魔法减伤"},
                {ExtraType.PhyAtkMax,"最大物攻"},
                {ExtraType.MagicAtkMax,"最大魔攻"},
                {ExtraType.TaoistAtkMax,"最大道攻"},
                {ExtraType.PhyDefMax,"最大物防"},
                {ExtraType.MagicDefMax,"最大魔防"},
            };
        /// <summary>
        /// Has the same keys as ExtraTypeName, again with no Null. The labels differ only for Life
        /// through TaoistAtk, where this table holds shorter strings, and they are identical from
        /// Aaccurate onward.
        /// </summary>
        public static Dictionary<ExtraType, String> ExtraTypeName2 = new Dictionary<ExtraType, string>
            {
                {ExtraType.Life,"生命"},
                {ExtraType.PhyDef,"物防"},
                {ExtraType.MagicDef,"魔防"},
                {ExtraType.PhyAtk,"物攻"},
                {ExtraType.MagicAtk,"魔攻"},
                {ExtraType.TaoistAtk,"道攻"},
                {ExtraType.Aaccurate,"精准"},
                {ExtraType.Dodge,"闪避"},
                {ExtraType.CriticalStrike,"暴击"},
                {ExtraType.PhyPenetrate,"物防穿透"},
                {ExtraType.MagicPenetrate,"魔防穿透"},
                {ExtraType.PhyHemophagia,"物理吸血"},
                {ExtraType.MagicHemophagia,"魔法吸血"},
                {ExtraType.PhyReductionInjury,"物理减伤"},
                {ExtraType.MagicReductionInjury,"魔法减伤"},
                {ExtraType.PhyAtkMax,"最大物攻"},
                {ExtraType.MagicAtkMax,"最大魔攻"},
                {ExtraType.TaoistAtkMax,"最大道攻"},
                {ExtraType.PhyDefMax,"最大物防"},
                {ExtraType.MagicDefMax,"最大魔防"},
            };
        #endregion
        /// <summary>
        /// Links kinds into lower and upper pairs. PhyDef, MagicDef, PhyAtk, MagicAtk and TaoistAtk
        /// return their Max kind, the five Max kinds return Null, and every other kind returns
        /// itself. Example: PhyAtk gives PhyAtkMax, and passing that result back in gives Null,
        /// while Dodge or Life gives itself because no Max kind exists for them.
        /// </summary>
        public static ExtraType GetMappingType(ExtraType type)
        {
            switch (type)
            {
                case ExtraType.PhyDef:
                    return ExtraType.PhyDefMax;
                case ExtraType.MagicDef:
                    return ExtraType.MagicDefMax;
                case ExtraType.PhyAtk:
                    return ExtraType.PhyAtkMax;
                case ExtraType.MagicAtk:
                    return ExtraType.MagicAtkMax;
                case ExtraType.TaoistAtk:
                    return ExtraType.TaoistAtkMax;
                // The Max kinds have no further pair, so Null marks that nothing maps from them.
                case ExtraType.PhyAtkMax:
                case ExtraType.MagicAtkMax:
                case ExtraType.TaoistAtkMax:
                case ExtraType.PhyDefMax:
                case ExtraType.MagicDefMax:
                    return ExtraType.Null;
            }
            // Reached by Life, Aaccurate through MagicReductionInjury, Null, and any int cast to
            // ExtraType outside the listed values.
            return type;
        }


        /// <summary>
        /// Returns true for exactly five kinds: CriticalStrike, the two Penetrate kinds and the two
        /// ReductionInjury kinds. The two Hemophagia kinds and every other kind return false.
        /// </summary>
        public static bool TypeUnitIsPer(ExtraType type)
        {
            switch (type)
            {
                case ExtraType.CriticalStrike:
                case ExtraType.PhyPenetrate:
                case ExtraType.MagicPenetrate:
                case ExtraType.PhyReductionInjury:
                case ExtraType.MagicReductionInjury:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Returns true when item_define holds a nonzero value in the field that matches extraType.
        /// Life reads mMaxHp, PhyDef mAC, MagicDef mMAC, PhyAtk mDC, MagicAtk mMC and TaoistAtk
        /// mSC. The remaining cases follow in enum order through the accuracy, dodge, crit,
        /// penetration, blood and reduce fields. Null and the five Max kinds return false without
        /// reading item_define.
        /// </summary>
        public static bool IsMainAtt(ExtraType extraType,InterItemDef item_define)
        {
            // Any nonzero value, not only a positive one, returns true.
            switch (extraType)
            {
                case ExtraType.Life:
                    if (item_define.mMaxHp == 0)
                    {
                        return false;
                    }
                    return true;
                case ExtraType.PhyDef:
                    if (item_define.mAC == 0)
                    {
                        return false;
                    }
                    return true;
                case ExtraType.MagicDef:
                    if (item_define.mMAC == 0)
                    {
                        return false;
                    }
                    return true;
                case ExtraType.PhyAtk:
                    if (item_define.mDC == 0)
                    {
                        return false;
                    }
                    return true;
                case ExtraType.MagicAtk:
                    if (item_define.mMC == 0)
                    {
                        return false;
                    }
                    return true;
                case ExtraType.TaoistAtk:
                    if (item_define.mSC == 0)
                    {
                        return false;
                    }
                    return true;
                case ExtraType.Aaccurate:
                    if (item_define.mAccuracy == 0)
                    {
                        return false;
                    }
                    return true;
                case ExtraType.Dodge:
                    if (item_define.mDodge == 0)
                    {
                        return false;
                    }
                    return true;
                case ExtraType.CriticalStrike:
                    if (item_define.mCritRate == 0)
                    {
                        return false;
                    }
                    return true;
                case ExtraType.PhyPenetrate:
                    if (item_define.mPhysicalPenetration == 0)
                    {
                        return false;
                    }
                    return true;
                case ExtraType.MagicPenetrate:
                    if (item_define.mMagicPenetration == 0)
                    {
                        return false;
                    }
                    return true;
                case ExtraType.PhyHemophagia:
                    if (item_define.mPhysicalBlood == 0)
                    {
                        return false;
                    }
                    return true;
                case ExtraType.MagicHemophagia:
                    if (item_define.mMagicBlood == 0)
                    {
                        return false;
                    }
                    return true;
                case ExtraType.PhyReductionInjury:
                    if (item_define.mPhysicalReduce == 0)
                    {
                        return false;
                    }
                    return true;
                case ExtraType.MagicReductionInjury:
                    if (item_define.mMagicReduce == 0)
                    {
                        return false;
                    }
                    return true;
            }
            // Null, the Max kinds and any value outside the enum end here.
            return false;
        }
    }
}
