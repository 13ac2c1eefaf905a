using System;
using System.Windows.Forms;
using BCracker;

namespace CtlBCracker
{
	/// <summary>
	/// The virtual Hebrew keyboard: the 27 letters U+05D0 to U+05EA, finals included, in
	/// alphabetical order from the top right, and '<', which deletes. A key raises keyHandler.
	/// </summary>
	public class Keyboard : System.Windows.Forms.UserControl
	{
		public event KeyHandler keyHandler;
		private System.ComponentModel.Container components = null;

		public Keyboard()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			for (int i = 0; i < 28; i++) {
				Key key = new Key();
				key.BackColor = Conf.COLOR_LIGHT;
				key.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				key.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
				key.ForeColor = Conf.COLOR_DARK;
				key.Name = "key" + i;
				key.TabStop = false;
				key.Text = (i < 27 ? (char)(0x05D0 + i) : '<').ToString();
				key.Click += new System.EventHandler(this.key_Click);
				this.Controls.Add(key);
			}
		}

		/// <summary>
		/// A key that never takes the focus, so typing goes on in the search box.
		/// </summary>
		private class Key : Button
		{
			public Key()
			{
				SetStyle(ControlStyles.Selectable, false);
			}
		}

		/// <summary>
		/// Lays the keys out 7 by 4 over the whole control, right to left as Hebrew reads.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			for (int i = 0; i < Controls.Count; i++)
				Controls[i].SetBounds(Width * (6 - i % 7) / 7, Height * (i / 7) / 4, Width / 7, Height / 4);
		}

		private void key_Click(object sender, System.EventArgs e)
		{
			if (keyHandler != null) keyHandler(((Control)sender).Text[0]);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// Keyboard
			// 
			this.Name = "Keyboard";
			this.Size = new System.Drawing.Size(184, 104);
		}
		#endregion
	}
}
