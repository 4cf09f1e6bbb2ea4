namespace AppUI
{
	using System;
	using System.Data;
	using AppUI.Data;

	/// <summary>
	/// The CAPEX/OPEX inputs saved with the project (tables CapexMemb and CapexOthers), in the form
	/// the CapEx dialog reloads them: per element ID its costs and lifetimes, and the annual
	/// operating time. CapEx reads the chemical and pump power costs only when nothing is saved, so they
	/// stay empty.
	/// </summary>
	internal static class SaveDataTemp
	{
		public static string AnualOpertingTime = string.Empty;
		public static string StripCost = string.Empty;
		public static string StripperLife = string.Empty;
		public static int[] ElementID = new int[10];
		public static string[] ElementCost = new string[10];
		public static string[] HousingCost = new string[10];
		public static string[] ElementLifeTime = new string[10];
		public static string[] HousingLifeTime = new string[10];
		public static string[] HousingCount = new string[10];
		public static string[] Chemical_Cost = new string[6];
		public static string[] Pump_PowerCost = new string[3];

		public static void GetCapexData()
		{
			DataRowCollection memb = WinflowsData.CapexMemb.Rows;
			// CapEx reads the element arrays up to Length - 1.
			int size = Math.Max(10, memb.Count + 1);
			ElementID = new int[size];
			ElementCost = new string[size];
			HousingCost = new string[size];
			ElementLifeTime = new string[size];
			HousingLifeTime = new string[size];
			HousingCount = new string[size];
			for (int i = 0; i < memb.Count; i++)
			{
				ElementID[i] = Convert.ToInt32(memb[i]["ElementID"]);
				HousingCount[i] = Convert.ToString(memb[i]["HousingCount"]);
				ElementCost[i] = Convert.ToString(memb[i]["ElementCost"]);
				HousingCost[i] = Convert.ToString(memb[i]["HousingCost"]);
				ElementLifeTime[i] = Convert.ToString(memb[i]["MembLife"]);
				HousingLifeTime[i] = Convert.ToString(memb[i]["HousingLife"]);
			}

			DataRow[] aot = WinflowsData.CapexOthers.Select("item = 'AOT'");
			AnualOpertingTime = aot.Length > 0 ? Convert.ToString(aot[0]["Cost"]) : string.Empty;
		}
	}
}
