namespace AppUI
{
	using AppUI.Data;

	/// <summary>
	/// Unit categories and units under the names the forms and reports use; the numbers are
	/// UnitHelper's unit IDs.
	/// </summary>
	public static class Units
	{
		public const short FLOWPERDAY = UnitHelper.UNIT_FLOW;
		public const short USCustomary = UnitHelper.UNIT_GFD;
	}

	public static class AppUnitType
	{
		public const short Flow = UnitHelper.UNIT_FLOW;
	}

	public static class FluxUnit
	{
		public const short GFD = UnitHelper.UNIT_GFD;
		public const short LHM = UnitHelper.UNIT_LMH;
	}

	public enum FlowUnits { GALLONSPERMIN = UnitHelper.UNIT_GPM }

	public enum enumMeasureSystem { INTERNAL = UnitHelper.UNIT_TEMP }

	public enum MeasureUnitType { Temperature = UnitHelper.UNIT_TEMP, Pressure = UnitHelper.UNIT_PRES, FlowUnit = UnitHelper.UNIT_FLOW, Power = UnitHelper.UNIT_POWER }

	public enum TemperatureUnitType { F = UnitHelper.UNIT_DEGF, C = UnitHelper.UNIT_DEGC }

	/// <summary>
	/// Stream numbers and dosing locations under the names the flowsheet uses.
	/// </summary>
	public class ConstituentsHelper
	{
		public enum MAIN { FEED_STREAM_INDEX = 0, RO_FIRST_PASS_CONC_STREAM_INDEX = StreamsHelper.STRM_1ST_PASS_CONC, PERMEATE_STREAM_INDEX = StreamsHelper.STRM_PRODUCT, CONCENTRATE_STREAM_INDEX = StreamsHelper.STRM_CONCENTRATE }

		public enum CALCTYPE { FEED_PRE = 1, FEED_AFTER = 2, INTER = 3, PREPRODUCT = 4, PRODUCT = 5, PRODUCT1 = 6, FEED_STREAM = 1, CONC_STREAM = 2 }
	}
}

namespace AppUI.Resources
{
	public enum UnitType { TemperatureUnit = AppUI.Data.UnitHelper.UNIT_TEMP, PressureUnit = AppUI.Data.UnitHelper.UNIT_PRES, FlowUnit = AppUI.Data.UnitHelper.UNIT_FLOW, FluxUnit = AppUI.Data.UnitHelper.UNIT_FLUX }
}
