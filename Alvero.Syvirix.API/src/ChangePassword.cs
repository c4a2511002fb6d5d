/*
 * Builds the outgoing password-change request. Write encrypts the old and new passwords with
 * Blowfish in ECB mode and then adds the user name and domain. Both ciphertexts use one key, made
 * by joining the session key, member code, dealer code and old password in that order, so all four
 * should be set before Write is called. Read is empty, so this type is only sent.
 */
using System;
using System.IO;
using System.Text;
using BlowfishNET;

namespace Alvero.Syvirix.API
{
	public class ChangePassword : IMessage
	{
		private SyvirixMessageNumber messagenumber;
		public SyvirixMessageNumber MessageNumber
		{
			get { return this.messagenumber; }
			set { this.messagenumber = value; }
		}

		public ChangePassword() { messagenumber = SyvirixMessageNumber.ChangePassword; }

		private string membercode;
		public string MemberCode
		{
			get { return this.membercode; }
			set { this.membercode = value; }
		}

		private string dealercode;
		public string DealerCode
		{
			get { return this.dealercode; }
			set { this.dealercode = value; }
		}

		private string oldpassword;
		public string OldPassword
		{
			get { return this.oldpassword; }
			set { this.oldpassword = value; }
		}

		private string newpassword;
		public string NewPassword
		{
			get { return this.newpassword; }
			set { this.newpassword = value; }
		}

		private string username;
		public string UserName
		{
			get { return this.username; }
			set { this.username = value; }
		}

		private string domain;
		public string Domain
		{
			get { return this.domain; }
			set { this.domain = value; }
		}

		private string sessionkey;
		public string SessionKey
		{
			get { return this.sessionkey; }
			set { this.sessionkey = value; }
		}


		/// <summary>
		/// Record layout: 24 bytes of encrypted old password, 24 bytes of encrypted new password,
		/// then the user name and domain, each passed to Helper.WriteString with width 255.
		/// </summary>
		public void Write(BinaryWriter bw)
		{
			string K;
			K = this.sessionkey + this.membercode + this.dealercode + this.oldpassword;
			string D = this.oldpassword;
			byte[] encrypted = this.Encrypt(K, D);
			bw.Write(encrypted);
			int rem = 24 - encrypted.Length;
			byte[] remByte = new byte[rem];
			if (rem > 0)
				bw.Write(remByte);
			D = this.newpassword;
			encrypted = this.Encrypt(K, D);
			bw.Write(encrypted);
			rem = 24 - encrypted.Length;
			remByte = new byte[rem];
			if (rem > 0)
				bw.Write(remByte);
			Helper.WriteString(bw, this.username, 255);
			Helper.WriteString(bw, this.domain, 255);
		}

		/// <summary>
		/// ASCII-encodes both strings and pads or cuts the plaintext to exactly 24 bytes, which is
		/// three 8-byte Blowfish blocks. It then encrypts that into a new 24-byte buffer. A
		/// 6-character password becomes 6 bytes plus 18 zero bytes; a 30-character one keeps only
		/// its first 24.
		/// </summary>
		private byte[] Encrypt(string key, string data)
		{
			byte[] plaintext = System.Text.Encoding.ASCII.GetBytes(data);
			byte[] keyByte = System.Text.Encoding.ASCII.GetBytes(key);
			BlowfishECB Blowfish = new BlowfishECB(keyByte, 0, keyByte.Length);
			byte[] ciphertext = new byte[24];
			Array.Resize(ref plaintext, 24);
			Blowfish.Encrypt(plaintext, 0, ciphertext, 0, plaintext.Length);
			Blowfish = null;
			return ciphertext;
		}

		public void Read(BinaryReader br) { }
	}
}
