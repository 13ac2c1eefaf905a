/*
 * These unit tests cover the pieces beneath the window: letter conversion, the search worker, the
 * rules for grouping hits into matches, matrix view geometry, stored settings and hits, the demo
 * limit, input checks in the settings and Bible controls, verse lookup and dictionary lookup. Most
 * tests build the object directly and check return values. RunSearch instead runs a search and
 * waits on an event until the search reports Done, gathering its hits and statuses from the
 * callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using CtlBCracker;
using Xunit;

namespace BCracker.Tests
{
	/// <summary>
	/// The rules, branches and error paths that the jobs rest on.
	/// </summary>
	public class RuleTests : TestBase
	{
		[Fact]
		public void TransConvertsEachWayFoldsFinalsAndKeepsUnknownChars()
		{
			Assert.Equal("אבק", Trans.EngToUni("ABC"));
			Assert.Equal("אי", Trans.EngToUni("10"));
			// Trans.HebToUni converts the stored form to Unicode Hebrew, and Trans.UniToHeb goes
			// the other way.
			Assert.Equal("את", Trans.HebToUni("àú"));
			// Final forms fold: ך and כ give the same stored character, as do ם and מ.
			Assert.Equal("ëëîî", Trans.UniToHeb("ךכםמ"));
			Assert.Equal("ABJ", Trans.UniToEng("אבג"));
			// A character with no mapping, such as the hyphen, passes through unchanged.
			Assert.Equal("א-ב", Trans.EngToUni("A-B"));
			Assert.Equal(new char[] { 'ת', 'ו' }, Trans.Translate(new char[] { 'ú', 'å' }));
		}

		static List<Hit> RunSearch(string uniHeb, int skipMax, List<SearchStatus> statuses)
		{
			// Conf is set before the Search is built, so this search uses the given maximum skip.
			new Conf().skipMax = skipMax;
			Search search = new Search();
			List<Hit> hits = new List<Hit>();
			ManualResetEvent done = new ManualResetEvent(false);
			search.searchEvent += delegate(SearchStatus status, Hit hit, Match match) {
				if (status == SearchStatus.Hit) hits.Add(hit);
				// Searching progress reports are left out so that the status list holds only
				// Start, Hit, NotFound and Done.
				if (status != SearchStatus.Searching) statuses.Add(status);
				if (status == SearchStatus.Done) done.Set();
			};
			Queue q = new Queue();
			q.Enqueue(new SearchItem("TORAH", uniHeb));
			search.Find(q);
			// Find returns before the search ends, so the test waits up to 20 s for Done and fails
			// if it never comes.
			Assert.True(done.WaitOne(20000));
			return hits;
		}

		[Fact]
		public void SearchFindsTheSequenceOnlyWithinTheMaximumSkip()
		{
			List<SearchStatus> statuses = new List<SearchStatus>();
			List<Hit> hits = RunSearch("תורה", 60, statuses);
			// The hit's stored Hebrew is in the single-byte form that Trans.HebToUni converts.
			Assert.Contains(hits, h => h.offset == 5 && h.skip == 50 && h.heb == "úåøä");

			// The statuses list is shared, so this second run appends to the first run's statuses.
			hits = RunSearch("תורה", 49, statuses);
			Assert.DoesNotContain(hits, h => h.offset == 5 && h.skip == 50);
			Assert.All(hits, h => Assert.True(Math.Abs(h.skip) <= 49));
		}

		[Fact]
		public void SearchReportsAWordThatIsNotThere()
		{
			List<SearchStatus> statuses = new List<SearchStatus>();
			Assert.Empty(RunSearch("ץץץץץץ", 1000, statuses));
			// A word that is not in the text gives exactly Start, NotFound, Done, with no Hit.
			Assert.Equal(new SearchStatus[] { SearchStatus.Start, SearchStatus.NotFound, SearchStatus.Done }, statuses.ToArray());
			statuses.Clear();
			Assert.Empty(RunSearch("xyzw", 1000, statuses));   // letters the matrix lacks: no pairs at all
			Assert.Equal(new SearchStatus[] { SearchStatus.Start, SearchStatus.NotFound, SearchStatus.Done }, statuses.ToArray());
		}

		[Fact]
		public void MatchesKeepsOnlyNearbyHitsOfOtherWordsWithCloseSkips()
		{
			Match m = new Match(new Hit("P", "p", 0, 50), 10);
			Hit h1 = new Hit("AAAA", "àààà", 1000, 50);      // middle letter at 1100: col 0, row 22
			// The letters at 1105, 1150, 1195 and 1240 fall in rows 22 to 24 of a 50-wide layout,
			// close to h1's middle row 22, and the skips 50 and 45 differ by 5.
			Assert.True(m.Matches(h1, new Hit("BBBB", "áááá", 1105, 45)));
			Assert.False(m.Matches(h1, new Hit("BBBB", "áááá", 1850, 45)));   // row 37
			Assert.False(m.Matches(h1, new Hit("BBBB", "áááá", 1000, 45)));   // same offset
			Assert.False(m.Matches(new Hit("A", "à", 10, 4), new Hit("B", "á", 20, -3)));
			Assert.False(m.Matches(h1, new Hit("AAAA", "àààà", 1105, 45)));   // same word
			Assert.False(m.Matches(h1, new Hit("BBBB", "áááá", 1105, 30)));   // skips 20 apart
			// the skipper's own middle letter (1200: row 24) sets the box, not the other word's
			Assert.True(m.Matches(new Hit("AB", "àá", 1650, 40), new Hit("CCCCCCCCC", "ááááááááá", 1000, 50)));

			Match group = new Match(new Hit("P", "p", 0, 10), 10);
			group.AddHit(new Hit("Q", "q", 5, -40));
			group.AddHit(new Hit("R", "r", 9, 40));
			// Q's -40 becomes the skipper, not R's 40 of equal size, which was added after it.
			Assert.Equal(-40, group.Skipper.skip);
		}

		[Fact]
		public void TableViewCentresTheOriginColumnAndWraps()
		{
			TableView tv = new TableView(120, 200);
			// Offset 120 sits in view column 50, so row 1, column 0 is 120 − 50 + 200 = 270.
			Assert.Equal(270, tv.AbsOffset(1, 0));
			Assert.Equal(50, tv.ViewCol(120));
			// Row 6097 of a 50-wide view runs past the end of the text and wraps round to offset
			// 45.
			Assert.Equal(45, new TableView(0, 50).AbsOffset(6097, 0));
		}

		[Fact]
		public void ConfSharesSettingsAndCountsHitsPerWord()
		{
			// A value set through one Conf is read back through another.
			new Conf().cols = 7;
			Assert.Equal(7, new Conf().cols);

			new Conf().AddHits(new List<Hit> { new Hit("AB", "àá", 1, 2), new Hit("AB", "àá", 3, 4), new Hit("CD", "÷ã", 5, 6) });
			DataTable t = new Conf().GetHitsPerWord();
			Assert.Equal(2, t.Rows.Count);
			// The per-word table has one row per word, and _count holds that word's number of
			// hits.
			Assert.Equal(2, (int)t.Select("_word = 'AB'")[0]["_count"]);
			// GetHits with a SearchItem returns only that word's hits.
			Assert.Equal(2, new Conf().GetHits(new SearchItem("AB", "")).Length);
			new Conf().RemoveHits("AB");
			Assert.Single(new Conf().GetHits());
			// An update against a table that does not exist throws instead of being ignored.
			Assert.ThrowsAny<Exception>(() => new DataAdapter(DataAdapterType.Conf).ExecuteUpdate("DELETE FROM NoTable WHERE word = ?", "AB"));
		}

		[Fact]
		public void RegistrationExpiresPastTheDemoAllowance()
		{
			Conf conf = new Conf();
			conf.searches = 30;
			// Thirty searches are still allowed, and the thirty-first makes registration expire.
			Assert.False(conf.RegistrationExpired());
			conf.searches++;
			Assert.True(conf.RegistrationExpired());
		}

		[Fact]
		public void UpdateHebInHitTakesTheDictionarySpellingElseTheAutomaticOne()
		{
			Conf conf = new Conf();
			conf.AddHits(new List<Hit> { new Hit("ABCD", "x", 1, 7) });
			conf.UpdateHebInHit("ABCD");
			// With no dictionary entry, the hit's Hebrew is rewritten from the English with the
			// automatic spelling, replacing "x".
			Assert.Equal("àá÷ã", conf.GetHits()[0].heb);
			conf.AddToDictionary("ABCD", "úåøä");
			conf.UpdateHebInHit("ABCD");
			Assert.Equal("úåøä", conf.GetHits()[0].heb);
		}

		[Fact]
		public void MaxSkipIsClampedAndFallsBackOnBadText()
		{
			CtlConfig ctl = new CtlConfig();
			TextBox box = (TextBox)Get(ctl, "txtMaxSkip");
			// Typing above 304805 clamps to 304805, a negative number gives 0, and text that is
			// not a number falls back to 1000.
			box.Text = "400000";
			Assert.Equal(304805, new Conf().skipMax);
			box.Text = "-5";
			Assert.Equal(0, new Conf().skipMax);
			box.Text = "abc";
			Assert.Equal(1000, new Conf().skipMax);
			box.Text = "";
			// An empty box stays empty and is not refilled with a number.
			Assert.Equal("", box.Text);   // cleared to type a new number
		}

		[Fact]
		public void BibleRetrievesTheNearestChapterAndVerseAndRefusesNonNumbers()
		{
			CtlBible bible = new CtlBible();
			((TextBox)Get(bible, "txtChapter")).Text = "60";
			((TextBox)Get(bible, "txtVerse")).Text = "99";
			Call(bible, "btnRetrieve_Click", null, EventArgs.Empty);
			string text = ((Control)Get(bible, "rtReader")).Text;
			// Chapter 60, verse 99 of the default first book (Genesis) comes back as the nearest
			// existing verse, 50:26, the last verse of Genesis.
			Assert.StartsWith("<b>50 : 26</b>", text);
			((ComboBox)Get(bible, "cbBooks")).SelectedIndex = -1;
			Call(bible, "btnRetrieve_Click", null, EventArgs.Empty);   // no book: nothing read

			((TextBox)Get(bible, "txtVerse")).Text = "x";
			CancelEventArgs e = new CancelEventArgs();
			Call(bible, "txtVerse_Validating", null, e);
			// A verse that is not a number cancels validation.
			Assert.True(e.Cancel);
		}

		[Fact]
		public void VerseFindsTheVerseOfAnOffsetAndTheNearestLowerVerse()
		{
			// Offset 27 still falls in Genesis 1:1, and offset 28 starts 1:2.
			Assert.Equal("Genesis 1:1", new Verse(27).ToString());
			Assert.Equal("Genesis 1:2", new Verse(28).ToString());
			// An offset past the end of the text gives no book.
			Assert.Null(new Verse(400000).book);

			Verse v = new Verse();
			v.book = "Genesis";
			v.chapter = 1;
			v.verse = 40;
			// Asking for Genesis 1:40, which does not exist, returns the nearest lower verse,
			// 1:31.
			Assert.StartsWith("<b>Genesis - 1 : 31</b>", v.getVerseString());
		}

		[Fact]
		public void LookupHandlesEmptyInputNoEntryAndQuotes()
		{
			// An empty key gives an empty string rather than null, and a missing key gives null.
			Assert.Equal("", CtlDictionary.Lookup(""));
			Assert.Null(CtlDictionary.Lookup("O'BRIEN"));
			// A key containing an apostrophe is stored and found again.
			new Conf().AddToDictionary("O'BRIEN", "àá");
			Assert.Equal("אב", CtlDictionary.Lookup("O'BRIEN"));
		}
	}
}
