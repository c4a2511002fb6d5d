/*
 * Carries a list of SENS items as a count followed by each item's own serialization. The List
 * property creates an empty list on first access, so Write on a fresh instance sends a count of
 * zero. Read always replaces the list with a new one filled from the reader. For example, a list
 * of 3 items writes 3 and then three SENS records.
 */
using System;
using System.Collections.Generic;
using Alvero.Serialization.Fast;
using Alvero.Trader.Data;

namespace Alvero.ALMELIO.API.Data
{
    public class SENSListMessage : IMessage
    {
        List<SENS> list;

        public SENSListMessage(List<SENS> list)
        {
            this.list = list;
        }

        public SENSListMessage()
        {
        }

        public List<SENS> List
        {
            get
            {
                if (list == null)
                {
                    list = new List<SENS>();
                }
                return list;
            }
            set { list = value; }
        }

        #region IMessage Members

        public void Write(SerializationWriter sw)
        {
            sw.WriteOptimized(List.Count);
            foreach (SENS item in List)
            {
                item.Write(sw);
            }
        }

        public void Read(SerializationReader sr)
        {
            list = new List<SENS>();
            // The count comes from the wire; zero leaves the list empty.
            int total = sr.ReadOptimizedInt32();
            for (int i = 0; i < total; i++)
            {
                SENS item = new SENS();
                item.Read(sr);
                list.Add(item);
            }
        }

        #endregion

        public override string ToString()
        {
            // Reads the field directly, so list must already be set by a constructor, the property
            // or Read.
            return "SENS messages for today :" + list.Count.ToString();
        }
    }
}
