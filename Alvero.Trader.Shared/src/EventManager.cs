/*
 * Static hub that lets any part of the program ask listeners to reload instruments by calling
 * FireReloadInstruments.
 */
using System;

namespace Alvero.Trader.Shared
{
    public class EventManager
    {
        public static event System.EventHandler<EventArgs> ReloadInstruments;

        public static void FireReloadInstruments()
        {
            try
            {
                if (ReloadInstruments != null)
                {
                    // Sender is null; a handler's exception stops the later handlers and is
                    // swallowed.
                    ReloadInstruments(null, new EventArgs());
                }
            }
            catch
            {
            }
        }
    }
}
