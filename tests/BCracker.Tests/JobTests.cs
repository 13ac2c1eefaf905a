/*
 * These xUnit tests drive the real main window through its own event handlers, reading its
 * controls and private fields by name, and each test runs one job a user would do. xUnit creates a
 * new instance of the class for every test, so the constructor gives each test a fresh window with
 * the maximum skip set to 60. SearchFor, Press, SelectWords and Select feed input the way the user
 * would: typed text, virtual keyboard keys, list selections and navigation panes. Settings and
 * stored hits are set up and checked through separately created Conf objects, which share their
 * settings. Browsing puts a script named xdg-open on PATH so that addresses sent to the browser
 * can be read back.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CtlBCracker;
using TD.Eyefinder;
using Xunit;

namespace BCracker.Tests
{
	/// <summary>
	/// One test a job, driving the real main window through its own handlers and controls.
	/// </summary>
	public class JobTests : TestBase
	{
		/// <summary>
		/// The main window under test; tests reach its search control through ctlSearch.
		/// </summary>
		BCracker w;

		public JobTests()
		{
			// Set before the window is built so that searches run with a maximum skip of 60. That
			// is just wide enough for the TORA hit at offset 5 with skip 50 that several tests
			// pick out; RuleTests shows that a limit of 49 loses it.
			new Conf().skipMax = 60;
			w = new BCracker();
		}

		/// <summary>
		/// Field reads a member of the window by name, and Ctl reads a member of its search
		/// control, cast to the type the caller expects.
		/// </summary>
		T Field<T>(string name) { return (T)Get(w, name); }
		T Ctl<T>(string name) { return (T)Get(w.ctlSearch, name); }
		string Status { get { return Field<StatusBar>("statusBar").Text; } }
		NavigationBar Nav { get { return Field<NavigationBar>("navBar"); } }

		void Select(string pane)
		{
			// Setting the pane that is already selected does nothing and raises no
			// SelectedPaneChanged. That is why VerseOfTheDayFollowsTheBirthday selects navSearch
			// before it selects navVerseOfDay a second time.
			Nav.SelectedPane = Field<NavigationPane>(pane);
		}

		/// <summary>
		/// Types the English label, keys the Hebrew on the virtual keyboard when given, and searches.
		/// </summary>
		int SearchFor(string eng, string keyed = null)
		{
			Field<TextBox>("txtSearch").Text = eng;
			// The keys are pressed in reverse order because each key press puts its letter at the
			// front of the label. KeyboardKeysTheHebrewLabelAndNeedsAnEnglishLabel presses ה, ר,
			// ו, ת and gets תורה, so reversing "תורה" leaves the label spelled as given.
			if (keyed != null)
				foreach (char c in keyed.Reverse())
					Press(c);
			// Callers compare the returned value with 1 where the search is expected to refuse
			// with a message.
			return Dismissing(() => Call(w, "btnSearch_Click", null, EventArgs.Empty));
		}

		void Press(char c)
		{
			// Finds the first keyboard button whose text is the character and raises its click;
			// First throws if no key has that label.
			Call(Field<Keyboard>("keyboard").Controls.Cast<Button>().First(b => b.Text == c.ToString()), "OnClick", EventArgs.Empty);
		}

		ListView Matcher { get { return Field<ListView>("lstMatcher"); } }

		void SelectWords(params string[] words)
		{
			// Every item is set, so words left out are deselected; calling with no words clears
			// the selection, as the automatch refusal check needs.
			foreach (ListViewItem i in Matcher.Items)
				i.Selected = words.Contains(i.Text);
		}

		[Fact]
		public void StartShowsTheWindowPanesAndMatrix()
		{
			Assert.True(w.Visible);
			// The eight panes are the bar's child controls, one per navigation page.
			Assert.Equal(8, Nav.Controls.Count);
			Assert.Equal("navSearch", Nav.SelectedPane.Name);
			DataTable dt = (DataTable)w.ctlSearch.gridHebrew.DataSource;
			Assert.Equal(50, dt.Columns.Count);
			Assert.Equal("ב", dt.Rows[0][0]);
			Assert.Equal("ת", dt.Rows[0][5]);
		}

		[Fact]
		public void TypingFiltersTheWordAndShowsItsHebrew()
		{
			TextBox txt = Field<TextBox>("txtSearch");
			// The hyphen and the space are dropped, but the digit stays. The 1 becomes the final
			// א, because Trans.EngToUni maps 1 to א.
			txt.Text = "TO-RA 1";
			Assert.Equal("TORA1", txt.Text);
			Assert.Equal("טוראא", Field<Label>("lHebrew").Text);
			// A dictionary entry replaces the automatic spelling. It is added in the stored form
			// that Trans.HebToUni converts, and the label shows the Unicode result.
			new Conf().AddToDictionary("MOSES", "îùä");
			txt.Text = "MOSES";
			Assert.Equal("משה", Field<Label>("lHebrew").Text);
		}

		[Fact]
		public void KeyboardKeysTheHebrewLabelAndNeedsAnEnglishLabel()
		{
			// Keying Hebrew with no English label typed is refused and explained in the status
			// bar.
			Assert.Equal(1, Dismissing(() => Press('א')));
			Assert.StartsWith("Label for the hebrew word", Status);

			Field<TextBox>("txtSearch").Text = "TORA";
			foreach (char c in "הרות")
				Press(c);
			Assert.Equal("תורה", Field<Label>("lHebrew").Text);
			Press('<');
			Assert.Equal("ורה", Field<Label>("lHebrew").Text);
		}

		[Fact]
		public void SearchListsAndStoresHitsAndKeepsAHandKeyedSpelling()
		{
			SearchFor("TORA", "תורה");
			ListView hits = Ctl<ListView>("lstHits");
			// Each list item carries its Hit in Tag. The hit count must equal the hits stored in
			// Conf, and the matcher row for the word shows that same count.
			Assert.Contains(hits.Items.Cast<ListViewItem>(), i => ((Hit)i.Tag).offset == 5 && ((Hit)i.Tag).skip == 50);
			Assert.Equal(hits.Items.Count, new Conf().GetHits().Length);
			Assert.Equal("TORA", Matcher.Items[0].Text);
			Assert.Equal(hits.Items.Count.ToString(), Matcher.Items[0].SubItems[1].Text);
			// A spelling keyed by hand is saved to the dictionary for the English label.
			Assert.Equal("תורה", CtlDictionary.Lookup("TORA"));

			// GOD, also three letters in English, passes in SearchTwoWords, where it has a
			// five-letter dictionary spelling.
			SearchFor("ABC");
			Assert.StartsWith("The word ABC is too short", Status);
		}

		[Fact]
		public void ViewingAHitLaysTheMatrixAtItsSkipAndHighlightsIt()
		{
			// The English label has five letters, but the keyed spelling תורה has four, so the hit
			// spans four letters.
			SearchFor("TORAH", "תורה");
			ListView hits = Ctl<ListView>("lstHits");
			hits.Items.Cast<ListViewItem>().First(i => ((Hit)i.Tag).offset == 5 && ((Hit)i.Tag).skip == 50).Selected = true;
			// Viewing a hit lays the matrix out at the hit's skip.
			Call(w.ctlSearch, "lstHits_Click", null, EventArgs.Empty);

			DataGrid grid = w.ctlSearch.gridHebrew;
			DataTable dt = (DataTable)grid.DataSource;
			Assert.Equal(50, dt.Columns.Count);
			// With rows 50 wide, the letters at offsets 5, 55, 105 and 155 fall in rows 0 to 3,
			// all in column 5, so reading down that column spells the word.
			Assert.Equal("תורה", string.Concat(Enumerable.Range(0, 4).Select(r => dt.Rows[r][5])));
			// Cell (2, 5) is the hit's third letter, and cell (2, 6) beside it is not part of the
			// hit.
			Assert.Equal(Color.Blue.ToArgb(), CellColour(grid, 2, 5).ToArgb());
			Assert.Equal(Color.Gainsboro.ToArgb(), CellColour(grid, 2, 6).ToArgb());
			// The left legend's first entry names the hit's English label.
			Assert.Equal("TORAH", w.ctlSearch.pnlLegendLeft.Controls[0].Text);
			Assert.Contains("<b>Genesis - 1 : 1</b> In the beginning", w.ctlSearch.rtReader.Text);
			Assert.Contains("<b>Genesis - 1 : 5</b>", w.ctlSearch.rtReader.Text);
			Assert.DoesNotContain("<b>Genesis - 1 : 6</b>", w.ctlSearch.rtReader.Text);   // past the 4 letters
		}

		/// <summary>
		/// Paints one cell through its grid column and reads the colour at its corner.
		/// </summary>
		static Color CellColour(DataGrid grid, int row, int col)
		{
			// Gives the cell a 20 by 20 area and reads pixel (1, 1) near its corner.
			Bitmap bmp = new Bitmap(20, 20);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				object column = grid.TableStyles[0].GridColumnStyles[col];
				CurrencyManager cm = (CurrencyManager)grid.BindingContext[grid.DataSource];
				// Paint is called by name with the column style's arguments: graphics, bounds,
				// currency manager, row number, back and fore brushes, and false for
				// left-to-right.
				Call(column, "Paint", g, new Rectangle(0, 0, 20, 20), cm, row, Brushes.White, Brushes.Black, false);
			}
			return bmp.GetPixel(1, 1);
		}

		void SearchTwoWords()
		{
			// A match width of 2 and a dictionary spelling for GOD give two searched words whose
			// hits can be matched.
			new Conf().matchWidth = 2;
			new Conf().AddToDictionary("GOD", "àìäéí");
			SearchFor("TORA", "תורה");
			SearchFor("GOD");
		}

		[Fact]
		public void MatchAndAutoMatchListMatchesAndRefuseTooFewWords()
		{
			SearchTwoWords();
			ListView matches = Ctl<ListView>("lstMatches");
			SelectWords("TORA");
			// Matching needs at least two selected words, and automatch needs at least one.
			Assert.Equal(1, Dismissing(() => Call(w, "btnMatch_Click", null, EventArgs.Empty)));
			Assert.Equal("Must select at least 2 words to match", Status);
			SelectWords();
			Assert.Equal(1, Dismissing(() => Call(w, "btnAutomatch_Click", null, EventArgs.Empty)));
			Assert.Equal("No words selected to match.", Status);

			SelectWords("TORA", "GOD");
			Dismissing(() => Call(w, "btnMatch_Click", null, EventArgs.Empty));
			// DoEvents runs the window messages already queued, so updates to the lists are
			// applied before they are counted.
			Application.DoEvents();
			int matched = matches.Items.Count;
			Assert.True(matched > 0);
			// Each match lists its words separated by " / ".
			Assert.All(matches.Items.Cast<ListViewItem>(), i => Assert.Contains(" / ", i.Text));

			SelectWords("GOD");
			Dismissing(() => Call(w, "btnAutomatch_Click", null, EventArgs.Empty));
			Application.DoEvents();
			// Automatch from GOD alone adds matches to the list beyond those the manual match
			// left.
			Assert.True(matches.Items.Count > matched);
		}

		[Fact]
		public void ViewingAMatchHighlightsEveryHitAndCopyPutsMatchesOnTheClipboard()
		{
			SearchTwoWords();
			SelectWords("TORA", "GOD");
			Dismissing(() => Call(w, "btnMatch_Click", null, EventArgs.Empty));
			Application.DoEvents();
			ListView matches = Ctl<ListView>("lstMatches");
			matches.Items[0].Selected = true;
			// Viewing a match sets the matrix width to the absolute skip of the match's skipper
			// hit.
			Call(w.ctlSearch, "lstMatches_DoubleClick", null, EventArgs.Empty);

			Match match = (Match)matches.Items[0].Tag;
			Assert.Equal(Math.Abs(match.Skipper.skip), ((DataTable)w.ctlSearch.gridHebrew.DataSource).Columns.Count);
			// Every hit of the match gets one legend entry, on either the left or the right panel,
			// and every Hebrew letter of each hit gets one highlighted cell.
			Assert.Equal(match.hits.Count, w.ctlSearch.pnlLegendLeft.Controls.Count + w.ctlSearch.pnlLegendRight.Controls.Count);
			Assert.Equal(match.hits.Cast<Hit>().Sum(h => h.heb.Length), Ctl<ArrayList>("cellList").Count);
			Assert.Equal(match.getHTMLData(), w.ctlSearch.printHitData);

			Call(w.ctlSearch, "btnMatchesCopy_Click", null, EventArgs.Empty);
			// The clipboard text starts with the first match's text followed by a newline.
			Assert.StartsWith(match.ToString() + "\n", Clipboard.GetText());
		}

		[Fact]
		public void ClearEmptiesTheListsAndRemoveDropsAWordsHits()
		{
			SearchFor("TORA", "תורה");
			// Each list has its own clear button; clearing hits, searches and matches leaves the
			// matcher's words alone.
			Call(w.ctlSearch, "btnClearHits_Click", null, EventArgs.Empty);
			Call(w.ctlSearch, "btnClearSearches_Click", null, EventArgs.Empty);
			Call(w.ctlSearch, "btnClearMatches_Click", null, EventArgs.Empty);
			Assert.Empty(Ctl<ListView>("lstHits").Items);
			Assert.Empty(Ctl<ListBox>("lstSearches").Items);
			Assert.Empty(Ctl<ListView>("lstMatches").Items);

			SelectWords("TORA");
			// Removing a word drops its matcher row and also all its hits stored in Conf.
			w.miRemove_Click(null, EventArgs.Empty);
			Assert.Empty(Matcher.Items);
			Assert.Empty(new Conf().GetHits());
		}

		[Fact]
		public void WizardSearchesAndMatchesItsWordsAndRefusesShortOrNoWords()
		{
			new Conf().matchWidth = 2;
			new Conf().AddToDictionary("TORA", "úåøä");
			new Conf().AddToDictionary("GOD", "àìäéí");
			SearchWizard1 wizard = new SearchWizard1(w);
			TextBox words = (TextBox)Get(wizard, "txtWords");
			// One word that is too short refuses the whole list, even though god alone would pass,
			// and empty text is refused too.
			words.Text = "ab\r\ngod";
			Assert.Equal(1, Dismissing(() => Call(wizard, "btnFinish_Click", null, EventArgs.Empty)));
			Assert.StartsWith("The word AB is too short", Status);
			words.Text = "";
			Assert.Equal(1, Dismissing(() => Call(wizard, "btnFinish_Click", null, EventArgs.Empty)));

			// The blank line is skipped, and the words come back in capitals, with GOD listed
			// before TORA, the reverse of the typed order.
			words.Text = "tora\r\n\r\ngod";
			Dismissing(() => Call(wizard, "btnFinish_Click", null, EventArgs.Empty));
			Application.DoEvents();
			Assert.Equal(2, Ctl<ListBox>("lstSearches").Items.Count);
			Assert.Equal(new string[] { "GOD", "TORA" }, Matcher.Items.Cast<ListViewItem>().Select(i => i.Text));
			Assert.NotEmpty(Ctl<ListView>("lstMatches").Items);
		}

		[Fact]
		public void PrintDrawsTheViewedHitAndRefusesWithNothingViewed()
		{
			SearchPrint none = new SearchPrint(w);
			// Printing before any hit has been viewed is refused.
			Assert.Equal(1, Dismissing(() => Call(none, "btnPrint_Click", null, EventArgs.Empty)));
			Assert.StartsWith("Nothing to print", Status);

			SearchFor("TORA", "תורה");
			Ctl<ListView>("lstHits").Items[0].Selected = true;
			Call(w.ctlSearch, "lstHits_Click", null, EventArgs.Empty);
			SearchPrint sp = new SearchPrint(w);
			// A page of 850 by 1100 units, which is 8.5 by 11 inches at the hundredths of an inch
			// that printing uses, with margins of 100 on each side.
			Bitmap page = new Bitmap(850, 1100);
			using (Graphics g = Graphics.FromImage(page))
			{
				g.Clear(Color.White);
				Call(sp, "printDocument_PrintPage", null, new System.Drawing.Printing.PrintPageEventArgs(g,
					new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), new System.Drawing.Printing.PageSettings()));
			}
			// the highlighted letters are blue, the others on Gainsboro, which only the matrix has
			int[] colours = Enumerable.Range(0, 850 * 1100).Select(i => page.GetPixel(i % 850, i / 850).ToArgb()).ToArray();
			Assert.Contains(Color.Blue.ToArgb(), colours);
			Assert.Contains(Color.Gainsboro.ToArgb(), colours);
		}

		[Fact]
		public void VerseOfTheDayFollowsTheBirthday()
		{
			// With the birthday set to today the verse is Matthew 1:1, and a birthday one day
			// earlier moves it on one verse.
			new Conf().bdayDate = DateTime.Today;
			Select("navVerseOfDay");
			VerseOfDay vod = Field<NavigationPane>("navVerseOfDay").Controls.OfType<VerseOfDay>().Single();
			Assert.StartsWith("<b>Matthew - 1 : 1</b>", ((Control)Get(vod, "rtVerse")).Text);

			Select("navSearch");
			new Conf().bdayDate = DateTime.Today.AddDays(-1);
			Select("navVerseOfDay");
			// Fetched again after reselecting the pane, and Single requires the pane to hold
			// exactly one VerseOfDay.
			vod = Field<NavigationPane>("navVerseOfDay").Controls.OfType<VerseOfDay>().Single();
			Assert.StartsWith("<b>Matthew - 1 : 2</b>", ((Control)Get(vod, "rtVerse")).Text);
		}

		[Fact]
		public void BibleReaderSwitchesTestamentAndShowsABook()
		{
			Select("navBible");
			CtlBible bible = Field<CtlBible>("ctlBible");
			// The Bible reader is placed in the body panel, not inside its navigation pane.
			Assert.Contains(bible, Field<Panel>("pnlBody").Controls.Cast<Control>());
			ComboBox books = (ComboBox)Get(bible, "cbBooks");
			Assert.Equal("Genesis", books.Items[0]);
			// Choosing the New Testament refills the book list, starting at Matthew.
			Field<RadioButton>("rbNew").Checked = true;
			Assert.Equal("Matthew", books.Items[0]);
			books.SelectedItem = "Jude";
			Assert.StartsWith("<b>1 : 1 </b>Jude, the servant of Jesus Christ", ((Control)Get(bible, "rtReader")).Text);
			// The search control's listener also switches its reader to the New Testament,
			// starting at Matthew 1:1.
			w.ctlSearch.VerseListener("new");
			Assert.StartsWith("<b>1 : 1 </b>The book of the generation", w.ctlSearch.rtReader.Text);
		}

		[Fact]
		public void DictionaryListsAndDeletesEntries()
		{
			new Conf().AddToDictionary("TORA", "úåøä");
			new Conf().AddToDictionary("GOD", "àìäéí");
			Select("navDictionary");
			CtlDictionary dict = Field<NavigationPane>("navDictionary").Controls.OfType<CtlDictionary>().Single();
			ListView list = (ListView)Get(dict, "lstDict");
			// The entries appear in the order GOD, TORA, and the second column shows the spelling
			// converted to Unicode.
			Assert.Equal(new string[] { "GOD", "TORA" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
			Assert.Equal("תורה", list.Items[1].SubItems[1].Text);
			list.Items[1].Selected = true;
			Call(dict, "miDelete_Click", null, EventArgs.Empty);
			Assert.Single(list.Items);
			// Deleting an entry removes it from the list and from the stored dictionary, so Lookup
			// gives null.
			Assert.Null(CtlDictionary.Lookup("TORA"));
		}

		[Fact]
		public void SettingsAreUsedByTheNextSearchAndMatch()
		{
			Select("navConfig");
			CtlConfig config = Field<CtlConfig>("ctlConfig");
			// Unlike the Bible reader, the settings control stays inside its navigation pane.
			Assert.Contains(config, Field<NavigationPane>("navConfig").Controls.Cast<Control>());
			((TextBox)Get(config, "txtMaxSkip")).Text = "49";
			new Conf().AddToDictionary("GOD", "àìäéí");
			SearchFor("TORA", "תורה");
			SearchFor("GOD");
			// The maximum skip typed into the box applies to later searches, so no hit has a skip
			// beyond 49.
			Assert.All(new Conf().GetHits(), h => Assert.True(Math.Abs(h.skip) <= 49));

			TrackBar width = (TrackBar)Get(config, "trackBarMatchWidth");
			int[] matched = new int[2];
			for (int i = 0; i < 2; i++)
			{
				width.Value = i == 0 ? 1 : 20;
				// Setting Value from code raises ValueChanged but not Scroll, so the Scroll
				// handler is called directly to store the width.
				Call(config, "trackBarMatchWidth_Scroll", width, EventArgs.Empty);
				// The matches are cleared first so that each count covers only one width.
				Call(w.ctlSearch, "btnClearMatches_Click", null, EventArgs.Empty);
				SelectWords("TORA", "GOD");
				Dismissing(() => Call(w, "btnMatch_Click", null, EventArgs.Empty));
				Application.DoEvents();
				matched[i] = Ctl<ListView>("lstMatches").Items.Count;
			}
			// The wider match width, 20 against 1, finds more matches.
			Assert.True(matched[1] > matched[0]);
		}

		string FakeBrowser()
		{
			string bin = Path.Combine(dir, "bin");
			Directory.CreateDirectory(bin);
			// The script appends its arguments as one line to the file "opened" in the test
			// folder.
			File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$@\" >> " + Path.Combine(dir, "opened") + "\n");
			// chmod makes the script executable; waiting for it to finish ensures this is done
			// before anything launches the script.
			System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
			return bin;
		}

		/// <summary>
		/// Runs the action with a browser on PATH that notes each address; returns the addresses.
		/// </summary>
		string[] Browsing(int expected, Action action)
		{
			string path = Environment.GetEnvironmentVariable("PATH");
			// Putting the script's folder first on PATH makes xdg-open resolve to the script.
			Environment.SetEnvironmentVariable("PATH", FakeBrowser() + ":" + path);
			try
			{
				action();
				string opened = Path.Combine(dir, "opened");
				// Polls every 50 ms, up to 100 times (about 5 s), until the expected number of
				// lines exists. ReadAllLines then throws if the file was never written.
				for (int i = 0; i < 100 && (!File.Exists(opened) || File.ReadAllLines(opened).Length < expected); i++)
					System.Threading.Thread.Sleep(50);
				return File.ReadAllLines(opened);
			}
			finally
			{
				// PATH is restored even if the action or the read throws.
				Environment.SetEnvironmentVariable("PATH", path);
			}
		}

		[Fact]
		public void PurchaseHandsTheStoreAddressToTheBrowser()
		{
			Assert.StartsWith("http://", Browsing(1, () => w.Purchase()).Single());
		}

		[Fact]
		public void PastTheDemoLimitSearchMatchBibleAndVerseOfTheDayRefuseAndOpenPurchase()
		{
			// The search count is set at the demo allowance, so each of the four refused actions
			// below opens the store, giving four addresses.
			new Conf().searches = 30;
			string[] opened = Browsing(4, () => {
				Assert.Equal(1, SearchFor("TORAH"));
				Assert.Equal(1, Dismissing(() => Call(w, "btnMatch_Click", null, EventArgs.Empty)));
				Assert.Equal(1, Dismissing(() => Select("navBible")));
				Field<RadioButton>("rbNew").Checked = true;
				Assert.Equal(1, Dismissing(() => Select("navVerseOfDay")));
			});
			Assert.Equal(4, opened.Length);
			// The refused actions leave no hits, no Bible reader in the body, and an empty verse
			// pane.
			Assert.Empty(Ctl<ListView>("lstHits").Items);
			Assert.DoesNotContain(Field<CtlBible>("ctlBible"), Field<Panel>("pnlBody").Controls.Cast<Control>());
			Assert.Empty(Field<NavigationPane>("navVerseOfDay").Controls);
		}

		[Fact]
		public void AboutShowsTheVersionAndExitClosesTheWindow()
		{
			Assert.Equal(1, Dismissing(() => Call(w, "miAbout_Click", null, EventArgs.Empty), "frmAbout"));
			Assert.Contains("Bible Code Oracle", closedText);
			Assert.Contains(typeof(BCracker).Assembly.GetName().Version.ToString(), closedText);

			Call(w, "miExit_Click", null, EventArgs.Empty);
			// Exit hides the window.
			Assert.False(w.Visible);
		}
	}
}
