/*
 * Decides whether two financial records are equal by serializing each one with its own Write
 * method and comparing the two byte arrays. Before serializing, the compared object's update date
 * is overwritten with the reference's. The two therefore never differ on that field, and the
 * caller's object is changed as a side effect.
 */
using System;
using System.IO;

using Alvero.Serialization.Fast;

using Alvero.Trader.Data.Financial;

namespace Alvero.Trader.Data.Common
{
    public static class ObjectComparer
    {
        #region Public Methods

        public static bool CompareObj(IFinancial objRef, IFinancial objCom)
        {
            objCom.UpdatedDate = objRef.UpdatedDate;
            StopWatch.Start();
            byte[] objRefBytes = null;
            using (MemoryStream ms = new MemoryStream())
            {
                using (BufferedStream bs = new BufferedStream(ms))
                using (SerializationWriter writer = new SerializationWriter(bs, false))
                {
                    objRef.Write(writer);
                }
                // ToArray is called only after the writer and buffered stream are disposed, so the
                // buffered bytes have already reached the MemoryStream. ToArray still works once
                // that stream is closed.
                objRefBytes = ms.ToArray();
            }

            byte[] objComBytes = null;
            using (MemoryStream ms = new MemoryStream())
            {
                using (BufferedStream bs = new BufferedStream(ms))
                using (SerializationWriter writer = new SerializationWriter(bs, false))
                {
                    objCom.Write(writer);
                }
                objComBytes = ms.ToArray();
            }

            if (objRefBytes.Length != objComBytes.Length)
            {
                return false;
            }
            else
            {
                for (int i = 0; i < objRefBytes.Length; i++)
                {
                    if (objRefBytes[i] != objComBytes[i])
                    {
                        // The tolerance is one-way: a byte of 18 in the reference against 22 in
                        // the compared object passes, but 22 against 18 returns false.
                        if (objRefBytes[i] == 18 && objComBytes[i] == 22)    //DBNull and NULL
                        {
                            continue;
                        }
                        else if (objRefBytes[i] == 13 && objComBytes[i] == 0) //Empty String and NULL
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                float speed = StopWatch.Finish();
                return true;
            }
        }
        #endregion
    }
}
