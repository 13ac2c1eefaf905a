/*
 * Docked list control showing the English-to-Hebrew dictionary held in the Conf database. Init
 * loads every Dictionary row sorted by English, converts the Hebrew to Unicode and tags each row
 * with its DictItem. The Delete menu removes the selected words through Conf and then reloads the
 * whole list. Lookup is a static single-word query that needs no control instance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using BCracker;

namespace CtlBCracker
{
	public class CtlDictionary : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ContextMenu menuDict;
		private System.Windows.Forms.MenuItem miDelete;
		private System.Windows.Forms.ListView lstDict;
		private System.Windows.Forms.ColumnHeader chEnglish;
		private System.Windows.Forms.ColumnHeader chHebrew;
		private System.ComponentModel.Container components = null;

		public CtlDictionary()
		{
			InitializeComponent();			
			Init();
		}
		
		/// <summary>
		/// Appends rows without clearing the list, so callers must clear it first to avoid
		/// duplicates.
		/// </summary>
		public void Init()
		{
			const string query = "SELECT english, hebrew FROM Dictionary ORDER BY english";
			
			Dock = DockStyle.Fill;

			DataAdapter adapter = new DataAdapter(DataAdapterType.Conf);
			DataTable dataTable = adapter.DataTable(query);
			
			for (int i = 0; i < dataTable.Rows.Count; i++)
			{
				DataRow row = dataTable.Rows[i];
				string hebrew = Trans.HebToUni((string) row["hebrew"]);
				string english = (string) row["english"];

				DictItem dictItem = new DictItem(english, hebrew);
				ListViewItem lvi = dictItem.GetListViewItem();
				// miDelete reads this Tag to get the English key to delete.
				lvi.Tag = dictItem;

				lstDict.Items.Add(lvi);
			}

			adapter.CloseConnection();

		}

		/// <summary>
		/// Returns "" for empty input and null when nothing matches; otherwise it returns the first
		/// match's Hebrew in Unicode.
		/// </summary>
		public static string Lookup(string english)
		{
			if (english.Length == 0)
				return "";

			// LIKE treats % or _ in the input as wildcards; single quotes are doubled.
			string sql = "SELECT hebrew FROM Dictionary WHERE english like '" + english.Replace("'", "''") + "'";
			DataAdapter adapter = new DataAdapter(DataAdapterType.Conf);

			System.Data.OleDb.OleDbDataReader reader  = adapter.ExecuteQuery(sql);
			string uniHeb;
			string heb = null;
			if (reader != null && reader.Read())
			{
				heb = (string) reader["hebrew"];
				uniHeb = Trans.HebToUni(heb);
			}
			else
			{
				uniHeb = null;
			}

			adapter.CloseConnection();

			return uniHeb;
		}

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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CtlDictionary));
			this.menuDict = new System.Windows.Forms.ContextMenu();
			this.miDelete = new System.Windows.Forms.MenuItem();
			this.lstDict = new System.Windows.Forms.ListView();
			this.chEnglish = new System.Windows.Forms.ColumnHeader();
			this.chHebrew = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// menuDict
			// 
			this.menuDict.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.miDelete});
			// 
			// miDelete
			// 
			this.miDelete.Index = 0;
			this.miDelete.Text = "Delete";
			this.miDelete.Click += new System.EventHandler(this.miDelete_Click);
			// 
			// lstDict
			// 
			this.lstDict.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.chEnglish,
																					  this.chHebrew});
			this.lstDict.ContextMenu = this.menuDict;
			this.lstDict.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstDict.FullRowSelect = true;
			this.lstDict.Location = new System.Drawing.Point(0, 0);
			this.lstDict.Name = "lstDict";
			this.lstDict.Size = new System.Drawing.Size(360, 392);
			this.lstDict.TabIndex = 2;
			this.lstDict.View = System.Windows.Forms.View.Details;
			// 
			// chEnglish
			// 
			this.chEnglish.Text = "English";
			this.chEnglish.Width = 99;
			// 
			// chHebrew
			// 
			this.chHebrew.Text = "Hebrew";
			this.chHebrew.Width = 113;
			// 
			// CtlDictionary
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(131)), ((System.Byte)(176)));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.lstDict);
			this.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "CtlDictionary";
			this.Size = new System.Drawing.Size(360, 392);
			this.ResumeLayout(false);

		}
		#endregion

		private void miDelete_Click(object sender, System.EventArgs e)
		{
			Conf conf = new Conf();
			foreach (ListViewItem lvi in lstDict.SelectedItems)
			{
				DictItem dictItem = (DictItem) lvi.Tag;
				conf.DelFromDictionary(dictItem.eng);
			}
			
			// Clearing before Init keeps every remaining word from appearing twice.
			lstDict.Items.Clear();

			Init();
		}
	}
}
