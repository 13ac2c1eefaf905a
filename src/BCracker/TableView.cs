/*
 * Maps cells of a scrolling grid view onto absolute offsets in a text laid out cols cells wide,
 * shifting the view horizontally so it is centred on the origin column.
 */
using System;
using System.Windows.Forms;

namespace BCracker
{
	public class TableView
	{
		// absolute in cells
		public int offset;
		public int cols;

		public int viewCols;
		private int originAbsRow;
		private int originAbsCol;		

		const int MAXOFFSET = (int)Search.matrixSize;
		public TableView(int offset, int cols)
		{
			this.offset = offset;
			this.cols = cols;
			viewCols = 100;
			originAbsRow = offset / cols;
			originAbsCol = offset % cols;
		}


		public int AbsOffset(int viewRow, int viewCol)
		{
			// The shift centres the view on originAbsCol and is clamped at 0, e.g. originAbsCol
			// 130 and viewCols 100 give 80, so view column 5 is absolute column 85.
			int relColOffset = Math.Max(0,originAbsCol - (viewCols/2));
			int rowOffset = viewRow;
			int colOffset = viewCol + relColOffset;

			// viewRow is used directly as the absolute row, and the result wraps modulo MAXOFFSET.
			int viewOffset = (rowOffset * cols + colOffset) % MAXOFFSET;

			return viewOffset;
		}

		/// <summary>
		/// Undoes AbsOffset's column shift; the result is negative for columns left of the view.
		/// </summary>
		public int ViewCol(int absCol)
		{
			int relColOffset = Math.Max(0,originAbsCol - (viewCols/2));
			int viewCol = absCol - relColOffset;
			return viewCol;
		}

		public override string ToString()
		{
			return String.Format("offset: {0}  cols: {1}   viewCols: {2}   origin: {3}x{4}", offset, cols, viewCols,
				originAbsRow, originAbsCol);
		}

	}
}
