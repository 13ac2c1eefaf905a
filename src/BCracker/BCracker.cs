/*
 * Runs the main window of a desktop word-search program. A navigation bar on the left decides what
 * fills the body panel. The Search pane lets the user type a word, see its transliterated form,
 * search for it, and then match stored hits against each other. The constructor initializes the
 * Conf store before building any controls, because the search table and the matcher list both read
 * from it. Menu items and toolbar buttons mostly just change the selected pane, so
 * navBar_SelectedPaneChanged is where body content is swapped. Search and match requests are
 * handed to a modal WaitModal built with this form.
 */
namespace BCracker {
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	using CtlBCracker;

	public class BCracker : System.Windows.Forms.Form {
		private System.Windows.Forms.Panel pnlBody;
		private System.Windows.Forms.MenuItem miFile;
		private System.Windows.Forms.MenuItem miEdit;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu;

		private System.Windows.Forms.Splitter splNavPane;
		private CtlBCracker.CtlBible ctlBible;
		public CtlBCracker.CtlSearch ctlSearch;
		private CtlBCracker.CtlConfig ctlConfig;
		private TD.Eyefinder.NavigationBar navBar;
		private TD.Eyefinder.NavigationPane navBible;
		private TD.Eyefinder.NavigationPane navVerseOfDay;
		private TD.Eyefinder.NavigationPane navWizard;
		private TD.Eyefinder.NavigationPane navPrint;
		private TD.Eyefinder.NavigationPane navSearch;
		private TD.Eyefinder.NavigationPane navDictionary;
		private TD.Eyefinder.NavigationPane navConfig;
		private System.Windows.Forms.RadioButton rbOld;
		private System.Windows.Forms.RadioButton rbNew;

		/// <summary>
		/// Receives "old" or "new" from the testament radio buttons. The Bible pane assigns this
		/// delegate rather than adding to it, so only the latest listener is called.
		/// </summary>
		VerseHandler verseHandler;
		private System.Windows.Forms.MenuItem miHelp;
		private System.Windows.Forms.MenuItem miHelpIndex;
		private System.Windows.Forms.MenuItem miHelpContents;
		private System.Windows.Forms.MenuItem miHelpSeparator;
		private System.Windows.Forms.MenuItem miAbout;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private event VerseHandler vevent {
			add { verseHandler += value; }
			remove { verseHandler -= value; }
		}
		private Conf conf;
		private Splash splash;
		private System.Windows.Forms.ImageList imageList1;

		private System.Windows.Forms.Button[] buttons = new Button[27];
		private System.Windows.Forms.ToolBar toolBar;
		private System.Windows.Forms.MenuItem miPrint;
		private System.Windows.Forms.MenuItem miExit;
		private System.Windows.Forms.MenuItem miSearch;
		private System.Windows.Forms.MenuItem miVerse;
		private System.Windows.Forms.MenuItem miWizard;
		private System.Windows.Forms.MenuItem miBible;
		private System.Windows.Forms.MenuItem miDictionary;
		private System.Windows.Forms.MenuItem miSettings;
		private System.Windows.Forms.ToolBarButton tbbPrint;
		private System.Windows.Forms.ToolBarButton tbbWizard;
		private System.Windows.Forms.ToolBarButton tbbSearch;
		private System.Windows.Forms.ToolBarButton tbbVerseOfDay;
		private System.Windows.Forms.ToolBarButton tbbSettings;
		private System.Windows.Forms.ToolBarButton tbbBible;
		private System.Windows.Forms.ToolBarButton tbbDictionary;
		private System.Windows.Forms.GroupBox groupSearch;
		private System.Windows.Forms.ListView lstMatcher;
		private CtlBCracker.Keyboard keyboard;
		private System.Windows.Forms.Label lHebrew;
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.GroupBox groupMatch;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.GroupBox groupBible;
		private System.Windows.Forms.ColumnHeader colWord;
		private System.Windows.Forms.ColumnHeader colHits;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.ToolBarButton tbbPurchase;
		private TD.Eyefinder.NavigationPane navPurchase;
		/// <summary>
		/// True once the virtual keyboard has written into lHebrew. Any edit of txtSearch, any
		/// search and any match set it back to false, so the next keyboard press starts a fresh
		/// label.
		/// </summary>
		private bool bHebrewMode = false;
		private System.Windows.Forms.Button btnAutomatch;
		private System.Windows.Forms.Button btnMatch;
		private System.Windows.Forms.Panel pnlMatchButtons;
		private System.Windows.Forms.Panel pnlSearchButtons;
		private System.Windows.Forms.Button btnCompare;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.Timer timer1;

		// used to show whether or not automatic state is on or off
		private bool automatch = false; 

		/// <summary>
		/// The order matters: conf.Init runs before InitializeComponent and before LoadTable and
		/// LoadMatcherList, which read from it. The keyboard event can only be wired after
		/// InitializeComponent has created the keyboard. Each Nudge call between steps advances the
		/// splash screen.
		/// </summary>
		public BCracker() {
			// Splash screen initialization
			splash = new Splash();
			splash.Show();
			splash.Refresh();
			splash.Nudge();

			// database initialization
			conf = new Conf();
			conf.Init();

			splash.Nudge();

			// UI initialization
			InitializeComponent();
			splash.Nudge();
			// Clears whatever the designer placed in the body panel, so the search control is its
			// only child at startup.
			pnlBody.Controls.Clear();
			splash.Nudge();
			ctlSearch = new CtlBCracker.CtlSearch(this);
			splash.Nudge();
			ctlConfig = new CtlBCracker.CtlConfig();
			splash.Nudge();
			ctlBible = new CtlBible();
			splash.Nudge();
			pnlBody.Controls.Add(ctlSearch);
			splash.Nudge();
			pnlBody.BringToFront();
			splash.Nudge();
			splash.Nudge();
			keyboard.keyHandler+=new KeyHandler(KeyListener);
			splash.Nudge();
			ctlSearch.LoadTable();
			splash.Nudge();
			ctlSearch.ResizeGrids();
			splash.Nudge();
			txtSearch.Focus();
			splash.Nudge();
			txtSearch.Select(0,0);
			splash.Nudge();
			this.ActiveControl = txtSearch;
			splash.Nudge();
			LoadMatcherList();
			splash.Nudge();

			splash.Hide();
			// Right-clicking the matcher list offers Remove, which deletes the stored hits of
			// every selected word.
			MenuItem context=new MenuItem("Remove",new EventHandler(miRemove_Click));
			ContextMenu cm=new ContextMenu(new MenuItem[1] {context});
			lstMatcher.ContextMenu=cm;

			// Overrides the designer's initial pane (Verse of the Day), so the program opens on
			// Search.
			navBar.SelectedPane = navSearch;

			this.Text+=" (Demo Version)";
			Show();
		}
		/// <summary>
		/// Posts a fixed form-encoded body, then echoes each line of the response to the console
		/// until ReadLine returns null.
		/// </summary>
		private void UpdateWebStats() {
			System.Net.WebRequest request = System.Net.WebRequest.Create ("http://www.dornetra.example/bco/stats.php");
			request.Method = "POST";
			request.ContentType = "application/x-www-form-urlencoded";
			byte[] body = System.Text.Encoding.UTF8.GetBytes ("msg=alpha beta gamma");
			request.ContentLength = body.Length;
			System.IO.Stream stream = request.GetRequestStream();
			stream.Write(body, 0, body.Length);
			stream.Close();
			System.Net.WebResponse response = request.GetResponse();
			System.IO.StreamReader sr = new System.IO.StreamReader(response.GetResponseStream());
			String line = sr.ReadLine();
			while (line!=null)
			{
				System.Console.WriteLine (line);
				line = sr.ReadLine();
			} // end while
			sr.Close();
			response.Close();
		} // end method
		/// <summary>
		/// For each saved search word, asks Conf to update its Hebrew text in the hit records.
		/// </summary>
		public void PopulateHits() {
			// this method updates the hits column after loading from the opener file.
			System.Data.DataTable searches=conf.GetSearches();
			for (int i=0;i<searches.Rows.Count;i++) {
				string match=(string)searches.Rows[i]["word"];
				conf.UpdateHebInHit(match);
			}
		}
		public void miRemove_Click(Object o, EventArgs args) {
			int items=lstMatcher.SelectedItems.Count;
			// Only the store is changed inside the loop. The list itself is rebuilt afterwards, so
			// the selection being read stays intact while the loop runs.
			for (int i=0;i<items;i++) {
				string word=lstMatcher.SelectedItems[i].Text;
				conf.RemoveHits(word);
			}
			LoadMatcherList();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BCracker));
			this.pnlBody = new System.Windows.Forms.Panel();
			this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.miFile = new System.Windows.Forms.MenuItem();
			this.miPrint = new System.Windows.Forms.MenuItem();
			this.miExit = new System.Windows.Forms.MenuItem();
			this.miEdit = new System.Windows.Forms.MenuItem();
			this.miSearch = new System.Windows.Forms.MenuItem();
			this.miVerse = new System.Windows.Forms.MenuItem();
			this.miWizard = new System.Windows.Forms.MenuItem();
			this.miBible = new System.Windows.Forms.MenuItem();
			this.miDictionary = new System.Windows.Forms.MenuItem();
			this.miSettings = new System.Windows.Forms.MenuItem();
			this.miHelp = new System.Windows.Forms.MenuItem();
			this.miHelpIndex = new System.Windows.Forms.MenuItem();
			this.miHelpContents = new System.Windows.Forms.MenuItem();
			this.miHelpSeparator = new System.Windows.Forms.MenuItem();
			this.miAbout = new System.Windows.Forms.MenuItem();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.navBar = new TD.Eyefinder.NavigationBar();
			this.navDictionary = new TD.Eyefinder.NavigationPane();
			this.navBible = new TD.Eyefinder.NavigationPane();
			this.groupBible = new System.Windows.Forms.GroupBox();
			this.rbNew = new System.Windows.Forms.RadioButton();
			this.rbOld = new System.Windows.Forms.RadioButton();
			this.navConfig = new TD.Eyefinder.NavigationPane();
			this.navPrint = new TD.Eyefinder.NavigationPane();
			this.navVerseOfDay = new TD.Eyefinder.NavigationPane();
			this.navWizard = new TD.Eyefinder.NavigationPane();
			this.navSearch = new TD.Eyefinder.NavigationPane();
			this.groupMatch = new System.Windows.Forms.GroupBox();
			this.lstMatcher = new System.Windows.Forms.ListView();
			this.colWord = new System.Windows.Forms.ColumnHeader();
			this.colHits = new System.Windows.Forms.ColumnHeader();
			this.pnlMatchButtons = new System.Windows.Forms.Panel();
			this.btnAutomatch = new System.Windows.Forms.Button();
			this.btnMatch = new System.Windows.Forms.Button();
			this.groupSearch = new System.Windows.Forms.GroupBox();
			this.keyboard = new CtlBCracker.Keyboard();
			this.lHebrew = new System.Windows.Forms.Label();
			this.pnlSearchButtons = new System.Windows.Forms.Panel();
			this.btnSearch = new System.Windows.Forms.Button();
			this.btnCompare = new System.Windows.Forms.Button();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.navPurchase = new TD.Eyefinder.NavigationPane();
			this.splNavPane = new System.Windows.Forms.Splitter();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.tbbPrint = new System.Windows.Forms.ToolBarButton();
			this.toolBar = new System.Windows.Forms.ToolBar();
			this.tbbSearch = new System.Windows.Forms.ToolBarButton();
			this.tbbWizard = new System.Windows.Forms.ToolBarButton();
			this.tbbVerseOfDay = new System.Windows.Forms.ToolBarButton();
			this.tbbSettings = new System.Windows.Forms.ToolBarButton();
			this.tbbBible = new System.Windows.Forms.ToolBarButton();
			this.tbbDictionary = new System.Windows.Forms.ToolBarButton();
			this.tbbPurchase = new System.Windows.Forms.ToolBarButton();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.navBar.SuspendLayout();
			this.navBible.SuspendLayout();
			this.groupBible.SuspendLayout();
			this.navSearch.SuspendLayout();
			this.groupMatch.SuspendLayout();
			this.pnlMatchButtons.SuspendLayout();
			this.groupSearch.SuspendLayout();
			this.pnlSearchButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlBody
			// 
			this.pnlBody.BackColor = System.Drawing.SystemColors.Control;
			this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBody.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.pnlBody.Location = new System.Drawing.Point(192, 28);
			this.pnlBody.Name = "pnlBody";
			this.pnlBody.Size = new System.Drawing.Size(486, 464);
			this.pnlBody.TabIndex = 0;
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.miFile,
																					 this.miEdit,
																					 this.miHelp});
			// 
			// miFile
			// 
			this.miFile.Index = 0;
			this.miFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.miPrint,
																					  this.miExit});
			this.miFile.Text = "File";
			// 
			// miPrint
			// 
			this.miPrint.Index = 0;
			this.miPrint.Text = "Print";
			this.miPrint.Click += new System.EventHandler(this.miPrint_Click);
			// 
			// miExit
			// 
			this.miExit.Index = 1;
			this.miExit.Text = "Exit";
			this.miExit.Click += new System.EventHandler(this.miExit_Click);
			// 
			// miEdit
			// 
			this.miEdit.Index = 1;
			this.miEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.miSearch,
																					  this.miVerse,
																					  this.miWizard,
																					  this.miBible,
																					  this.miDictionary,
																					  this.miSettings});
			this.miEdit.Text = "Edit";
			// 
			// miSearch
			// 
			this.miSearch.Index = 0;
			this.miSearch.Text = "Search";
			this.miSearch.Click += new System.EventHandler(this.miSearch_Click);
			// 
			// miVerse
			// 
			this.miVerse.Index = 1;
			this.miVerse.Text = "Verse of the Day";
			this.miVerse.Click += new System.EventHandler(this.miVerse_Click);
			// 
			// miWizard
			// 
			this.miWizard.Index = 2;
			this.miWizard.Text = "Wizard";
			this.miWizard.Click += new System.EventHandler(this.miWizard_Click);
			// 
			// miBible
			// 
			this.miBible.Index = 3;
			this.miBible.Text = "Bible";
			this.miBible.Click += new System.EventHandler(this.miBible_Click);
			// 
			// miDictionary
			// 
			this.miDictionary.Index = 4;
			this.miDictionary.Text = "Dictionary";
			this.miDictionary.Click += new System.EventHandler(this.miDictionary_Click);
			// 
			// miSettings
			// 
			this.miSettings.Index = 5;
			this.miSettings.Text = "Settings";
			this.miSettings.Click += new System.EventHandler(this.miSettings_Click);
			// 
			// miHelp
			// 
			this.miHelp.Index = 2;
			this.miHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.miHelpIndex,
																					  this.miHelpContents,
																					  this.miHelpSeparator,
																					  this.miAbout});
			this.miHelp.Text = "Help";
			// 
			// miHelpIndex
			// 
			this.miHelpIndex.Index = 0;
			this.miHelpIndex.Text = "Index";
			this.miHelpIndex.Click += new System.EventHandler(this.miHelpIndex_Click);
			// 
			// miHelpContents
			// 
			this.miHelpContents.Index = 1;
			this.miHelpContents.Text = "Contents";
			this.miHelpContents.Click += new System.EventHandler(this.miHelpContents_Click);
			// 
			// miHelpSeparator
			// 
			this.miHelpSeparator.Index = 2;
			this.miHelpSeparator.Text = "-";
			// 
			// miAbout
			// 
			this.miAbout.Index = 3;
			this.miAbout.Text = "About Bible Code Oracle";
			this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			this.imageList1.Images.SetKeyName(5, "");
			this.imageList1.Images.SetKeyName(6, "");
			this.imageList1.Images.SetKeyName(7, "");
			this.imageList1.Images.SetKeyName(8, "");
			// 
			// navBar
			// 
			this.navBar.AddRemoveButtonsText = "&Add or Remove Buttons";
			this.navBar.Controls.Add(this.navDictionary);
			this.navBar.Controls.Add(this.navBible);
			this.navBar.Controls.Add(this.navConfig);
			this.navBar.Controls.Add(this.navPrint);
			this.navBar.Controls.Add(this.navVerseOfDay);
			this.navBar.Controls.Add(this.navWizard);
			this.navBar.Controls.Add(this.navSearch);
			this.navBar.Controls.Add(this.navPurchase);
			this.navBar.DrawActionsButton = false;
			this.navBar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.navBar.FewerButtonsText = "Show &Fewer Buttons";
			this.navBar.HeaderFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.helpProvider1.SetHelpKeyword(this.navBar, "HelpKeyword");
			this.helpProvider1.SetHelpString(this.navBar, "HelpString");
			this.navBar.Location = new System.Drawing.Point(0, 28);
			this.navBar.MoreButtonsText = "Show &More Buttons";
			this.navBar.Name = "navBar";
			this.navBar.PaneFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.navBar.PaneOptionsText = "Na&vigation Pane Options...";
			this.navBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.navBar.SelectedPane = this.navVerseOfDay;
			this.helpProvider1.SetShowHelp(this.navBar, true);
			this.navBar.ShowPanes = 8;
			this.navBar.Size = new System.Drawing.Size(192, 464);
			this.navBar.TabIndex = 1;
			this.navBar.Text = "Navigation";
			this.navBar.SelectedPaneChanged += new System.EventHandler(this.navBar_SelectedPaneChanged);
			// 
			// navDictionary
			// 
			this.navDictionary.Dock = System.Windows.Forms.DockStyle.Fill;
			this.navDictionary.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.navDictionary.LargeImage = ((System.Drawing.Image)(resources.GetObject("navDictionary.LargeImage")));
			this.navDictionary.Location = new System.Drawing.Point(1, 26);
			this.navDictionary.Name = "navDictionary";
			this.navDictionary.Size = new System.Drawing.Size(190, 215);
			this.navDictionary.SmallImage = ((System.Drawing.Image)(resources.GetObject("navDictionary.SmallImage")));
			this.navDictionary.TabIndex = 2;
			this.navDictionary.Text = "     Dictionary";
			this.toolTip.SetToolTip(this.navDictionary, "Hebrew Dictionary");
			// 
			// navBible
			// 
			this.navBible.Controls.Add(this.groupBible);
			this.navBible.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.navBible.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBible.LargeImage")));
			this.navBible.Location = new System.Drawing.Point(1, 26);
			this.navBible.Name = "navBible";
			this.navBible.Size = new System.Drawing.Size(190, 215);
			this.navBible.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBible.SmallImage")));
			this.navBible.TabIndex = 4;
			this.navBible.Text = "     Bible";
			this.toolTip.SetToolTip(this.navBible, "Bible");
			// 
			// groupBible
			// 
			this.groupBible.Controls.Add(this.rbNew);
			this.groupBible.Controls.Add(this.rbOld);
			this.groupBible.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBible.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBible.Location = new System.Drawing.Point(0, 0);
			this.groupBible.Name = "groupBible";
			this.groupBible.Size = new System.Drawing.Size(190, 215);
			this.groupBible.TabIndex = 0;
			this.groupBible.TabStop = false;
			this.groupBible.Text = "Select Bible";
			// 
			// rbNew
			// 
			this.rbNew.Dock = System.Windows.Forms.DockStyle.Top;
			this.rbNew.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rbNew.Location = new System.Drawing.Point(3, 41);
			this.rbNew.Name = "rbNew";
			this.rbNew.Size = new System.Drawing.Size(184, 24);
			this.rbNew.TabIndex = 1;
			this.rbNew.Text = "New Testament";
			this.rbNew.CheckedChanged += new System.EventHandler(this.rbNew_CheckedChanged);
			// 
			// rbOld
			// 
			this.rbOld.Checked = true;
			this.rbOld.Dock = System.Windows.Forms.DockStyle.Top;
			this.rbOld.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rbOld.Location = new System.Drawing.Point(3, 17);
			this.rbOld.Name = "rbOld";
			this.rbOld.Size = new System.Drawing.Size(184, 24);
			this.rbOld.TabIndex = 0;
			this.rbOld.TabStop = true;
			this.rbOld.Text = "Old Testament";
			this.rbOld.CheckedChanged += new System.EventHandler(this.rbOld_CheckedChanged);
			// 
			// navConfig
			// 
			this.navConfig.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.navConfig.LargeImage = ((System.Drawing.Image)(resources.GetObject("navConfig.LargeImage")));
			this.navConfig.Location = new System.Drawing.Point(1, 26);
			this.navConfig.Name = "navConfig";
			this.navConfig.Size = new System.Drawing.Size(190, 215);
			this.navConfig.SmallImage = ((System.Drawing.Image)(resources.GetObject("navConfig.SmallImage")));
			this.navConfig.TabIndex = 3;
			this.navConfig.Text = "     Settings";
			this.toolTip.SetToolTip(this.navConfig, "Settings");
			// 
			// navPrint
			// 
			this.navPrint.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.navPrint.LargeImage = ((System.Drawing.Image)(resources.GetObject("navPrint.LargeImage")));
			this.navPrint.Location = new System.Drawing.Point(1, 26);
			this.navPrint.Name = "navPrint";
			this.navPrint.Size = new System.Drawing.Size(190, 215);
			this.navPrint.SmallImage = ((System.Drawing.Image)(resources.GetObject("navPrint.SmallImage")));
			this.navPrint.TabIndex = 6;
			this.navPrint.Text = "     Print";
			this.toolTip.SetToolTip(this.navPrint, "Print");
			// 
			// navVerseOfDay
			// 
			this.navVerseOfDay.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.navVerseOfDay.LargeImage = ((System.Drawing.Image)(resources.GetObject("navVerseOfDay.LargeImage")));
			this.navVerseOfDay.Location = new System.Drawing.Point(1, 26);
			this.navVerseOfDay.Name = "navVerseOfDay";
			this.navVerseOfDay.Size = new System.Drawing.Size(190, 215);
			this.navVerseOfDay.SmallImage = ((System.Drawing.Image)(resources.GetObject("navVerseOfDay.SmallImage")));
			this.navVerseOfDay.TabIndex = 7;
			this.navVerseOfDay.Text = "     Verse of the Day";
			this.toolTip.SetToolTip(this.navVerseOfDay, "Verse of the Day");
			// 
			// navWizard
			// 
			this.navWizard.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.navWizard.LargeImage = ((System.Drawing.Image)(resources.GetObject("navWizard.LargeImage")));
			this.navWizard.Location = new System.Drawing.Point(1, 26);
			this.navWizard.Name = "navWizard";
			this.navWizard.Size = new System.Drawing.Size(190, 215);
			this.navWizard.SmallImage = ((System.Drawing.Image)(resources.GetObject("navWizard.SmallImage")));
			this.navWizard.TabIndex = 5;
			this.navWizard.Text = "     Wizard";
			this.toolTip.SetToolTip(this.navWizard, "Search Wizard");
			// 
			// navSearch
			// 
			this.navSearch.BackColor = System.Drawing.SystemColors.Control;
			this.navSearch.Controls.Add(this.groupMatch);
			this.navSearch.Controls.Add(this.groupSearch);
			this.navSearch.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.navSearch.LargeImage = ((System.Drawing.Image)(resources.GetObject("navSearch.LargeImage")));
			this.navSearch.Location = new System.Drawing.Point(1, 26);
			this.navSearch.Name = "navSearch";
			this.navSearch.Size = new System.Drawing.Size(190, 215);
			this.navSearch.SmallImage = ((System.Drawing.Image)(resources.GetObject("navSearch.SmallImage")));
			this.navSearch.TabIndex = 0;
			this.navSearch.Text = "     Search";
			// 
			// groupMatch
			// 
			this.groupMatch.Controls.Add(this.lstMatcher);
			this.groupMatch.Controls.Add(this.pnlMatchButtons);
			this.groupMatch.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupMatch.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupMatch.Location = new System.Drawing.Point(0, 200);
			this.groupMatch.Name = "groupMatch";
			this.groupMatch.Size = new System.Drawing.Size(190, 15);
			this.groupMatch.TabIndex = 0;
			this.groupMatch.TabStop = false;
			this.groupMatch.Text = "Match (Select Words)";
			// 
			// lstMatcher
			// 
			this.lstMatcher.AllowColumnReorder = true;
			this.lstMatcher.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.colWord,
																						 this.colHits});
			this.lstMatcher.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstMatcher.FullRowSelect = true;
			this.lstMatcher.Location = new System.Drawing.Point(3, 18);
			this.lstMatcher.Name = "lstMatcher";
			this.lstMatcher.Size = new System.Drawing.Size(184, 0);
			this.lstMatcher.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lstMatcher.TabIndex = 21;
			this.lstMatcher.UseCompatibleStateImageBehavior = false;
			this.lstMatcher.View = System.Windows.Forms.View.Details;
			this.lstMatcher.DoubleClick += new System.EventHandler(this.btnAutomatch_Click);
			// 
			// colWord
			// 
			this.colWord.Text = "Word";
			this.colWord.Width = 119;
			// 
			// colHits
			// 
			this.colHits.Text = "Hits";
			// 
			// pnlMatchButtons
			// 
			this.pnlMatchButtons.Controls.Add(this.btnAutomatch);
			this.pnlMatchButtons.Controls.Add(this.btnMatch);
			this.pnlMatchButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlMatchButtons.Location = new System.Drawing.Point(3, -11);
			this.pnlMatchButtons.Name = "pnlMatchButtons";
			this.pnlMatchButtons.Size = new System.Drawing.Size(184, 29);
			this.pnlMatchButtons.TabIndex = 0;
			// 
			// btnAutomatch
			// 
			this.btnAutomatch.BackColor = System.Drawing.Color.Transparent;
			this.btnAutomatch.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnAutomatch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAutomatch.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnAutomatch.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.btnAutomatch.Image = ((System.Drawing.Image)(resources.GetObject("btnAutomatch.Image")));
			this.btnAutomatch.Location = new System.Drawing.Point(88, 0);
			this.btnAutomatch.Name = "btnAutomatch";
			this.btnAutomatch.Size = new System.Drawing.Size(96, 29);
			this.btnAutomatch.TabIndex = 24;
			this.btnAutomatch.Text = "AutoMatch";
			this.toolTip.SetToolTip(this.btnAutomatch, "Match hits with all words");
			this.btnAutomatch.UseVisualStyleBackColor = false;
			this.btnAutomatch.Click += new System.EventHandler(this.btnAutomatch_Click);
			// 
			// btnMatch
			// 
			this.btnMatch.BackColor = System.Drawing.Color.Transparent;
			this.btnMatch.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnMatch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnMatch.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnMatch.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.btnMatch.Image = ((System.Drawing.Image)(resources.GetObject("btnMatch.Image")));
			this.btnMatch.Location = new System.Drawing.Point(0, 0);
			this.btnMatch.Name = "btnMatch";
			this.btnMatch.Size = new System.Drawing.Size(88, 29);
			this.btnMatch.TabIndex = 25;
			this.btnMatch.Text = "Match";
			this.toolTip.SetToolTip(this.btnMatch, "Find words which are in close proximity");
			this.btnMatch.UseVisualStyleBackColor = false;
			this.btnMatch.Click += new System.EventHandler(this.btnMatch_Click);
			// 
			// groupSearch
			// 
			this.groupSearch.Controls.Add(this.keyboard);
			this.groupSearch.Controls.Add(this.lHebrew);
			this.groupSearch.Controls.Add(this.pnlSearchButtons);
			this.groupSearch.Controls.Add(this.txtSearch);
			this.groupSearch.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupSearch.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupSearch.Location = new System.Drawing.Point(0, 0);
			this.groupSearch.Name = "groupSearch";
			this.groupSearch.Size = new System.Drawing.Size(190, 200);
			this.groupSearch.TabIndex = 1;
			this.groupSearch.TabStop = false;
			this.groupSearch.Text = "Search";
			// 
			// keyboard
			// 
			this.keyboard.BackColor = System.Drawing.SystemColors.Control;
			this.keyboard.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.helpProvider1.SetHelpKeyword(this.keyboard, "helpKeyword");
			this.helpProvider1.SetHelpString(this.keyboard, "helpString");
			this.keyboard.Location = new System.Drawing.Point(3, 93);
			this.keyboard.Name = "keyboard";
			this.helpProvider1.SetShowHelp(this.keyboard, true);
			this.keyboard.Size = new System.Drawing.Size(184, 104);
			this.keyboard.TabIndex = 18;
			this.toolTip.SetToolTip(this.keyboard, "Virtual Hebrew Keyboard");
			// 
			// lHebrew
			// 
			this.lHebrew.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lHebrew.Dock = System.Windows.Forms.DockStyle.Top;
			this.lHebrew.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lHebrew.Location = new System.Drawing.Point(3, 72);
			this.lHebrew.Name = "lHebrew";
			this.lHebrew.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lHebrew.Size = new System.Drawing.Size(184, 24);
			this.lHebrew.TabIndex = 19;
			// 
			// pnlSearchButtons
			// 
			this.pnlSearchButtons.Controls.Add(this.btnSearch);
			this.pnlSearchButtons.Controls.Add(this.btnCompare);
			this.pnlSearchButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlSearchButtons.Location = new System.Drawing.Point(3, 40);
			this.pnlSearchButtons.Name = "pnlSearchButtons";
			this.pnlSearchButtons.Size = new System.Drawing.Size(184, 32);
			this.pnlSearchButtons.TabIndex = 0;
			// 
			// btnSearch
			// 
			this.btnSearch.BackColor = System.Drawing.Color.Transparent;
			this.btnSearch.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSearch.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSearch.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.helpProvider1.SetHelpKeyword(this.btnSearch, "helpkeyword");
			this.helpProvider1.SetHelpString(this.btnSearch, "helpstring");
			this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.Image")));
			this.btnSearch.Location = new System.Drawing.Point(0, 0);
			this.btnSearch.Name = "btnSearch";
			this.helpProvider1.SetShowHelp(this.btnSearch, true);
			this.btnSearch.Size = new System.Drawing.Size(88, 32);
			this.btnSearch.TabIndex = 23;
			this.btnSearch.Text = "Search";
			this.toolTip.SetToolTip(this.btnSearch, "Search for words in the Bible Code");
			this.btnSearch.UseVisualStyleBackColor = false;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// btnCompare
			// 
			this.btnCompare.BackColor = System.Drawing.Color.Transparent;
			this.btnCompare.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCompare.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCompare.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCompare.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.helpProvider1.SetHelpKeyword(this.btnCompare, "helpkeyword");
			this.helpProvider1.SetHelpString(this.btnCompare, "helpstring");
			this.btnCompare.Image = ((System.Drawing.Image)(resources.GetObject("btnCompare.Image")));
			this.btnCompare.Location = new System.Drawing.Point(88, 0);
			this.btnCompare.Name = "btnCompare";
			this.helpProvider1.SetShowHelp(this.btnCompare, true);
			this.btnCompare.Size = new System.Drawing.Size(96, 32);
			this.btnCompare.TabIndex = 22;
			this.btnCompare.Text = "Compare";
			this.toolTip.SetToolTip(this.btnCompare, "Compare several words (separated by spaces)");
			this.btnCompare.UseVisualStyleBackColor = false;
			this.btnCompare.Visible = false;
			this.btnCompare.Click += new System.EventHandler(this.btnCompare_Click);
			// 
			// txtSearch
			// 
			this.txtSearch.AcceptsReturn = true;
			this.txtSearch.BackColor = System.Drawing.Color.Lavender;
			this.txtSearch.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtSearch.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtSearch.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtSearch.Location = new System.Drawing.Point(3, 18);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(184, 22);
			this.txtSearch.TabIndex = 20;
			this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
			this.txtSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearch_KeyPress);
			// 
			// navPurchase
			// 
			this.navPurchase.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("navPurchase.BackgroundImage")));
			this.navPurchase.LargeImage = ((System.Drawing.Image)(resources.GetObject("navPurchase.LargeImage")));
			this.navPurchase.Location = new System.Drawing.Point(1, 26);
			this.navPurchase.Name = "navPurchase";
			this.navPurchase.Size = new System.Drawing.Size(190, 215);
			this.navPurchase.SmallImage = ((System.Drawing.Image)(resources.GetObject("navPurchase.SmallImage")));
			this.navPurchase.TabIndex = 8;
			this.navPurchase.Text = "     Purchase";
			// 
			// splNavPane
			// 
			this.splNavPane.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(131)), ((System.Byte)(176)));
			this.splNavPane.Location = new System.Drawing.Point(192, 28);
			this.splNavPane.Name = "splNavPane";
			this.splNavPane.Size = new System.Drawing.Size(5, 464);
			this.splNavPane.TabIndex = 6;
			this.splNavPane.TabStop = false;
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = "BibleCode.chm";
			// 
			// tbbPrint
			// 
			this.tbbPrint.ImageIndex = 0;
			this.tbbPrint.Name = "tbbPrint";
			this.tbbPrint.ToolTipText = "Print";
			// 
			// toolBar
			// 
			this.toolBar.AutoSize = false;
			this.toolBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					   this.tbbSearch,
																					   this.tbbWizard,
																					   this.tbbVerseOfDay,
																					   this.tbbPrint,
																					   this.tbbSettings,
																					   this.tbbBible,
																					   this.tbbDictionary,
																					   this.tbbPurchase});
			this.toolBar.ButtonSize = new System.Drawing.Size(16, 16);
			this.toolBar.CausesValidation = false;
			this.toolBar.DropDownArrows = true;
			this.toolBar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.toolBar.ImageList = this.imageList1;
			this.toolBar.Location = new System.Drawing.Point(0, 0);
			this.toolBar.Name = "toolBar";
			this.toolBar.ShowToolTips = true;
			this.toolBar.Size = new System.Drawing.Size(678, 28);
			this.toolBar.TabIndex = 4;
			this.toolBar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
			// 
			// tbbSearch
			// 
			this.tbbSearch.ImageIndex = 7;
			this.tbbSearch.Name = "tbbSearch";
			this.tbbSearch.ToolTipText = "Search";
			// 
			// tbbWizard
			// 
			this.tbbWizard.ImageIndex = 1;
			this.tbbWizard.Name = "tbbWizard";
			this.tbbWizard.ToolTipText = "Search Wizard";
			// 
			// tbbVerseOfDay
			// 
			this.tbbVerseOfDay.ImageIndex = 8;
			this.tbbVerseOfDay.Name = "tbbVerseOfDay";
			this.tbbVerseOfDay.ToolTipText = "Verse of the Day";
			// 
			// tbbSettings
			// 
			this.tbbSettings.ImageIndex = 3;
			this.tbbSettings.Name = "tbbSettings";
			this.tbbSettings.ToolTipText = "Settings";
			// 
			// tbbBible
			// 
			this.tbbBible.ImageIndex = 2;
			this.tbbBible.Name = "tbbBible";
			this.tbbBible.ToolTipText = "Bible";
			// 
			// tbbDictionary
			// 
			this.tbbDictionary.ImageIndex = 4;
			this.tbbDictionary.Name = "tbbDictionary";
			this.tbbDictionary.ToolTipText = "Hebrew Dictionary";
			// 
			// tbbPurchase
			// 
			this.tbbPurchase.ImageIndex = 6;
			this.tbbPurchase.Name = "tbbPurchase";
			this.tbbPurchase.Text = "Purchase";
			// 
			// statusBar
			// 
			this.statusBar.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.statusBar.Location = new System.Drawing.Point(0, 492);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(678, 22);
			this.statusBar.TabIndex = 8;
			this.statusBar.Text = "Ready";
			// 
			// BCracker
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(678, 514);
			this.Controls.Add(this.splNavPane);
			this.Controls.Add(this.pnlBody);
			this.Controls.Add(this.navBar);
			this.Controls.Add(this.toolBar);
			this.Controls.Add(this.statusBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.Menu = this.mainMenu;
			this.Name = "BCracker";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Bible Code Oracle";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.navBar.ResumeLayout(false);
			this.navBible.ResumeLayout(false);
			this.groupBible.ResumeLayout(false);
			this.navSearch.ResumeLayout(false);
			this.groupMatch.ResumeLayout(false);
			this.pnlMatchButtons.ResumeLayout(false);
			this.groupSearch.ResumeLayout(false);
			this.groupSearch.PerformLayout();
			this.pnlSearchButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		private void navBar_SelectedPaneChanged(object sender, System.EventArgs e) {
			Control selectedControl = this.navBar.SelectedPane;
			// Dispatches on the control's Name string, so renaming a pane in the designer silently
			// drops it from this switch.
			switch(selectedControl.Name) {
				case "navSearch":
					pnlBody_Revamp();
					pnlBody.BringToFront();
					this.ActiveControl = txtSearch;
					break;
				case "navDictionary":
					pnlBody_Revamp();
					foreach (Control old in new ArrayList(navDictionary.Controls)) old.Dispose();
					navDictionary.Controls.Clear();
					// A new dictionary control is built on each visit, and the old one is disposed
					// and removed above.
					CtlDictionary ctlDic = new CtlDictionary();
					navDictionary.Controls.Add(ctlDic);
					ctlDic.Dock = DockStyle.Fill;
					pnlBody.BringToFront();
					break;
				case "navVerseOfDay":
					// Once the registration has expired, selecting this pane opens the purchase
					// page instead of showing the pane.
					if(conf.RegistrationExpired()) {
						popupMessage("Demo version expired.  Please purchase.");
						Purchase();
					}
					else {
						pnlBody_Revamp();
						foreach (Control old in new ArrayList(navVerseOfDay.Controls)) old.Dispose();
						navVerseOfDay.Controls.Clear();
						CtlBCracker.VerseOfDay ctlVOD = new VerseOfDay();
						navVerseOfDay.Controls.Add(ctlVOD);
						ctlVOD.Dock = DockStyle.Fill;
						pnlBody.BringToFront();
					} // end if fi
					break;
				case "navBible":
					if(conf.RegistrationExpired()) {
						popupMessage("Demo version expired.  Please purchase.");
						Purchase();
					}
					else {
						// The Bible view replaces the search control in the body panel.
						// pnlBody_Revamp puts the search control back when another pane is chosen.
						pnlBody.Controls.Clear();
						pnlBody.Controls.Add(ctlBible);
						verseHandler=new VerseHandler(ctlBible.VerseListener);			
						pnlBody.BringToFront();
					} // end if fi
					break;
				case "navConfig":
					pnlBody_Revamp();
					navConfig.Controls.Clear();
					// The same ctlConfig instance is reused on every visit, unlike the dictionary
					// and verse panes, which are rebuilt each time.
					navConfig.Controls.Add(ctlConfig);
					ctlConfig.Dock = DockStyle.Fill;
					pnlBody.BringToFront();
					break;
				case "navWizard":
					pnlBody_Revamp();					
					pnlBody.BringToFront();
					this.ActiveControl = txtSearch;
					// Opening the wizard switches the selection back to Search, so the wizard
					// works as an action rather than a place to stay.
					navBar.SelectedPane = navSearch;
					SearchWizard1 sw = new SearchWizard1(this);
					sw.Show();
					break;
				case "navPrint":
					SearchPrint sp = new SearchPrint(this);
					sp.Show();
					navBar.SelectedPane = navSearch;
					break;
				case "navPurchase":
					Purchase();
					break;
			} // end switch
		} // end method
		/// <summary>
		/// Restores the search control only when something else, such as the Bible view, has
		/// replaced it. This avoids clearing and re-adding it on every pane change.
		/// </summary>
		private void pnlBody_Revamp() {
			if (!pnlBody.Controls.Contains(ctlSearch)) {
				pnlBody.Controls.Clear();
				pnlBody.Controls.Add(ctlSearch);
			} // end if fi
		} // end method
		private void txtSearch_TextChanged(object sender, System.EventArgs e) {
			TextBox tb=(TextBox)sender;
			// Filter is idempotent, so this reassignment stops after at most one more pass; the
			// caret stays after the letters kept before it. A dictionary entry overrides the
			// automatic transliteration.
			int caret=Filter(tb.Text.Substring(0,tb.SelectionStart)).Length;
			// Filter keeps only A-Z and 0-9. For example, "AB-1" becomes "AB1", and a caret after
			// the '-' ends up at position 2.
			tb.Text=Filter(tb.Text);
			tb.SelectionStart=caret;
			string heb=CtlDictionary.Lookup(tb.Text);
			if (heb==null) 
				lHebrew.Text=Trans.EngToUni(tb.Text);
			else 
				lHebrew.Text=heb;
			bHebrewMode=false;
		} // end method
		/// <summary>
		/// Drops lowercase letters as well. Typed input is already uppercased by the text box's
		/// CharacterCasing setting.
		/// </summary>
		private string Filter(string txt) {
			return System.Text.RegularExpressions.Regex.Replace(txt,"[^A-Z0-9]","");
		} // end method
		public void LoadMatcherList() {
			lstMatcher.Items.Clear();
			// Each hit row is matched to its Hebrew text by a linear scan of the heb table, taking
			// the first row with the same word. If no row matches, uni stays empty.
			System.Data.DataTable hits=conf.GetHitsPerWord();
			System.Data.DataTable heb=conf.GetHeb();
			for (int row=0;row<hits.Rows.Count;row++) {
				string word=(string)hits.Rows[row]["_word"];
				int num=(int)hits.Rows[row]["_count"];
				string uni="";
				int i;
				for (i=0;i<heb.Rows.Count;i++) {
					if ((string)heb.Rows[i]["word"]==word) {
						uni=(string)heb.Rows[i]["heb"];
						break;
					} // end if fi
				} // end for
				MatchClass mc=new MatchClass(word,num);
				ListViewItem lvi=new ListViewItem(new string[2] {mc.word,mc.count.ToString()});
				// The SearchItem in Tag is what LstMatcherToPivots later hands to Match.
				lvi.Tag=new SearchItem(word,Trans.HebToUni(uni));
				lstMatcher.Items.Add(lvi);
			} // end for
		} // end mehod
		private void btnSearch_Click(object sender, System.EventArgs e) {
			bHebrewMode=false;
			// The counter is increased before the expiry check, so searches refused after expiry
			// are still counted.
			conf.searches++;
			if (conf.RegistrationExpired()) {
				popupMessage("Demo version expired.  Please purchase.");
				Purchase();
				return;
			} // end if fi
			string eng=txtSearch.Text;
			string heb=lHebrew.Text;
			if ("XENTAOSOLUTIONS"==eng) {
				EasterEgg ee=new EasterEgg();
				ee.Show();
			} // end fi
			// A word without a dictionary entry is stored only when the label differs from the
			// automatic transliteration, meaning it was typed with the virtual keyboard. This runs
			// before the length check, so even rejected short words can be stored.
			if (CtlDictionary.Lookup(eng)==null) {
				if (Trans.EngToUni(eng)!=heb)
					conf.AddToDictionary(eng,Trans.UniToHeb(heb));
			} // end if fi
			txtSearch.SelectAll();
			txtSearch.Refresh();
			// The limit applies to the label's text, not the typed word. A three-character label
			// is refused, while four or more characters go on.
			if (heb.Length <= 3) {
				popupMessage("The word " + eng + " is too short of a word to search for.  Try a longer word.");
				return;
			} // end if fi
			// A keyboard-only entry with no Latin text gets a label generated back from the
			// Hebrew.
			if (eng.Length<1) eng=Trans.UniToEng(heb);
			SearchItem si=new SearchItem(eng,heb);
			this.Search(si);
		} // end method
		private void Search(SearchItem si)
		{
			// ShowDialog blocks until the wait dialog closes, so callers continue only after the
			// search has finished.
			WaitModal wm=new WaitModal(this,si);
			wm.ShowDialog();
		} // end method
		public void Search(Queue qSearches) {
			WaitModal wm=new WaitModal(this,qSearches);
			wm.ShowDialog();
		} // end method
		public void SearchMatch(Queue qSearches) {
			WaitModal wm=new WaitModal(this,qSearches,true);
			wm.ShowDialog();
		} // end method
		/// <summary>
		/// The first keypress after typing clears the label and needs a non-empty search field.
		/// Each key is placed in front of the existing text.
		/// </summary>
		public void KeyListener(char key) {
			if (!bHebrewMode) {
				lHebrew.Text="";
				if (txtSearch.Text.Length==0) {
					popupMessage("Label for the hebrew word must first be entered in the search field.");
					return;
				} // end if fi
			} // end if fi
			bHebrewMode=true;
			if (key=='<') {
				int l=lHebrew.Text.Length;
				// '<' drops the first character of the label, which is the most recently pressed
				// key. For example, "AB" becomes "B", and an empty label is left unchanged.
				if (l-1 >=0)
					lHebrew.Text=lHebrew.Text.Substring(1,l-1);
				else
					return;
			} // end if fi
			else
				lHebrew.Text=key+lHebrew.Text;
		} // end KeyListener
		private void rbOld_CheckedChanged(object sender, System.EventArgs e) {
			if (rbOld.Checked && verseHandler!=null) verseHandler("old");
		} // end method
		private void rbNew_CheckedChanged(object sender, System.EventArgs e) {
			if (rbNew.Checked && verseHandler!=null) verseHandler("new");
		} // end method
		private void btnClear_Click(object sender, System.EventArgs e) {
			ctlSearch.Clear();
			txtSearch.Clear();
			lHebrew.Text="";
		} // end method

		private void miHelpIndex_Click(object sender, System.EventArgs e)
		{
			// Both help items open the help file named by helpProvider1.HelpNamespace, which the
			// designer sets.
			Help.ShowHelpIndex(this, helpProvider1.HelpNamespace);
		}

		private void miHelpContents_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this, helpProvider1.HelpNamespace);
			
		}

		private void miAbout_Click(object sender, System.EventArgs e)
		{
			frmAbout frm=new frmAbout();
			frm.ShowDialog(this);
			frm.Dispose();
		}

		private void txtSearch_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			// A Return keypress runs the same path as clicking Search.
			if (e.KeyChar=='\r') {
				// perform search
				btnSearch_Click(btnSearch,null);
			} // end if fi
		} // end method
		private void miSearch_Click(object sender, System.EventArgs e)
		{
			navBar.SelectedPane = navSearch;
		}

		private void miVerse_Click(object sender, System.EventArgs e)
		{
			navBar.SelectedPane = navVerseOfDay;
		}

		private void miWizard_Click(object sender, System.EventArgs e)
		{
			navBar.SelectedPane = navWizard;
		}

		private void miBible_Click(object sender, System.EventArgs e)
		{
			navBar.SelectedPane = navBible;
		}

		private void miDictionary_Click(object sender, System.EventArgs e)
		{
			navBar.SelectedPane = navDictionary;
		}

		private void miSettings_Click(object sender, System.EventArgs e)
		{
			navBar.SelectedPane = navConfig;
		}

		private void miPrint_Click(object sender, System.EventArgs e)
		{
			navBar.SelectedPane = navPrint;
		}

		private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) {
			// The case numbers follow the order of the buttons in the designer's AddRange: Search,
			// Wizard, Verse of the Day, Print, Settings, Bible, Dictionary, Purchase. Reordering
			// the buttons changes what each one does.
			switch(toolBar.Buttons.IndexOf(e.Button)) {
				case 0:
					navBar.SelectedPane = navSearch;
					break;
				case 1:
					navBar.SelectedPane = navWizard;
					break;
				case 2:
					navBar.SelectedPane = navVerseOfDay;
					break;
				case 3:
					navBar.SelectedPane = navPrint;
					break;
				case 4:
					navBar.SelectedPane = navConfig;
					break;
				case 5:
					navBar.SelectedPane = navBible;
					break;
				case 6:
					navBar.SelectedPane = navDictionary;
					break;
				case 7:
					Purchase();
					break;
			} // end switch
		} // end method
		public void Purchase() {
			System.Diagnostics.Process.Start("http://store.esellerate.net/dornetra/bco");
		} // end method
		public void Match(SearchItem[] pivots) {
			conf.searches++;
			bHebrewMode=false;
			if (conf.RegistrationExpired()) {
				popupMessage("Demo version.  Please purchase.");
				Purchase();
				return;
			} // end if fi
			if (pivots.Length>0) {
				// Plain matching needs two or more selected words, while automatch accepts one.
				// For example, a single selected word is refused by Match but passed on by
				// AutoMatch.
				if ((pivots.Length < 2) && !automatch) {
					popupMessage("Must select at least 2 words to match");
					return;
				} // end fi
				WaitModal w = new WaitModal(this,pivots,automatch);
				w.ShowDialog();
			} // end fi
			else {
				popupMessage("No words selected to match.");
			} // end fi
		} // end method
		public void popupMessage(string message) {
			// The message stays in the status bar after the dialog is closed.
			statusBar.Text=message;
			System.Windows.Forms.MessageBox.Show(message);
		} // end method
		private SearchItem[] LstMatcherToPivots() {
			// Pivots come out in selection order, and the list is kept sorted in ascending order.
			int items = lstMatcher.SelectedItems.Count;
			SearchItem[] pivots=new SearchItem[items];
			for (int i=0;i<items;i++) {
				pivots[i] = (SearchItem)lstMatcher.SelectedItems[i].Tag;
			} // end for
			return pivots;
		} // end mehtod
		private void btnAutomatch_Click(object sender, System.EventArgs e)
		{
			automatch=true;
			Match(LstMatcherToPivots());
		}
		private void btnMatch_Click(object sender, System.EventArgs e)
		{
			automatch=false;
			Match(LstMatcherToPivots());
		}
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() {
			// Constructing the form runs all startup work, including the splash screen, before the
			// message loop begins.
			Application.Run(new BCracker());
		}
		private void miExit_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}
		private void btnCompare_Click(object sender, System.EventArgs e)
		{
			// Splits on single spaces only, and each piece becomes a SearchItem built from the
			// word alone.
			string[] words=txtSearch.Text.Split(' ');
			Queue qSearches=new Queue();
			foreach (string searchWord in words) {
				System.Console.WriteLine(searchWord);
				qSearches.Enqueue(new SearchItem(searchWord));
			} // end foreach
			// The search dialog is modal, so matching runs only after it closes. With automatch
			// cleared, the match step needs at least two words.
			this.Search(qSearches);
			automatch=false;
			SearchItem[] pivots=new SearchItem[qSearches.Count];
			qSearches.CopyTo(pivots,0);
			this.Match(pivots);
		}
	}
}
