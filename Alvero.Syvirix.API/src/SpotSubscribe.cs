/*
 * Serializes a subscription request as a 16-bit count followed by one text field of width 20 for
 * each symbol. The message number reported is FutureSubscription.
 */
namespace Alvero.Syvirix.API
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    public class SpotSubscribe : IMessage
    {
        public List<string> Symbols { get; set; }

        public void Write(BinaryWriter writer)
        {
            // A null list is replaced by an empty one on the object itself, so the count written
            // is zero.
            if (Symbols == null) Symbols = new List<string>();
            // In an unchecked context the cast wraps; for example, 40000 symbols write a count of
            // -25536, yet all 40000 symbols still follow.
            writer.Write((Int16)Symbols.Count);
            foreach (var symbol in Symbols)
            {
                Helper.WriteString(writer, symbol, 20);   
            }
        }

        public void Read(BinaryReader br)
        {

        }
        public SyvirixMessageNumber MessageNumber
        {
            get
            {
                return SyvirixMessageNumber.FutureSubscription;
            }
            set
            {
                
            }
        }
    }

    

  
}
