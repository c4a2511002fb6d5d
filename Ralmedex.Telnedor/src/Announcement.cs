using System;
namespace Ralmedex.Telnedor{
    /// <summary>
	/// Summary description for Announcement.
	/// </summary>
	[Serializable] public class Announcement
	{
        /// <summary>
        /// Free text broadcast to users.
        /// </summary>
        public string Message;
    }
}
