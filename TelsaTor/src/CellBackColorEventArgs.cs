using System;
using System.Drawing;

namespace TelsaTor
{
    /// <summary>
    /// The cell CustomDataGridView is about to paint and the back colour it paints it with; a
    /// handler of SetCellBackColor may change BackColor.
    /// </summary>
    public class CellBackColorEventArgs : EventArgs
    {
        public CellBackColorEventArgs(int ColIndex, int RowIndex, Color BackColor)
        {
            this.ColIndex = ColIndex;
            this.RowIndex = RowIndex;
            this.BackColor = BackColor;
        }

        public int ColIndex { get; private set; }

        public int RowIndex { get; private set; }

        public Color BackColor { get; set; }
    }
}
