/*
 * Holds a map's ghost objects by uint id; the tooltip tests fill it for target 42.
 */
using System.Collections.Generic;

namespace InterMsg
{
    public class InterMap
    {
        public Dictionary<uint, InterGhost> mMiniGhosts = new Dictionary<uint, InterGhost>();
    }
}
