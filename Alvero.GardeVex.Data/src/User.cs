/*
 * Declares the account-side records: users with contact details and owned accounts, login
 * credentials, accounts with balances, risk settings and fee lists, an account map, and trigger
 * orders. Login, Account and Accounts encode themselves with protobuf-net; their Decode
 * deserializes a separate instance and copies its properties across, so the receiving object keeps
 * its identity. Account and Accounts are the only types here that number their members; Accounts
 * carries a string-keyed map of Account values, so decoding it rebuilds every nested Account as
 * well.
 */
using System;
using System.Security;
using System.Collections.Generic;
using ProtoBuf;

namespace Alvero.GardeVex.Data {
    [ProtoContract]
    public class User : IMessage {
        private Broker _broker;
        private string _username;
        private string _password;
        private DateTime _passwordExpiryDate;
        private UserGroup _group;
        private string _firstName;
        private string _lastName;
        private string _telephone;
        private string _mobile;
        private string _additionalMobile;
        private string _email;
        /// <summary>
        /// Accounts stays null until assigned; nothing in this class creates the list.
        /// </summary>
        private List<Account> _accounts;
        private User _parentUser;

        /// <summary>
        /// Properties are plain wrappers over the backing fields with no validation or change
        /// notification, unlike the silo order in Silo.cs.
        /// </summary>
        public Broker Broker { get => _broker; set => _broker = value; }
        public string UserName { get => _username; set => _username = value; }
        public string Password { get => _password; set => _password = value; }
        public DateTime PasswordExpiryDate { get => _passwordExpiryDate; set => _passwordExpiryDate = value; }
        public UserGroup Group { get => _group; set => _group = value; }
        public string FirstName { get => _firstName; set => _firstName = value; }
        public string LastName { get => _lastName; set => _lastName = value; }
        public string Telephone { get => _telephone; set => _telephone = value; }
        public string Mobile { get => _mobile; set => _mobile = value; }
        public string AdditionalMobile { get => _additionalMobile; set => _additionalMobile = value; }
        public string Email { get => _email; set => _email = value; }
        public List<Account> Accounts { get => _accounts; set => _accounts = value; }
        public User ParentUser { get => _parentUser; set => _parentUser = value; }

        public byte[] Encode() {
            return null;
        }

        public void Decode(byte[] data) {
        }
    }

    /// <summary>
    /// Pairs one User with one Account; neither side refers back to this object.
    /// </summary>
    [ProtoContract]
    public class UserAccounts {
        private User _user;
        private Account _account;

        public User User { get => _user; set => _user = value; }
        public Account Account { get => _account; set => _account = value; }
    }

    [ProtoContract]
    public class Login : IMessage {
        private string _username;
        private string _password;
        private string _version;

        public string UserName { get => _username; set => _username = value; }
        public string Password { get => _password; set => _password = value; }
        public string Version { get => _version; set => _version = value; }

        public byte[] Encode() {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            Serializer.Serialize(ms, this);
            return ms.ToArray();
        }

        /// <summary>
        /// A field missing from the bytes leaves the matching property of the decoded copy null,
        /// and that null is copied over.
        /// </summary>
        public void Decode(byte[] data) {
            Login msg = ProtoBuf.Serializer.Deserialize<Login>(new System.IO.MemoryStream(data));
            Password = msg.Password;
            UserName = msg.UserName;
            Version = msg.Version;
        }

    }

    /// <summary>
    /// Members 1 to 8 are required, so protobuf-net writes them even at default values such as
    /// false or 0; Fees and Brokerages, numbers 9 and 10, are optional and may be absent.
    /// </summary>
    [ProtoContract]
    public class Account : IMessage {
        private string _username;
        private string _account;
        private AccountType _type;
        private Exchange _exchange;
        private double _marginBalance;
        private double _cashBalance;
        /// <summary>
        /// These explicit defaults equal the language defaults: risk calculations start off, with a
        /// zero percentage.
        /// </summary>
        private bool _doRiskCalculations = false;
        private double _riskPercentage = 0;
        private List<Fee> _fees;
        private List<Fee> _brokerages;

        [ProtoMember(1, IsRequired = true)]
        public string UserName { get => _username; set => _username = value; }

        [ProtoMember(2, IsRequired = true)]
        public string AccountNumber { get => _account; set => _account = value; }

        [ProtoMember(3, IsRequired = true)]
        public AccountType Type { get => _type; set => _type = value; }

        [ProtoMember(4, IsRequired = true)]
        public Exchange Exchange { get => _exchange; set => _exchange = value; }

        [ProtoMember(5, IsRequired = true)]
        public double MarginBalance { get => _marginBalance; set => _marginBalance = value; }

        [ProtoMember(6, IsRequired = true)]
        public double CashBalance { get => _cashBalance; set => _cashBalance = value; }

        [ProtoMember(7, IsRequired = true)]
        public bool DoRiskCalculations { get => _doRiskCalculations; set => _doRiskCalculations = value; }

        [ProtoMember(8, IsRequired = true)]
        public double RiskPercentage { get => _riskPercentage; set => _riskPercentage = value; }

        [ProtoMember(9, IsRequired = false)]
        public List<Fee> Fees { get => _fees; set => _fees = value; }

        [ProtoMember(10, IsRequired = false)]
        public List<Fee> Brokerages { get => _brokerages; set => _brokerages = value; }

        public byte[] Encode() {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            Serializer.Serialize(ms, this);
            return ms.ToArray();
        }

        /// <summary>
        /// Every one of the ten properties is overwritten; the two fee lists are taken by reference
        /// from the decoded copy, replacing any lists this account held.
        /// </summary>
        public void Decode(byte[] data) {
            Account msg = ProtoBuf.Serializer.Deserialize<Account>(new System.IO.MemoryStream(data));
            AccountNumber = msg.AccountNumber;
            Brokerages = msg.Brokerages;
            CashBalance = msg.CashBalance;
            DoRiskCalculations = msg.DoRiskCalculations;
            Exchange = msg.Exchange;
            Fees = msg.Fees;
            MarginBalance = msg.MarginBalance;
            RiskPercentage = msg.RiskPercentage;
            Type = msg.Type;
            UserName = msg.UserName;
        }

        /// <summary>
        /// The text form is the account number alone, so two accounts with the same number print
        /// identically, and null is returned when none is set.
        /// </summary>
        public override String ToString() {
            return AccountNumber;
        }
    }

    [ProtoContract]
    public class Accounts : IMessage {
        /// <summary>
        /// Map from a string key to its Account; the key is not checked against the account's own
        /// AccountNumber.
        /// </summary>
        private Dictionary<string, Account> _accountList;

        /// <summary>
        /// protobuf-net writes a dictionary as a repeated list of key and value entries under field
        /// 1.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public Dictionary<string, Account> AccountList { get => _accountList; set => _accountList = value; }

        public byte[] Encode() {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            Serializer.Serialize(ms, this);
            return ms.ToArray();
        }

        /// <summary>
        /// The whole dictionary is swapped for the decoded one; entries not present in the bytes
        /// are dropped, not kept.
        /// </summary>
        public void Decode(byte[] data) {
            Accounts msg = ProtoBuf.Serializer.Deserialize<Accounts>(new System.IO.MemoryStream(data));
            AccountList = msg.AccountList;
        }

        /// <summary>
        /// Returns the .proto schema text that protobuf-net builds from the attributes on Accounts
        /// and the types it reaches, such as Account.
        /// </summary>
        public string GetProto() {
            return Serializer.GetProto<Accounts>();
        }

    }

    /// <summary>
    /// Pairs one TriggerOrder with one Account.
    /// </summary>
    [ProtoContract]
    public class AccountTriggerOrders {
        private TriggerOrder _triggerOrder;
        private Account _account;

        public TriggerOrder TriggerOrder { get => _triggerOrder; set => _triggerOrder = value; }
        public Account Account { get => _account; set => _account = value; }
    }

    [ProtoContract]
    public class Fee : IMessage {
        private SecurityType _type;
        private string _description;
        private double _amount;
        private bool _isPercentage;


        public SecurityType Type { get => _type; set => _type = value; }
        public string Description { get => _description; set => _description = value; }
        public double Amount { get => _amount; set => _amount = value; }
        public bool IsPercentage { get => _isPercentage; set => _isPercentage = value; }

        public byte[] Encode() {
            return null;
        }

        public void Decode(byte[] data) {
        }
    }

    /// <summary>
    /// Plain data holder with no checks on its values; SlipPrice is explicitly initialised to zero,
    /// the same as its default.
    /// </summary>
    [ProtoContract]
    public class TriggerOrder {
        private string _symbol;
        private Exchange _exchange;
        private DateTime _expiry;
        private double _triggerPrice;
        private TriggerType _type;
        private double _slipPrice = 0;

        public string Symbol { get => _symbol; set => _symbol = value; }
        public Exchange Exchange { get => _exchange; set => _exchange = value; }
        public DateTime Expiry { get => _expiry; set => _expiry = value; }
        public double TriggerPrice { get => _triggerPrice; set => _triggerPrice = value; }
        public TriggerType Type { get => _type; set => _type = value; }
        public double SlipPrice { get => _slipPrice; set => _slipPrice = value; }
    }
}
