using CtlBCracker;

namespace BCracker
{
	/// <summary>
	/// A word to search for: eng is the English label, heb its Hebrew in the single-byte code
	/// that the letter matrix uses.
	/// </summary>
	public class SearchItem
	{
		public string eng;
		public string heb;

		public SearchItem(string eng, string uniHeb)
		{
			this.eng = eng;
			this.heb = Trans.UniToHeb(uniHeb);
		}

		/// <summary>
		/// The Hebrew is the one the search box would show: the dictionary's spelling when it
		/// has one, else the automatic transliteration.
		/// </summary>
		public SearchItem(string eng) : this(eng, CtlDictionary.Lookup(eng) ?? Trans.EngToUni(eng))
		{
		}

		public override string ToString()
		{
			return eng + " " + Trans.HebToUni(heb);
		}
	}
}
