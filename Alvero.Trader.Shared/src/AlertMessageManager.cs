/*
 * Static relay for alert popups. Callers post a title, message, icon and optional id, and the
 * class raises AlertMessage so that any subscribed UI can show it. CloseMessages raises
 * AlertMessageClose to dismiss them. Both raise paths take the same lock, so a close and a show
 * never run their handlers at once. Both also swallow any exception a handler throws.
 */
using System;

namespace Alvero.Trader.Shared
{
    public class AlertMessageManager
    {
        /// <summary>
        /// Shared by both raise methods, and held while the handlers run.
        /// </summary>
        static object lo = new object();
        public static event EventHandler<AlertMessageEventArgs> AlertMessage;
        public static event AlertMessageCloseAllEvent AlertMessageClose;

        /// <summary>
        /// Close messages
        /// </summary>
        public static void CloseMessages()
        {
            try
            {
                lock (lo)
                {
                    if (AlertMessageClose != null)
                    {
                        // If a handler throws, the remaining handlers are skipped and the catch
                        // hides the error.
                        AlertMessageClose();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Message to show, with the information icon and no id
        /// </summary>
        public static void AddMessageToShow(string title, string msg)
        {
            AddMessageToShow(title, msg, AlertIcon.Information, null);
        }

        /// <summary>
        /// Message to show, with no id
        /// </summary>
        public static void AddMessageToShow(string title, string msg, AlertIcon icon)
        {
            AddMessageToShow(title, msg, icon, null);
        }

        /// <summary>
        /// Message to show
        /// </summary>
        public static void AddMessageToShow(string title, string msg, AlertIcon icon, string id)
        {
            try
            {
                lock (lo)
                {
                    if (AlertMessage != null)
                    {
                        // Sender is always null; the shorter overloads pass Information and a null
                        // id.
                        AlertMessage(null, new AlertMessageEventArgs(title, msg, icon, id));
                    }
                }
            }
            catch
            {

            }
        }
    }
}
