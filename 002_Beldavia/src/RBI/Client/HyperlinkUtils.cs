using System.Web;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Beldavia.Core.DataManager;
using Beldavia.Registry.ResultGrid;

namespace Beldavia.RBI.Client
{
	#region Classes to define customized hyperlinks

	public class RbiHyperlink : IGridHyperlink
	{
		public string Caption = string.Empty;
		public string Url = string.Empty;
		private bool _showrecomm = false;


		/// <summary>
		/// recomm selects the key, ID and title URL form in BuildUrl.
		/// </summary>
		public RbiHyperlink(bool recomm)
		{
			this._showrecomm = recomm;
		}

		#region private Methods
		private long GetRowValues(int[] rows, Rowset rowSet)
		{
			//Returns a single key of the first listed row of a collection of
			//selected row indexes
			#region ORIGINAL
			//temporarily requested the first entry for any type of DataRecord
			long returnthis=0;

			// Columns are scanned left to right and the first Entity found wins, so column order
			// decides which record's key is used.
			for (int colct = 0; colct < rowSet.Columns.Count; colct++)
			{
				// Only rows[0] is read; an empty selection array throws here.
				Entity entity = rowSet.GetDataRecord(rows[0], colct) as Entity;				

				if (entity != null)
				{
					returnthis = entity.Key;
					break;
				}
			}

			return returnthis;

			#endregion
		}

		private Entity GetEntity(int[] rows, Rowset rowSet)
		{
			//Returns the first Entity object from first list row of the rowset.
			for (int colct = 0; colct < rowSet.Columns.Count; colct++)
			{
				Entity entity = rowSet.GetDataRecord(rows[0], colct) as Entity;				
				
				if (entity != null)
				{
					return entity;			
				}
			}
			
			return null;
		}

		#endregion

		#region Interface Methods

		string IGridHyperlink.BuildUrl(int[] selectedRows, Rowset rowSet)
		{
			Entity ent = GetEntity(selectedRows, rowSet);

			if (_showrecomm && ent != null)
			{
				// Url uses {0} for the key, {1} for the ID and {2} for the recommendations title,
				// itself formatted with the ID; recommendation URLs need all three placeholders.
				return string.Format(Url, ent.Key.ToString(), ent.ID,
					string.Format(Properties.Resources.RECOMMENDATION_MANAGER_HEADER_TITLE, ent.ID));
			}
			else
			{
				// Reached when recommendations are off or no column of the first row holds an
				// Entity; the key is then 0, so the URL gets 0 as its key.
				long long1 = GetRowValues(selectedRows, rowSet);
				return string.Format(Url, long1);
			}
		}

		string IGridHyperlink.GetCaption()
		{
			return Caption;
		}

		bool IGridHyperlink.HyperlinkClicked(string url)
		{
			//if the user wants to handle this specially, return 'true'.
			//otherwise, the AQL grids will launch the url like a browser,
			//and return 'false'.

			return false;
		}
		#endregion	
	}

	public class RbiHyperlinkColumn : IGridHyperlinkColumn
	{
		public int ColumnIndex;
		public string CellCaption;
		public RbiHyperlink[] Links;

		#region IGridHyperlinkColumn Members

		IGridHyperlink[] IGridHyperlinkColumn.GetHyperlinks()
		{
			// The returned array is the public field itself, so later changes to Links show up in
			// the grid.
			return Links;
		}

		string	IGridHyperlinkColumn.GetCellCaption()
		{
			return CellCaption;
		}

		int IGridHyperlinkColumn.GetColumnIndex()
		{
			return ColumnIndex;
		}
		#endregion
	}

	#endregion
}
