using System.Drawing;
using System.Windows.Forms;

namespace BCracker
{
	/// <summary>
	/// A text column that asks SetCellFormat for the colours of each cell it paints.
	/// </summary>
	public class FormattableTextBoxColumn : DataGridTextBoxColumn
	{
		public event FormatCellEventHandler SetCellFormat;

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum,
			Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			DataGridFormatCellEventArgs e = new DataGridFormatCellEventArgs(rowNum,
				DataGridTableStyle.GridColumnStyles.IndexOf(this), backBrush, foreBrush);
			if (SetCellFormat != null)
				SetCellFormat(this, e);
			base.Paint(g, bounds, source, rowNum, e.BackBrush, e.ForeBrush, alignToRight);
		}
	}
}
