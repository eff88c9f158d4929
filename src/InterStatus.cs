namespace InterMsg
{
    /// <summary>
    /// One status on an object, stored in InterGhost.mStatus under its id as a boxed int key.
    /// </summary>
    public class InterStatus
    {
        public int dura;
    }

    /// <summary>
    /// Status ids, 0 to 36.
    /// </summary>
    public enum StatusType
    {
        Hide = 10,
    }
}
