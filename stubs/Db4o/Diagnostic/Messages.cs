// Stands in for db4o's console messages (Db4objects.Db4o.Diagnostic), shown by MessageLevel.
namespace Db4objects.Db4o.Diagnostic
{
    using System;

    internal static class Messages
    {
        /// <summary>
        /// Writes the message to the console if the configured level reaches the message's level.
        /// </summary>
        internal static void Print(int configuredLevel, int level, string message)
        {
            if (configuredLevel >= level)
            {
                Console.WriteLine("[db4o] " + message);
            }
        }
    }
}
