/*
 * Holds one volatility skew record and reads it from a binary download. Read takes three 32-bit
 * sequences, a raw 16-bit entry date and five doubles. It then reads three blocks of exactly nine
 * doubles each, for moneyness, skews and weights. Write emits nothing.
 */
using System;
using System.IO;

namespace Alvero.Syvirix.API
{
    public class Skew : IMessage
    {

        private SyvirixMessageNumber messagenumber;

        private int skewSequence;
        private int instrumentSequence;
        private int instrumentDateSequence;
        private Int16 entryDate;
        private double atTheMoney;
        private double mtmVolatility;
        private double volatilityWeight;
        private double maximumSkew;
        private double minimumSkew;
        private double[] moneydness;
        private double[] skews;
        private double[] weights;

        public SyvirixMessageNumber MessageNumber
        {
            get { return messagenumber; }
            set { messagenumber = value; }
        }


        public Skew()
        {
            messagenumber = SyvirixMessageNumber.RequestDataDownload;
        }

        public int SkewSequence
        {
            get { return skewSequence; }
            set { skewSequence = value; }
        }

        public int InstrumentSequence
        {
            get { return instrumentSequence; }
            set { instrumentSequence = value; }
        }

        public int InstrumentDateSequence
        {
            get { return instrumentDateSequence; }
            set { instrumentDateSequence = value; }
        }

        public Int16 EntryDate
        {
            get { return entryDate; }
            set { entryDate = value; }
        }

        public double AtTheMoney
        {
            get { return atTheMoney; }
            set { atTheMoney = value; }
        }

        public double MtmVolatility
        {
            get { return mtmVolatility; }
            set { mtmVolatility = value; }
        }

        public double VolatilityWeight
        {
            get { return volatilityWeight; }
            set { volatilityWeight = value; }
        }

        public double MaximumSkew
        {
            get { return maximumSkew; }
            set { maximumSkew = value; }
        }

        public double MinimumSkew
        {
            get { return minimumSkew; }
            set { minimumSkew = value; }
        }

        public double[] Moneydness
        {
            get { return moneydness; }
            set { moneydness = value; }
        }

        public double[] Skews
        {
            get { return skews; }
            set { skews = value; }
        }

        public double[] Weights
        {
            get { return weights; }
            set { weights = value; }
        }

        #region IMessage Members

        /// <summary>
        /// A record takes 3 × 4 + 2 + 5 × 8 + 27 × 8 = 12 + 2 + 40 + 216 = 270 bytes. That total is
        /// what keeps consecutive records in Skews aligned.
        /// </summary>
        public void Read(BinaryReader br)
        {
            skewSequence = br.ReadInt32();
            instrumentSequence = br.ReadInt32();
            instrumentDateSequence = br.ReadInt32();
            // Kept as a raw 16-bit value with no date conversion.
            entryDate = br.ReadInt16();
            atTheMoney = br.ReadDouble();
            mtmVolatility = br.ReadDouble();
            volatilityWeight = br.ReadDouble();
            maximumSkew = br.ReadDouble();
            minimumSkew = br.ReadDouble();

            // The three arrays are read as separate consecutive blocks, not interleaved: all nine
            // moneyness values first, then nine skews, then nine weights.
            int i = 0;

            // Fresh arrays are allocated on every Read, so arrays handed out before a re-read keep
            // their old values.
            moneydness = new double[9];
            for (i = 0; i < 9; i++)
            {
                moneydness[i] = br.ReadDouble();
            }
            skews = new double[9];
            for (i = 0; i < 9; i++)
            {
                skews[i] = br.ReadDouble();
            }
            weights = new double[9];
            for (i = 0; i < 9; i++)
            {
                weights[i] = br.ReadDouble();
            }
        }

        public void Write(BinaryWriter bw)
        {

        }

        #endregion
    }
}
