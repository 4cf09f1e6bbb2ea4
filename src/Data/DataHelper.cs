/*
 * Reads one column value by primary key from shared in-memory tables of elements, ions and passes;
 * a missing element row yields 0, while missing ion or pass rows yield null.
 */
using System;
using System.Data;

namespace AppUI.Data
{
	internal static class DataHelper
    {
		#region GetElementData
        public static object GetElementData(int elementID, string column)
		{
			// An ID of 0 returns 0 without searching the table.
			if (elementID == 0)
				return 0;

			DataRow row = MasterData.Elements.Rows.Find(elementID);
			if (row == null)
				return 0;

			return row[column];
		}
		#endregion

		public static System.Object GetIonLibraryData(int ionID, string column)
		{
			System.Object obj = null;

			System.Data.DataRow thisIonRow = MasterData.Ions.Rows.Find(ionID);
			if (!((thisIonRow == null)))
			{
				obj = MasterData.Ions.Rows.Find(ionID)[column];
			}

			return obj;
		}

		#region GetArrayData
		public static object GetArrayData(int pass, string column)
		{
			object result = null;

			// Rows.Find needs the table to have a primary key defined.
			DataRow row = WinflowsData.ROData.Rows.Find(pass);
			if (row != null)
			{
				result = row[column];
			}

			return result;
		}
		#endregion
	}
}
