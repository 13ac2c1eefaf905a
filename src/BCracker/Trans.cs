using System.Collections;
using System.Text;

namespace BCracker
{
	/// <summary>
	/// Transliterations between English letters, Unicode Hebrew and the single-byte Hebrew code
	/// of the letter file ('à' for alef through 'ú' for tav). Conversion is char by char; a char
	/// the table lacks is kept as it is.
	/// </summary>
	public static class Trans
	{
		static TransHash transHash = new TransHash();
		static TransHash_UniToEng uniToEng = new TransHash_UniToEng();

		private static string Convert(Hashtable table, string text)
		{
			StringBuilder sb = new StringBuilder(text.Length);
			foreach (char c in text)
			{
				object o = table[c];
				sb.Append(o == null ? c : (char)o);
			}
			return sb.ToString();
		}

		public static string EngToUni(string eng)
		{
			return Convert(transHash, eng);
		}

		public static string HebToUni(string heb)
		{
			return Convert(transHash, heb);
		}

		/// <summary>
		/// Final forms fold to the code of their plain letter.
		/// </summary>
		public static string UniToHeb(string uni)
		{
			return Convert(transHash, uni);
		}

		public static string UniToEng(string uni)
		{
			return Convert(uniToEng, uni);
		}

		public static char[] Translate(char[] heb)
		{
			return HebToUni(new string(heb)).ToCharArray();
		}
	}
}
