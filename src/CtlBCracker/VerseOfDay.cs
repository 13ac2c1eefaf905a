using System;
using BCracker;

namespace CtlBCracker
{
	/// <summary>
	/// Today's personal New Testament verse: the same all day, the next one tomorrow, and another
	/// series for another birthday.
	/// </summary>
	public class VerseOfDay : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblTitle;
		private Compona.Windows.Forms.FormatLabelControl rtVerse;
		private System.ComponentModel.Container components = null;

		public VerseOfDay()
		{
			InitializeComponent();
			rtVerse.Text = new Verse().getVerseNewTestament(VerseNumber(new Conf().bdayDate, DateTime.Today));
		}

		/// <summary>
		/// The days from the birthday to today, modulo the number of New Testament verses, plus
		/// one; a birthday after today still gives a Number from 1 to the count.
		/// </summary>
		public static int VerseNumber(DateTime bday, DateTime today)
		{
			DataAdapter adapter = new DataAdapter(DataAdapterType.Verse);
			System.Data.OleDb.OleDbDataReader reader = adapter.ExecuteQuery("SELECT COUNT(*) FROM NewBibleVerse");
			reader.Read();
			int count = Math.Max(1, (int)reader.GetValue(0));
			reader.Close();
			adapter.CloseConnection();
			int days = (today.Date - bday.Date).Days % count;
			return (days < 0 ? days + count : days) + 1;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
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
			this.lblTitle = new System.Windows.Forms.Label();
			this.rtVerse = new Compona.Windows.Forms.FormatLabelControl();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(56)), ((System.Byte)(97)), ((System.Byte)(117)));
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(190, 23);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Verse of the Day";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rtVerse
			// 
			this.rtVerse.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.rtVerse.BorderStyle = Compona.Windows.Forms.BorderStyle.None;
			this.rtVerse.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtVerse.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rtVerse.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(64)));
			this.rtVerse.Location = new System.Drawing.Point(0, 23);
			this.rtVerse.Name = "rtVerse";
			this.rtVerse.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.rtVerse.Size = new System.Drawing.Size(190, 192);
			this.rtVerse.TabIndex = 1;
			this.rtVerse.WordWrap = true;
			// 
			// VerseOfDay
			// 
			this.Controls.Add(this.rtVerse);
			this.Controls.Add(this.lblTitle);
			this.Name = "VerseOfDay";
			this.Size = new System.Drawing.Size(190, 215);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
