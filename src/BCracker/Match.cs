/*
 * Finds groups of hits that lie close together when the text is laid out in rows as wide as the
 * larger skip, and reports them through status callbacks. A Match built from a WaitModal is the
 * worker: match or automatch stores the pivot words and starts one background thread. That thread
 * gathers hits from Conf, builds a fresh Match for each pivot hit, and keeps each candidate that
 * fits with every hit already in that group. Each group is a queue whose first element is its
 * pivot. TransHash is a character table that maps digits and Latin letters to Hebrew letters, and
 * maps Latin-1 characters to and from Hebrew letters.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Threading;
using System.Runtime.CompilerServices;



namespace BCracker
{
    /// <summary>
    /// Keys and values are boxed chars, so a lookup must use a char key; a one-letter string will
    /// not find an entry. In the Hebrew-to-Latin-1 half each final letter form maps to the same
    /// character as its ordinary form, so ך maps to ë, and ë maps back to כ.
    /// </summary>
    public class TransHash : System.Collections.Hashtable
    {
        public TransHash()
        {
            this['0'] = 'י';
            this['1'] = 'א';
            this['2'] = 'ב';
            this['3'] = 'ג';
            this['4'] = 'ד';
            this['5'] = 'ה';
            this['6'] = 'ו';
            this['7'] = 'ז';
            this['8'] = 'ח';
            this['9'] = 'ט';

            this['A'] = 'א';
            this['B'] = 'ב';
            this['C'] = 'ק';
            this['D'] = 'ד';
            this['E'] = 'י';
            this['F'] = 'פ';
            this['G'] = 'ג';
            this['H'] = 'ח';
            this['I'] = 'י';
            this['J'] = 'ג';
            this['K'] = 'כ';
            this['L'] = 'ל';
            this['M'] = 'מ';
            this['N'] = 'נ';
            this['O'] = 'ו';
            this['P'] = 'פ';
            this['Q'] = 'ק';
            this['R'] = 'ר';
            this['S'] = 'ס';
            this['T'] = 'ט';
            this['U'] = 'ו';
            this['V'] = 'ו';
            this['W'] = 'ו';
            this['X'] = 'צ';
            this['Y'] = 'י';
            this['Z'] = 'ז';
            this[' '] = 'ע'; // iso space
            this['à'] = 'א';
            this['á'] = 'ב';
            this['â'] = 'ג';
            this['ã'] = 'ד';
            this['ä'] = 'ה';
            this['å'] = 'ו';
            this['æ'] = 'ז';
            this['ç'] = 'ח';
            this['è'] = 'ט';
            this['é'] = 'י';
            this['ê'] = 'ך';
            this['ë'] = 'כ';
            this['ì'] = 'ל';
            this['í'] = 'ם';
            this['î'] = 'מ';
            this['ï'] = 'ן';
            this['ð'] = 'נ';
            this['ñ'] = 'ס';
            this['ò'] = 'ע';
            this['ó'] = 'ף';
            this['ô'] = 'פ';
            this['õ'] = 'ץ';
            this['ö'] = 'צ';
            this['÷'] = 'ק';
            this['ø'] = 'ר';
            this['ù'] = 'ש';
            this['ú'] = 'ת';
            this['א'] = 'à';
            this['ב'] = 'á';
            this['ג'] = 'â';
            this['ד'] = 'ã';
            this['ה'] = 'ä';
            this['ו'] = 'å';
            this['ז'] = 'æ';
            this['ח'] = 'ç';
            this['ט'] = 'è';
            this['י'] = 'é';
            this['ך'] = 'ë';
            this['כ'] = 'ë';
            this['ל'] = 'ì';
            this['ם'] = 'î';
            this['מ'] = 'î';
            this['ן'] = 'ð';
            this['נ'] = 'ð';
            this['ס'] = 'ñ';
            this['ע'] = 'ò';
            this['ף'] = 'ô';
            this['פ'] = 'ô';
            this['ץ'] = 'ö';
            this['צ'] = 'ö';
            this['ק'] = '÷';
            this['ר'] = 'ø';
            this['ש'] = 'ù';
            this['ת'] = 'ú';
        }
    }

    public class Match
    {
        /// <summary>
        /// Hits of this group in insertion order; the first element is the pivot that Pivot and
        /// Matches rely on.
        /// </summary>
        public Queue hits;
        private Conf conf;
        /// <summary>
        /// Status callbacks; only the WaitModal constructor fills this, so a group built from a
        /// pivot has none.
        /// </summary>
        private SearchDelegate handlers;

        public event SearchDelegate searchEvent
        {
            // Add and remove lock on this instance, so handlers can be registered from another
            // thread while the worker runs.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { handlers += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { handlers -= value; }
        }
        /// <summary>
        /// Worker thread; the field stays set after the run ends, and only Kill clears it.
        /// </summary>
        private Thread thread;
        private SearchItem[] pivotWords;
        private WaitModal parent;
        /// <summary>
        /// Half-size of the window around the skipper's middle letter; it is set by the pivot
        /// constructor or from conf.matchWidth when a run starts.
        /// </summary>
        private int width;
        private bool bAutomatch;

        /// <summary>
        /// Registers both the dialog's handler and its search control's handler, so every status
        /// event reaches both.
        /// </summary>
        public Match(WaitModal parent)
        {
            this.parent = parent;
            this.handlers += new SearchDelegate(parent.searchHandler);
            this.handlers += new SearchDelegate(parent.parent.ctlSearch.searchHandler);
            Init();
        }

        /// <summary>
        /// The group starts holding only the pivot, so IsMatched stays false until another hit is
        /// added.
        /// </summary>
        public Match(Hit pivot, int width)
        {
            this.width = width;
            Init();
            hits.Enqueue(pivot);
        }

        private void Init()
        {
            hits = new Queue();
            conf = new Conf();
        }

        public void AddHit(Hit hit)
        {
            hits.Enqueue(hit);
        }

        public bool IsMatched()
        {
            return hits.Count > 1;
        }

        public Hit Skipper
        {
            //from all hits return the one that ocurred across furthest distance
            get
            {
                // Starts from the pivot and scans the whole queue, pivot included; when absolute
                // skips are equal the earlier hit is kept.
                Hit skipper = Pivot;
                foreach (Hit hit in hits)
                {
                    if (Math.Abs(hit.skip) > Math.Abs(skipper.skip))
                        skipper = hit;
                }
                return skipper;
            }
        }

        public Hit Pivot
        {
            // Copies the queue to an array on every call; on an empty queue the index throws.
            get { return (Hit)hits.ToArray()[0]; }
        }

        public static bool Near(int a, int b, int delta)
        {
            // Only magnitudes are compared: Near(-12, 5, 10) gives |5 - 12| = 7 and returns true.
            if (Math.Abs(Math.Abs(b) - Math.Abs(a)) <= delta)
                return true;
            return false;
        }

        public bool Matches(Hit h1, Hit h2)
        {
            int skip1 = Math.Abs(h1.skip);
            int skip2 = Math.Abs(h2.skip);

            //eliminate identical hits
            if (h1.offset == h2.offset)
                return false;

            //eliminate hits whose skips are both too small
            if (skip1 < 5 && skip2 < 5)
                return false;

            //eliminate hits of the same word
            if (h1.word == h2.word)
                return false;

            // When the absolute skips are equal, h2 becomes the skipper.
            Hit skipper = skip1 > skip2 ? h1 : h2;						// hit with largest skip
            // The filter below lets through any matcher whose absolute skip is 10 or less,
            // whatever the skipper's skip; with a skipper of 50, a matcher of 30 differs by 20 and
            // is rejected, while one of 8 passes.
            Hit matcher = ReferenceEquals(skipper, h1) ? h2 : h1;		// hit with smallest skip

            //eliminate hits whose skips differ too much
            if (!Near(skipper.skip, matcher.skip, 10) && Math.Abs(matcher.skip) > 10) return false;

            // After the earlier check at least one absolute skip is 5 or more, and the skipper
            // holds the larger one, so skip is at least 5 and the division below is never by zero.
            int skip = Math.Abs(skipper.skip);

            //fix both skipper and matcher so their start point is common and
            //their skip is increased to the skip of the skipper
            h1.UpdateCoordinates(skip);
            // Both hits are updated in place here, even when the window test below then returns
            // false.
            h2.UpdateCoordinates(skip);

            // Position of the skipper's middle letter, split into column and row for rows of
            // length skip; offset 100, five letters and skip 20 give 100 + 2*20 = 140, which is
            // column 0, row 7.
            int halfWord = skipper.offset + ((skipper.heb.Length / 2) * Math.Abs(skipper.skip));
            int col1 = halfWord % skip;
            int row1 = halfWord / skip;

            // Only the lower edges are clamped at 0; the window can reach past the last column of
            // a row.
            int x1 = Math.Max(col1 - width, 0);
            int x2 = (col1 + width);
            int y1 = Math.Max(row1 - width, 0);
            int y2 = (row1 + width);
            // The matcher's column and row are read after UpdateCoordinates has run on it.
            int col2 = matcher.col;
            int row2 = matcher.row;

            if (x1 <= col2 && col2 <= x2 && y1 <= row2 && row2 <= y2)
                return true;
            return false;
        }

        public bool Matches(Hit tester)
        {
            // The tester is checked against the pivot and then against every queued hit, the pivot
            // again included, so a group only grows by hits that pass against every current
            // member. The pivot itself is refused by the equal-offset rule.
            if (!Matches(tester, Pivot)) return false;
            foreach (Hit hit in hits)
                if (!Matches(hit, tester)) return false;
            return true;
        }

        public void automatch(SearchItem[] pivots)
        {
            // Only records the mode and pivots; a later call before Kill changes these fields but
            // starts no new thread.
            this.bAutomatch = true;
            this.pivotWords = pivots;
            this.startThread();
        }

        public void match(SearchItem[] pivots)
        {
            this.bAutomatch = false;
            this.pivotWords = pivots;
            this.startThread();
        }

        /// <summary>
        /// Entry point of the worker thread; it picks the run by the mode stored last.
        /// </summary>
        public void start()
        {
            if (this.bAutomatch)
                this.startAutomatch();
            else
                this.startMatch();
        }

        public void startMatch()
        {
            this.width = conf.matchWidth;
            // The candidates are the hits of all pivot words together, so these groups only join
            // pivot words with each other.
            ArrayList candidates = new ArrayList();
            Hit[] wordHits;
            int g;
            foreach (SearchItem si in this.pivotWords)
            {
                wordHits = conf.GetHits(si);
                for (g = 0; g < wordHits.Length; g++)
                    candidates.Add(wordHits[g]);
            }

            Hit[] hits = (Hit[])candidates.ToArray(typeof(Hit));
            int tot = hits.Length;

            Hit[] pivotHits;
            int i;
            Match match;
            int j;
            foreach (SearchItem si in this.pivotWords)
            {
                // GetHits is called again for each word, and each of that word's hits becomes the
                // pivot of a new group tested against all candidates.
                pivotHits = conf.GetHits(si);
                for (i=0; i<pivotHits.Length; i++)
                {
                    handlers(SearchStatus.MatchSearching, pivotHits[i], null);
                    match = new Match(pivotHits[i], this.width);
                    for (j = 0; j < tot; j++)
                    {
                        if (match.Matches(hits[j]))
                        {
                            match.AddHit(hits[j]);
                        }
                    }
                    // A group is reported only when at least one candidate has joined its pivot.
                    if (match.IsMatched())
                        this.handlers(SearchStatus.Match, null, match);
                }
            }
            // Sent once after all pivot words, on the worker thread like the other events.
            this.handlers(SearchStatus.MatchDone, null, null);
        }

        public void startAutomatch()
        {
            this.width = conf.matchWidth;
            Hit[] pivotHits;
            int i;
            Hit[] hits;
            int j;
            Match match;
            bool found;
            foreach (SearchItem si in this.pivotWords)
            {
                pivotHits = conf.GetHits(si);
                // Here the candidates are all hits from conf, fetched again for each pivot word.
                hits = conf.GetHits();
                found = false;
                for (i = 0; i < pivotHits.Length; i++)
                {
                    handlers(SearchStatus.MatchSearching, pivotHits[i], null);
                    match = new Match(pivotHits[i], this.width);
                    for (j = 0; j < hits.Length; j++)
                    {
                        if (match.Matches(hits[j]))
                        {
                            match.AddHit(hits[j]);
                            // found becomes true exactly when some group of this word will be
                            // reported as a Match.
                            found = true;
                        }
                    }
                    if (match.IsMatched())
                        this.handlers(SearchStatus.Match, null, match);
                }
                if (!found)
                    this.handlers(SearchStatus.MatchNotFound, new Hit(si.eng, "", 0, 0), null);
            }
            this.handlers(SearchStatus.MatchDone, null, null);
        }

        public void startThread()
        {
            // A second call while a thread is still recorded does nothing.
            if (this.thread == null)
            {
                this.thread = new Thread(new ThreadStart(start));
                this.thread.Name = "match";
                this.thread.Start();
            }
        }

        public void Kill()
        {
            if (this.thread != null && this.thread.IsAlive)
            {
                this.thread.Abort();
            }
            // Cleared even when the thread had already ended, so startThread can begin a new run.
            this.thread = null;
        }

        public ListViewItem GetListViewItem()
        {
            int i = 0;
            StringBuilder words = new StringBuilder();
            StringBuilder hebrews = new StringBuilder();
            StringBuilder skips = new StringBuilder();
            StringBuilder offsets = new StringBuilder();
            foreach (Hit hit in this.hits)
            {
                words.Append(hit.word);
                hebrews.Append(Trans.HebToUni(hit.heb));
                skips.Append(hit.skip);
                offsets.Append(hit.offset);
				i++;
				// The separator goes only between hits, so two hits give "w1 / w2" in each column.
				if (i != this.hits.Count)
				{    
					foreach (StringBuilder sb in new StringBuilder[] {words, hebrews, skips, offsets})
						sb.Append(" / ");
				}
            }

			ListViewItem item = new ListViewItem(new string[] { words.ToString(),
                hebrews.ToString(), skips.ToString(), offsets.ToString() });
            // The tag lets a selected list row lead back to this Match.
            item.Tag = this;

			return item;
        }

        public string getHTMLData()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<table width='100%' border=1 borderColor='#BBCFFF'>");
            sb.Append("<tr>");
            sb.Append("<td width='20%' align='center'><b><font  face='Verdana' size='2'>");
            sb.Append("Hit Word");
            sb.Append("</font></b></td>");
            sb.Append("<td width='10%' align='center'><b><font  face='Verdana' size='2'>");
            sb.Append("Skip");
            sb.Append("</font></b></td>");
            sb.Append("<td width='10%' align='center'><b><font  face='Verdana' size='2'>");
            sb.Append("Offset");
            sb.Append("</font></b></td>");

            sb.Append("</tr>");

            // Rows follow queue order, so the pivot is the first row.
            foreach (Hit hit in this.hits)
            {
                sb.Append("<tr>");
                sb.Append("<td width='20%' align='center'><font  face='Verdana' size='2'>");
                sb.Append(hit.word);
                sb.Append("</font></td>");
                sb.Append("<td width='10%' align='center'><font  face='Verdana' size='2'>");
                sb.Append(hit.skip.ToString());
                sb.Append("</font></td>");
                sb.Append("<td width='10%' align='center'><font   face='Verdana' size='2'>");
                sb.Append(hit.offset.ToString());
                sb.Append("</font></td>");
                sb.Append("</tr>");
            }
            sb.Append("</table>");
            return (sb.ToString());
        }

        //---------------------------
        //			String
        //---------------------------
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (Hit hit in hits)
            {
                // Every word is followed by the separator, the last one included.
                sb.Append(hit.word + " / ");
            }

            return sb.ToString();
        }
    }
}
