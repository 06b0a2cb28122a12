using System;
using System.Windows.Forms;

namespace TelsaTor
{
    /// <summary>
    /// A DataGridView that asks its owner for each data cell's back colour as the cell is painted
    /// (SetCellBackColor), so a colour can follow the cell's state, e.g. one kept in its Tag.
    /// </summary>
    public class CustomDataGridView : DataGridView
    {
        public event EventHandler<CellBackColorEventArgs> SetCellBackColor;

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            if (SetCellBackColor != null && e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                CellBackColorEventArgs args = new CellBackColorEventArgs(e.ColumnIndex, e.RowIndex, e.CellStyle.BackColor);
                SetCellBackColor(this, args);
                e.CellStyle.BackColor = args.BackColor;
            }
            base.OnCellPainting(e);
        }
    }
}
