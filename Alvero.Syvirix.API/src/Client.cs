using System;
using System.IO;

namespace Alvero.Syvirix.API
{
	/// <summary>
	/// A BSE SYVIRIX client
	/// </summary>
	public class Client : IMessage
	{
		/// <summary>
		/// The message number
		/// </summary>
		[FieldTransient]
		private SyvirixMessageNumber messagenumber=SyvirixMessageNumber.CreateClient;

		/// <summary>
		/// The message number
		/// </summary>
		public SyvirixMessageNumber MessageNumber{get{return messagenumber;}set{messagenumber=value;}}

		/// <summary>
		/// Initializes a new instance of the <see cref="Client"/> class.
		/// </summary>
		public Client()
		{
			// The constructor sets CreateClient. Callers can still change it through MessageNumber
			// before sending.
			messagenumber=SyvirixMessageNumber.CreateClient;
		}

		private int clientSequenceNumber;
		private int masterClientSequenceNumber;
		private int memberSequenceNumber;
		private string memberCode;
		private bool isForeignClient;
		private string clientCode;
		private string idNumber;
		private string passportNumber;
		private string vatRegistrationNumber;
		private string clientName;
		private string secondClientName;
		private string postalAddressPostalCode;
		private string physicalAddressPostalCode;
		private string telephoneNumber;
		private string alternateTelephoneNumber;
		private string faxNumber;
		private string physicalAddress;
		private string physicalAddressLine2;
		private string physicalAddressSuburb;
		private string physicalAddressCity;
		private string postalAddress;
		private string postalAddressLine2;
		private string postalAddressSuburb;
		private string postalAddressCity;
		private string emailAddress;
		private string complianceOfficerName;
		private bool discretionaryManaged;
		private int[] dateOfBirth = new int[3];
		private string bankAccountNumber;
		private int multiplicationFactor;
		private string swiftCode;
		private string companyRegistrationNumber;
		private string incomeTaxNumber;
		private bool isAnUpdate;
		private bool isAnIndividual;
		private string electronicAccountNumber;
		private bool isElectronic;
		private bool proofOfResidenceSupplied;
		private bool proofOfRegistrationSupllied;
		private int[] dateClientLoaded;
		private int[] dateClientVerified;
		private bool isStaffAccount;
		private string strateCode;
		private string settlementAgentStrateCode;
		private string settlementReferenceNumber;
		private string fundsAccountNumber;
		private string scripAccountNumber;
		private string fundsAccountBranchCode;
		private string scripAccountBranchCode;
		private string clientType;
		private string industryCode;
		private string tradingRole;
		private bool isExistingStrate;
		private string pelneTixAccountNumber;
		private bool clearingMemberCanChangeMarginMultiplier;

		/// <summary>
		/// The client sequence number.
		/// </summary>
		public int ClientSequenceNumber{get{return clientSequenceNumber;}set{clientSequenceNumber = value;}}
		/// <summary>
		/// Master Client Sequence Number
		/// </summary>
		public int MasterClientSequenceNumber{get{return masterClientSequenceNumber;}set{masterClientSequenceNumber = value;}}
		/// <summary>
		/// The member sequence number
		/// </summary>
		public int MemberSequenceNumber{get{return memberSequenceNumber;}set{memberSequenceNumber = value;}}
		/// <summary>
		/// The member on which this client is booked returned as a string
		/// </summary>
		public string MemberCode{get{return memberCode;}set{memberCode = value;}}
		/// <summary>
		/// Specifies whether this is a foreign client or not. If this is false, then the ID or Passport number will be checked against the BSE SYVIRIX's UNIX-based database.
		/// </summary>
		public bool IsForeignClient{get{return isForeignClient;}set{isForeignClient = value;}}
		/// <summary>
		/// A 7 char code for client booking on Animal Feeds market. 
		/// </summary>
		public string ClientCode{get{return clientCode;}set{clientCode = value;}}
		/// <summary>
		/// The South African ID number of the client, while creating an account (13 chars string)
		/// </summary>
		public string IdNumber{get{return idNumber;}set{idNumber = value;}}
		/// <summary>
		/// The passport number of the client, while creating an account (13 chars string)
		/// </summary>
		public string PassportNumber{get{return passportNumber;}set{passportNumber = value;}}
		/// <summary>
		/// The VAT registration number
		/// </summary>
		public string VatRegistrationNumber{get{return vatRegistrationNumber;}set{vatRegistrationNumber = value;}}
		/// <summary>
		/// The client's name, while creating an account
		/// </summary>
		public string ClientName{get{return clientName;}set{clientName = value;}}
		/// <summary>
		/// The second client name, while creating an account
		/// </summary>
		public string SecondClientName{get{return secondClientName;}set{secondClientName = value;}}
		/// <summary>
		/// The postal address' postal code
		/// </summary>
		public string PostalAddressPostalCode{get{return postalAddressPostalCode;}set{postalAddressPostalCode = value;}}
		/// <summary>
		/// The physical address' postal code
		/// </summary>
		public string PhysicalAddressPostalCode{get{return physicalAddressPostalCode;}set{physicalAddressPostalCode = value;}}
		/// <summary>
		/// The telephone number
		/// </summary>
		public string TelephoneNumber{get{return telephoneNumber;}set{telephoneNumber = value;}}
		/// <summary>
		/// The alternative telephone number
		/// </summary>
		public string AlternateTelephoneNumber{get{return alternateTelephoneNumber;}set{alternateTelephoneNumber = value;}}
		/// <summary>
		/// The fax number
		/// </summary>
		public string FaxNumber{get{return faxNumber;}set{faxNumber = value;}}
		/// <summary>
		/// The physical address
		/// </summary>
		public string PhysicalAddress{get{return physicalAddress;}set{physicalAddress = value;}}
		/// <summary>
		/// Physical address, line 2 (e.g. suite, block number, house number)
		/// </summary>
		public string PhysicalAddressLine2{get{return physicalAddressLine2;}set{physicalAddressLine2 = value;}}
		/// <summary>
		/// Physical address's suburb
		/// </summary>
		public string PhysicalAddressSuburb{get{return physicalAddressSuburb;}set{physicalAddressSuburb = value;}}
		/// <summary>
		/// Physical Address City
		/// </summary>
		public string PhysicalAddressCity{get{return physicalAddressCity;}set{physicalAddressCity = value;}}
		/// <summary>
		/// PO Box or other postal address
		/// </summary>
		public string PostalAddress{get{return postalAddress;}set{postalAddress = value;}}
		/// <summary>
		/// Postal address line 2
		/// </summary>
		public string PostalAddressLine2{get{return postalAddressLine2;}set{postalAddressLine2 = value;}}
		/// <summary>
		/// Postal address's suburb
		/// </summary>
		public string PostalAddressSuburb{get{return postalAddressSuburb;}set{postalAddressSuburb = value;}}
		/// <summary>
		/// The postal address' city
		/// </summary>
		public string PostalAddressCity{get{return postalAddressCity;}set{postalAddressCity = value;}}
		/// <summary>
		/// The email address
		/// </summary>
		public string EmailAddress{get{return emailAddress;}set{emailAddress = value;}}
		/// <summary>
		/// The compliance officer's name
		/// </summary>
		public string ComplianceOfficerName{get{return complianceOfficerName;}set{complianceOfficerName = value;}}
		/// <summary>
		/// Specifies whether this account is a discretionary managed account (true) or not.
		/// </summary>
		public bool DiscretionaryManaged{get{return discretionaryManaged;}set{discretionaryManaged = value;}}
		/// <summary>
		/// The client's date of birth
		/// </summary>
		public DateTime DateOfBirth{get{return new DateTime(dateOfBirth[0],dateOfBirth[1],dateOfBirth[2]);}
			// The setter always allocates a new three-element array of year, month and day, so the
			// stored date never shares an array with the caller. The day and month come from
			// DateTime and are always within valid ranges.
			set{dateOfBirth = new int[3];dateOfBirth[0] = value.Year;dateOfBirth[1] = value.Month;dateOfBirth[2] = value.Day;}}
		/// <summary>
		/// The client's bank account number
		/// </summary>
		public string BankAccountNumber{get{return bankAccountNumber;}set{bankAccountNumber = value;}}
		/// <summary>
		/// This field is currently not used
		/// </summary>
		public int MultiplicationFactor{get{return multiplicationFactor;}set{multiplicationFactor = value;}}
		/// <summary>
		/// The client's bank branch swift code
		/// </summary>
		public string SwiftCode{get{return swiftCode;}set{swiftCode = value;}}
		/// <summary>
		/// The client's company registration number, in the case of a company.
		/// </summary>
		public string CompanyRegistrationNumber{get{return companyRegistrationNumber;}set{companyRegistrationNumber = value;}}
		/// <summary>
		/// The client's income tax number
		/// </summary>
		public string IncomeTaxNumber{get{return incomeTaxNumber;}set{incomeTaxNumber = value;}}
		/// <summary>
		/// Specifies whether this is an update (true) or a new account.
		/// </summary>
		public bool IsAnUpdate{get{return isAnUpdate;}set{isAnUpdate = value;}}
		/// <summary>
		/// Specifies whether this client is an individual.
		/// </summary>
		public bool IsAnIndividual{get{return isAnIndividual;}set{isAnIndividual = value;}}
		/// <summary>
		/// The electronic account number, which is the client's CSDP (or Broker) account number for electronic settlement.
		/// </summary>
		public string ElectronicAccountNumber{get{return electronicAccountNumber;}set{electronicAccountNumber = value;}}
		/// <summary>
		/// Specifies whether this is an electronic account for electronic settlement, or not. If this is true, then the ElectronicAccountNumber field must also contain a valid CSDP/Broker ID.
		/// </summary>
		public bool IsElectronic{get{return isElectronic;}set{isElectronic = value;}}
		/// <summary>
		/// Specifies whether Proof of Residence has been supplied
		/// </summary>
		public bool ProofOfResidenceSupplied{get{return proofOfResidenceSupplied;}set{proofOfResidenceSupplied = value;}}
		/// <summary>
		/// Specifies whether a Proof of Registration has been supplied
		/// </summary>
		public bool ProofOfRegistrationSupllied{get{return proofOfRegistrationSupllied;}set{proofOfRegistrationSupllied = value;}}
		/// <summary>
		/// The date on which the client was loaded. For new accounts, the date must always be the third Friday of the month.
		/// </summary>
		public int[] DateClientLoaded{get{return dateClientLoaded;}set{dateClientLoaded = value;}}
		/// <summary>
		/// The date the client was verified by the verification agency
		/// </summary>
		public int[] DateClientVerified{get{return dateClientVerified;}set{dateClientVerified = value;}}
		/// <summary>
		/// If this account is owned by an employee of the company, then this flag must be set to true.
		/// </summary>
		public bool IsStaffAccount{get{return isStaffAccount;}set{isStaffAccount = value;}}
		/// <summary>
		/// The client's 4 char STRATE account code
		/// </summary>
		public string StrateCode{get{return strateCode;}set{strateCode = value;}}
		/// <summary>
		/// The settlement agent's 4 char STRATE account code
		/// </summary>
		public string SettlementAgentStrateCode{get{return settlementAgentStrateCode;}set{settlementAgentStrateCode = value;}}
		/// <summary>
		/// A settlement reference number for the STRATE account
		/// </summary>
		public string SettlementReferenceNumber{get{return settlementReferenceNumber;}set{settlementReferenceNumber = value;}}
		/// <summary>
		/// The client's Safcom 10 char funds account number
		/// </summary>
		public string FundsAccountNumber{get{return fundsAccountNumber;}set{fundsAccountNumber = value;}}
		/// <summary>
		/// The client's Safcom 10 char scrip account number
		/// </summary>
		public string ScripAccountNumber{get{return scripAccountNumber;}set{scripAccountNumber = value;}}
		/// <summary>
		/// The client's Safcom funds account branch number
		/// </summary>
		public string FundsAccountBranchCode{get{return fundsAccountBranchCode;}set{fundsAccountBranchCode = value;}}
		/// <summary>
		/// The client's Safcom scrip account branch number
		/// </summary>
		public string ScripAccountBranchCode{get{return scripAccountBranchCode;}set{scripAccountBranchCode = value;}}
		/// <summary>
		/// The client type of the client, which is an alphabetic 7 char code. If this is blank, then a default banking client type will be assumed.
		/// </summary>
		public string ClientType{get{return clientType;}set{clientType = value;}}
		/// <summary>
		/// The 2 char SIC industry code, if applicable.
		/// </summary>
		public string IndustryCode{get{return industryCode;}set{industryCode = value;}}
		/// <summary>
		/// The trading role of this client
		/// </summary>
		public string TradingRole{get{return tradingRole;}set{tradingRole = value;}}
		/// <summary>
		/// Specifies whether this client already has a STRATE account
		/// </summary>
		public bool IsExistingStrate{get{return isExistingStrate;}set{isExistingStrate = value;}}
		/// <summary>
		/// The PELNETIX (Broker Dealer Account) account number
		/// </summary>
		public string PELNETIXAccountNumber{get{return pelneTixAccountNumber;}set{pelneTixAccountNumber = value;}}
		/// <summary>
		/// Specifies whether the clearing member will be able to change the initial margin multiplier of the client. Only used if the client was added by a clearing member member who is using the Clearing function on the member's share trading sessions.
		/// </summary>
		public bool ClearingMemberCanChangeMarginMultiplier{get{return clearingMemberCanChangeMarginMultiplier;}set{clearingMemberCanChangeMarginMultiplier = value;}}
		/// <summary>
		/// The international country's code
		/// </summary>
		public int CountrySequence{get;set;}
		/// <summary>
		/// An ID to link a global markets client to a countries' account
		/// </summary>
		public int IdClientGlobalMarket{get;set;}
		/// <summary>
		/// Specifies whether this is a beneficial interest account
		/// </summary>
		public bool IsBeneficialInterestAccount{get;set;}
		/// <summary>
		/// Indicates whether the client can trade derivatives or not
		/// </summary>
		public bool CanTradeDerivatives {get;set;}     
		/// <summary>
		/// Gets or sets a value indicating whether this client is a professional client or not
		/// </summary>
		public bool IsProfessionalClient {get;set;}
		/// <summary>
		/// Used for GPAY indicate account number
		/// </summary>
		public string GPAYAccountNumber{get;set;}
		/// <summary>
		/// Used for GPAY indicate client type
		/// </summary>
		public string GPAYClientType{get;set;}
		/// <summary>
		/// Used for GPAY indicate client global market sequence
		/// </summary>
		public int ClientGlobalMarketSequence{get;set;}
		/// <summary>
		/// Gets or sets a value indicating whether this client is a shariah client or not.
		/// </summary>
		/// <value><c>true</c> if this client is a shariah client; otherwise, <c>false</c>.</value>
		public bool IsShariah {get;set;}
     
		#region IMessage Members
		/// <summary>
		/// Reads the specified BinaryReader.
		/// </summary>
		/// <param name="br">The br.</param>
		public void Read(System.IO.BinaryReader br)
		{
			// The record is read as fixed-width fields in wire order. Each width passed to
			// Helper.ReadString is a byte count that must match the sender's layout exactly. If
			// any width is wrong, every field after it is read from the wrong offset.
			clientSequenceNumber=br.ReadInt32();
			masterClientSequenceNumber=br.ReadInt32();
			memberSequenceNumber=br.ReadInt32();
			// The member code takes 6 bytes. Write uses the same width at the same position.
			memberCode=Helper.ReadString(br,6);
			CountrySequence=br.ReadInt32();
			clientCode=Helper.ReadString(br,7);
			// These 8 bytes carry no property but must still be consumed so that the ID number
			// starts at the right offset.
			br.ReadBytes(8);
			idNumber=Helper.ReadString(br,15);
			passportNumber=Helper.ReadString(br,15);
			vatRegistrationNumber=Helper.ReadString(br,51);
			clientName=Helper.ReadString(br,51);
			secondClientName=Helper.ReadString(br,53);
			postalAddressPostalCode=Helper.ReadString(br,11);
			physicalAddressPostalCode=Helper.ReadString(br,11);
			telephoneNumber=Helper.ReadString(br,25);
			alternateTelephoneNumber=Helper.ReadString(br,25);
			faxNumber=Helper.ReadString(br,25);
			physicalAddress=Helper.ReadString(br,51);
			physicalAddressLine2=Helper.ReadString(br,51);
			physicalAddressSuburb=Helper.ReadString(br,21);
			physicalAddressCity=Helper.ReadString(br,31);
			postalAddress=Helper.ReadString(br,51);
			postalAddressLine2=Helper.ReadString(br,51);
			postalAddressSuburb=Helper.ReadString(br,21);
			postalAddressCity=Helper.ReadString(br,31);
			// This value goes into IdClientGlobalMarket. Write puts ClientGlobalMarketSequence at
			// the same offset.
			IdClientGlobalMarket=br.ReadInt32();
			emailAddress=Helper.ReadString(br,47);
			complianceOfficerName=Helper.ReadString(br,51);
			discretionaryManaged=br.ReadBoolean();
			// A fresh array is allocated for each record, so a reused instance never keeps the
			// previous record's date.
			dateOfBirth=new int[3];
			// The date of birth arrives as three Int32 values in year, month, day order. The
			// DateOfBirth getter passes them straight to the DateTime constructor, so a record
			// with a zero year or month makes that getter throw ArgumentOutOfRangeException.
			dateOfBirth[0]=br.ReadInt32();dateOfBirth[1]=br.ReadInt32();dateOfBirth[2]=br.ReadInt32();
			bankAccountNumber=Helper.ReadString(br,19);
			multiplicationFactor=br.ReadInt32();
			swiftCode=Helper.ReadString(br,13);
			companyRegistrationNumber=Helper.ReadString(br,21);
			incomeTaxNumber=Helper.ReadString(br,21);
			isAnUpdate=br.ReadBoolean();
			isAnIndividual=br.ReadBoolean();
			electronicAccountNumber=Helper.ReadString(br,30);
			isElectronic=br.ReadBoolean();
			proofOfResidenceSupplied=br.ReadBoolean();
			proofOfRegistrationSupllied=br.ReadBoolean();
			// These 24 bytes are skipped to keep the following flags aligned. The DateClientLoaded
			// and DateClientVerified arrays are not set by this method.
			br.ReadBytes(24);
			isStaffAccount=br.ReadBoolean();
			clearingMemberCanChangeMarginMultiplier=br.ReadBoolean();
			IsBeneficialInterestAccount=br.ReadBoolean();
			// The GPAY account number is 51 bytes and the GPAY client type is 2 bytes. These are
			// the last fields this method consumes.
			GPAYAccountNumber=Helper.ReadString(br,51);
			GPAYClientType=Helper.ReadString(br,2);

		}
		/// <summary>
		/// Writes the client message to the BinaryWriter.
		/// </summary>
		/// <param name="bw">The BinaryWriter.</param>
		public void Write(System.IO.BinaryWriter bw)
		{
			// The output follows the Read layout field by field, using the same string widths.
			// Helper.WriteString pads or cuts each value to its byte count.
			bw.Write(clientSequenceNumber);
			bw.Write(masterClientSequenceNumber);
			bw.Write(memberSequenceNumber);
			Helper.WriteString(bw,memberCode,6);
			bw.Write(IsForeignClient);
			Helper.WriteString(bw,clientCode,7);
			// Eight zero bytes fill the block that Read skips at this offset.
			bw.Write(new byte[8]);
			Helper.WriteString(bw,idNumber,15);
			Helper.WriteString(bw,passportNumber,15);
			Helper.WriteString(bw,vatRegistrationNumber,51);
			Helper.WriteString(bw,clientName,51);
			Helper.WriteString(bw,secondClientName,53);
			Helper.WriteString(bw,postalAddressPostalCode,11);
			Helper.WriteString(bw,physicalAddressPostalCode,11);
			Helper.WriteString(bw,telephoneNumber,25);
			Helper.WriteString(bw,alternateTelephoneNumber,25);
			Helper.WriteString(bw,faxNumber,25);
			Helper.WriteString(bw,physicalAddress,51);
			Helper.WriteString(bw,physicalAddressLine2,51);
			Helper.WriteString(bw,physicalAddressSuburb,21);
			Helper.WriteString(bw,physicalAddressCity,31);
			Helper.WriteString(bw,postalAddress,51);
			Helper.WriteString(bw,postalAddressLine2,51);
			Helper.WriteString(bw,postalAddressSuburb,21);
			Helper.WriteString(bw,postalAddressCity,31);
			bw.Write(ClientGlobalMarketSequence);
			Helper.WriteString(bw,emailAddress,47);
			Helper.WriteString(bw,complianceOfficerName,51);
			bw.Write(discretionaryManaged);
			// A date of birth never assigned goes out as three zeros.
			bw.Write(dateOfBirth[0]);bw.Write(dateOfBirth[1]);bw.Write(dateOfBirth[2]);
			Helper.WriteString(bw,bankAccountNumber,19);
			bw.Write(multiplicationFactor);
			Helper.WriteString(bw,swiftCode,13);
			Helper.WriteString(bw,companyRegistrationNumber,21);
			Helper.WriteString(bw,incomeTaxNumber,21);
			bw.Write(isAnUpdate);
			bw.Write(isAnIndividual);
			Helper.WriteString(bw,electronicAccountNumber,30);
			bw.Write(isElectronic);
			bw.Write(proofOfResidenceSupplied);
			bw.Write(proofOfRegistrationSupllied);
			// Twenty-four zero bytes fill the block that Read skips before the staff flag.
			bw.Write(new byte[24]);
			bw.Write(isStaffAccount);
		}
		#endregion
	}
}
