// Stands in for BlowfishNET's BlowfishECB (Blowfish in ECB mode), handing the work on to
// BouncyCastle's BlowfishEngine.
namespace BlowfishNET
{
    using System;
    using Org.BouncyCastle.Crypto.Engines;
    using Org.BouncyCastle.Crypto.Parameters;

    /// <summary>
    /// Blowfish in ECB mode: each 8-byte block is encrypted on its own.
    /// </summary>
    public class BlowfishECB
    {
        private const int BLOCKSIZE = 8;

        private readonly BlowfishEngine engine = new BlowfishEngine();

        public BlowfishECB(byte[] key, int ofs, int len)
        {
            byte[] k = new byte[len];
            Array.Copy(key, ofs, k, 0, len);
            engine.Init(true, new KeyParameter(k));
        }

        /// <summary>
        /// Encrypts whole blocks of count bytes from dataIn into dataOut; returns the bytes done.
        /// </summary>
        public int Encrypt(byte[] dataIn, int posIn, byte[] dataOut, int posOut, int count)
        {
            count -= count % BLOCKSIZE;
            for (int i = 0; i < count; i += BLOCKSIZE)
            {
                engine.ProcessBlock(dataIn, posIn + i, dataOut, posOut + i);
            }
            return count;
        }
    }
}
