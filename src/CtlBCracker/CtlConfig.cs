/*
 * A settings panel that loads values from a Conf object into its controls and writes user edits
 * back to that same instance. The constructor creates the Conf, builds the controls, then calls
 * init to copy the skip limit, birthday and match width into them. After that, each change handler
 * stores the new value in the Conf, clamping max skip to between 0 and Search.matrixSize first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BCracker;

namespace CtlBCracker
{
	/// <summary>
	/// Summary description for CtlConfig.
	/// </summary>
	public class CtlConfig : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lBday;
		private System.Windows.Forms.Label lMaxSkip;
		private System.Windows.Forms.TextBox txtMaxSkip;
		private System.Windows.Forms.DateTimePicker dateBday;
		public string smtpServer;
		private System.Windows.Forms.Label lMatchWidth;
		private System.Windows.Forms.TrackBar trackBarMatchWidth;
		private System.Windows.Forms.GroupBox groupEngine;
		private System.Windows.Forms.GroupBox groupMisc;
		private System.Windows.Forms.Label lMatchWidthValue;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;

		//config
		BCracker.Conf conf;

		public CtlConfig()
		{
			conf = new Conf();

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// init must follow InitializeComponent, because it writes into controls that method
			// creates.
			init();
		}
		public void init(){
			// Assigning Text here raises TextChanged, so the loaded skip limit goes through the
			// same parse and clamp as typed input.
			txtMaxSkip.Text = conf.skipMax.ToString();

			dateBday.Value = conf.bdayDate;
			
			// TrackBar.Value throws if conf.matchWidth lies outside the designer range of 1 to 20.
			trackBarMatchWidth.Value = conf.matchWidth;
			// The Scroll handler fires only on user moves, so the value label is set here as well.
			lMatchWidthValue.Text = trackBarMatchWidth.Value.ToString();
			
			
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.components = new System.ComponentModel.Container();
			this.dateBday = new System.Windows.Forms.DateTimePicker();
			this.lBday = new System.Windows.Forms.Label();
			this.lMaxSkip = new System.Windows.Forms.Label();
			this.txtMaxSkip = new System.Windows.Forms.TextBox();
			this.lMatchWidth = new System.Windows.Forms.Label();
			this.trackBarMatchWidth = new System.Windows.Forms.TrackBar();
			this.groupEngine = new System.Windows.Forms.GroupBox();
			this.lMatchWidthValue = new System.Windows.Forms.Label();
			this.groupMisc = new System.Windows.Forms.GroupBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.trackBarMatchWidth)).BeginInit();
			this.groupEngine.SuspendLayout();
			this.groupMisc.SuspendLayout();
			this.SuspendLayout();
			// 
			// dateBday
			// 
			this.dateBday.CalendarFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dateBday.CustomFormat = "MM/dd/yyyy";
			this.dateBday.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dateBday.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateBday.Location = new System.Drawing.Point(9, 36);
			this.dateBday.Name = "dateBday";
			this.dateBday.Size = new System.Drawing.Size(80, 21);
			this.dateBday.TabIndex = 1;
			this.dateBday.ValueChanged += new System.EventHandler(this.dateBday_ValueChanged);
			// 
			// lBday
			// 
			this.lBday.BackColor = System.Drawing.Color.Transparent;
			this.lBday.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lBday.Location = new System.Drawing.Point(6, 19);
			this.lBday.Name = "lBday";
			this.lBday.Size = new System.Drawing.Size(72, 23);
			this.lBday.TabIndex = 21;
			this.lBday.Text = "Birthday:";
			// 
			// lMaxSkip
			// 
			this.lMaxSkip.BackColor = System.Drawing.Color.Transparent;
			this.lMaxSkip.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lMaxSkip.Location = new System.Drawing.Point(6, 19);
			this.lMaxSkip.Name = "lMaxSkip";
			this.lMaxSkip.Size = new System.Drawing.Size(56, 40);
			this.lMaxSkip.TabIndex = 24;
			this.lMaxSkip.Text = "Max Skip:";
			// 
			// txtMaxSkip
			// 
			this.txtMaxSkip.Location = new System.Drawing.Point(68, 22);
			this.txtMaxSkip.Name = "txtMaxSkip";
			this.txtMaxSkip.Size = new System.Drawing.Size(90, 23);
			this.txtMaxSkip.TabIndex = 25;
			this.txtMaxSkip.Text = "MAX_SKIP";
			this.toolTip1.SetToolTip(this.txtMaxSkip, "Maximum number of letters skipped when searching");
			this.txtMaxSkip.TextChanged += new System.EventHandler(this.txtMaxSkip_TextChanged);
			// 
			// lMatchWidth
			// 
			this.lMatchWidth.BackColor = System.Drawing.Color.Transparent;
			this.lMatchWidth.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lMatchWidth.Location = new System.Drawing.Point(6, 59);
			this.lMatchWidth.Name = "lMatchWidth";
			this.lMatchWidth.Size = new System.Drawing.Size(152, 24);
			this.lMatchWidth.TabIndex = 26;
			this.lMatchWidth.Text = "Match Adjacency";
			// 
			// trackBarMatchWidth
			// 
			this.trackBarMatchWidth.Location = new System.Drawing.Point(9, 86);
			this.trackBarMatchWidth.Maximum = 20;
			this.trackBarMatchWidth.Minimum = 1;
			this.trackBarMatchWidth.Name = "trackBarMatchWidth";
			this.trackBarMatchWidth.Size = new System.Drawing.Size(124, 45);
			this.trackBarMatchWidth.TabIndex = 27;
			this.toolTip1.SetToolTip(this.trackBarMatchWidth, "Maximum number of spaces 2 words can be away to match");
			this.trackBarMatchWidth.Value = 10;
			this.trackBarMatchWidth.Scroll += new System.EventHandler(this.trackBarMatchWidth_Scroll);
			// 
			// groupEngine
			// 
			this.groupEngine.BackColor = System.Drawing.SystemColors.Control;
			this.groupEngine.Controls.Add(this.lMatchWidthValue);
			this.groupEngine.Controls.Add(this.trackBarMatchWidth);
			this.groupEngine.Controls.Add(this.lMaxSkip);
			this.groupEngine.Controls.Add(this.txtMaxSkip);
			this.groupEngine.Controls.Add(this.lMatchWidth);
			this.groupEngine.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupEngine.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupEngine.Location = new System.Drawing.Point(0, 74);
			this.groupEngine.Name = "groupEngine";
			this.groupEngine.Size = new System.Drawing.Size(392, 259);
			this.groupEngine.TabIndex = 28;
			this.groupEngine.TabStop = false;
			this.groupEngine.Text = "Searching";
			// 
			// lMatchWidthValue
			// 
			this.lMatchWidthValue.Location = new System.Drawing.Point(139, 86);
			this.lMatchWidthValue.Name = "lMatchWidthValue";
			this.lMatchWidthValue.Size = new System.Drawing.Size(30, 33);
			this.lMatchWidthValue.TabIndex = 28;
			this.lMatchWidthValue.Text = "20";
			this.lMatchWidthValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupMisc
			// 
			this.groupMisc.BackColor = System.Drawing.SystemColors.Control;
			this.groupMisc.Controls.Add(this.dateBday);
			this.groupMisc.Controls.Add(this.lBday);
			this.groupMisc.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupMisc.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupMisc.Location = new System.Drawing.Point(0, 0);
			this.groupMisc.Name = "groupMisc";
			this.groupMisc.Size = new System.Drawing.Size(392, 74);
			this.groupMisc.TabIndex = 29;
			this.groupMisc.TabStop = false;
			this.groupMisc.Text = "Verse of the Day";
			this.toolTip1.SetToolTip(this.groupMisc, "Birthday used to find Personal Verse of the Day");
			// 
			// CtlConfig
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.groupEngine);
			this.Controls.Add(this.groupMisc);
			this.Name = "CtlConfig";
			this.Size = new System.Drawing.Size(392, 333);
			this.Load += new System.EventHandler(this.CtlConfig_Load);
			((System.ComponentModel.ISupportInitialize)(this.trackBarMatchWidth)).EndInit();
			this.groupEngine.ResumeLayout(false);
			this.groupEngine.PerformLayout();
			this.groupMisc.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void CtlConfig_Load(object sender, System.EventArgs e)
		{
		
		}

		private void lblSmtpServer_Click(object sender, System.EventArgs e)
		{
		
		}

		private void txtSmtpServer_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void txtEmail_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void txtMaxSkip_TextChanged(object sender, System.EventArgs e)
		{
			// Empty, non-numeric or too-large-for-int text falls back to 1000 and is left as
			// typed. Examples: "abc" gives 1000, "-5" gives 0, "400000" gives 304805.
			int skipMax = 1000;
			bool parsed = true;
			try{
				skipMax = int.Parse(txtMaxSkip.Text);
			}catch{
				parsed = false;
			}

			skipMax = Math.Min(skipMax,(int)Search.matrixSize);
			skipMax = Math.Max(0,skipMax);

			// If clamping changed the number, writing it back re-enters this handler with an
			// in-range value that then stays unchanged.
			if (parsed) txtMaxSkip.Text = skipMax.ToString();
			conf.skipMax = skipMax;
		}

		private void dateBday_ValueChanged(object sender, System.EventArgs e)
		{
			DateTimePicker d = (DateTimePicker)sender;
			conf.bdayDate = d.Value;
		}

		private void trackBarMatchWidth_Scroll(object sender, System.EventArgs e)
		{
			TrackBar bar = (TrackBar)sender;
			conf.matchWidth = bar.Value;
			lMatchWidthValue.Text = bar.Value.ToString();
			
		}

	}
}
