using System;

namespace Alvero.Trader.Shared
{
    /// <summary>
    /// The icon an alert shows; the first three follow the program's alert image list (error,
    /// information, exclamation).
    /// </summary>
    public enum AlertIcon
    {
        Error = 0,
        Information = 1, Info = 1,
        Warning = 2,
        None = 3,
        Complete = 4,
    }

    /// <summary>
    /// Asks every subscriber to close the alerts it shows.
    /// </summary>
    public delegate void AlertMessageCloseAllEvent();

    /// <summary>
    /// An alert to show: title, text, icon and the id of what it is about (e.g. a SENS message).
    /// </summary>
    public class AlertMessageEventArgs : EventArgs
    {
        private string title;
        public string Title
        {
            get { return title; }
        }
        private string message;
        public string Message
        {
            get { return message; }
        }
        private AlertIcon icon;
        public AlertIcon Icon
        {
            get { return icon; }
        }
        private string id;
        public string Id
        {
            get { return id; }
        }

        public AlertMessageEventArgs(string title, string message, AlertIcon icon, string id)
        {
            this.title = title;
            this.message = message;
            this.icon = icon;
            this.id = id;
        }
    }
}
