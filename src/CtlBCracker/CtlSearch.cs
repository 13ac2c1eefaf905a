/*
 * Hosts the search screen: on top, lists of submitted searches, hits and matches; below, a grid of
 * Hebrew letters beside a pane of verse text. Searches go to the Search engine through Find.
 * Matches come back through searchHandler, wait in a queue and are added to lstMatches on the
 * window's thread. Choosing a hit or match reloads the grid, records the cells to color in
 * cellList and lets SetCellFormat paint them as the grid draws, then fills the verse pane.
 * conf.cols is shared state: LoadTable sets it and HighlightHit depends on it, so LoadTable has to
 * run first.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Text;
using BCracker;

namespace CtlBCracker
{
	public class CtlSearch : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The search engine. Init subscribes searchHandler to its searchEvent, and Find,
		/// LoadTable, BookListener and Kill all go through it.
		/// </summary>
		public BCracker.Search search;

		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Panel pnlBottom;
		public System.Windows.Forms.DataGrid gridHebrew;
		private System.ComponentModel.IContainer components;
		
		private System.Windows.Forms.Panel pnlSearches;
		private System.Windows.Forms.Label lblSearches;
		private System.Windows.Forms.Label lblMatches;
		private System.Windows.Forms.Panel pnlHits;
		private System.Windows.Forms.Label lblHits;
		private System.Windows.Forms.Panel pnlTopRight;
		private System.Windows.Forms.Panel pnlMatches;
		private System.Windows.Forms.ListBox lstSearches;
		public Compona.Windows.Forms.FormatLabelControl rtReader;
		private System.Windows.Forms.Label lEnglish;
		private System.Windows.Forms.Splitter splMatrix;
		private System.Windows.Forms.Panel pnlEnglish;
		private System.Windows.Forms.Panel pnlHebrew;
		/// <summary>
		/// HTML of the verses loaded for the current selection. loadVerse appends to it, and
		/// callers reset it to "" before a new hit or match.
		/// </summary>
		private string sVerse;
		/// <summary>
		/// conf.cols holds the grid's column count. LoadTable(Hit) writes it, and HighlightHit
		/// reads it to turn an offset into a row and column.
		/// </summary>
		private Conf conf;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Splitter splTopBottom;
		private System.Windows.Forms.Button btnClearSearches;
		private System.Windows.Forms.Button btnClearMatches;
		private System.Windows.Forms.Button btnViewMatch;
		private System.Windows.Forms.Button btnViewHit;
		private System.Windows.Forms.Button btnClearHits;
		private System.Windows.Forms.Panel pnlBtnsMatches;
		private System.Windows.Forms.Panel pnlBtnsHits;
		private System.Windows.Forms.Splitter splSearchHit;
		private System.Windows.Forms.Splitter splHitMatch;
		private System.Windows.Forms.ListView lstHits;
		private System.Windows.Forms.ColumnHeader colHitsWord;
		private System.Windows.Forms.ColumnHeader colHitsHebrew;
		private System.Windows.Forms.ColumnHeader colHitsSkip;
		private System.Windows.Forms.ListView lstMatches;
		private System.Windows.Forms.ColumnHeader colMatchesWord;
		private System.Windows.Forms.ColumnHeader colMatchesSkip;
		private System.Windows.Forms.ColumnHeader colMatchesHebrew;
		private System.Windows.Forms.ColumnHeader colMatchesPlace;
		private System.Windows.Forms.ToolTip toolTipCtlSearch;
		private System.Windows.Forms.ColumnHeader colHitsPlace;
		private BCracker.BCracker parent;
		private System.Windows.Forms.Button btnMatchesCopy;
		private System.Windows.Forms.Panel pnlLegend;
		public System.Windows.Forms.Panel pnlLegendLeft;
		public System.Windows.Forms.Panel pnlLegendRight;
		public string printHitData;
		/// <summary>
		/// Cells to color in gridHebrew. HighlightHit fills it and SetCellFormat looks up each
		/// drawn cell in it, so it must be filled before the grid repaints.
		/// </summary>
		private ArrayList cellList = new ArrayList();
		/// <summary>
		/// Verses already listed for the current selection, so a verse touched by several letters
		/// is loaded only once.
		/// </summary>
		private Queue qVerses;
		/// <summary>
		/// Chooses the verse table that updateBook reads.
		/// </summary>
		private string Bible="old";
		private Hit hitCurrent;
		/// <summary>
		/// Matches raised by the search that are waiting for the window's thread. It is guarded by
		/// locking the queue itself.
		/// </summary>
		private Queue pendingMatches = new Queue();


  		public Hit currentHit{
  
  			get{return hitCurrent;}
  			set{hitCurrent = value;}
  		
  		}
  		
		
		/// <summary>
		/// The controls must exist before Init runs, because Init sizes panels and attaches menus
		/// to them.
		/// </summary>
		public CtlSearch(BCracker.BCracker parent)
		{
			this.parent=parent;
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			this.Dock=DockStyle.Fill;
			Init();
			
		}

		/// <summary>
		/// Creates the config and the engine and hooks the event before anything can search. Each
		/// legend half takes half of pnlLegend's width.
		/// </summary>
		private void Init(){
			
			conf = new Conf();
			search = new Search();
		
			search.searchEvent += new SearchDelegate(searchHandler);

			ResizeGrids();

			this.AutoScroll=true;
			this.ScrollControlIntoView(lstHits);
			this.ScrollControlIntoView(lstSearches);			
			this.ScrollControlIntoView(lstMatches);			
			

			MenuItem miSearches = new MenuItem("Clear",new EventHandler(miSearches_Click));
			MenuItem miMatches = new MenuItem("Show",new EventHandler(miMatches_Click));
			MenuItem miHits = new MenuItem("Show",new EventHandler(miHits_Click));
			
			lstHits.ContextMenu = new ContextMenu(new MenuItem[] { miHits });
			lstMatches.ContextMenu = new ContextMenu(new MenuItem[] { miMatches});
			
			lstSearches.ContextMenu = new ContextMenu(new MenuItem[] { miSearches });

			pnlLegendLeft.Width = pnlLegend.Width / 2;
			pnlLegendRight.Width = pnlLegend.Width / 2;

			qVerses = new Queue();

		}


		public void miSearches_Click(System.Object o,System.EventArgs args){
			lstSearches.Items.Clear();
		}

		public void miMatches_Click(System.Object o,System.EventArgs args){
			if(lstMatches.SelectedItems.Count == 0)
				return;
			Match match = (Match)lstMatches.SelectedItems[0].Tag;
			HighlightMatch(match);
		}
		
		public void miHits_Click(System.Object o,System.EventArgs args){
			if(lstHits.SelectedItems.Count == 0)
				return;
			Hit hit = (Hit)lstHits.SelectedItems[0].Tag;
			HighlightHit(hit);
		}

		/// <summary>
		/// Reloads the grid using a placeholder hit built from the current conf.cols.
		/// </summary>
		public  void LoadTable(){
			LoadTable( new Hit("","",0,conf.cols) );
		}

		public void LoadTable(Hit hit){

			// With cols equal to |skip|, each step of the skip moves exactly one row, so a hit's
			// letters stack in one column. For example, skip -100 with offset 250 reaches rows 2,
			// 1 and 0 in column 50.
			conf.cols = Math.Abs(hit.skip);

			// create data
			DataTable dt = search.LoadTable(hit);
	
			// create styles
			gridHebrew.TableStyles.Clear();
			DataGridTableStyle gridStyle = CreateTableStyle(dt);
			gridHebrew.TableStyles.Add( gridStyle );
			
			// set styles
			gridHebrew.DataSource = dt;
			this.Dock = DockStyle.Fill;

			// Every reload also rewrites rtReader with the book text, so callers that want the
			// hit's verses must load them afterward.
			updateBook();
			
		}

		public void Find(SearchItem si){
			Queue item = new Queue(); 
			item.Enqueue(si);
			Find(item);
		}

		/// <summary>
		/// Each search is listed before the engine runs, so the list shows it even if the search
		/// yields nothing.
		/// </summary>
		public void Find(Queue q){

			// add the searches
			foreach(SearchItem si in q){
				lstSearches.Items.Add(si);
				lstSearches.Refresh();
			}

			search.Find(q);
		}

		public void AddMatch(Match match){

			Color hitColor = Color.Blue;
			Color otherColor = Color.Black;
		
			// add to list of matches
			ListViewItem lvi = match.GetListViewItem();

			// The count taken before adding is the new item's index, which EnsureVisible scrolls
			// to.
			int count = lstMatches.Items.Count;
			lstMatches.Items.Add(lvi);
			lstMatches.Refresh();
			lstMatches.EnsureVisible(count);

			// A width of -1 makes a ListView column fit its widest item. This is redone after
			// every addition.
			foreach(ColumnHeader ch in lstMatches.Columns)
				ch.Width=-1;

		}
		
		/// <summary>
		/// All items are built first and added in one AddRange inside BeginUpdate/EndUpdate. An
		/// empty list leaves lstHits untouched.
		/// </summary>
		public void AddHits(List<Hit> hits){
			
			if(hits.Count>0){
				ListViewItem[] lvis = new ListViewItem[hits.Count];
			
				for(int i = 0; i < hits.Count; i++){
					lvis[i] = hits[i].GetListViewItem();
				}
			
				lstHits.BeginUpdate();
				lstHits.Items.AddRange(lvis);
				lstHits.Refresh();
				lstHits.EnsureVisible(lstHits.Items.Count-1);
			
				foreach(ColumnHeader ch in lstHits.Columns){
					ch.Width=-1;
				}
				lstHits.EndUpdate();
			
			}
			
		}
		
		public void Clear(){
			lstHits.Items.Clear();
			lstSearches.Items.Clear();
			lstMatches.Items.Clear();
		}

		/// <summary>
		/// The order matters: LoadTable resets conf.cols for this hit before the old cells are
		/// dropped and the new ones recorded. Legend labels from earlier calls stay unless the
		/// caller clears the panels.
		/// </summary>
		public void HighlightHit(Hit hit){
			LoadTable(hit);
			cellList.Clear();
			HighlightHit(hit, Color.White, Color.Blue);
			
		}

		public void addLegend(Hit hit, Color bg, Color fg){
			
			Label legend = new Label();
			legend.Text = hit.word;
			legend.BackColor = bg;
			legend.ForeColor = fg;
			legend.Height = 20;
			legend.Font = new Font("Tahoma", 9, FontStyle.Bold);
			legend.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			legend.Dock = System.Windows.Forms.DockStyle.Top;
			legend.Width = pnlLegend.Width / 2;

			// Each new label goes to whichever side has fewer labels, or the left on a tie, so
			// labels alternate left, right, left. Each one docks to the top of its side.
			if(pnlLegendLeft.Controls.Count <= pnlLegendRight.Controls.Count)
				pnlLegendLeft.Controls.Add(legend);
			else
				pnlLegendRight.Controls.Add(legend);

		}

		public void ResetLegend () {
			pnlLegendLeft.Controls.Clear();
			pnlLegendRight.Controls.Clear();
			}

		public void HighlightHit(Hit hit, Color bg, Color fg){

			// The legend takes fg as its background and bg as its text, so a single hit shows a
			// blue label with white text.
			addLegend(hit, fg, bg);

			int offset = hit.offset;
			int cols = conf.cols;
			// Rows are the matrix size divided by the column count, rounded down. With cols = 100,
			// offset 250 sits at row 2, column 50 and rows = 3048. cols is zero when the skip is
			// zero, and then this division throws.
			int rows = (int)(Search.matrixSize/cols);
			int row = offset/cols;
			int col = offset%cols;

			int length = hit.heb.Length;

			// find a good place to scroll to
			int newcol = Math.Min(cols,gridHebrew.VisibleColumnCount/2+ col);
			int newrow = Math.Min(rows,gridHebrew.VisibleRowCount/2+row);

			// color the hits
			TableView tv = new TableView(conf.offset,cols);
			for(int i = 0; i < length; i++){
				row = offset/cols;
				col = offset%cols;

				// Row and column come from the raw offset. tv.ViewCol maps each column, and the
				// same mapping is applied to the scroll target so both agree.
				col = tv.ViewCol(col);

				cellList.Add(new Cell(row,col,fg,bg));
				// The next letter is skip positions further on. When skip equals cols the column
				// stays the same. In a match whose grid uses another hit's cols, the column
				// drifts: cols 100, skip 101 and offset 250 give (2,50), (3,51), (4,52).
				offset+=hit.skip;
			}

			gridHebrew.CurrentCell = new DataGridCell(newrow, tv.ViewCol(newcol));
		}

		public void HighlightMatch(Match match){

			ResetLegend();

			Color[] bg = new Color[] { 
				Color.Red,
				Color.Blue,
				Color.Green,
				Color.Orange,
				Color.Purple,
				Color.DarkBlue,
				Color.DarkGoldenrod,
				Color.DarkOrange };

			// load the table for this particular match
			LoadTable(match.Skipper);

			// iterate through the hits and highlight them
			cellList.Clear();
			int size = match.hits.Count;
			// All hits share the grid of match.Skipper, and colors cycle through the eight
			// entries, so the ninth hit reuses red.
			for(int i=0;i <size ;i++){
				HighlightHit((Hit)match.hits.ToArray()[i], Color.White, bg[i%bg.Length]);
			}
		}



		private DataGridTableStyle CreateTableStyle(DataTable dt){
			DataGridTableStyle gridStyle = new DataGridTableStyle();

			
			gridStyle.MappingName = "";
			gridStyle.AllowSorting = false;
			gridStyle.AlternatingBackColor = Conf.COLOR_LIGHT;
			gridStyle.BackColor = Color.Gainsboro;
			gridStyle.ColumnHeadersVisible = false;
			gridStyle.ForeColor = Conf.COLOR_DARK;
			gridStyle.GridLineColor = Conf.COLOR_LIGHT;
			gridStyle.HeaderBackColor=Conf.COLOR_DARK;
			gridStyle.HeaderFont = new Font("Tahoma", 8,FontStyle.Bold);
			gridStyle.HeaderForeColor = Conf.COLOR_LIGHTEST;
			gridStyle.LinkColor = Conf.COLOR_DARK;
			gridStyle.PreferredColumnWidth = 15;
			gridStyle.PreferredRowHeight = 15;
			gridStyle.ReadOnly = true;
			gridStyle.RowHeadersVisible = false;
			gridStyle.SelectionBackColor = Color.CadetBlue;
			gridStyle.SelectionForeColor = Conf.COLOR_LIGHTEST;
			

			// create TextBoxCols with delegates, and add to style
			for (int i=0;i < dt.Columns.Count;i++ ){
				FormattableTextBoxColumn textBoxColumn = new FormattableTextBoxColumn();
				textBoxColumn.MappingName=dt.Columns[i].ColumnName;
				textBoxColumn.Width=15;
				// Every column routes its cell painting through SetCellFormat, which is how the
				// colors in cellList appear.
				textBoxColumn.SetCellFormat+= new BCracker.FormatCellEventHandler(SetCellFormat);
				gridStyle.GridColumnStyles.Add(textBoxColumn);
			}

			return gridStyle;
		}

		private void SetCellFormat(object sender,DataGridFormatCellEventArgs e){

			Cell cell = new Cell(e.Row, e.Column);
			
			// there is an event to color
			if(cellList.Contains(cell)){

				// ArrayList.IndexOf returns the first equal entry, so where hits overlap, the cell
				// added first keeps its colors. Unlisted cells get Gainsboro and black, which
				// replaces the style's alternating row color.
				int index = cellList.IndexOf(cell);
				Cell color = (Cell)cellList[index];
				e.BackBrush = new SolidBrush(color.BackgroundColor);
				e.ForeBrush = new SolidBrush(color.ForegroundColor);
				
				
			}else {
				e.BackBrush = new SolidBrush(Color.Gainsboro);
				e.ForeBrush = new SolidBrush(Color.Black);
			}


		}


		public void searchHandler (SearchStatus status, Hit hit, Match match){

			switch (status){
				
				case SearchStatus.Match:
					// Match's thread calls this: its matches wait in a queue that the window's
					// thread lists in one update, as adding them one by one is slow for many.
					lock (pendingMatches) {
						pendingMatches.Enqueue(match);
						// Only the enqueue that finds the queue empty posts AddPendingMatches;
						// later matches ride on that call. The drain empties the queue under this
						// same lock, so a match arriving after it sees Count 1 and posts again.
						if (pendingMatches.Count == 1) BeginInvoke(new MethodInvoker(AddPendingMatches));
					}
				break;

				case SearchStatus.Hit:

				// The Hit status is received and ignored.
				break;
			}
		}
		


		/// <summary>
		/// Drains the queue until it is empty. The lock is held only to dequeue, so the search is
		/// not blocked while AddMatch updates the list.
		/// </summary>
		private void AddPendingMatches(){
			lstMatches.BeginUpdate();
			while (true){
				Match match;
				lock (pendingMatches){
					if (pendingMatches.Count == 0) break;
					match = (Match)pendingMatches.Dequeue();
				}
				AddMatch(match);
			}
			lstMatches.EndUpdate();
		}

		public void BookListener(){
			// Runs when the book changes. The flag is cleared before LoadTable asks the engine for
			// a table.
			search.matrixValid=false;
			LoadTable();
		}


		/// <summary>
		/// Shared by a double-click on lstHits and by btnViewHit. qVerses is reset before the
		/// selection check, so a click with nothing selected still forgets the listed verses.
		/// </summary>
		public void lstHits_Click(Object obj, System.EventArgs args){
			qVerses = new Queue();
			
			if( lstHits!=null &&
				lstHits.SelectedItems != null && 
				lstHits.SelectedItems.Count>0 ){ 
				this.Cursor = Cursors.WaitCursor;

				Hit hit = (Hit)lstHits.SelectedItems[0].Tag;

				pnlLegendLeft.Controls.Clear();
				pnlLegendRight.Controls.Clear();

				printHitData = hit.getHTMLData();
				HighlightHit(hit);
				// sVerse is cleared after HighlightHit, whose updateBook filled rtReader with the
				// whole book. loadVerse then replaces that text with this hit's verses.
				sVerse="";
				selectVersesPerHit(hit);

				this.Cursor = Cursors.Default;
			}
		}

		public void selectVersesPerHit(Hit hit){
			// highlight the verses of the hit (somehow)
			if(hit != null && hit.word != null){
				for(int i=0; i < hit.heb.Length;i++){
					// Letter i of the hit lies at offset + i*skip. For example, offset 250 with
					// skip 100 gives 250, 350 and 450.
					int offset = hit.offset + i*hit.skip;
				
					// check if we've already got the verse
					Verse v = new Verse(offset);
					if(! VerseUsed(v))
						loadVerse(offset);
				
				
					// The verse is enqueued whether it is new or not; only its first occurrence
					// loads text.
					qVerses.Enqueue(v);
				}
			}
		}
		
		/// <summary>
		/// Resets once for the whole match, so a verse shared by two hits appears only once.
		/// </summary>
		public void selectVersesPerMatch(Match match){
			sVerse="";
			qVerses = new Queue();
			foreach(Hit hit in match.hits){
				selectVersesPerHit(hit);
			}
		}
		
		
		/// <summary>
		/// A linear scan that matches on book, chapter and verse number.
		/// </summary>
		private bool VerseUsed (Verse verse) {

			foreach (Verse v in qVerses) {
			if ((verse.chapter == v.chapter) && (verse.book.Equals(v.book)) && (v.verse == verse.verse))
				return true;			
			}
			return false;
		}



		public void ResizeListener(System.Object obj, System.EventArgs args){
			ResizeGrids();

			pnlLegendLeft.Width = pnlLegend.Width / 2;
			pnlLegendRight.Width = pnlLegend.Width / 2;
		}

		public void ResizeGrids(){
			pnlEnglish.Width = (pnlBottom.Size.Width/3);
			
			// The panels take 20, 35 and 45 percent of pnlTop; at 786 pixels that is 157, 275 and
			// 353. pnlEnglish takes a third of the bottom.
			pnlSearches.Width = (int)(pnlTop.Width * .2);
			pnlHits.Width = (int)(pnlTop.Width * .35);
			pnlMatches.Width = (int)(pnlTop.Width * .45);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlSearch));
			this.pnlTop = new System.Windows.Forms.Panel();
			this.pnlTopRight = new System.Windows.Forms.Panel();
			this.pnlMatches = new System.Windows.Forms.Panel();
			this.lstMatches = new System.Windows.Forms.ListView();
			this.colMatchesWord = new System.Windows.Forms.ColumnHeader();
			this.colMatchesHebrew = new System.Windows.Forms.ColumnHeader();
			this.colMatchesSkip = new System.Windows.Forms.ColumnHeader();
			this.colMatchesPlace = new System.Windows.Forms.ColumnHeader();
			this.lblMatches = new System.Windows.Forms.Label();
			this.pnlBtnsMatches = new System.Windows.Forms.Panel();
			this.splHitMatch = new System.Windows.Forms.Splitter();
			this.pnlHits = new System.Windows.Forms.Panel();
			this.lstHits = new System.Windows.Forms.ListView();
			this.colHitsWord = new System.Windows.Forms.ColumnHeader();
			this.colHitsHebrew = new System.Windows.Forms.ColumnHeader();
			this.colHitsSkip = new System.Windows.Forms.ColumnHeader();
			this.colHitsPlace = new System.Windows.Forms.ColumnHeader();
			this.lblHits = new System.Windows.Forms.Label();
			this.pnlBtnsHits = new System.Windows.Forms.Panel();
			this.splSearchHit = new System.Windows.Forms.Splitter();
			this.pnlSearches = new System.Windows.Forms.Panel();
			this.lstSearches = new System.Windows.Forms.ListBox();
			this.lblSearches = new System.Windows.Forms.Label();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.pnlHebrew = new System.Windows.Forms.Panel();
			this.gridHebrew = new System.Windows.Forms.DataGrid();
			this.pnlLegend = new System.Windows.Forms.Panel();
			this.pnlLegendRight = new System.Windows.Forms.Panel();
			this.pnlLegendLeft = new System.Windows.Forms.Panel();
			this.splMatrix = new System.Windows.Forms.Splitter();
			this.pnlEnglish = new System.Windows.Forms.Panel();
			this.lEnglish = new System.Windows.Forms.Label();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.splTopBottom = new System.Windows.Forms.Splitter();
			this.toolTipCtlSearch = new System.Windows.Forms.ToolTip(this.components);
			this.rtReader = new Compona.Windows.Forms.FormatLabelControl();
			this.btnViewMatch = new System.Windows.Forms.Button();
			this.btnMatchesCopy = new System.Windows.Forms.Button();
			this.btnClearMatches = new System.Windows.Forms.Button();
			this.btnViewHit = new System.Windows.Forms.Button();
			this.btnClearHits = new System.Windows.Forms.Button();
			this.btnClearSearches = new System.Windows.Forms.Button();
			this.pnlTop.SuspendLayout();
			this.pnlTopRight.SuspendLayout();
			this.pnlMatches.SuspendLayout();
			this.pnlBtnsMatches.SuspendLayout();
			this.pnlHits.SuspendLayout();
			this.pnlBtnsHits.SuspendLayout();
			this.pnlSearches.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.pnlHebrew.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridHebrew)).BeginInit();
			this.pnlLegend.SuspendLayout();
			this.pnlEnglish.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.pnlTopRight);
			this.pnlTop.Controls.Add(this.splSearchHit);
			this.pnlTop.Controls.Add(this.pnlSearches);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(786, 184);
			this.pnlTop.TabIndex = 0;
			// 
			// pnlTopRight
			// 
			this.pnlTopRight.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(131)), ((System.Byte)(176)));
			this.pnlTopRight.Controls.Add(this.pnlMatches);
			this.pnlTopRight.Controls.Add(this.splHitMatch);
			this.pnlTopRight.Controls.Add(this.pnlHits);
			this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTopRight.Location = new System.Drawing.Point(197, 0);
			this.pnlTopRight.Name = "pnlTopRight";
			this.pnlTopRight.Size = new System.Drawing.Size(589, 184);
			this.pnlTopRight.TabIndex = 13;
			// 
			// pnlMatches
			// 
			this.pnlMatches.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(131)), ((System.Byte)(176)));
			this.pnlMatches.Controls.Add(this.lstMatches);
			this.pnlMatches.Controls.Add(this.lblMatches);
			this.pnlMatches.Controls.Add(this.pnlBtnsMatches);
			this.pnlMatches.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMatches.Location = new System.Drawing.Point(245, 0);
			this.pnlMatches.Name = "pnlMatches";
			this.pnlMatches.Size = new System.Drawing.Size(344, 184);
			this.pnlMatches.TabIndex = 22;
			// 
			// lstMatches
			// 
			this.lstMatches.AllowColumnReorder = true;
			this.lstMatches.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.lstMatches.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.colMatchesWord,
																						 this.colMatchesHebrew,
																						 this.colMatchesSkip,
																						 this.colMatchesPlace});
			this.lstMatches.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstMatches.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstMatches.FullRowSelect = true;
			this.lstMatches.Location = new System.Drawing.Point(0, 16);
			this.lstMatches.MultiSelect = false;
			this.lstMatches.Name = "lstMatches";
			this.lstMatches.Size = new System.Drawing.Size(344, 136);
			this.lstMatches.TabIndex = 22;
			this.toolTipCtlSearch.SetToolTip(this.lstMatches, "Words that are close to each other");
			this.lstMatches.UseCompatibleStateImageBehavior = false;
			this.lstMatches.View = System.Windows.Forms.View.Details;
			this.lstMatches.DoubleClick += new System.EventHandler(this.lstMatches_DoubleClick);
			// 
			// colMatchesWord
			// 
			this.colMatchesWord.Text = "Word";
			this.colMatchesWord.Width = 72;
			// 
			// colMatchesHebrew
			// 
			this.colMatchesHebrew.Text = "Hebrew";
			this.colMatchesHebrew.Width = 77;
			// 
			// colMatchesSkip
			// 
			this.colMatchesSkip.Text = "Skip";
			// 
			// colMatchesPlace
			// 
			this.colMatchesPlace.Text = "Place";
			// 
			// lblMatches
			// 
			this.lblMatches.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(56)), ((System.Byte)(97)), ((System.Byte)(117)));
			this.lblMatches.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblMatches.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMatches.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.lblMatches.Location = new System.Drawing.Point(0, 0);
			this.lblMatches.Name = "lblMatches";
			this.lblMatches.Size = new System.Drawing.Size(344, 16);
			this.lblMatches.TabIndex = 21;
			this.lblMatches.Text = "Matches";
			this.lblMatches.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pnlBtnsMatches
			// 
			this.pnlBtnsMatches.Controls.Add(this.btnViewMatch);
			this.pnlBtnsMatches.Controls.Add(this.btnMatchesCopy);
			this.pnlBtnsMatches.Controls.Add(this.btnClearMatches);
			this.pnlBtnsMatches.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBtnsMatches.Location = new System.Drawing.Point(0, 152);
			this.pnlBtnsMatches.Name = "pnlBtnsMatches";
			this.pnlBtnsMatches.Size = new System.Drawing.Size(344, 32);
			this.pnlBtnsMatches.TabIndex = 16;
			// 
			// splHitMatch
			// 
			this.splHitMatch.Location = new System.Drawing.Point(240, 0);
			this.splHitMatch.Name = "splHitMatch";
			this.splHitMatch.Size = new System.Drawing.Size(5, 184);
			this.splHitMatch.TabIndex = 102;
			this.splHitMatch.TabStop = false;
			// 
			// pnlHits
			// 
			this.pnlHits.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(131)), ((System.Byte)(176)));
			this.pnlHits.Controls.Add(this.lstHits);
			this.pnlHits.Controls.Add(this.lblHits);
			this.pnlHits.Controls.Add(this.pnlBtnsHits);
			this.pnlHits.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlHits.Location = new System.Drawing.Point(0, 0);
			this.pnlHits.Name = "pnlHits";
			this.pnlHits.Size = new System.Drawing.Size(240, 184);
			this.pnlHits.TabIndex = 17;
			// 
			// lstHits
			// 
			this.lstHits.AllowColumnReorder = true;
			this.lstHits.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.lstHits.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.colHitsWord,
																					  this.colHitsHebrew,
																					  this.colHitsSkip,
																					  this.colHitsPlace});
			this.lstHits.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstHits.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstHits.FullRowSelect = true;
			this.lstHits.Location = new System.Drawing.Point(0, 16);
			this.lstHits.MultiSelect = false;
			this.lstHits.Name = "lstHits";
			this.lstHits.Size = new System.Drawing.Size(240, 136);
			this.lstHits.TabIndex = 18;
			this.toolTipCtlSearch.SetToolTip(this.lstHits, "List of words that are found in the bible");
			this.lstHits.UseCompatibleStateImageBehavior = false;
			this.lstHits.View = System.Windows.Forms.View.Details;
			this.lstHits.DoubleClick += new System.EventHandler(this.lstHits_Click);
			// 
			// colHitsWord
			// 
			this.colHitsWord.Text = "Word";
			this.colHitsWord.Width = 76;
			// 
			// colHitsHebrew
			// 
			this.colHitsHebrew.Text = "Hebrew";
			this.colHitsHebrew.Width = 83;
			// 
			// colHitsSkip
			// 
			this.colHitsSkip.Text = "Skip";
			// 
			// colHitsPlace
			// 
			this.colHitsPlace.Text = "Place";
			// 
			// lblHits
			// 
			this.lblHits.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(56)), ((System.Byte)(97)), ((System.Byte)(117)));
			this.lblHits.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblHits.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHits.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.lblHits.Location = new System.Drawing.Point(0, 0);
			this.lblHits.Name = "lblHits";
			this.lblHits.Size = new System.Drawing.Size(240, 16);
			this.lblHits.TabIndex = 16;
			this.lblHits.Text = "Hits";
			this.lblHits.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pnlBtnsHits
			// 
			this.pnlBtnsHits.Controls.Add(this.btnViewHit);
			this.pnlBtnsHits.Controls.Add(this.btnClearHits);
			this.pnlBtnsHits.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBtnsHits.Location = new System.Drawing.Point(0, 152);
			this.pnlBtnsHits.Name = "pnlBtnsHits";
			this.pnlBtnsHits.Size = new System.Drawing.Size(240, 32);
			this.pnlBtnsHits.TabIndex = 17;
			// 
			// splSearchHit
			// 
			this.splSearchHit.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(131)), ((System.Byte)(176)));
			this.splSearchHit.Location = new System.Drawing.Point(192, 0);
			this.splSearchHit.Name = "splSearchHit";
			this.splSearchHit.Size = new System.Drawing.Size(5, 184);
			this.splSearchHit.TabIndex = 18;
			this.splSearchHit.TabStop = false;
			// 
			// pnlSearches
			// 
			this.pnlSearches.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(131)), ((System.Byte)(176)));
			this.pnlSearches.Controls.Add(this.lstSearches);
			this.pnlSearches.Controls.Add(this.btnClearSearches);
			this.pnlSearches.Controls.Add(this.lblSearches);
			this.pnlSearches.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlSearches.Location = new System.Drawing.Point(0, 0);
			this.pnlSearches.Name = "pnlSearches";
			this.pnlSearches.Size = new System.Drawing.Size(192, 184);
			this.pnlSearches.TabIndex = 13;
			// 
			// lstSearches
			// 
			this.lstSearches.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.lstSearches.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lstSearches.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstSearches.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstSearches.HorizontalScrollbar = true;
			this.lstSearches.IntegralHeight = false;
			this.lstSearches.ItemHeight = 17;
			this.lstSearches.Location = new System.Drawing.Point(0, 16);
			this.lstSearches.Name = "lstSearches";
			this.lstSearches.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.lstSearches.Size = new System.Drawing.Size(192, 136);
			this.lstSearches.TabIndex = 16;
			this.toolTipCtlSearch.SetToolTip(this.lstSearches, "Previous searches list");
			// 
			// lblSearches
			// 
			this.lblSearches.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(56)), ((System.Byte)(97)), ((System.Byte)(117)));
			this.lblSearches.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSearches.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSearches.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.lblSearches.Location = new System.Drawing.Point(0, 0);
			this.lblSearches.Name = "lblSearches";
			this.lblSearches.Size = new System.Drawing.Size(192, 16);
			this.lblSearches.TabIndex = 13;
			this.lblSearches.Text = "Searches";
			this.lblSearches.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.pnlHebrew);
			this.pnlBottom.Controls.Add(this.splMatrix);
			this.pnlBottom.Controls.Add(this.pnlEnglish);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBottom.Location = new System.Drawing.Point(0, 189);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(786, 331);
			this.pnlBottom.TabIndex = 1;
			// 
			// pnlHebrew
			// 
			this.pnlHebrew.Controls.Add(this.gridHebrew);
			this.pnlHebrew.Controls.Add(this.pnlLegend);
			this.pnlHebrew.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlHebrew.Location = new System.Drawing.Point(341, 0);
			this.pnlHebrew.Name = "pnlHebrew";
			this.pnlHebrew.Size = new System.Drawing.Size(445, 331);
			this.pnlHebrew.TabIndex = 18;
			// 
			// gridHebrew
			// 
			this.gridHebrew.AllowNavigation = false;
			this.gridHebrew.AllowSorting = false;
			this.gridHebrew.AlternatingBackColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.gridHebrew.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(56)), ((System.Byte)(97)), ((System.Byte)(117)));
			this.gridHebrew.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.gridHebrew.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gridHebrew.CaptionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(56)), ((System.Byte)(97)), ((System.Byte)(117)));
			this.gridHebrew.CaptionFont = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.gridHebrew.CaptionForeColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.gridHebrew.CaptionText = "Hebrew";
			this.gridHebrew.DataMember = "";
			this.gridHebrew.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridHebrew.FlatMode = true;
			this.gridHebrew.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.gridHebrew.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(28)), ((System.Byte)(49)), ((System.Byte)(59)));
			this.gridHebrew.GridLineColor = System.Drawing.Color.Wheat;
			this.gridHebrew.HeaderBackColor = System.Drawing.Color.CadetBlue;
			this.gridHebrew.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.gridHebrew.HeaderForeColor = System.Drawing.Color.FromArgb(((System.Byte)(28)), ((System.Byte)(49)), ((System.Byte)(59)));
			this.gridHebrew.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(56)), ((System.Byte)(97)), ((System.Byte)(117)));
			this.gridHebrew.Location = new System.Drawing.Point(0, 0);
			this.gridHebrew.Name = "gridHebrew";
			this.gridHebrew.ParentRowsBackColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.gridHebrew.ParentRowsForeColor = System.Drawing.Color.FromArgb(((System.Byte)(28)), ((System.Byte)(49)), ((System.Byte)(59)));
			this.gridHebrew.PreferredColumnWidth = 15;
			this.gridHebrew.PreferredRowHeight = 15;
			this.gridHebrew.ReadOnly = true;
			this.gridHebrew.SelectionBackColor = System.Drawing.Color.Wheat;
			this.gridHebrew.SelectionForeColor = System.Drawing.Color.FromArgb(((System.Byte)(56)), ((System.Byte)(97)), ((System.Byte)(117)));
			this.gridHebrew.Size = new System.Drawing.Size(445, 283);
			this.gridHebrew.TabIndex = 9;
			this.gridHebrew.TabStop = false;
			this.toolTipCtlSearch.SetToolTip(this.gridHebrew, "The matrix in hebrew");
			// 
			// pnlLegend
			// 
			this.pnlLegend.AutoScroll = true;
			this.pnlLegend.Controls.Add(this.pnlLegendRight);
			this.pnlLegend.Controls.Add(this.pnlLegendLeft);
			this.pnlLegend.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlLegend.Location = new System.Drawing.Point(0, 283);
			this.pnlLegend.Name = "pnlLegend";
			this.pnlLegend.Size = new System.Drawing.Size(445, 48);
			this.pnlLegend.TabIndex = 13;
			// 
			// pnlLegendRight
			// 
			this.pnlLegendRight.AutoScroll = true;
			this.pnlLegendRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlLegendRight.Location = new System.Drawing.Point(245, 0);
			this.pnlLegendRight.Name = "pnlLegendRight";
			this.pnlLegendRight.Size = new System.Drawing.Size(200, 48);
			this.pnlLegendRight.TabIndex = 1;
			// 
			// pnlLegendLeft
			// 
			this.pnlLegendLeft.AutoScroll = true;
			this.pnlLegendLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLegendLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlLegendLeft.Name = "pnlLegendLeft";
			this.pnlLegendLeft.Size = new System.Drawing.Size(200, 48);
			this.pnlLegendLeft.TabIndex = 0;
			// 
			// splMatrix
			// 
			this.splMatrix.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(131)), ((System.Byte)(176)));
			this.splMatrix.Location = new System.Drawing.Point(336, 0);
			this.splMatrix.MinExtra = 5;
			this.splMatrix.MinSize = 5;
			this.splMatrix.Name = "splMatrix";
			this.splMatrix.Size = new System.Drawing.Size(5, 331);
			this.splMatrix.TabIndex = 17;
			this.splMatrix.TabStop = false;
			// 
			// pnlEnglish
			// 
			this.pnlEnglish.AutoScroll = true;
			this.pnlEnglish.AutoScrollMargin = new System.Drawing.Size(10, 10);
			this.pnlEnglish.Controls.Add(this.rtReader);
			this.pnlEnglish.Controls.Add(this.lEnglish);
			this.pnlEnglish.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlEnglish.Location = new System.Drawing.Point(0, 0);
			this.pnlEnglish.Name = "pnlEnglish";
			this.pnlEnglish.Size = new System.Drawing.Size(336, 331);
			this.pnlEnglish.TabIndex = 16;
			// 
			// lEnglish
			// 
			this.lEnglish.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(56)), ((System.Byte)(97)), ((System.Byte)(117)));
			this.lEnglish.Dock = System.Windows.Forms.DockStyle.Top;
			this.lEnglish.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lEnglish.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.lEnglish.Location = new System.Drawing.Point(0, 0);
			this.lEnglish.Name = "lEnglish";
			this.lEnglish.Size = new System.Drawing.Size(336, 23);
			this.lEnglish.TabIndex = 15;
			this.lEnglish.Text = "Relevant Verses";
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "");
			this.imageList.Images.SetKeyName(1, "");
			this.imageList.Images.SetKeyName(2, "");
			this.imageList.Images.SetKeyName(3, "");
			this.imageList.Images.SetKeyName(4, "");
			// 
			// splTopBottom
			// 
			this.splTopBottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(131)), ((System.Byte)(176)));
			this.splTopBottom.Dock = System.Windows.Forms.DockStyle.Top;
			this.splTopBottom.Location = new System.Drawing.Point(0, 184);
			this.splTopBottom.Name = "splTopBottom";
			this.splTopBottom.Size = new System.Drawing.Size(786, 5);
			this.splTopBottom.TabIndex = 18;
			this.splTopBottom.TabStop = false;
			// 
			// rtReader
			// 
			this.rtReader.AutoSizeHorizontal = true;
			this.rtReader.AutoSizeVertical = false;
			this.rtReader.BackColor = System.Drawing.SystemColors.Window;
			this.rtReader.BackgroundImage = BCracker.Properties.Resources.Bible_faded;
			this.rtReader.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(28)), ((System.Byte)(49)), ((System.Byte)(59)));
			this.rtReader.BorderStyle = Compona.Windows.Forms.BorderStyle.None;
			this.rtReader.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtReader.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rtReader.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(64)));
			this.rtReader.ImageList = null;
			this.rtReader.Link_Color = System.Drawing.Color.Blue;
			this.rtReader.Link_Color_Hover = System.Drawing.Color.Blue;
			this.rtReader.Link_UnderLine = false;
			this.rtReader.Link_UnderLine_Hover = true;
			this.rtReader.Location = new System.Drawing.Point(0, 23);
			this.rtReader.Name = "rtReader";
			this.rtReader.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.rtReader.Size = new System.Drawing.Size(336, 308);
			this.rtReader.TabIndex = 12;
			this.rtReader.Text = "<html>format <b>shit</b></html>";
			this.toolTipCtlSearch.SetToolTip(this.rtReader, "Verses which contain the hits");
			this.rtReader.WordWrap = true;
			// 
			// btnViewMatch
			// 
			this.btnViewMatch.AccessibleDescription = "";
			this.btnViewMatch.AccessibleName = "";
			this.btnViewMatch.BackColor = System.Drawing.Color.Transparent;
			this.btnViewMatch.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnViewMatch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnViewMatch.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnViewMatch.ForeColor = System.Drawing.Color.White;
			this.btnViewMatch.Image = ((System.Drawing.Image)(resources.GetObject("btnViewMatch.Image")));
			this.btnViewMatch.Location = new System.Drawing.Point(0, 0);
			this.btnViewMatch.Name = "btnViewMatch";
			this.btnViewMatch.Size = new System.Drawing.Size(146, 32);
			this.btnViewMatch.TabIndex = 103;
			this.toolTipCtlSearch.SetToolTip(this.btnViewMatch, "View Matches in the Matrix");
			this.btnViewMatch.UseVisualStyleBackColor = false;
			this.btnViewMatch.Click += new System.EventHandler(this.lstMatches_DoubleClick);
			// 
			// btnMatchesCopy
			// 
			this.btnMatchesCopy.AccessibleDescription = "";
			this.btnMatchesCopy.AccessibleName = "";
			this.btnMatchesCopy.BackColor = System.Drawing.Color.Transparent;
			this.btnMatchesCopy.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnMatchesCopy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnMatchesCopy.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnMatchesCopy.ForeColor = System.Drawing.Color.White;
			this.btnMatchesCopy.Image = ((System.Drawing.Image)(resources.GetObject("btnMatchesCopy.Image")));
			this.btnMatchesCopy.Location = new System.Drawing.Point(146, 0);
			this.btnMatchesCopy.Name = "btnMatchesCopy";
			this.btnMatchesCopy.Size = new System.Drawing.Size(78, 32);
			this.btnMatchesCopy.TabIndex = 104;
			this.btnMatchesCopy.Text = "Copy";
			this.toolTipCtlSearch.SetToolTip(this.btnMatchesCopy, "Copy to Clipboard");
			this.btnMatchesCopy.UseVisualStyleBackColor = false;
			this.btnMatchesCopy.Click += new System.EventHandler(this.btnMatchesCopy_Click);
			// 
			// btnClearMatches
			// 
			this.btnClearMatches.BackColor = System.Drawing.Color.Transparent;
			this.btnClearMatches.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnClearMatches.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClearMatches.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnClearMatches.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.btnClearMatches.Image = ((System.Drawing.Image)(resources.GetObject("btnClearMatches.Image")));
			this.btnClearMatches.Location = new System.Drawing.Point(224, 0);
			this.btnClearMatches.Name = "btnClearMatches";
			this.btnClearMatches.Size = new System.Drawing.Size(120, 32);
			this.btnClearMatches.TabIndex = 23;
			this.btnClearMatches.Text = "Clear";
			this.toolTipCtlSearch.SetToolTip(this.btnClearMatches, "Clear matches list");
			this.btnClearMatches.UseVisualStyleBackColor = false;
			this.btnClearMatches.Click += new System.EventHandler(this.btnClearMatches_Click);
			// 
			// btnViewHit
			// 
			this.btnViewHit.AccessibleDescription = "";
			this.btnViewHit.AccessibleName = "";
			this.btnViewHit.BackColor = System.Drawing.Color.Transparent;
			this.btnViewHit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnViewHit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnViewHit.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnViewHit.ForeColor = System.Drawing.Color.White;
			this.btnViewHit.Image = ((System.Drawing.Image)(resources.GetObject("btnViewHit.Image")));
			this.btnViewHit.Location = new System.Drawing.Point(0, 0);
			this.btnViewHit.Name = "btnViewHit";
			this.btnViewHit.Size = new System.Drawing.Size(120, 32);
			this.btnViewHit.TabIndex = 103;
			this.toolTipCtlSearch.SetToolTip(this.btnViewHit, "View hit in the bible");
			this.btnViewHit.UseVisualStyleBackColor = false;
			this.btnViewHit.Click += new System.EventHandler(this.lstHits_Click);
			// 
			// btnClearHits
			// 
			this.btnClearHits.BackColor = System.Drawing.Color.Transparent;
			this.btnClearHits.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnClearHits.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClearHits.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnClearHits.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.btnClearHits.Image = ((System.Drawing.Image)(resources.GetObject("btnClearHits.Image")));
			this.btnClearHits.Location = new System.Drawing.Point(120, 0);
			this.btnClearHits.Name = "btnClearHits";
			this.btnClearHits.Size = new System.Drawing.Size(120, 32);
			this.btnClearHits.TabIndex = 23;
			this.btnClearHits.Text = "Clear";
			this.toolTipCtlSearch.SetToolTip(this.btnClearHits, "Clear hits list");
			this.btnClearHits.UseVisualStyleBackColor = false;
			this.btnClearHits.Click += new System.EventHandler(this.btnClearHits_Click);
			// 
			// btnClearSearches
			// 
			this.btnClearSearches.BackColor = System.Drawing.Color.Transparent;
			this.btnClearSearches.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.btnClearSearches.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClearSearches.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnClearSearches.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.btnClearSearches.Image = ((System.Drawing.Image)(resources.GetObject("btnClearSearches.Image")));
			this.btnClearSearches.Location = new System.Drawing.Point(0, 152);
			this.btnClearSearches.Name = "btnClearSearches";
			this.btnClearSearches.Size = new System.Drawing.Size(192, 32);
			this.btnClearSearches.TabIndex = 17;
			this.btnClearSearches.Text = "Clear";
			this.toolTipCtlSearch.SetToolTip(this.btnClearSearches, "Clear previous searches list");
			this.btnClearSearches.UseVisualStyleBackColor = false;
			this.btnClearSearches.Click += new System.EventHandler(this.btnClearSearches_Click);
			// 
			// CtlSearch
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.pnlBottom);
			this.Controls.Add(this.splTopBottom);
			this.Controls.Add(this.pnlTop);
			this.Name = "CtlSearch";
			this.Size = new System.Drawing.Size(786, 520);
			this.Resize += new System.EventHandler(this.ResizeListener);
			this.pnlTop.ResumeLayout(false);
			this.pnlTopRight.ResumeLayout(false);
			this.pnlMatches.ResumeLayout(false);
			this.pnlBtnsMatches.ResumeLayout(false);
			this.pnlHits.ResumeLayout(false);
			this.pnlBtnsHits.ResumeLayout(false);
			this.pnlSearches.ResumeLayout(false);
			this.pnlBottom.ResumeLayout(false);
			this.pnlHebrew.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridHebrew)).EndInit();
			this.pnlLegend.ResumeLayout(false);
			this.pnlEnglish.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Switches the testament and refreshes the verse pane.
		/// </summary>
		public void VerseListener(string bible){
			Bible = bible;
			updateBook();
		}
		
		private void updateBook() {
			
			DataAdapter da = new DataAdapter(DataAdapterType.Verse);
			// "old" reads OldBibleVerse, any other Bible NewBibleVerse; its first book is shown.
			string table = Bible.Equals("old") ? "OldBibleVerse" : "NewBibleVerse";
			string sql = "Select Distinct Book from " + table;
			
			OleDbDataReader dr= da.ExecuteQuery(sql);
			// Only the first row is read, which gives the book that is shown.
			dr.Read();
			string book = dr.GetString(0);
			dr.Close();
			
			// The query is parameterized on the book name. Each verse is rendered as a bold
			// chapter : verse, then its text and a rule.
			sql = "Select Chapter,VerseNo,Verse from " + table + " where Book=?";
			
			
			dr= da.ExecuteQuery(sql, book);
			StringBuilder sb = new StringBuilder();
			while (dr.Read()) {
				
				sb.Append("<b>" + dr.GetInt32(0) + " : " + dr.GetInt32(1) + " </b>" + 
							dr.GetString(2) + "<br><hr><br>");				
				
			}
			
			rtReader.Text = sb.ToString();

			dr.Close();
			da.CloseConnection();
		}
		
		private void loadVerse(int offset){
			Verse v = new Verse(offset);

			// sVerse grows with each call, and rtReader shows the whole accumulated text every
			// time.
			sVerse = sVerse + v.getVerseString()+"<hr>";
			rtReader.Text = sVerse;

			}

		/// <summary>
		/// Passes a stop request to the engine.
		/// </summary>
		public void Kill () {
			search.Kill();
			}
		
		private void btnClearSearches_Click(object sender, System.EventArgs e) {
			lstSearches.Items.Clear();
			}
		
		private void btnClearHits_Click(object sender, System.EventArgs e) {
			lstHits.Items.Clear();
			}
		
		private void btnClearMatches_Click(object sender, System.EventArgs e) {
			lstMatches.Items.Clear();
			}

		/// <summary>
		/// Shared by a double-click and by btnViewMatch. It clears the legend, exposes the match's
		/// HTML through printHitData, highlights the match, then lists its verses.
		/// </summary>
		private void lstMatches_DoubleClick(object sender, System.EventArgs e) {
			if( lstMatches!=null && lstMatches.SelectedItems != null && lstMatches.SelectedIndices.Count>0 ){ 
				Match match = (Match)lstMatches.SelectedItems[0].Tag;
				this.Cursor = Cursors.WaitCursor;
				pnlLegendLeft.Controls.Clear();
				pnlLegendRight.Controls.Clear();
				printHitData = match.getHTMLData();
				HighlightMatch(match);
				selectVersesPerMatch(match);
				this.Cursor = Cursors.Default;
				}
		}
		
		private void btnMatchesCopy_Click(object sender, System.EventArgs e) {
			string matches = "";
			Match m;
			foreach (ListViewItem lvi in lstMatches.Items) {
				m = (Match)lvi.Tag;
				// Produces one line per match in list order, each ended by a newline. An empty
				// list yields an empty string.
				matches = matches + m.ToString() + "\n";
				}
				
				Clipboard.SetDataObject(matches);
			
		}
	}
}
