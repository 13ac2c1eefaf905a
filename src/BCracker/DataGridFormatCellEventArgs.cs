using System;
using System.Drawing;

namespace BCracker
{
	/// <summary>
	/// The cell being painted and the brushes to paint it with; a handler may replace the brushes.
	/// </summary>
	public class DataGridFormatCellEventArgs : EventArgs
	{
		public int Row;
		public int Column;
		public Brush BackBrush;
		public Brush ForeBrush;

		public DataGridFormatCellEventArgs(int row, int column, Brush backBrush, Brush foreBrush)
		{
			Row = row;
			Column = column;
			BackBrush = backBrush;
			ForeBrush = foreBrush;
		}
	}
}
