/*
 * Event data carrying one grid column, raised by GridPreferenceManager once per column so handlers
 * can restyle it.
 */
using System;
using DevExpress.XtraGrid.Columns;

namespace Beldavia.RBI.Client
{
    public class GridColumnEventArgs : EventArgs
    {
        GridColumn _column;

        public GridColumnEventArgs(GridColumn column)
        {
            this._column = column;
        }

        public GridColumn Column
        {
            get
            {
                return this._column;
            }
        }
    }
}
