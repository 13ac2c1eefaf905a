/*
 * Keeps the program's settings, its search hits and its dictionary in database tables, with a new
 * DataAdapter for each call, so nothing is cached and every instance reads what the last call
 * stored. The settings are columns of one row in Settings. Each property reads its column through
 * GetSetting and writes it through SetSetting. Init has to run on a fresh database before any
 * setting is read, because GetSetting reads a value without checking that Read found a row. Hits
 * are stored per word through AddHits, read back through ReadHits, and get their Hebrew rewritten
 * by UpdateHebInHit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using CtlBCracker;

namespace BCracker
{
	/// <summary>
	/// The settings, the stored hits and the dictionary, all kept in Conf.mdb, so every instance
	/// sees the same values and they last across runs. The constructor opens no connection.
	/// </summary>
	public class Conf
	{
		/// <summary>
		/// Static, so the print page can paint with them without an instance: SearchPrint uses the
		/// dark one for the title, borders and headings, and the light one for the header row of
		/// its table.
		/// </summary>
		public static Color COLOR_DARK = Color.FromArgb(56, 97, 117);
		public static Color COLOR_LIGHT = Color.FromArgb(189, 220, 235);
		public static Color COLOR_LIGHTEST = Color.FromArgb(240, 248, 252);

		/// <summary>
		/// Search and Match attempts the demo allows.
		/// </summary>
		const int DEMO_SEARCHES = 30;

		public int FOUND_MAX = 100000;

		/// <summary>
		/// Every get and set is a full database round trip, so reading a setting twice opens two
		/// connections; the cast needs the column to hold an integer.
		/// </summary>
		public int cols
		{
			get { return (int)GetSetting("cols"); }
			set { SetSetting("cols", value); }
		}

		public int offset
		{
			get { return (int)GetSetting("offset"); }
			set { SetSetting("offset", value); }
		}

		public int skipMax
		{
			get { return (int)GetSetting("skipMax"); }
			set { SetSetting("skipMax", value); }
		}

		public int matchWidth
		{
			get { return (int)GetSetting("matchWidth"); }
			set { SetSetting("matchWidth", value); }
		}

		public DateTime bdayDate
		{
			get { return (DateTime)GetSetting("bdayDate"); }
			set { SetSetting("bdayDate", value); }
		}

		/// <summary>
		/// Because this is a property, searches++ is a read followed by a separate write, two round
		/// trips with nothing in between to guard them.
		/// </summary>
		public int searches
		{
			get { return (int)GetSetting("searches"); }
			set { SetSetting("searches", value); }
		}

		/// <summary>
		/// The name becomes part of the SQL text, so it must be one of the Settings column names
		/// used by the properties above.
		/// </summary>
		private object GetSetting(string name)
		{
			DataAdapter adapter = new DataAdapter(DataAdapterType.Conf);
			OleDbDataReader reader = adapter.ExecuteQuery("SELECT " + name + " FROM Settings");
			reader.Read();
			object value = reader.GetValue(0);
			reader.Close();
			adapter.CloseConnection();
			return value;
		}

		/// <summary>
		/// With no WHERE clause this writes the column in every row of Settings, which is the
		/// single row that Init creates.
		/// </summary>
		private void SetSetting(string name, object value)
		{
			new DataAdapter(DataAdapterType.Conf).ExecuteUpdate("UPDATE Settings SET " + name + " = ?", value);
		}

		/// <summary>
		/// Writes the default settings when the database has none.
		/// </summary>
		public void Init()
		{
			DataAdapter adapter = new DataAdapter(DataAdapterType.Conf);
			OleDbDataReader reader = adapter.ExecuteQuery("SELECT COUNT(*) FROM Settings");
			reader.Read();
			int count = (int)reader.GetValue(0);
			reader.Close();
			adapter.CloseConnection();

			// A fresh database gets cols 50, offset 0, skipMax 1000, matchWidth 10, bdayDate today
			// and searches 0. Later runs find count 1 and leave the stored values alone.
			if (count == 0)
				adapter.ExecuteUpdate("INSERT INTO Settings (cols, offset, skipMax, matchWidth, bdayDate, searches) " +
					"VALUES (?, ?, ?, ?, ?, ?)", 50, 0, 1000, 10, DateTime.Today, 0);
		}

		public bool RegistrationExpired()
		{
			// With the limit at 30, a count of 30 still passes and 31 fails. Callers raise the
			// count before they check, so the 31st attempt is the first one refused.
			return searches > DEMO_SEARCHES;
		}

		public void RemoveHits(string word)
		{
			// Deletes every stored hit for the word, whatever its heb, offset or skip.
			new DataAdapter(DataAdapterType.Conf).ExecuteUpdate("DELETE FROM Hits WHERE word = ?", word);
		}

		/// <summary>
		/// Stores a search's hits in one transaction through one prepared command, so thousands
		/// of hits go in quickly.
		/// </summary>
		public void AddHits(List<Hit> hits)
		{
			DataAdapter adapter = new DataAdapter(DataAdapterType.Conf);
			OleDbConnection connection = adapter.OpenConnection();
			OleDbTransaction transaction = connection.BeginTransaction();
			// OleDb binds the ? placeholders by position, not by name, so the four parameters
			// below must be added in the column order of the INSERT. Their first values ("" and 0)
			// only fix each parameter's type.
			OleDbCommand command = new OleDbCommand("INSERT INTO Hits (word, heb, offset, skip) VALUES (?, ?, ?, ?)",
				connection, transaction);
			OleDbParameter word = command.Parameters.AddWithValue("?", "");
			OleDbParameter heb = command.Parameters.AddWithValue("?", "");
			OleDbParameter offset = command.Parameters.AddWithValue("?", 0);
			OleDbParameter skip = command.Parameters.AddWithValue("?", 0);
			// An empty list runs no insert and commits an empty transaction.
			foreach (Hit hit in hits)
			{
				word.Value = hit.word;
				heb.Value = hit.heb;
				offset.Value = hit.offset;
				skip.Value = hit.skip;
				command.ExecuteNonQuery();
			}
			transaction.Commit();
			adapter.CloseConnection();
		}

		public Hit[] GetHits(SearchItem si)
		{
			return ReadHits("SELECT word, heb, offset, skip FROM Hits WHERE word = ?", si.eng);
		}

		public Hit[] GetHits()
		{
			return ReadHits("SELECT word, heb, offset, skip FROM Hits");
		}

		/// <summary>
		/// Builds a Hit from columns 0 to 3 in the order word, heb, offset, skip, so any SELECT
		/// passed in must list them in that order. A null word or heb would fail in GetString.
		/// </summary>
		private Hit[] ReadHits(string sql, params object[] values)
		{
			DataAdapter adapter = new DataAdapter(DataAdapterType.Conf);
			OleDbDataReader reader = adapter.ExecuteQuery(sql, values);
			List<Hit> hits = new List<Hit>();
			while (reader.Read())
				hits.Add(new Hit(reader.GetString(0), reader.GetString(1), reader.GetInt32(2), reader.GetInt32(3)));
			reader.Close();
			adapter.CloseConnection();
			return hits.ToArray();
		}

		public DataTable GetHitsPerWord()
		{
			// Gives one row per distinct word with the number of hits stored for it.
			return new DataAdapter(DataAdapterType.Conf).DataTable(
				"SELECT word AS _word, COUNT(*) AS _count FROM Hits GROUP BY word");
		}

		public DataTable GetHeb()
		{
			return new DataAdapter(DataAdapterType.Conf).DataTable("SELECT DISTINCT word, heb FROM Hits");
		}

		public DataTable GetSearches()
		{
			return new DataAdapter(DataAdapterType.Conf).DataTable("SELECT DISTINCT word FROM Hits");
		}

		/// <summary>
		/// Sets the word's hits to its current spelling: the dictionary's when it has one, else
		/// the automatic transliteration.
		/// </summary>
		public void UpdateHebInHit(string word)
		{
			// The dictionary spelling wins over the transliteration. UniToHeb then turns it into
			// the single-byte code that Hits.heb and SearchItem.heb hold.
			string uni = CtlDictionary.Lookup(word);
			if (uni == null)
				uni = Trans.EngToUni(word);
			new DataAdapter(DataAdapterType.Conf).ExecuteUpdate("UPDATE Hits SET heb = ? WHERE word = ?",
				Trans.UniToHeb(uni), word);
		}

		public void AddToDictionary(string eng, string heb)
		{
			new DataAdapter(DataAdapterType.Conf).ExecuteUpdate("INSERT INTO Dictionary (english, hebrew) VALUES (?, ?)",
				eng, heb);
		}

		public void DelFromDictionary(string eng)
		{
			new DataAdapter(DataAdapterType.Conf).ExecuteUpdate("DELETE FROM Dictionary WHERE english = ?", eng);
		}
	}
}
