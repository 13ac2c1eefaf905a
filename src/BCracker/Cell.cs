/*
 * Holds a grid cell's row and column, plus background and foreground colors. Equality and hashing
 * use only the position, so two cells at the same spot match whatever their colors.
 */
using System.Drawing;
namespace BCracker
{
    public class Cell
    {
        int row, col;
        /// <summary>
        /// These defaults apply when the two-argument constructor is used.
        /// </summary>
        Color bgColor = Color.Azure;
        Color fgColor = Color.Black;

        public Cell(int row, int col)
        {
            this.row = row;
            this.col = col;
        }

        public Cell(int row, int col, Color bgColor, Color fgColor)

        {
            this.row = row;
            this.col = col;
            this.bgColor = bgColor;
            this.fgColor = fgColor;
        }

        public Color BackgroundColor
        {
            get { return bgColor; }
        }

        public Color ForegroundColor
        {
            get { return fgColor; }
        }

        public override bool Equals(object o)
        {
            Cell cOther = (Cell)o;
            if (cOther.row == this.row && cOther.col == this.col)
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Folds the position into one hash value; for example, row 2, col 3 gives 2*31+3 = 65.
            return row * 31 + col;
        }
    }
}
