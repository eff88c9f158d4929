/*
 * Writes debug text to standard output, one line per message.
 */
using System;

namespace InterMsg
{
    public static class InterClientEvent
    {
        public static void debug(string msg)
        {
            Console.WriteLine(msg);
        }
    }
}
