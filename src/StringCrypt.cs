using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace DALNERIO
{
	/// <summary>
	/// StringCrypt - encrypts a string to bytes and back with a DES key (used for the SMTP password)
	/// </summary>
	public class StringCrypt
	{
		public static byte[] Encrypt(string plainText, DESCryptoServiceProvider key)
		{
			MemoryStream memoryStream = new MemoryStream();
			CryptoStream cryptoStream = new CryptoStream(memoryStream, key.CreateEncryptor(), CryptoStreamMode.Write);
			byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
			cryptoStream.Write(plainBytes, 0, plainBytes.Length);
			cryptoStream.FlushFinalBlock();
			return memoryStream.ToArray();
		}

		public static string Decrypt(byte[] cipherBytes, DESCryptoServiceProvider key)
		{
			CryptoStream cryptoStream = new CryptoStream(new MemoryStream(cipherBytes), key.CreateDecryptor(), CryptoStreamMode.Read);
			StreamReader reader = new StreamReader(cryptoStream, Encoding.UTF8);
			return reader.ReadToEnd();
		}
	}
}
