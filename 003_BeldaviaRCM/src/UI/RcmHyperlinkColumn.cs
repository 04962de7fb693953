using System;
using System.Resources;
using Beldavia.Registry.ResultGrid;
using Beldavia.RCM.Client;
using Beldavia.RCM.UI.Properties;
using Beldavia.Core.DataManager;
using Beldavia.Registry.Framework;

namespace Beldavia.RCM.UI
{
	/// <summary>
	/// Description of RCMHyperlinkColumn.
	/// </summary>
    public class RcmHyperlinkColumn : IGridHyperlinkColumn
    {

        /// <summary>
        /// Index of the column which is to contain the hyperlink.
        /// </summary>
        public int ColumnIndex;

        /// <summary>
        /// Set this text if you want to centralize the text for each cell.
        /// Set to null if you want the result grid to display the links.
        /// </summary>
        public string CellCaption;

        /// <summary>
        /// Set of the links to be contained in this column.
        /// </summary>
        public RcmHyperlink[] Links;


        /// <summary>
        /// The array is returned as it is. RcmHyperlink[] converts to IGridHyperlink[] through
        /// array covariance.
        /// </summary>
        IGridHyperlink[] IGridHyperlinkColumn.GetHyperlinks()
        {
            return Links;
        }

        string IGridHyperlinkColumn.GetCellCaption()
        {
            return CellCaption;
        }

        int IGridHyperlinkColumn.GetColumnIndex()
        {
            return ColumnIndex;
        }
    }



    /// <summary>
    /// A single grid link whose URL is a format string. Placeholder {n} takes the value of column n
    /// from the selected rows.
    /// </summary>
    public class RcmHyperlink : IGridHyperlink
    {
        /// <summary>
        /// Caption (text to be hyperlinked)
        /// </summary>
        public string Caption = String.Empty;

        /// <summary>
        /// Url link set should be of the form
        /// beldavia://{SolutionID}&{linkparams}
        /// </summary>
        public string Url = String.Empty;

        /// <summary>
        /// Gives one string per column. With several rows, the values are joined by commas, for
        /// example "5,9" for rows holding 5 and 9. A null value adds just the comma. With no rows,
        /// every entry stays null.
        /// </summary>
        private string[] GetRowValues(int[] rows, Rowset rowSet)
        {
            string[] rowValues = new string[rowSet.Columns.Count];

            for ( int j = 0; j < rows.Length; j++ )
            {
                for ( int i = 0; i < rowSet.Columns.Count; i++ )
                {
                    if ( j == 0 )
                        rowValues[i] = rowSet.Rows[rows[j]][i] == null ? String.Empty : rowSet.Rows[rows[j]][i].ToString();
                    else
                        rowValues[i] = rowSet.Rows[rows[j]][i] == null ? rowValues[i] + "," : rowValues[i] + "," + rowSet.Rows[rows[j]][i].ToString();  
                }           
            }

            return rowValues;
        }

        string IGridHyperlink.BuildUrl( int[] selectedRows, Rowset rowSet )
        {
            string[] rowValues = this.GetRowValues( selectedRows, rowSet );
            // With the array passed as the params argument, {0} is column 0, {1} is column 1, and
            // so on. A placeholder past the column count throws FormatException.
            return String.Format( @"" + Url, rowValues );
        }

        string IGridHyperlink.GetCaption()
        {
            return Caption;
        }

        bool IGridHyperlink.HyperlinkClicked( string url )
        {
            // Returning false leaves the click for the grid to handle.
            return false;
        }
    }
}
