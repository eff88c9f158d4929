/*
 * Holds the Chinese label text and the span class names that equipment tooltip rows are built
 * from; the tooltip tests expect these same labels, such as the physical attack, luck and max HP
 * rows.
 */
namespace InterMsg
{
    public static class PromptString
    {
        public const string cItemTipPower = "战斗力";
        public const string cItemTipDC = "物理攻击";
        public const string cItemTipMC = "魔法攻击";
        public const string cItemTipSC = "道术攻击";
        public const string cItemTipLuck = "幸运";
        public const string cItemTipUnluck = "诅咒";
        public const string cItemTipMaxHp = "生命上限";
        public const string cItemTipMaxMp = "魔法上限";
        public const string cItemTipAC = "物理防御";
        public const string cItemTipMAC = "魔法防御";
        public const string cItemTipAcc = "精准";
        public const string cItemTipDodge = "闪避";
        public const string cItemCriteRate = "暴击";
        public const string cItemTipMDodge = "魔法躲避";
        public const string cItemTipPosionDodge = "毒物躲避";
        public const string cItemTipHpRecover = "生命恢复";
        public const string cItemTipMPRecover = "魔法恢复";
        public const string cItemTipPosionRecover = "中毒恢复";
        /// <summary>
        /// Span class of base rows such as physical attack, max HP and anti-magic; cColorValueAdv
        /// below classes the luck and curse labels.
        /// </summary>
        public const string cColorValueBaseNew = "i_value_base_new";
        public const string cColorValueAdv = "i_value_adv";
    }
}
