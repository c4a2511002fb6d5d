/*
 * Builds the outgoing log-in record. The caller sets the properties, then Write emits them as
 * fixed-width fields in a set order. Member code, dealer code and session key are never written in
 * clear: they go only into a 24-byte Blowfish block, whose key also includes the password.
 * SessionKey must therefore be set before Write. Read does nothing, since no structured reply is
 * parsed into this type.
 */
using System;
using System.Text;
using System.IO;



namespace Alvero.Syvirix.API
{
	public class LogIn : IMessage
	{
		private SyvirixMessageNumber messagenumber;

		private string membercode;

		private string dealercode;

		private string directory;

		private string companycode;

		private string versionnumber;

		private bool viewalldealerdata;

		private bool deleteordersonlostconnection;

		private string password;

		private string username;

		private string domain;

		private string sessionkey;

		public SyvirixMessageNumber MessageNumber { get { return messagenumber; } set { messagenumber = value; } }

		public LogIn()
		{
			messagenumber = SyvirixMessageNumber.LogIn;
		}

		public string MemberCode { get { return membercode; } set { membercode = value; } }

		public string DealerCode { get { return dealercode; } set { dealercode = value; } }

		public string Directory { get { return directory; } set { directory = value; } }

		public string CompanyCode { get { return companycode; } set { companycode = value; } }

		public string VersionNumber { get { return versionnumber; } set { versionnumber = value; } }

		public bool ViewAllDealerData { get { return viewalldealerdata; } set { viewalldealerdata = value; } }


		public bool DeleteOrdersOnLostConnection { get { return deleteordersonlostconnection; } set { deleteordersonlostconnection = value; } }

		public string Password { get { return password; } set { password = value; } }

		public string UserName { get { return username; } set { username = value; } }

		public string Domain { get { return domain; } set { domain = value; } }

		public string SessionKey { get { return sessionkey; } set { sessionkey = value; } }

		public void Write(BinaryWriter bw)
		{
			Helper.WriteString(bw, directory, 255);
			Helper.WriteString(bw, companycode, 20);
			Helper.WriteString(bw, versionnumber, 10);
			bw.Write(viewalldealerdata);
			bw.Write(deleteordersonlostconnection);
			

			// Null parts concatenate as empty strings, and the password appears only in the key,
			// never in the encrypted data.
			string key = sessionkey + membercode + dealercode + password;

			string data = membercode + dealercode + sessionkey;


			byte[] encdata = Encrypt(key, data);
			bw.Write(encdata);
			// Encrypt always returns 24 bytes, so the record slot is 24 bytes wide and filler
			// comes out with length zero.
			byte[] filler = new byte[24 - encdata.Length];

			if (filler.Length != 0)
			{
				bw.Write(filler);
			}

			Helper.WriteString(bw, username, 255);
			Helper.WriteString(bw, domain, 255);

			// One extra character is appended only when the shared Helper.Exchange setting is
			// GardeVex, so the record length depends on that global value.
			if (Helper.Exchange == OrionExchange.GardeVex)
			{
				bw.Write('A');
			}

		}



		private byte[] Encrypt(string key, string data)
		{

			byte[] buf = System.Text.Encoding.ASCII.GetBytes(data);
			

			byte[] k = System.Text.Encoding.ASCII.GetBytes(key);
			BlowfishNET.BlowfishECB cipher = new BlowfishNET.BlowfishECB(k, 0, k.Length);
			byte[] encrypted = new byte[24];
			// Pads with zero bytes or truncates to 24 bytes, which is three 8-byte Blowfish
			// blocks; data of 30 ASCII characters keeps only its first 24.
			Array.Resize<byte>(ref buf, 24);
			cipher.Encrypt(buf, 0, encrypted, 0, buf.Length);
			cipher = null;

			return encrypted;

		}

		public void Read(BinaryReader br)
		{
			// Empty block, not expecting any structured message from syvirix server
		}
		
	}
}
