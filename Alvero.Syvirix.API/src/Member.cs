/*
 * Carries one member record and converts it to and from a fixed-width binary layout. Read and
 * Write handle the same eight fields in the same order, with the same string widths of 5, 50, 51
 * and 2. The message number defaults to RequestDataDownload, and neither Read nor Write includes
 * it in the serialized data.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
    public class Member : IMessage
    {
        /// <summary>
        /// Unlike Instrument, this keeps the enum directly rather than a byte, so MessageNumber
        /// needs no cast.
        /// </summary>
        [FieldTransient]
        private SyvirixMessageNumber messagenumber;
        private int sequencenumber;
        private int masterSequence;
        private int clearingMemberSequence;
        private string memberCode;
        private string description;
        private int mutualMarketSettlement;


        public SyvirixMessageNumber MessageNumber
        {
            get
            {
                return messagenumber;
            }
            set
            {
                messagenumber = value;
            }
        }

        public Member()
        {
            messagenumber = SyvirixMessageNumber.RequestDataDownload;
        }

        public int SequenceNumber
        {
            get
            {
                return sequencenumber;
            }
            set
            {
                sequencenumber = value;
            }
        }

        public int MasterSequence
        {
            get
            {
                return masterSequence;
            }
            set
            {
                masterSequence = value;
            }
        }

        public int ClearingMemberSequence
        {
            get
            {
                return clearingMemberSequence;
            }
            set
            {
                clearingMemberSequence = value;
            }
        }

        public string MemberCode
        {
            get
            {
                return memberCode;
            }
            set
            {
                memberCode = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        public int MutualMarketSettlement
        {
            get
            {
                return mutualMarketSettlement;
            }
            set
            {
                mutualMarketSettlement = value;
            }
        }

        public string GPAYAccountNumber { get; set; }
        public string GPAYClientType { get; set; }

        /// <summary>
        /// Assuming the string helper consumes exactly its width, a record is 124 bytes. That is 12
        /// for the three sequence ints, 5 code, 50 description, 4 settlement int, 51 account text
        /// and 2 client-type text.
        /// </summary>
        public void Read(BinaryReader br)
        {

            sequencenumber = br.ReadInt32();
            masterSequence = br.ReadInt32();
            clearingMemberSequence = br.ReadInt32();
            memberCode = Helper.ReadString(br,5);
            description = Helper.ReadString(br,50);
            mutualMarketSettlement = br.ReadInt32();
            GPAYAccountNumber = Helper.ReadString(br, 51);
            GPAYClientType = Helper.ReadString(br, 2);
        }

        /// <summary>
        /// Mirrors Read field for field. Reordering or resizing any line here without the same
        /// change in Read would shift every later field.
        /// </summary>
        public void Write(BinaryWriter bw)
        {
            bw.Write(sequencenumber);
            bw.Write(masterSequence);
            bw.Write(clearingMemberSequence);
            Helper.WriteString(bw, memberCode, 5);
            Helper.WriteString(bw, description, 50);
            bw.Write(mutualMarketSettlement);
            Helper.WriteString(bw, GPAYAccountNumber, 51);
            Helper.WriteString(bw, GPAYClientType, 2);
        }
    }
}
