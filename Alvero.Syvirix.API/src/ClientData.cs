/*
 * Holds one client record from a data download and converts it to and from a binary layout. Read
 * and Write walk the same field order: client, master and member sequences as 32-bit integers,
 * then code and name strings, the verified flag, country sequence, multiplication factor, the
 * commodity flag, and two more strings. IsForeign, MasterAccount, Member and MasterMember are not
 * part of that layout, so they keep whatever a caller assigns. IsSubAccount is derived from the
 * master sequence.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
    public class ClientData : IMessage
    {

        /// <summary>
        /// Not part of the binary record; the constructor starts it at RequestDataDownload and only
        /// callers change it.
        /// </summary>
        [FieldTransient]
        private SyvirixMessageNumber messagenumber;

        private int clientsequence;
        private int clientMasterSequence;
        private int memberSequence;
        private string clientCode;
        private string clientName;
        private bool verified;
        private bool isForeign;
        private int multiplicationFactor;
        private int countrySequence;
        private bool canTradeAfricanCommodity;

        public SyvirixMessageNumber MessageNumber
        {
            get { return messagenumber; }
            set { messagenumber = value; }
        }

        
        public ClientData()
        {
            messagenumber = SyvirixMessageNumber.RequestDataDownload;
        }

        public int ClientSequence
        {
            get { return clientsequence; }
            set { clientsequence = value; }
        }

        public int ClientMasterSequence
        {
            get { return clientMasterSequence; }
            set { clientMasterSequence = value; }
        }

        public int MemberSequence
        {
            get { return memberSequence; }
            set { memberSequence = value; }
        }

        public string ClientCode
        {
            get { return clientCode; }
            set { clientCode = value; }
        }

        public string ClientName
        {
            get { return clientName; }
            set { clientName = value; }
        }

        public bool Verified
        {
            get { return verified; }
            set { verified = value; }
        }

        public bool IsForeign
        {
            get { return isForeign; }
            set { isForeign = value; }
        }

        public int MultiplicationFactor
        {
            get { return multiplicationFactor; }
            set { multiplicationFactor = value; }
        }

        public int CountrySequence
        {
            get { return countrySequence; }
            set { countrySequence = value; }
        }

        public bool CanTradeAfricanCommodity
        {
            get { return canTradeAfricanCommodity; }
            set { canTradeAfricanCommodity = value; }
        }

        public string GPAYAccountNumber { get; set; }
        public string GPAYClientType { get; set; }

        /// <summary>
        /// Field order and the string widths passed to Helper (7, 50, 51, 2) must match Write
        /// exactly, or every later field and record in the stream is misread.
        /// </summary>
        public void Read(BinaryReader br)
        {
            clientsequence = br.ReadInt32();
            clientMasterSequence = br.ReadInt32();
            memberSequence = br.ReadInt32();
            clientCode = Helper.ReadString(br, 7);
            clientName = Helper.ReadString(br, 50);
            verified = br.ReadBoolean();
            countrySequence = br.ReadInt32();
            multiplicationFactor = br.ReadInt32();
            canTradeAfricanCommodity = br.ReadBoolean();
            GPAYAccountNumber = Helper.ReadString(br, 51);
            GPAYClientType = Helper.ReadString(br, 2);
        }

        /// <summary>
        /// Mirror of Read: changing an order or width here without changing Read breaks
        /// round-tripping.
        /// </summary>
        public void Write(BinaryWriter bw)
        {
            bw.Write(clientsequence);
            bw.Write(clientMasterSequence);
            bw.Write(memberSequence);
            Helper.WriteString(bw, ClientCode, 7);
            Helper.WriteString(bw, clientName, 50);
            bw.Write(verified);
            bw.Write(countrySequence);
            bw.Write(multiplicationFactor);
            bw.Write(canTradeAfricanCommodity);
            Helper.WriteString(bw, GPAYAccountNumber, 51);
            Helper.WriteString(bw, GPAYClientType, 2);
        }

        /// <summary>
        /// A client with a positive master sequence counts as a sub-account; a master sequence of 0
        /// or any negative value gives false.
        /// </summary>
        public bool IsSubAccount
        {
            get
            {
                return clientMasterSequence > 0;
            }
        }

        /// <summary>
        /// Neither Read nor Write touches this or the two properties below, so they stay null until
        /// a caller fills them.
        /// </summary>
        public string MasterAccount { get; set; }

        public string Member { get; set; }

        public string MasterMember { get; set; }
    }
}
