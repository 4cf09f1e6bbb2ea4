/*
 * Converts ion concentrations between ion values, milliequivalents, a CaCO3 basis scaled by
 * 50.0435 and molal values, using mass and charge from the ion library or the OutputIonsMass
 * table. The short constants give fixed ion indexes, with cations starting at 0 and anions at 10.
 * The molal conversions divide by density and 1000 on the way in and multiply by them on the way
 * out, so each To-Molal method has a matching Molal-to method that reverses it.
 */
using System;
using AppUI.Utility;
using AppUI.Data;

namespace AppUI.Data
{
	public static class IonHelper
	{
		public const short ION_CA = 0;

		public const short ION_MG = 1;

		public const short ION_NA = 2;

		public const short ION_K = 3;

		public const short ION_NH4 = 4;

		public const short ION_BA = 5;

		public const short ION_SR = 6;

		public const short ION_FE = 7;

		public const short ION_MN = 8;

		public const short ION_HCO3 = 19;

		public const short ION_SO4 = 10;

		public const short ION_CL = 11;

		public const short ION_F = 12;

		public const short ION_NO3 = 13;

		public const short ION_B = 16;

		public const short ION_SIO2 = 17;

		public const short ION_BR = 14;

		public const short ION_PO4 = 15;

		public const short ION_H2S = 18;

		public const short ION_CO3 = 21;

		public const short ION_CO2 = 20;

		public const short FIRST_CATION = 0;

		public const short FIRST_ANION = 10;

		public const short NUM_CATIONS = 9;

		public const short NUM_ANIONS = 11;

		/// <summary>
		/// Equivalent weight is library mass over absolute charge. A zero charge is treated as 1,
		/// so a neutral species gets its mass back. For example, mass 40 with charge +2 gives 20.
		/// </summary>
		public static float GetIonEquivWt(int ionId)
		{
			float num = 0f;
			float num2 = 1f;
			float result = 0f;
			num = Utilities.GetValue(DataHelper.GetIonLibraryData(ionId, "Mass"));
			num2 = Math.Abs(Utilities.GetValue(DataHelper.GetIonLibraryData(ionId, "Charge")));
			if (num2 == 0f)
			{
				num2 = 1f;
			}
			result = num / num2;
			return result;
		}

		public static float GetIonCharge(int ionId)
		{
			float result = 0f;
			result = Utilities.GetValue(DataHelper.GetIonLibraryData(ionId, "Charge"));
			return result;
		}

		/// <summary>
		/// ionId is one-based here: id 1 reads OutputIonsMass[0].
		/// </summary>
		public static float GetIonMolWt(int ionId)
		{
			float result = 0f;
			result = MasterData.OutputIonsMass[ionId - 1];
			return result;
		}

		/// <summary>
		/// Example: inValue 40 with an equivalent weight of 20 gives 40 * 50.0435 / 20 = 100.087.
		/// </summary>
		public static float GetIONtoCaCO3Value(int ionId, float inValue)
		{
			float result = 0f;
			float ionEquivWt = 0f;
			ionEquivWt = IonHelper.GetIonEquivWt(ionId);
			result = inValue * 50.0435f / ionEquivWt;
			return result;
		}

		/// <summary>
		/// Returns 0 instead of dividing when the equivalent weight is zero or negative.
		/// </summary>
		public static float GetIONtoMeqValue(int ionId, float inValue)
		{
			float result = 0f;
			float ionEquivWt = 0f;
			ionEquivWt = IonHelper.GetIonEquivWt(ionId);
			if (ionEquivWt <= 0f)
			{
				return 0f;
			}
			result = inValue / ionEquivWt;
			return result;
		}

		public static float GetCaCO3toMolalValue(int ionId, float inValue, float density, float ionCharge)
		{
			float result = 0f;
			result = inValue / density / 1000f / ionCharge / 50.0435f;
			return result;
		}

		public static float GetIONtoMolalValue(int ionId, float inValue, float density, float ionMW)
		{
			float result = 0f;
			result = inValue / density / 1000f / ionMW;
			return result;
		}

		/// <summary>
		/// The ionCharge argument is overwritten with the absolute library charge, so the caller's
		/// value has no effect.
		/// </summary>
		public static float GetMEQtoMolalValue(int ionId, float inValue, float density, float ionCharge)
		{
			float result = 0f;
			ionCharge = Math.Abs(IonHelper.GetIonCharge(ionId));
			result = inValue / density / 1000f / Math.Abs(ionCharge);
			return result;
		}

		public static double GetMolaltoIONValue(int ionId, double inValue, double density, double ionMW)
		{
			double result = 0.0;
			result = inValue * density * 1000.0 * ionMW;
			return result;
		}

		public static float GetMolaltoMEQValue(int ionId, float inValue, float density, float ionCharge)
		{
			float result = 0f;
			result = inValue * density * 1000f * ionCharge;
			return result;
		}

		public static float GetMolaltoCaCO3Value(int ionId, float inValue, float density, float ionCharge)
		{
			float result = 0f;
			result = inValue * density * 1000f * ionCharge * 50.0435f;
			return result;
		}
	}
}
