/*
 * Checks the HTML and bracket-tag text that InterClient.tip_make_equip builds from an item and its
 * definition. NewClient gives a main character and one ghost under id 42, so targetId -1 reads the
 * own item fields and 42 those of another player. NewDef gives a 2-5 physical attack, luck 1, 100
 * max HP and a level 1 plus bonus. Each test fixes one part: refine and plus bonuses, luck and
 * curse rows, anti-magic percentages, comparison colours, extra attributes, soul chain text, and
 * the combat power and ShenQi frame.
 */
using System.Collections.Generic;
using InterMsg;
using Xunit;

namespace InterMsg.Tests
{
    public class TooltipTests
    {
        /// <summary>
        /// Ids are chosen by position: 12001 is slot 2, 10001 a weapon and 18001 magic equipment.
        /// </summary>
        const int Necklace = 12001;
        const int Sword = 10001;
        const int MagicEquip = 18001;

        static string Span(string color, string text)
        {
            return "<span class='" + color + "'>" + text + "</span>";
        }

        static InterClient NewClient()
        {
            InterClient client = new InterClient();
            client.mMainCharacter = new InterCharacter { mID = 7, mJob = 100 };
            client.mMap.mMiniGhosts[42] = new InterGhost { mGhostJob = 101 };
            return client;
        }

        static InterItemDef NewDef(int typeId)
        {
            InterItemDef def = new InterItemDef { mTypeID = typeId, mDC = 2, mDCMax = 5, mLuck = 1, mMaxHp = 100 };
            def.mPlusAttr[1] = new Dictionary<string, int> { { "mDCMax", 2 }, { "MaxHP", 10 } };
            return def;
        }

        [Fact]
        public void OwnItemShowsRefineLuckAndPlusBonus()
        {
            InterItem item = new InterItem { mTypeID = Necklace, mPlusLevel = 1, mLuck = 2,
                mWashPrayflags = 1, mWashPrayAdd = 3, washprayflags = 10, washprayadd = 9 };
            string tip = NewClient().tip_make_equip(item, NewDef(Necklace), null, null, false, -1);
            // The own tooltip takes the uppercase refine fields, so the lowercase add of 9 shows
            // nowhere. The (+2) is the level 1 mDCMax bonus and max HP carries the level's MaxHP
            // (+10). Luck +3 is the definition's 1 plus the item's 2.
            Assert.Equal(
                Span("i_value_base_new", "物理攻击: ") + Span("i_value_base_new", "2-8") + Span("f29e0e", "(+2)") + "<br>"
                + Span("i_value_adv", "幸运: ") + Span("i_value_adv", "+3") + "<br>"
                + Span("i_value_base_new", "生命上限: ") + Span("i_value_base_new", "+100") + Span("f29e0e", "(+10)"),
                tip);
        }

        [Fact]
        public void OtherPlayersItemTakesRefineFromLowercaseFields()
        {
            InterItem item = new InterItem { mTypeID = Necklace, mPlusLevel = 2,
                mWashPrayflags = 1, mWashPrayAdd = 3, washprayflags = 10, washprayadd = 9 };
            string tip = NewClient().tip_make_equip(item, NewDef(Necklace), null, null, false, 42);
            // Plus level 2 has no mPlusAttr entry, so no plus bonus shows, and the (+9) on max HP
            // comes from washprayadd.
            Assert.Contains(Span("i_value_base_new", "2-5") + "<br>", tip);
            Assert.EndsWith(Span("i_value_base_new", "+100") + Span("f29e0e", "(+9)"), tip);
        }

        [Fact]
        public void LuckRowsDependOnTheKindOfEquipment()
        {
            InterClient client = NewClient();
            InterItemDef cursed = NewDef(Necklace);
            cursed.mCurse = 4;
            // A weapon's luck value takes the i_value_add class, a cursed definition shows curse 4
            // less luck 1 as +3, and magic equipment has no luck row.
            Assert.Contains(Span("i_value_adv", "幸运: ") + Span("i_value_add", "+1"),
                client.tip_make_equip(new InterItem { mTypeID = Sword }, NewDef(Sword), null, null, false, -1));
            Assert.Contains(Span("i_value_adv", "诅咒: ") + Span("i_value_adv", "+3"),
                client.tip_make_equip(new InterItem { mTypeID = Necklace }, cursed, null, null, false, -1));
            Assert.DoesNotContain("幸运",
                client.tip_make_equip(new InterItem { mTypeID = MagicEquip }, NewDef(MagicEquip), null, null, false, -1));
        }

        [Fact]
        public void AntiMagicIsAPercentOfTheMaximum()
        {
            InterItemDef def = new InterItemDef { mTypeID = Necklace, mAntiMagic = 3 };
            string tip = NewClient().tip_make_equip(new InterItem { mTypeID = Necklace }, def, null, null, false, -1);
            // 3 out of mMaxMagicAnti 10 shows as 30%, and against a zero contrast it turns green.
            Assert.Equal(Span("i_value_base_new", "魔法躲避: ") + Span("i_value_base_new", "+30%"), tip);
            tip = NewClient().tip_make_equip(new InterItem { mTypeID = Necklace }, def, new InterItem(), new InterItemDef(), true, -1);
            Assert.Contains(Span("00ff00", "+30%"), tip);
        }

        [Fact]
        public void ComparisonColoursRisesAndFalls()
        {
            InterItem item = new InterItem { mTypeID = Necklace, mComat_effectiveness = 50 };
            InterItemDef other = new InterItemDef { mTypeID = Necklace, mDCMax = 4, mLuck = 1, mMaxHp = 120 };
            // A max of 5 against 4 rises to green, and max HP 100 against 120 falls to red; combat
            // power stays plain text.
            string tip = NewClient().tip_make_equip(item, NewDef(Necklace), new InterItem(), other, true, -1);
            Assert.Equal(
                "战斗力:50<br>"
                + Span("i_value_base_new", "物理攻击: ") + Span("00ff00", "2-5") + "<br>"
                + Span("i_value_adv", "幸运: ") + Span("00ff00", "+1") + "<br>"
                + Span("i_value_base_new", "生命上限: ") + Span("ff0000", "+100"),
                tip);
        }

        [Fact]
        public void ExtraAttributesListMainOnesFirst()
        {
            InterItem item = new InterItem { mTypeID = 1 };
            item.mExtraAttr[(int)InterItemExtraInfo.ExtraType.Dodge] = "5";
            item.mExtraAttr[(int)InterItemExtraInfo.ExtraType.PhyAtk] = "10";
            item.mExtraAttr[(int)InterItemExtraInfo.ExtraType.PhyAtkMax] = "20";
            item.mExtraAttr[(int)InterItemExtraInfo.ExtraType.CriticalStrike] = "125";
            item.mExtraAttr[(int)InterItemExtraInfo.ExtraType.MagicAtk] = "7";
            InterItemDef def = new InterItemDef { mTypeID = 1, mDC = 1, mDCMax = 1 };
            string tip = NewClient().tip_make_equip(item, def, null, null, false, -1);
            // Main attributes, here physical attack since the definition has mDC, come first in
            // their own colour. A base and Max pair merge into one range, a missing Max shows as
            // ?, and critical strike 125 is a percent shown as 12.5%.
            Assert.EndsWith("<br>[d80bd6]物理攻击: 10-20[-]<br>"
                + "[00b1ff]闪避: +5[-]<br>[00b1ff]暴击: +12.5%[-]<br>[00b1ff]魔法攻击: 7-?[-]", tip);
        }

        [Fact]
        public void SoulChainShowsStateValueMaxAndNeed()
        {
            InterClient client = NewClient();
            client.SetLingHunSuoLianDefList(new List<LingHunSuoLianDef> {
                new LingHunSuoLianDef { selfPos = 2, needName = "项链" } });
            client.SetLingHunSuoLianMaxDefList(new List<LingHunSuoLianMaxDef> {
                new LingHunSuoLianMaxDef { group = 4, flag = 105, valueDic = { { 2, 80 } } },
                new LingHunSuoLianMaxDef { group = 4, flag = 101, valueDic = { { 2, 100 } } } });
            // Necklace slot 2 meets selfPos 2 and the valueDic keys, and rankAttrFlag 3105 and
            // 1101 read the entries with flags 105 and 101.
            InterItemDef def = new InterItemDef { mTypeID = Necklace, SubType = 1003 };

            InterItem active = new InterItem { mTypeID = Necklace, rankAttrFlag = 3105, activeFlag = 1, rankValue = 55 };
            // Values are tenths of a percent: 55 shows as 5.50% and the max 80 as 8%, while 50 and
            // 100 below show as 5% and 10%.
            Assert.Equal("[fdf7dd][灵魂锁链[00ff00](已激活)[-]][-]\n[fcebc6]物理防御增加:5.50%(8%)[-]\n"
                + "[fcebc6]激活需要:[0084FF]水属性[-]项链[-]",
                client.tip_make_equip(active, def, null, null, false, -1));

            InterItem inactive = new InterItem { mTypeID = Necklace, rankAttrFlag = 1101, rankValue = 50 };
            // With activeFlag 0 the state and value rows turn grey.
            Assert.Equal("[fdf7dd][灵魂锁链[666666](未激活)[-]][-]\n[666666]最大魔攻增加:5%(10%)[-]\n"
                + "[fcebc6]激活需要:[FFFF00]金属性[-]项链[-]",
                client.tip_make_equip(inactive, def, null, null, false, 42));

            // With no rank flag the chain shows only its title and a placeholder row.
            Assert.Equal("[fdf7dd][灵魂锁链][-]\n[fcebc6]?????[-]",
                client.tip_make_equip(new InterItem { mTypeID = Necklace }, def, null, null, false, -1));
        }

        [Fact]
        public void CombatPowerAndShenQiTextFrameTheTooltip()
        {
            InterItem item = new InterItem { mTypeID = 1, mComat_effectiveness = 1234 };
            InterItemDef def = new InterItemDef { mTypeID = 1, mDesp2 = "神器之力" };
            // Combat power opens the tooltip and the definition's mDesp2 closes it, joined by
            // <br>.
            Assert.Equal("战斗力:1234<br>神器之力", NewClient().tip_make_equip(item, def, null, null, false, -1));
        }
    }
}
