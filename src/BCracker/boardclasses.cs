/*
 * Small data holders for the search UI: a word with a count, a found word (Hit) at an offset with
 * a skip, an English–Hebrew dictionary pair, and an email holder. Hit and DictItem turn themselves
 * into ListView rows. Hit also renders an HTML table whose verse cell comes from a Verse database
 * lookup.
 */
using System;

namespace BCracker
{
	public class MatchClass
	{
		public string word;
		public int count;
		public MatchClass(string word, int count)
		{
			this.word = word;
			this.count = count;
		}

		public override string ToString()
		{
			return word + " (" + count + ")";
		}

	}
    
	/// <summary>
	/// A word found in the text: the English word, its Hebrew encoding, the start offset and the
	/// skip distance.
	/// </summary>
	public class Hit
	{
		public string word;
		public string heb;
		public int offset;
		public int skip;
		
		/// <summary>
		/// row and col stay 0 until UpdateCoordinates is called.
		/// </summary>
		public int row;
		public int col;

		public Hit(string word, string heb, int offset, int skip)
		{
			this.word = word;
			this.heb = heb;
			this.offset = offset;
			this.skip = skip;
		}


		/// <summary>
		/// e.g. offset 1234 with cols 100 gives row 12, col 34; cols must be nonzero.
		/// </summary>
		public void UpdateCoordinates(int cols)
		{
			col = offset % cols;
			row = offset / cols;			
		}


		public System.Windows.Forms.ListViewItem GetListViewItem()
		{
            // Column order is word, Hebrew converted to Unicode, skip, offset.
            string[] arr = {word, Trans.HebToUni(heb), skip.ToString(),offset.ToString()};
			System.Windows.Forms.ListViewItem lvItem = new System.Windows.Forms.ListViewItem(arr);
			// The Tag holds the Hit so a selected row can be mapped back to it.
			lvItem.Tag = this;

			return lvItem;
		}

		public string getHTMLData()
		{
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			buffer.Append("<table width='100%' border=1 borderColor='#BBCFFF'>");
			buffer.Append("<tr>");
			buffer.Append("<td width='20%' align='center'><b><font  face='Verdana' size='2'>");
			buffer.Append("Hit Word");
			buffer.Append("</font></b></td>");
			buffer.Append("<td width='20%' align='center'><b><font  face='Verdana' size='2'>");
			buffer.Append("Verse No");
			buffer.Append("</font></b></td>");			
			buffer.Append("<td width='10%' align='center'><b><font  face='Verdana' size='2'>");
			buffer.Append("Skip");
			buffer.Append("</font></b></td>");
			buffer.Append("<td width='10%' align='center'><b><font  face='Verdana' size='2'>");
			buffer.Append("Offset");
			buffer.Append("</font></b></td>");
			buffer.Append("</tr>");
			buffer.Append("<tr>");
			buffer.Append("<td width='20%' align='center'><font  face='Verdana' size='2'>");
			buffer.Append(word);
			buffer.Append("</font></td>");
			buffer.Append("<td width='20%' align='center'><font  face='Verdana' size='2'>");
			// Building a Verse queries the database each time this HTML is produced.
			buffer.Append(new Verse(offset).ToString());
			buffer.Append("</font></td>");
			buffer.Append("<td width='10%' align='center'><font  face='Verdana' size='2'>");
			buffer.Append(skip.ToString());
			buffer.Append("</font></td>");
			buffer.Append("<td width='10%' align='center'><font   face='Verdana' size='2'>");
			buffer.Append(offset.ToString());
			buffer.Append("</font></td>");
			buffer.Append("</tr>");
			buffer.Append("</table>");

			return buffer.ToString();
		}

		public override string ToString()
		{
			return String.Format("{0} (offset {1}, skip {2}). ", word, offset, skip);
		}
	}

	public class DictItem
	{
		public string eng;
		public string uni;

		public DictItem(string eng, string uni)
		{
			this.eng = eng;
			this.uni = uni;
		}

		/// <summary>
		/// Unlike Hit, this row gets no Tag here; callers such as CtlDictionary.Init set it.
		/// </summary>
		public System.Windows.Forms.ListViewItem GetListViewItem()
		{
			string[] arr = {eng, uni};

			return new System.Windows.Forms.ListViewItem(arr);

		}

	}


	public class Email
	{
		string smtpServer;
		string message;
		
		public Email(string smtpServer, string message)
		{
			this.smtpServer = smtpServer;
			this.message = message;
		}

		public void Send()
		{
		}
	}
}
