/*
 * Declares the callback signature for handlers that format a data-grid cell.
 */
namespace BCracker
{
    public delegate void FormatCellEventHandler(object sender, DataGridFormatCellEventArgs e);
}
