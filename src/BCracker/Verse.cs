/*
 * Resolves a character offset to a book, chapter and verse through the VerseIndex table, then
 * fetches verse text as HTML fragments from OldBibleVerse or NewBibleVerse. Each query opens its
 * own DataAdapter of type Verse and closes the reader and connection before returning.
 * getVerseString needs book, chapter and verse set first, by the offset constructor or by init.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;

namespace BCracker
{
	public class Verse
	{
		public int offset;
		public string book;
		public int chapter;
		public int verse;

		public Verse()
		{
		}
		
		/// <summary>
		/// Queries the database at once to fill book, chapter and verse.
		/// </summary>
		public Verse(int offset)
		{
			this.offset = offset;			
			init();
		}

		public void init()
		{
			DataAdapter adapter = new DataAdapter(DataAdapterType.Verse);
			string query = String.Format("SELECT * FROM VerseIndex WHERE lowOffset <= {0} AND {0} <= hiOffset", offset);
			System.Data.OleDb.OleDbDataReader reader = adapter.ExecuteQuery(query);

			// Only the first matching range is used; with no match, book stays null and chapter
			// and verse stay 0.
			if (reader.Read())
			{
				book = (string) reader[0];
				chapter = (int) reader.GetValue(1);
				verse = (int) reader.GetValue(2);
			}

			reader.Close();
			adapter.CloseConnection();

		}
		/// <summary>
		/// Gathers every row with the given Number. Any exception is written to the console and
		/// null is returned, while no rows give an empty string.
		/// </summary>
		public string getVerseNewTestament(int number)
		{
			try
			{
				DataAdapter adapter = new DataAdapter(DataAdapterType.Verse);
				string query = "Select Chapter,VerseNo,Verse,Book from NewBibleVerse where Number = "+number;
                System.Data.OleDb.OleDbDataReader reader = adapter.ExecuteQuery(query);


				StringBuilder buffer = new StringBuilder();

				while(reader.Read())
				{
					buffer.Append("<b>" + reader.GetString(3) + " - " + reader.GetInt32(0) + " : " + reader.GetInt32(1)
						+ "</b> - <br>" + reader.GetString(2) + "<br>");
				}

				reader.Close();
				adapter.CloseConnection();
				return buffer.ToString();
			}
			catch(Exception e)
			{
				Console.WriteLine(e);
			}

			return null;
		}

		public string getVerseString()
		{
			DataAdapter adapter = new DataAdapter(DataAdapterType.Verse);
			// Single quotes are doubled so the book name fits inside the SQL string literal.
			string safeBook = book == null ? null : book.Replace("'", "''");
			// The subquery picks the highest VerseNo not above verse in that chapter, e.g. verse 7
			// in a chapter holding only verses 1 to 5 yields verse 5.
			string query = 
					"Select Chapter,VerseNo,Verse from OldBibleVerse where Book='"+safeBook+"' and Chapter="+
						chapter+		
						" and VerseNo=(Select Max(VerseNo) from OldBibleVerse where Book='"
						+safeBook+"' and Chapter="+
						chapter+" and VerseNo<="+verse+")";
			
			System.Data.OleDb.OleDbDataReader reader = adapter.ExecuteQuery(query);
			StringBuilder buffer = new StringBuilder();

			while(reader.Read())
			{
				buffer.Append("<b>" + book+ " - " + reader.GetInt32(0) + " : " + reader.GetInt32(1)
					+ "</b> " + reader.GetString(2) + "<br>");
			}

			reader.Close();
			adapter.CloseConnection();
			
			return buffer.ToString();

		}

		public override string ToString()
		{
			return String.Format("{0} {1}:{2}", book, chapter, verse);
		}
	}

}
