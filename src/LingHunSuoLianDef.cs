using System.Collections.Generic;

namespace InterMsg
{
    /// <summary>
    /// 灵魂锁链: what an equip slot needs to activate its chain.
    /// </summary>
    public class LingHunSuoLianDef
    {
        public int selfPos;
        public string needName;
    }

    /// <summary>
    /// 灵魂锁链: the max value of one group and attribute code, by equip slot.
    /// </summary>
    public class LingHunSuoLianMaxDef
    {
        public int group;
        public int flag;
        public Dictionary<int, int> valueDic = new Dictionary<int, int>();
    }
}
