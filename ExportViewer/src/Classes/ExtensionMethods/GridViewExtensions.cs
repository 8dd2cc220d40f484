/*
 * Returns the name of the table a grid view shows: its Tag text when set, otherwise the table
 * behind its DataView.
 */
using System.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace ClassLibrary.Classes.ExtensionMethods
{
	public static class GridViewExtensions
	{
		public static string GetUnderlyingTableName(this GridView view)
		{
			if (view.Tag == null)
				return ((DataView)view.DataSource).Table.TableName;

			return view.Tag.ToString();
		}
	}
}
