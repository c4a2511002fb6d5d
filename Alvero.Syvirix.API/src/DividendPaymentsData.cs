/*
 * Holds one dividend payment record from a data download. Read takes two 32-bit sequences, three
 * dates stored as 16-bit values and converted by Helper.GetDate, the dividend as a double and a
 * declared flag. Write emits nothing, and the message number starts as RequestDataDownload.
 */
using System;
using System.IO;

namespace Alvero.Syvirix.API
{
    public class DividendPaymentsData : IMessage
    {

        [FieldTransient]
        private SyvirixMessageNumber messagenumber;

        private int sequence;
        private int instrumentSequence;
        private DateTime dividendPaymentDate;
        private DateTime dividendDeclarationDate;
        private DateTime exDividendDate;
        private double dividend;
        private bool dividendDeclared;

        public SyvirixMessageNumber MessageNumber
        {
            get { return messagenumber; }
            set { messagenumber = value; }
        }


        public DividendPaymentsData()
        {
            messagenumber = SyvirixMessageNumber.RequestDataDownload;
        }

        public int Sequence
        {
            get { return sequence; }
            set { sequence = value; }
        }

        public int InstrumentSequence
        {
            get { return instrumentSequence; }
            set { instrumentSequence = value; }
        }

        public DateTime DividendPaymentDate
        {
            get { return dividendPaymentDate; }
            set { dividendPaymentDate = value; }
        }

        public DateTime DividendDeclarationDate
        {
            get { return dividendDeclarationDate; }
            set { dividendDeclarationDate = value; }
        }

        public DateTime ExDividendDate
        {
            get { return exDividendDate; }
            set { exDividendDate = value; }
        }

        public double Dividend
        {
            get { return dividend; }
            set { dividend = value; }
        }

        public bool DividendDeclared
        {
            get { return dividendDeclared; }
            set { dividendDeclared = value; }
        }

        /// <summary>
        /// Each record takes 4 + 4 + 2 + 2 + 2 + 8 + 1 = 23 bytes, so the field order here fixes
        /// where the next record starts.
        /// </summary>
        public void Read(BinaryReader br)
        {
            sequence = br.ReadInt32();
            instrumentSequence = br.ReadInt32();
            // The three dates arrive as raw 16-bit values; turning them into DateTime is left
            // entirely to Helper.GetDate.
            dividendPaymentDate = Helper.GetDate(br.ReadInt16());
            dividendDeclarationDate = Helper.GetDate(br.ReadInt16());
            exDividendDate = Helper.GetDate(br.ReadInt16());
            dividend = br.ReadDouble();
            dividendDeclared = br.ReadBoolean();
        }

        public void Write(BinaryWriter bw)
        {

        }
    }
}
