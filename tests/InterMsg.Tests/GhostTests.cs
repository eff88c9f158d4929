/*
 * Checks when an object's DDX and DDY report -10000 instead of its position, and the duration rule
 * of IsStatus.
 */
using InterMsg;
using Xunit;

namespace InterMsg.Tests
{
    public class GhostTests
    {
        [Fact]
        public void HideStatusHidesOtherObjectsForGood()
        {
            InterGhost other = new InterGhost { mType = InterGhost.GHOST_TYPE_PLAYER, mX = 5, mY = 6 };
            // A hide status of duration 0 does not hide, and neither does a status under another
            // id.
            other.mStatus[(int)StatusType.Hide] = new InterStatus { dura = 0 };
            other.mStatus[0] = new InterStatus { dura = 5 };
            Assert.Equal(5, other.DDX());
            Assert.Equal(6, other.DDY());

            other.mStatus[(int)StatusType.Hide] = new InterStatus { dura = 1 };
            Assert.Equal(-10000, other.DDY());
            // Once hidden, the object stays at -10000 even after its statuses are cleared.
            other.mStatus.Clear();
            Assert.Equal(-10000, other.DDX());

            InterGhost hidden = new InterGhost { mType = InterGhost.GHOST_TYPE_MONSTER, mX = 5 };
            hidden.mStatus[(int)StatusType.Hide] = new InterStatus { dura = 1 };
            Assert.Equal(-10000, hidden.DDX());
        }

        [Fact]
        public void HideStatusNeverHidesTheOwnObject()
        {
            // The own object keeps its position even with a hide duration of 3.
            InterGhost self = new InterGhost { mType = InterGhost.GHOST_TYPE_THIS, mX = 5, mY = 6 };
            self.mStatus[(int)StatusType.Hide] = new InterStatus { dura = 3 };
            Assert.Equal(5, self.DDX());
            Assert.Equal(6, self.DDY());
        }

        [Fact]
        public void IsStatusNeedsADurationAboveOne()
        {
            InterCharacter character = new InterCharacter();
            // Duration 2 counts as on, 1 does not, and an id with no entry is off, whereas a hide
            // of duration 1 already hides in DDX.
            character.mStatus[3] = new InterStatus { dura = 2 };
            character.mStatus[4] = new InterStatus { dura = 1 };
            Assert.True(character.IsStatus(3));
            Assert.False(character.IsStatus(4));
            Assert.False(character.IsStatus(5));
        }
    }
}
