/*
 * Holds Position records read from a stream, keyed by their PositionSequence, and builds merged
 * views of them. Read parses records one after another, logging and skipping any that throw. The
 * views group by SyvirixName and Principal and put clones into a dictionary, so the stored records
 * stay untouched. Each view returns a new Positions keyed 1, 2, 3 in the dictionary's enumeration
 * order. Clone and CloneOpen produce the copies, and the open variants reset bought and sold and
 * take the start position as the close.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;

namespace Alvero.Syvirix.API
{
    public class Positions:FileMessage, IOrderMessage
    {

        public Positions()
        {
            this.MessageNumber = SyvirixMessageNumber.File;
        }

        #region IMessage Members

        /// <summary>
        /// A failed record is logged through Trace and skipped. The stream has already moved past
        /// whatever that Read consumed, so parsing resumes from there. Exceptions from Add are
        /// caught the same way.
        /// </summary>
        public override void Read(BinaryReader br)
        {

            while (br.BaseStream.Position < br.BaseStream.Length)
            {
                Position p = new Position();
                try
                {
                    p.Read(br);
                    this.Add(p.PositionSequence, p);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Position Read Error : " + ex.ToString());
                }
            }
        }

        public override void Write(BinaryWriter bw)
        {
            // Writes the record count as a 4-byte int, then each record through its own Write, so
            // the Position.Write shape follows the count.
            bw.Write(this.Values.Count);
            foreach (IMessage m in this.Values)
            {
                m.Write(bw);
            }
        }

	
        #endregion

        /// <summary>
        /// Linear scan using exact, case-sensitive string equality on all three fields.
        /// </summary>
        public bool Contains(string Principal, string SyvirixSymbol, string Dealer)
        {
            foreach (Position p in this.Values)
            {
                if (p.Principal == Principal && p.SyvirixSymbol == SyvirixSymbol && p.Dealer == Dealer)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sums start, close, bought and sold for each SyvirixName and Principal pair; the first
        /// record of each key supplies the other fields.
        /// </summary>
        public Positions RealPositions
        {
             get
            {

                Dictionary<string, Position> ps = new Dictionary<string, Position>();
                foreach (Position p in this.Values)
                {
                    
                    // Example: two records for name N and principal P, with starts 10 and 5 and
                    // closes 12 and 3, merge to start 15 and close 15.
                    string key =p.SyvirixName + ":" + p.Principal;
                    if (ps.ContainsKey(key))
                    {
                        Position ep = ps[key];

                        ep.StartPosition += p.StartPosition;
                        ep.ClosePosition += p.ClosePosition;
                        ep.Bought += p.Bought;
                        ep.Sold += p.Sold;
                    }
                    else
                    {
                        // A clone is stored so the sums above do not alter the records held in
                        // this collection.
                        ps.Add(key, Clone(p));

                    }
                }

                Positions list = new Positions();
                // Keys restart at 1 in the new collection, and each clone keeps the original
                // PositionSequence.
                int i = 0;
                foreach (Position p in ps.Values)
                {
                    i++;
                    list.Add(i, p);
                }
                return list;
            }
        }

        /// <summary>
        /// Works like RealPositions but builds from CloneOpen. Each merged entry gets bought and
        /// sold of 0 and a close equal to the summed start, and entries whose start or close is 0
        /// are left out. Example: starts 10 and -10 for one key sum to 0, which drops that entry.
        /// </summary>
        public Positions RealOpenPositions
        {
            get
            {
                Dictionary<string, Position> ps = new Dictionary<string, Position>();
                foreach (Position p in this.Values)
                {

                    string key = p.SyvirixName + ":" + p.Principal;
                    if (ps.ContainsKey(key))
                    {
                        Position ep = ps[key];

                        ep.StartPosition += p.StartPosition;
                        // Close takes the incoming start, not its close, so it stays equal to the
                        // running start total.
                        ep.ClosePosition += p.StartPosition;
                        ep.Bought = 0;
                        ep.Sold = 0;
                    }
                    else
                    {
                        ps.Add(key, CloneOpen(p));

                    }
                }

                Positions list = new Positions();
                int i = 0;
                foreach (Position p in ps.Values)
                {
                    if ((p.StartPosition != 0) && (p.ClosePosition != 0))
                    {
                        i++;
                        list.Add(i, p);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Same merge as RealOpenPositions, restricted to one principal. The result keeps entries
        /// with a non-zero summed start.
        /// </summary>
        public Positions GetOpenPositions(string Principal)
        {
            Dictionary<string, Position> ps = new Dictionary<string, Position>();


            foreach (Position p in this.Values)
            {
                if (p.Principal == Principal)
                {
                    string key = p.SyvirixName + ":" + p.Principal;
                    if (ps.ContainsKey(key))
                    {
                        Position ep = ps[key];

                        ep.StartPosition += p.StartPosition;
                        ep.ClosePosition += p.StartPosition;
                        ep.Bought = 0;
                        ep.Sold = 0;
                    }
                    else
                    {
                        ps.Add(key, CloneOpen(p));

                    }
                }

            }

            Positions list = new Positions();
            int i = 0;
            foreach (Position p in ps.Values)
            {
                if (p.StartPosition != 0)
                {
                    i++;
                    list.Add(i, p);
                }
            }
            return list;
        }


        /// <summary>
        /// Same sums as RealPositions, restricted to one principal, with no filter on the results.
        /// </summary>
        public Positions GetPositions(string Principal)
        {
            Dictionary<string, Position> ps = new Dictionary<string, Position>();


            foreach (Position p in this.Values)
            {
                if (p.Principal == Principal)
                {
                    string key = p.SyvirixName + ":" + p.Principal;
                    if (ps.ContainsKey(key))
                    {
                        Position ep = ps[key];

                        ep.StartPosition += p.StartPosition;
                        ep.ClosePosition += p.ClosePosition;
                        ep.Bought += p.Bought;
                        ep.Sold += p.Sold;
                    }
                    else
                    {
                        ps.Add(key, Clone(p));

                    }
                }

            }

            Positions list = new Positions();
            int i = 0;
            foreach (Position p in ps.Values)
            {
                
                    i++;
                    list.Add(i, p);
                
            }
            return list;
        }


        /// <summary>
        /// Copies the fields; the sequence fields are copied only for GardeVex and stay 0 otherwise.
        /// </summary>
        private Position Clone(Position obj)
        {
            // PhysicalBuys and PhysicalSells are not copied, so every clone has them at 0.
            Position p = new Position();

            p.Bought = obj.Bought;
            p.ClearingMember = obj.ClearingMember;
            p.ClosePosition = obj.ClosePosition;
            p.Dealer = obj.Dealer;
            p.InstrumentClass = obj.InstrumentClass;
            p.InstrumentType = obj.InstrumentType;
            p.Member = obj.Member;
            p.PhysicalDeliveries = obj.PhysicalDeliveries;
            p.PhysicalPosition = obj.PhysicalPosition;
            p.PositionDate = obj.PositionDate;
            p.PositionSequence = obj.PositionSequence;
            p.Principal = obj.Principal;
            p.SyvirixName = obj.SyvirixName;
            p.SyvirixSymbol = obj.SyvirixSymbol;
            p.Sold = obj.Sold;
            p.StartPosition = obj.StartPosition;
            p.Symbol = obj.Symbol;

            if (Helper.Exchange == OrionExchange.GardeVex)
            {
                p.CallPut = obj.CallPut;
                p.DateSequence = obj.DateSequence;
                p.InstrumentSequence = obj.InstrumentSequence;
                p.StrikeSequence = obj.StrikeSequence;
            }


            return p;
        }

        /// <summary>
        /// Keeps only the opening figures: bought and sold are set to 0 and close to start.
        /// Example: start 10, bought 4, sold 1 and close 13 become start 10, bought 0, sold 0 and
        /// close 10.
        /// </summary>
        public Position CloneOpen(Position obj)
        {
            Position p = Clone(obj);
            p.Bought = 0;
            p.Sold = 0;
            p.ClosePosition = p.StartPosition;
           
            return p;
        }
	
        /// <summary>
        /// Returns null when nothing matches; symbol is compared with SyvirixName, not SyvirixSymbol.
        /// </summary>
        public Position GetRealPosition(string principal, string symbol)
        {
            Position position = null; 
            foreach (Position p in this.Values)
            {
                if (p.Principal == principal && p.SyvirixName == symbol)
                {
                    if (position == null)
                    {
                        // The first match is cloned, so later sums change only the copy.
                        position = Clone(p);
                    }
                    else 
                    {
                        position.StartPosition += p.StartPosition;
                        position.ClosePosition += p.ClosePosition;
                        position.Bought += p.Bought;
                        position.Sold += p.Sold;

                    }
                }

            }

            return position;
        }


    }
}
