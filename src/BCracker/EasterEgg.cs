namespace BCracker
{
	/// <summary>
	/// Shown, not modal, when the search word is XENTAOSOLUTIONS: the About box with a button
	/// that closes it.
	/// </summary>
	public class EasterEgg : frmAbout
	{
		public EasterEgg()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Text = "Close";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// EasterEgg
			// 
			this.Name = "EasterEgg";
			this.ShowInTaskbar = true;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Bible Code Oracle";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
