/*
 * Five public fields and no logic; mName starts null, the ints at zero.
 */
namespace InterMsg
{
    public class InterChar
    {
        public string mName;
        public int mLevel;
        public int mJob;
        public int mGender;
        public int mOnline;
    }
}
