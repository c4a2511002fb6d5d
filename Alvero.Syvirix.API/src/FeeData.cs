/*
 * Holds one fee schedule record and reads it from a binary download. Read takes fourteen 32-bit
 * sequences and counts, three doubles for the fee and its limits, and a 50-wide description.
 * Around the description it skips or reads extra bytes depending on Helper.Exchange. Write emits
 * nothing. The message number is stored as a single byte and cast back to SyvirixMessageNumber on
 * every get.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
    public class FeeData : IMessage
    {
        /// <summary>
        /// Kept as a byte; the MessageNumber setter casts the enum down, so only the low byte of
        /// any value survives.
        /// </summary>
        [FieldTransient]
        private byte messagenumber;

        private int feesequence;
        private int feeCalculationSequence;
        private int aggressedSequence;
        private int assignedSequence;
        private int equalOppositeSequence;
        private int earlyLegSequence;
        private int optionAbandonSequence;
        private int optionExcerciseSequence;
        private int lateLegSequence;
        private int reportOnlySequence;
        private int rollForwardSequence;
        private int tripartiteSequence;
        private int feeScaleSequence;
        private int nominal;
        private double fee;
        private double feeMinimum;
        private double feeMaximum;
        private string feeDescription;
        private bool isDiscount;

        public SyvirixMessageNumber MessageNumber
        {
            get { return (SyvirixMessageNumber)messagenumber; }
            set { messagenumber = (byte)value; }
        }

        /// <summary>
        /// Goes through the property rather than the field, so the starting value passes through
        /// the same byte narrowing.
        /// </summary>
        public FeeData()
        {
            MessageNumber = SyvirixMessageNumber.RequestDataDownload;
        }

        public int FeeSequence
        {
            get { return feesequence; }
            set { feesequence = value; }
        }

        public int FeeCalculationSequence
        {
            get { return feeCalculationSequence; }
            set { feeCalculationSequence = value; }
        }

        public int AggressedSequence
        {
            get { return aggressedSequence; }
            set { aggressedSequence = value; }
        }

        public int AssignedSequence
        {
            get { return assignedSequence; }
            set { assignedSequence = value; }
        }

        public int EqualOppositeSequence
        {
            get { return equalOppositeSequence; }
            set { equalOppositeSequence = value; }
        }

        public int EarlyLegSequence
        {
            get { return earlyLegSequence; }
            set { earlyLegSequence = value; }
        }

        public int OptionAbandonSequence
        {
            get { return optionAbandonSequence; }
            set { optionAbandonSequence = value; }
        }

        public int OptionExcerciseSequence
        {
            get { return optionExcerciseSequence; }
            set { optionExcerciseSequence = value; }
        }

        public int LateLegSequence
        {
            get { return lateLegSequence; }
            set { lateLegSequence = value; }
        }

        public int ReportOnlySequence
        {
            get { return reportOnlySequence; }
            set { reportOnlySequence = value; }
        }

        public int RollForwardSequence
        {
            get { return rollForwardSequence; }
            set { rollForwardSequence = value; }
        }

        public int TripartiteSequence
        {
            get { return tripartiteSequence; }
            set { tripartiteSequence = value; }
        }

        public int FeeScaleSequence
        {
            get { return feeScaleSequence; }
            set { feeScaleSequence = value; }
        }

        public int Nominal
        {
            get { return nominal; }
            set { nominal = value; }
        }

        public double Fee
        {
            get { return fee; }
            set { fee = value; }
        }

        public double FeeMinimum
        {
            get { return feeMinimum; }
            set { feeMinimum = value; }
        }

        public double FeeMaximum
        {
            get { return feeMaximum; }
            set { feeMaximum = value; }
        }

        public string FeeDescription
        {
            get { return feeDescription; }
            set { feeDescription = value; }
        }

        public bool IsDiscount
        {
            get { return isDiscount; }
            set { isDiscount = value; }
        }

        /// <summary>
        /// Fixed fields take 14 × 4 + 3 × 8 = 80 bytes. Adding the exchange-specific extras and
        /// leaving out the description, a record takes 96 bytes on GardeVex (80 + 16) and 97
        /// elsewhere (80 + 8 + 1 + 8). Helper.Exchange must be set correctly before reading,
        /// because a wrong value shifts every following record.
        /// </summary>
        public void Read(BinaryReader br)
        {
            feesequence = br.ReadInt32();
            feeCalculationSequence = br.ReadInt32();
            aggressedSequence = br.ReadInt32();
            assignedSequence = br.ReadInt32();
            equalOppositeSequence = br.ReadInt32();
            earlyLegSequence = br.ReadInt32();
            optionAbandonSequence = br.ReadInt32();
            optionExcerciseSequence = br.ReadInt32();
            lateLegSequence = br.ReadInt32();
            reportOnlySequence = br.ReadInt32();
            rollForwardSequence = br.ReadInt32();
            tripartiteSequence = br.ReadInt32();
            feeScaleSequence = br.ReadInt32();
            nominal = br.ReadInt32();
            // Fee, minimum and maximum are read as three consecutive doubles, in that order.
            fee = br.ReadDouble();
            feeMinimum = br.ReadDouble();
            feeMaximum = br.ReadDouble();

            // On GardeVex, 16 bytes that this reader does not use sit between the fee limits and the
            // description and must be skipped to stay aligned.
            if (Helper.Exchange == OrionExchange.GardeVex)
            {
                br.ReadBytes(16);
            }

            feeDescription = Helper.ReadString(br, 50);

            // Other exchanges carry 8 bytes, a one-byte discount flag and 8 more bytes after the
            // description. On GardeVex IsDiscount stays false.
            if (Helper.Exchange != OrionExchange.GardeVex)
            {
                br.ReadBytes(8);
                isDiscount = br.ReadBoolean();
                br.ReadBytes(8);
            }
        }

        public void Write(BinaryWriter bw)
        {

        }
    }
}
