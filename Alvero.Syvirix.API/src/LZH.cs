/*
 * Decompresses an LZHUF stream. LZHUnpack reads the length header, then asks DecodeChar for
 * symbols from an adaptive Huffman tree. A symbol below 256 is a literal byte. A larger symbol is
 * a match length, and DecodePosition supplies how far back in the 4096-byte ring buffer the match
 * starts. DecodeChar and DecodePosition share the bit buffer kept by Fill. DecodeChar calls Update
 * after every symbol, so the tree changes as it decodes. The tree and reader state live in
 * instance fields and are reset at the start of each LZHUnpack, so an instance can be reused but
 * not by two calls at once.
 */
using System;

namespace Alvero.Syvirix.API
{
    /// <summary>
    /// LZHUF decompression (LZSS over a 4096-byte window with matches of up to 60 bytes, adaptive
    /// Huffman codes for characters and lengths, fixed codes for the upper six position bits).
    /// Packed data starts with the unpacked length as a little-endian Int32.
    /// </summary>
    public class LZH
    {
        private const int N = 4096;
        private const int F = 60;
        private const int THRESHOLD = 2;
        /// <summary>
        /// 314 symbols: the 256 byte values, plus symbols 256 to 313 for match lengths 3 to 60.
        /// </summary>
        private const int N_CHAR = 256 - THRESHOLD + F;
        /// <summary>
        /// The tree has 627 nodes, 314 leaves and 313 internal nodes. R = 626 is the root, the last
        /// node.
        /// </summary>
        private const int T = N_CHAR * 2 - 1;
        private const int R = T - 1;
        private const int MAX_FREQ = 0x8000;

        private readonly int[] freq = new int[T + 1];
        /// <summary>
        /// Below T, prnt gives a node's parent. At T + c, it gives the node that holds the leaf for
        /// symbol c.
        /// </summary>
        private readonly int[] prnt = new int[T + N_CHAR];
        /// <summary>
        /// For an internal node, son holds the left child; the right child is the next index. For a
        /// leaf, son holds T + symbol, so any value of T or more marks a leaf.
        /// </summary>
        private readonly int[] son = new int[T];
        /// <summary>
        /// Both tables are indexed by the next 8 input bits. dcode gives the upper six position
        /// bits and dlen the length of that bit code.
        /// </summary>
        private readonly byte[] dcode = new byte[256];
        private readonly byte[] dlen = new byte[256];

        private byte[] input;
        private int inpos;
        private int getbuf;
        private int getlen;

        public LZH()
        {
            // Position codes: 1 of 3 bits, 3 of 4, 8 of 5, 12 of 6, 24 of 7 and 16 of 8, indexed by
            // the next 8 bits of input.
            int[] counts = { 0, 0, 0, 1, 3, 8, 12, 24, 16 };
            int index = 0;
            int code = 0;
            // A code of length len fills 256 >> len slots, so each 3-bit code fills 32. The counts
            // fill exactly 256 slots with the 64 codes 0 to 63.
            for (int len = 3; len <= 8; len++)
            {
                for (int n = 0; n < counts[len]; n++, code++)
                {
                    for (int k = 0; k < (256 >> len); k++, index++)
                    {
                        this.dcode[index] = (byte)code;
                        this.dlen[index] = (byte)len;
                    }
                }
            }
        }

        public byte[] LZHUnpack(byte[] packed)
        {
            // The first four bytes give the output size. If the packed array is shorter than four
            // bytes, this call throws. Input that runs out later is read as zero bits.
            int textsize = BitConverter.ToInt32(packed, 0);
            byte[] output = new byte[textsize];
            this.input = packed;
            this.inpos = 4;
            this.getbuf = 0;
            this.getlen = 0;
            StartHuff();
            byte[] textbuf = new byte[N];
            // All but the last F window bytes start as spaces, and writing starts at N - F = 4036.
            // A match that reaches back before the first output byte therefore copies spaces.
            for (int i = 0; i < N - F; i++)
            {
                textbuf[i] = (byte)' ';
            }
            int r = N - F;
            int count = 0;
            while (count < textsize)
            {
                int c = DecodeChar();
                if (c < 256)
                {
                    output[count++] = (byte)c;
                    textbuf[r] = (byte)c;
                    r = (r + 1) & (N - 1);
                }
                else
                {
                    // The decoded position is the distance back minus one. For example, r = 100
                    // and position 4 give a start of 95. The mask wraps the start around the ring.
                    int start = (r - DecodePosition() - 1) & (N - 1);
                    // Symbol 256 gives length 3; symbol 313 gives length 60.
                    int length = c - 255 + THRESHOLD;
                    // The bytes are copied one at a time, so a match may overlap the bytes it is
                    // writing. The count check stops a match at the stated size.
                    for (int k = 0; k < length && count < textsize; k++)
                    {
                        byte b = textbuf[(start + k) & (N - 1)];
                        output[count++] = b;
                        textbuf[r] = b;
                        r = (r + 1) & (N - 1);
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// Keeps at least 9 bits in the 16-bit buffer, most significant bit first; past the end
        /// of the input it reads zeros.
        /// </summary>
        private void Fill()
        {
            while (this.getlen <= 8)
            {
                int b = this.inpos < this.input.Length ? this.input[this.inpos++] : 0;
                // A new byte lands just below the bits already held. With getlen = 3, it fills
                // bits 12 down to 5.
                this.getbuf |= b << (8 - this.getlen);
                this.getlen += 8;
            }
        }

        private int GetBit()
        {
            Fill();
            int bit = (this.getbuf >> 15) & 1;
            this.getbuf = (this.getbuf << 1) & 0xFFFF;
            this.getlen--;
            return bit;
        }

        private int GetByte()
        {
            Fill();
            int b = this.getbuf >> 8;
            this.getbuf = (this.getbuf << 8) & 0xFFFF;
            this.getlen -= 8;
            return b;
        }

        private void StartHuff()
        {
            for (int i = 0; i < N_CHAR; i++)
            {
                this.freq[i] = 1;
                this.son[i] = i + T;
                this.prnt[i + T] = i;
            }
            // Internal nodes 314 to 626 pair nodes 0 and 1, 2 and 3, and so on. This keeps counts
            // non-decreasing with index, which Update relies on.
            for (int i = 0, j = N_CHAR; j <= R; i += 2, j++)
            {
                this.freq[j] = this.freq[i] + this.freq[i + 1];
                this.son[j] = i;
                this.prnt[i] = this.prnt[i + 1] = j;
            }
            // freq[T] is a sentinel above any real count, so Update's scan stops there. prnt[R] =
            // 0 ends Update's climb at the root.
            this.freq[T] = 0xFFFF;
            this.prnt[R] = 0;
        }

        /// <summary>
        /// Halves the counts and rebuilds the tree once the root count reaches MAX_FREQ.
        /// </summary>
        private void Reconst()
        {
            int j = 0;
            // Leaves move to the front with their counts halved and rounded up, so a count of 1
            // stays 1 and never drops to zero.
            for (int i = 0; i < T; i++)
            {
                if (this.son[i] >= T)
                {
                    this.freq[j] = (this.freq[i] + 1) / 2;
                    this.son[j] = this.son[i];
                    j++;
                }
            }
            // Each new internal node is inserted where its count keeps freq sorted, with the
            // entries above it shifted up by one.
            for (int i = 0, n = N_CHAR; n < T; i += 2, n++)
            {
                int f = this.freq[n] = this.freq[i] + this.freq[i + 1];
                int k = n - 1;
                while (f < this.freq[k])
                {
                    k--;
                }
                k++;
                Array.Copy(this.freq, k, this.freq, k + 1, n - k);
                this.freq[k] = f;
                Array.Copy(this.son, k, this.son, k + 1, n - k);
                this.son[k] = i;
            }
            for (int i = 0; i < T; i++)
            {
                int k = this.son[i];
                this.prnt[k] = i;
                if (k < T)
                {
                    this.prnt[k + 1] = i;
                }
            }
        }

        /// <summary>
        /// Counts one more use of character c and swaps nodes to keep the counts in order.
        /// </summary>
        private void Update(int c)
        {
            if (this.freq[R] == MAX_FREQ)
            {
                Reconst();
            }
            c = this.prnt[c + T];
            do
            {
                int k = ++this.freq[c];
                int l = c + 1;
                // If the raised count passes the next node's count, the node swaps with the last
                // node of the lower count. For example, counts 6, 5, 5, 7 put the 6 in the second
                // 5's place.
                if (k > this.freq[l])
                {
                    while (k > this.freq[++l])
                    {
                    }
                    l--;
                    this.freq[c] = this.freq[l];
                    this.freq[l] = k;

                    // Only children with son below T are internal and have a right sibling to
                    // relink.
                    int i = this.son[c];
                    this.prnt[i] = l;
                    if (i < T)
                    {
                        this.prnt[i + 1] = l;
                    }
                    int j = this.son[l];
                    this.son[l] = i;
                    this.prnt[j] = c;
                    if (j < T)
                    {
                        this.prnt[j + 1] = c;
                    }
                    this.son[c] = j;
                    c = l;
                }
                c = this.prnt[c];
            }
            while (c != 0);
        }

        private int DecodeChar()
        {
            // Starting at the root, each bit chooses the left child (0) or the right child (1)
            // until a leaf is reached.
            int c = this.son[R];
            while (c < T)
            {
                c += GetBit();
                c = this.son[c];
            }
            c -= T;
            Update(c);
            return c;
        }

        private int DecodePosition()
        {
            // The first 8 bits give the upper six bits and the code length. The next dlen - 2 bits
            // are read one by one, and the low six bits of the result give the lower position
            // bits. A 3-bit code reads one more bit.
            int i = GetByte();
            int c = this.dcode[i] << 6;
            int j = this.dlen[i] - 2;
            while (j-- > 0)
            {
                i = (i << 1) + GetBit();
            }
            return c | (i & 0x3F);
        }
    }
}
