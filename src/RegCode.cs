using System;
using System.Text;
using System.Security.Cryptography;

namespace DALNERIO
{
	/// <summary>
	/// RegCode - checks a registration code against the registered e-mail address and the product
	/// </summary>
	public class RegCode
	{
		// ----------------------------------------------------------------------------
		// Validate - the code is five groups of five hex digits, each taken from a hash of
		//				the e-mail address and the product string; each group is at least
		//				10000 (hex), so the registry's numbers read back without lost zeros.
		// ----------------------------------------------------------------------------
		public static bool Validate(string email, string code, string productString)
		{
			if (email == null || email.Trim() == "" || code == null)
			{
				return false;
			}
			byte[] hash = new SHA1Managed().ComputeHash(Encoding.UTF8.GetBytes(email.Trim().ToLower() + "|" + productString));
			StringBuilder expected = new StringBuilder();
			for (int group = 0; group < 5; group++)
			{
				int value = (hash[group * 3] << 16) | (hash[group * 3 + 1] << 8) | hash[group * 3 + 2];
				expected.Append((value % 0xF0000 + 0x10000).ToString("X5"));
			}
			return code.Trim().ToUpper() == expected.ToString();
		}
	}
}
