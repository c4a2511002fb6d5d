/*
 * Collects recipients and attachment paths across calls; SendMailPopup then builds a Simple MAPI
 * message from them and passes it to MAPISendMail with flags that bring up the client's compose
 * window. Block copies the descriptors into unmanaged arrays, and Free releases them in a finally,
 * so the memory is returned even when the call throws. The lists are not cleared, so a second call
 * reuses the same recipients and attachments.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Alvero.Trader.Utilities
{
    /// <summary>
    /// Opens a new message in the user's mail client through Simple MAPI (MAPISendMail of MAPI32.DLL),
    /// with the recipients and attachments added, for the user to check and send.
    /// </summary>
    public class SendMailMAPI
    {
        /// <summary>
        /// MAPI_LOGON_UI lets MAPI prompt for a logon when no session is open; MAPI_DIALOG shows
        /// the message window rather than sending silently.
        /// </summary>
        private const int MAPI_LOGON_UI = 0x00000001;
        private const int MAPI_DIALOG = 0x00000008;
        private const int MAPI_TO = 1;

        private List<string> recipients = new List<string>();
        private List<string> attachments = new List<string>();

        public void AddRecipientTo(string email)
        {
            recipients.Add(email);
        }

        public void AddAttachment(string fileName)
        {
            attachments.Add(fileName);
        }

        /// <summary>
        /// Shows the mail client's new-message window; returns the MAPI result (0 = sent, 1 = cancelled by the user).
        /// </summary>
        public int SendMailPopup(string subject, string body)
        {
            MapiMessage msg = new MapiMessage();
            msg.subject = subject;
            msg.noteText = body;
            msg.recipCount = recipients.Count;
            msg.recips = Block(recipients, delegate(string r) { MapiRecipDesc d = new MapiRecipDesc(); d.recipClass = MAPI_TO; d.name = r; d.address = "SMTP:" + r; return d; });
            msg.fileCount = attachments.Count;
            // Position -1 keeps the attachment out of the body text; name is the file name without
            // its folder.
            msg.files = Block(attachments, delegate(string f) { MapiFileDesc d = new MapiFileDesc(); d.position = -1; d.path = f; d.name = System.IO.Path.GetFileName(f); return d; });
            try
            {
                // A zero session handle makes MAPI open a session for this call, and a zero window
                // handle gives the dialog no parent.
                return MAPISendMail(IntPtr.Zero, IntPtr.Zero, msg, MAPI_LOGON_UI | MAPI_DIALOG, 0);
            }
            finally
            {
                Free(msg.recips, recipients.Count, typeof(MapiRecipDesc));
                Free(msg.files, attachments.Count, typeof(MapiFileDesc));
            }
        }

        // Lays the descriptors out one after the other in unmanaged memory, as MAPI reads its arrays.
        private static IntPtr Block<T>(List<string> items, Converter<string, T> make)
        {
            // No items gives a null array, which goes with a count of zero and which Free skips.
            if (items.Count == 0)
                return IntPtr.Zero;
            // Example: MapiRecipDesc takes 40 bytes in a 64-bit process and 24 in a 32-bit one, so
            // the second of two recipients starts at offset 40 or 24.
            int size = Marshal.SizeOf(typeof(T));
            IntPtr block = Marshal.AllocHGlobal(size * items.Count);
            for (int i = 0; i < items.Count; i++)
                Marshal.StructureToPtr(make(items[i]), new IntPtr(block.ToInt64() + i * size), false);
            return block;
        }

        private static void Free(IntPtr block, int count, Type type)
        {
            if (block == IntPtr.Zero)
                return;
            int size = Marshal.SizeOf(type);
            for (int i = 0; i < count; i++)
                Marshal.DestroyStructure(new IntPtr(block.ToInt64() + i * size), type);
            Marshal.FreeHGlobal(block);
        }

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);

        /// <summary>
        /// A class rather than a struct, so passing it by value marshals a pointer to the
        /// structure, as MAPISendMail takes; the field order must match the native MapiMessage.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage
        {
            public int reserved;
            public string subject;
            public string noteText;
            public string messageType;
            public string dateReceived;
            public string conversationID;
            public int flags;
            public IntPtr originator;
            public int recipCount;
            public IntPtr recips;
            public int fileCount;
            public IntPtr files;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct MapiRecipDesc
        {
            public int reserved;
            public int recipClass;
            public string name;
            public string address;
            public int eIDSize;
            public IntPtr entryID;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct MapiFileDesc
        {
            public int reserved;
            public int flags;
            public int position;
            public string path;
            public string name;
            public IntPtr type;
        }
    }
}
