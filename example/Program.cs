/*
 * Runs three demonstrations and prints each result. The first is an equipment tooltip for the main
 * character's item, built after the client is given its soul chain definitions. The second is a
 * ByteArray that is written, compressed, inflated back and read from the start. The third is the
 * DDX of one hidden and one visible player object.
 */
using System;
using System.Collections.Generic;
using InterMsg;

namespace InterMsg.Example
{
    public static class Program
    {
        public static void Main()
        {
            // An equipment tooltip for the own character's necklace.
            InterClient client = new InterClient();
            client.mMainCharacter = new InterCharacter { mID = 1, mJob = 100 };
            client.SetLingHunSuoLianDefList(new List<LingHunSuoLianDef> {
                new LingHunSuoLianDef { selfPos = 2, needName = "项链" } });
            client.SetLingHunSuoLianMaxDefList(new List<LingHunSuoLianMaxDef> {
                new LingHunSuoLianMaxDef { group = 1, flag = 105, valueDic = { { 2, 80 } } } });

            // Necklace id 12001 is equip position (12001 - 10000) / 1000 = 2, the slot that
            // selfPos 2 and the valueDic key 2 above refer to.
            InterItemDef def = new InterItemDef { mTypeID = 12001, SubType = 1000, mDC = 2, mDCMax = 5, mMaxHp = 100 };
            def.mPlusAttr[1] = new Dictionary<string, int> { { "mDCMax", 2 } };
            InterItem item = new InterItem { mTypeID = 12001, mPlusLevel = 1, mLuck = 2,
                mWashPrayflags = 10, mWashPrayAdd = 20, rankAttrFlag = 3105, rankValue = 50, activeFlag = 1 };
            item.mExtraAttr[(int)InterItemExtraInfo.ExtraType.PhyAtk] = "3";
            item.mExtraAttr[(int)InterItemExtraInfo.ExtraType.PhyAtkMax] = "6";
            Console.WriteLine(client.tip_make_equip(item, def, null, null, false, -1));

            // A message buffer, compressed and read back.
            ByteArray ba = new ByteArray();
            ba.writeInt(123456);
            ba.writeShort(-7);
            ba.writeMultiByte("你好", "utf-8");
            ba.compress();
            ba.uncompress();
            // Inflating puts the position back at 0, so these reads start at the int; 6 is the
            // UTF-8 length of the two characters, three bytes each.
            Console.WriteLine(ba.readInt() + " " + ba.readShort() + " " + ba.readMultiByte(6, "utf-8"));

            // A hidden world object and a visible one.
            InterGhost hidden = new InterGhost { mType = InterGhost.GHOST_TYPE_PLAYER, mX = 30 };
            hidden.mStatus[(int)StatusType.Hide] = new InterStatus { dura = 5 };
            InterGhost shown = new InterGhost { mType = InterGhost.GHOST_TYPE_PLAYER, mX = 30 };
            // Like the hidden objects in GhostTests, the first object reports -10000, while the
            // visible one reports its mX of 30.
            Console.WriteLine(hidden.DDX() + " " + shown.DDX());
        }
    }
}
