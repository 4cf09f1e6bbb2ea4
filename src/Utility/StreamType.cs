/*
 * Holds one stream's operating values, ion concentrations and name as a single value type.
 */
using System;

namespace AppUI.Utility {
	/// <summary>
	/// 定义离子浓度表格和流量表格的结构。
	/// </summary>
	internal struct StreamType {
		public float floatFlow;
		public float floatTemperature;
		public float floatPressure;
		public float floatPH;
		public float floatFouling;
		public float floatSDI;
		/// <summary>
		/// Stays null in a default struct value; only the constructor below allocates it, with 23
		/// zeroed entries.
		/// </summary>
		public double[] floatIons;
		public String strName;

		public StreamType (int ions) {
			floatFlow = 0.0F;
			floatTemperature = 0.0F;
			floatPressure = 0.0F;
			floatPH = 0.0F;
			floatFouling = 0.0F;
			floatSDI = 0.0F;
			floatIons = new double [23];
			strName = String.Empty;
		}
	}
}
