/*
 * Reassigns the current process's maximum working-set size to its own value; any exception from
 * the process API is ignored.
 */
using System.Diagnostics;

namespace Alvero.Trader.Shared
{
    public class MemoryManager
    {
        public static void FakeOutTheUserToThinkWeDontUseAnyMemory()
        {
            try
            {
                System.Diagnostics.Process curentProcess = Process.GetCurrentProcess();
                curentProcess.MaxWorkingSet = curentProcess.MaxWorkingSet;
            }
            catch
            {
            }
        }
    }
}
