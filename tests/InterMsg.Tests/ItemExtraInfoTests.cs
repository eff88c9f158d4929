/*
 * Checks the static rules of InterItemExtraInfo: pairing a base extra type with its Max type,
 * which types are shown as percentages, and when a type counts as a main attribute of an item
 * definition.
 */
using InterMsg;
using Xunit;
using ExtraType = InterMsg.InterItemExtraInfo.ExtraType;

namespace InterMsg.Tests
{
    public class ItemExtraInfoTests
    {
        [Fact]
        public void MappingPairsBaseTypesWithTheirMax()
        {
            Assert.Equal(ExtraType.PhyAtkMax, InterItemExtraInfo.GetMappingType(ExtraType.PhyAtk));
            Assert.Equal(ExtraType.MagicDefMax, InterItemExtraInfo.GetMappingType(ExtraType.MagicDef));
            // A Max type maps to Null, and a type with no pair, such as Dodge, maps to itself.
            Assert.Equal(ExtraType.Null, InterItemExtraInfo.GetMappingType(ExtraType.PhyAtkMax));
            Assert.Equal(ExtraType.Dodge, InterItemExtraInfo.GetMappingType(ExtraType.Dodge));
        }

        [Fact]
        public void PercentTypes()
        {
            Assert.True(InterItemExtraInfo.TypeUnitIsPer(ExtraType.CriticalStrike));
            Assert.True(InterItemExtraInfo.TypeUnitIsPer(ExtraType.MagicReductionInjury));
            Assert.False(InterItemExtraInfo.TypeUnitIsPer(ExtraType.Life));
        }

        [Fact]
        public void MainAttributeNeedsABaseValueOnTheDefinition()
        {
            InterItemDef def = new InterItemDef { mDC = 3, mMagicReduce = -1 };
            Assert.True(InterItemExtraInfo.IsMainAtt(ExtraType.PhyAtk, def));
            // Any nonzero base value counts, even a magic reduction of -1, and a null definition
            // gives false.
            Assert.True(InterItemExtraInfo.IsMainAtt(ExtraType.MagicReductionInjury, def));
            Assert.False(InterItemExtraInfo.IsMainAtt(ExtraType.MagicAtk, def));
            Assert.False(InterItemExtraInfo.IsMainAtt(ExtraType.PhyAtkMax, null));
        }
    }
}
