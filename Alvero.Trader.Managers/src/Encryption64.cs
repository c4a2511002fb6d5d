using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Alvero.Trader.Managers
{
    public class Encryption64
    {
        public Encryption64()
        {
        }

        private static byte[] IV={
						 0x12,
						 0x34,
						 0x56,
						 0x78,
						 0x90,
						 0xab,
						 0xcd,
						 0xef};

        /// <summary>
        /// Decrypts a string using a supplied encryption key (sEncryptionKey)
        /// </summary>
        public static string Decrypt(string stringToDecrypt, string sEncryptionKey)
        {
            byte[] inputByteArray = new byte[stringToDecrypt.Length + 1];
            try
            {
                //convert the encrytion key into a byte array
                byte[] byteEncryptionKey = System.Text.Encoding.UTF8.GetBytes(sEncryptionKey.Substring(0, 8));
                //create a new DES Crpyto Provider
                DESCryptoServiceProvider objDES = new DESCryptoServiceProvider();
                //convert the string to decrypt into a byte array in base64
                inputByteArray = Convert.FromBase64String(stringToDecrypt);
                
                MemoryStream objMemoryStream = new MemoryStream();
                CryptoStream objCryptoStream = new CryptoStream(objMemoryStream, objDES.CreateDecryptor(byteEncryptionKey, IV), CryptoStreamMode.Write);
                objCryptoStream.Write(inputByteArray, 0, inputByteArray.Length);
                objCryptoStream.FlushFinalBlock();
                System.Text.Encoding objEncoding = System.Text.Encoding.UTF8;
                return objEncoding.GetString(objMemoryStream.ToArray());
            }
            catch (System.Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Takes a string and crypts it with an encryption key (sEncryptionKey)
        /// </summary>
        public static string Encrypt(string stringToEncrypt, string sEncryptionKey)
        {
            try
            {
                //convert the encryption key into a byte array
                byte[] key = System.Text.Encoding.UTF8.GetBytes(sEncryptionKey.Substring(0, 8));
                //use Data Encryption Standard (DES) a private key encryption method
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                //convert the input string to a byte array
                byte[] inputByteArray = System.Text.Encoding.UTF8.GetBytes(stringToEncrypt);

                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(key, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        
    }
}
