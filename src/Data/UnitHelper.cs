using System;
using System.Linq;
using System.Globalization;
using System.Data;
using System.Configuration;

	namespace AppUI.Data
	{
  internal static class UnitHelper
  {
    #region Defines
    public const short MAX_PRES_UNITS = 12;
    public const short MAX_TEMP_UNITS = 2;
    public const short MAX_FLOW_UNITS = 15;
    public const short MAX_FLUX_UNITS = 4;
    public const short MAX_POWER_UNITS = 4;

    /// <summary>
    /// These category numbers are the unitID values used as the first key column when looking up
    /// conversion rows.
    /// </summary>
    public const short UNIT_PRES = 2;
    public const short UNIT_TEMP = 1;
    public const short UNIT_FLOW = 3;
    public const short UNIT_FLUX = 4;
    public const short UNIT_POWER = 5;

    public const short UNIT_PSI = 1;
    public const short UNIT_LBFT2 = 2;
    public const short UNIT_ATM = 3;
    public const short UNIT_INH2O = 4;
    public const short UNIT_FTH2O = 5;
    public const short UNIT_INHG = 6;
    public const short UNIT_MMHG = 7;
    public const short UNIT_KGCM2 = 8;
    public const short UNIT_BAR = 9;
    public const short UNIT_KPA = 10;
    public const short UNIT_MPA = 11;
    public const short UNIT_KGM2 = 12;

    public const short UNIT_DEGF = 1;
    public const short UNIT_DEGC = 2;
    public const short UNIT_DEGR = 3;
    public const short UNIT_DEGK = 4;

    public const short UNIT_CFM = 1;
    public const short UNIT_CFS = 2;
    public const short UNIT_CFH = 3;
    public const short UNIT_CFD = 4;
    public const short UNIT_GPM = 5;
    public const short UNIT_GPH = 6;
    public const short UNIT_GPD = 7;
    public const short UNIT_BPH = 8;
    public const short UNIT_BPD = 9;
    public const short UNIT_LPS = 10;
    public const short UNIT_LPM = 11;
    public const short UNIT_LPH = 12;
    public const short UNIT_CMS = 13;
    public const short UNIT_CMH = 14;
    public const short UNIT_CMD = 15;

    public const short UNIT_GFD = 1;
    public const short UNIT_LMH = 2;
    public const short UNIT_LMD = 3;
    public const short UNIT_MPS = 4;

    public const short UNIT_KW = 1;
    public const short UNIT_HP = 2;
    public const short UNIT_MW = 3;
    public const short UNIT_WATT = 4;

    /// <summary>
    /// Values stored internally are kept in these units; the ToInt and ToExt routines convert to
    /// and from them.
    /// </summary>
    public const short INT_PRES_UNIT = UNIT_ATM;
    public const short INT_TEMP_UNIT = UNIT_DEGC;
    public const short INT_FLOW_UNIT = UNIT_CMS;
    public const short INT_FLUX_UNIT = UNIT_MPS;
    public const short INT_POWER_UNIT = UNIT_KW;

    public enum Unit { Temperature = UNIT_TEMP, Pressure = UNIT_PRES, Flow = UNIT_FLOW, Flux = UNIT_FLUX, Power = UNIT_POWER }

    public static class UnitFluxType
    {
      public const short unitGFD = UNIT_GFD;
      public const short unitLMH = UNIT_LMH;
      public const short unitGMH = UNIT_LMD;
    }

    #endregion Defines

    public static IFormatProvider NumberFormat = CultureInfo.CurrentCulture.NumberFormat;


    struct UnitType
    {
      public string strUnitName;
      public double floatConversion;
      public double floatScale;
    }

    public static short PresUnit;
    public static short TempUnit;
    public static short FlowUnit;
    public static short FluxUnit;
    public static short PowerUnit;

    public static DataTable Units;

    static UnitType[] PresUnits = new UnitType[MAX_PRES_UNITS + 1];
    /// <summary>
    /// Sized 5 rather than MAX_TEMP_UNITS + 1 so that Rankine and Kelvin, numbers 3 and 4, also
    /// fit.
    /// </summary>
    static UnitType[] TempUnits = new UnitType[5];
    static UnitType[] FlowUnits = new UnitType[MAX_FLOW_UNITS + 1];
    static UnitType[] FluxUnits = new UnitType[MAX_FLUX_UNITS + 1];
    static UnitType[] PowerUnits = new UnitType[MAX_POWER_UNITS + 1];

    public static string strDecimal;
    public static string strDecimalReplace;
    public static short nDecimalAscii;


    /// <summary>
    /// UnitHelper
    /// Static constructor
    /// </summary>
    static UnitHelper()
    {
      DAL t_dal = new DAL();
      Units = t_dal.GetUnitData();
      if (Units != null)
      {
        // Find depends on this two-column key of unit type and unit number; if the table failed to
        // load, Units stays null and every table lookup throws.
        Units.PrimaryKey = new DataColumn[] { Units.Columns["unitID"], Units.Columns["subunitid"] };
      }

      // Retrieve unit settings
      Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
      // Each setting must be present and hold a whole number that fits a short, or the static
      // constructor throws and the whole class becomes unusable.
      PresUnit = Convert.ToInt16(config.AppSettings.Settings["Pressure"].Value);
      TempUnit = Convert.ToInt16(config.AppSettings.Settings["Temperature"].Value);
      FlowUnit = Convert.ToInt16(config.AppSettings.Settings["Flow"].Value);
      FluxUnit = Convert.ToInt16(config.AppSettings.Settings["Flux"].Value);
      PowerUnit = Convert.ToInt16(config.AppSettings.Settings["Power"].Value);
      t_dal = null;
      config = null;
      // determine decimal char to use in conversions
      Globals.DecimalChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

      // A project's own unit choices override the application settings only when ProjectUnits has
      // at least one row; only the first row is used.
      if (WinflowsData.ProjectUnits.Rows.Count > 0)
      {
        PresUnit = Convert.ToInt16(WinflowsData.ProjectUnits.Rows[0]["PressUnit"]);
        TempUnit = Convert.ToInt16(WinflowsData.ProjectUnits.Rows[0]["TempUnit"]);
        FlowUnit = Convert.ToInt16(WinflowsData.ProjectUnits.Rows[0]["FlowUnit"]);
        FluxUnit = Convert.ToInt16(WinflowsData.ProjectUnits.Rows[0]["FluxUnit"]);
        PowerUnit = Convert.ToInt16(WinflowsData.ProjectUnits.Rows[0]["PowerUnit"]);
      }
    }

    #region Conversion routines
    public static double ConvertPressure(double floatPIn, short nInUnits, short nOutunits)
    {
      // The main conversion procedure.  Given a pressure and
      // incoming and outgoing pressure unit types, will modify the
      // value so that it is converted properly and return it back.
      return ConvertUnits(floatPIn, nInUnits, nOutunits, UNIT_PRES, MAX_PRES_UNITS);
    }

    public static double ConvertTemperature(double floatTIn, short nInUnits, short nOutunits)
    {
      // The main conversion procedure.  Given a temperature and
      // incoming and outgoing respective unit types, will modify the
      // value so that it is converted properly and return it back.
      return ConvertUnits(floatTIn, nInUnits, nOutunits, UNIT_TEMP, UNIT_DEGK);
    }

    public static double ConvertFlow(double floatVFIn, short nInUnits, short nOutunits)
    {
      // The main conversion procedure.  Given a flow value, together with
      // incoming and outgoing respective unit types, will modify the value 
      // so that it is converted properly and return it back.
      return ConvertUnits(floatVFIn, nInUnits, nOutunits, UNIT_FLOW, MAX_FLOW_UNITS);
    }

    public static double ConvertFlux(double floatFluxIn, short nInUnits, short nOutunits)
    {
      // The main conversion procedure.  Given a flux value, together with
      // incomming and outgoing respective unit types, will modify the value 
      // so that it is converted properly and return it back.
      return ConvertUnits(floatFluxIn, nInUnits, nOutunits, UNIT_FLUX, MAX_FLUX_UNITS);
    }

    public static double ConvertPower(double floatPowerIn, short nInUnits, short nOutunits)
    {
      // The main conversion procedure.  Given a power value, together with
      // incomming and outgoing respective unit types, will modify the value 
      // so that it is converted properly and return it back.
      return ConvertUnits(floatPowerIn, nInUnits, nOutunits, UNIT_POWER, MAX_POWER_UNITS);
    }
    private static double ConvertUnits(double floatIn, short nInUnits, short nOutunits,
                                       UnitType[] Units, short nMaxUnits)
    {
      // The main conversion procedure. Based on unit # and # of units
      // the converted result is returned.
      double floatRetValue = 0.0;
      double floatTempVal = 0.0;
      
      floatRetValue = floatIn;
      
      /* ensure valid # of units without a checking routine */
      if (nInUnits < 0 | nInUnits > nMaxUnits)
        return floatTempVal;

      if (nOutunits < 0 | nOutunits > nMaxUnits)
        return floatTempVal;
      
      if (nInUnits != nOutunits)
      {
        // This overload reads the in-memory arrays filled by the Initialize routines; entries left
        // unset hold zero, and dividing by a zero conversion yields infinity or NaN.
        floatTempVal = (floatIn * Units[nInUnits].floatConversion) + Units[nInUnits].floatScale;

        floatTempVal = (floatTempVal - Units[nOutunits].floatScale) / Units[nOutunits].floatConversion;

        floatRetValue = floatTempVal;
      }
      return floatRetValue;
    }
    public static double ConvertUnits(double floatIn, short nInUnits, short nOutunits, int unitID, short nMaxUnits)
    {
      // The main conversion procedure. Based on unit # and # of units
      // the converted result is returned.
      double floatRetValue = 0.0;
      double floatTempVal = 0.0;

      floatRetValue = floatIn;

      /* ensure valid # of units without a checking routine */
      if (nInUnits < 1 | nInUnits > nMaxUnits)
        return floatTempVal;

      if (nOutunits < 1 | nOutunits > nMaxUnits)
        return floatTempVal;

      // When both unit numbers are equal the input value is returned unchanged and the table is
      // never read.
      if (nInUnits != nOutunits)
      {
          // Both the input and output units are taken through a common base: in*Multiplier +
          // Constant gives the base value, and (base - Constant)/Multiplier converts it out. For
          // example, with the ºC row set as multiplier 1.8 and constant 32, 100 ºC becomes 212 in
          // the base unit.
          floatTempVal = (floatIn * Convert.ToDouble(Units.Rows.Find(new object[] { unitID, nInUnits })["Multiplier"])) +
                         Convert.ToDouble(Units.Rows.Find(new object[] { unitID, nInUnits })["Constant"]);

          floatTempVal = (floatTempVal - Convert.ToDouble(Units.Rows.Find(new object[] { unitID, nOutunits })["Constant"])) /
                         Convert.ToDouble(Units.Rows.Find(new object[] { unitID, nOutunits })["Multiplier"]);

          floatRetValue = floatTempVal;
      }
      return floatRetValue;
    }

    public static double GetAtmPres()
    {
      double floatPatm = 0.0;

      return floatPatm;
    }
    
    /// <summary>
    /// Returns 0 for an unknown unit type, which the conversion routines reject as out of range.
    /// </summary>
    public static short GetInternalUnit(short nUnitType)
    {
      // get the internal units given the unit type
      short nInternalunit = 0;

      switch (nUnitType)
      {
        case UnitHelper.UNIT_PRES:
          nInternalunit = UnitHelper.UNIT_ATM;
          break;
        case UnitHelper.UNIT_TEMP:
          nInternalunit = UnitHelper.UNIT_DEGC;
          break;
        case UnitHelper.UNIT_FLOW:
          nInternalunit = UnitHelper.UNIT_CMS;
          break;
        case UnitHelper.UNIT_FLUX:
          nInternalunit = UnitHelper.UNIT_MPS;
          break;
        case UnitHelper.UNIT_POWER:
          nInternalunit = UnitHelper.UNIT_KW;
          break;
      }
      return nInternalunit;
    }
    public static void SetAtmPres(double floatPressure)
    {
    }

    public static string GetUnitName(short nUnitType, short nUnitNumber)
    {
      string strUnitName = null;

      // Throws when the (type, number) pair has no row, since Find returns null.
      strUnitName = Units.Rows.Find(new object[] { nUnitType, nUnitNumber })["symbol"].ToString();

      return strUnitName;
    }
    private static void InitializeFluxUnits()
    {
      // Flux factors are relative to gal/ft²/day, so 1 LMH equals about 0.589 GFD.
      FluxUnits[1].strUnitName = "Gal/ft²/day";
      FluxUnits[1].floatConversion = 1;
      FluxUnits[1].floatScale = 0;

      FluxUnits[2].strUnitName = "Liter/m²/hr";
      FluxUnits[2].floatConversion = 0.5888575985130111;
      FluxUnits[2].floatScale = 0;

      FluxUnits[3].strUnitName = "Liter/m²/day";
      FluxUnits[3].floatConversion = 0.024535733271375464;
      FluxUnits[3].floatScale = 0;

      FluxUnits[4].strUnitName = "m3/m²/sec";
      FluxUnits[4].floatConversion = 2125894.402973978;
      FluxUnits[4].floatScale = 0;
    }
    /// <summary>
    /// Every pressure factor converts to psi, so psi is 1 and Atm is 14.696, making one atmosphere
    /// 14.696 psi.
    /// </summary>
    private static void InitializePresUnits()
    {
      // This procedure initializes all the pressure conversions that WinFlows
      // will do.  As you can see, conversions are from a given unit,
      // which is maintained in psi, and one of the following:
      //   X * c + b
      //      where b is the constant and c is the conversion factor.
      // All other unit conversions are expressed relative to psi.

      PresUnits[UNIT_PSI].strUnitName = "Psi";
      PresUnits[UNIT_PSI].floatConversion = 1;
      PresUnits[UNIT_PSI].floatScale = 0;

      PresUnits[UNIT_LBFT2].strUnitName = "Lb/ft²";
      PresUnits[UNIT_LBFT2].floatConversion = 0.0069445;
      PresUnits[UNIT_LBFT2].floatScale = 0;

      PresUnits[UNIT_ATM].strUnitName = "Atm";
      PresUnits[UNIT_ATM].floatConversion = 14.696;
      PresUnits[UNIT_ATM].floatScale = 0;

      PresUnits[UNIT_FTH2O].strUnitName = "Ft H2O";
      PresUnits[UNIT_FTH2O].floatConversion = 0.432781;
      PresUnits[UNIT_FTH2O].floatScale = 0;

      PresUnits[UNIT_INH2O].strUnitName = "In H2O";
      PresUnits[UNIT_INH2O].floatConversion = 0.036092;
      PresUnits[UNIT_INH2O].floatScale = 0;

      PresUnits[UNIT_INHG].strUnitName = "In Hg";
      PresUnits[UNIT_INHG].floatConversion = 0.491154;
      PresUnits[UNIT_INHG].floatScale = 0;

      PresUnits[UNIT_MMHG].strUnitName = "mm Hg";
      PresUnits[UNIT_MMHG].floatConversion = 0.0193368;
      PresUnits[UNIT_MMHG].floatScale = 0;

      PresUnits[UNIT_KGCM2].strUnitName = "Kg/cm²";
      PresUnits[UNIT_KGCM2].floatConversion = 14.2233;
      PresUnits[UNIT_KGCM2].floatScale = 0;

      PresUnits[UNIT_BAR].strUnitName = "Bar";
      PresUnits[UNIT_BAR].floatConversion = 14.5038;
      PresUnits[UNIT_BAR].floatScale = 0;

      PresUnits[UNIT_KPA].strUnitName = "KPa";
      PresUnits[UNIT_KPA].floatConversion = 0.145038;
      PresUnits[UNIT_KPA].floatScale = 0;

      PresUnits[UNIT_MPA].strUnitName = "MPa";
      PresUnits[UNIT_MPA].floatConversion = 145.038;
      PresUnits[UNIT_MPA].floatScale = 0;

      PresUnits[UNIT_KGM2].strUnitName = "Kg/m²";
      PresUnits[UNIT_KGM2].floatConversion = 0.001422;
      PresUnits[UNIT_KGM2].floatScale = 0;
    }

    private static void InitializeTempUnits()
    {
      // This procedure initializes all the temperature conversions that WinFlows
      // will do.  As you can see, conversions are from a given unit,
      // which is maintained in °F, and one of the following:
      //   X * c + b
      //      where b is the constant and c is the conversion factor.
      // All other unit conversions are expressed relative to °F.

      TempUnits[UNIT_DEGF].strUnitName = "ºF";
      TempUnits[UNIT_DEGF].floatConversion = 1;
      TempUnits[UNIT_DEGF].floatScale = 0;

      TempUnits[UNIT_DEGC].strUnitName = "ºC";
      TempUnits[UNIT_DEGC].floatConversion = 1.8;
      TempUnits[UNIT_DEGC].floatScale = 32;

      TempUnits[UNIT_DEGR].strUnitName = "Deg R";
      TempUnits[UNIT_DEGR].floatConversion = TempUnits[UNIT_DEGF].floatConversion;
      // Rankine shares the ºF factor with an offset of -460, so 460 ºR maps to 0 ºF.
      TempUnits[UNIT_DEGR].floatScale = TempUnits[UNIT_DEGF].floatScale - 460;

      TempUnits[UNIT_DEGK].strUnitName = "Deg K";
      TempUnits[UNIT_DEGK].floatConversion = TempUnits[UNIT_DEGC].floatConversion;
      // Kelvin reuses the ºC factor 1.8 with an offset of -460, so 273 K gives 273*1.8 - 460 =
      // 31.4 ºF.
      TempUnits[UNIT_DEGK].floatScale = -460;
    }
    /// <summary>
    /// Formats one third with {0:G} under the current culture to learn whether the decimal
    /// separator is a comma or a point.
    /// </summary>
    public static void InitializeUnitData()

    {
      double nflNB = 0;
      string strNB = null;

      nflNB = 1.0 / 3;
      strNB = string.Format("{0:G}", nflNB);
      if (strNB.Contains(","))
      {
        strDecimal = ",";
        strDecimalReplace = ".";
        // 44 and 46 are the character codes for ',' and '.'.
        nDecimalAscii = 44;
      }
      else
      {
        strDecimal = ".";
        strDecimalReplace = ",";
        nDecimalAscii = 46;
      }

      // The unit arrays must be filled before the array-based ConvertUnits overload is used.
      InitializePresUnits();
      InitializeTempUnits();
      InitializeFluxUnits();
      InitializeFlowUnits();

      // these are "working" units
      FlowUnit = UNIT_GPM;
      TempUnit = UNIT_DEGC;
      PresUnit = UNIT_PSI;
      FluxUnit = UNIT_GFD;
    }
    /// <summary>
    /// Every flow factor converts to ft3/min: ft3/sec is 60 and ft3/hr is 1/60, so 120 ft3/hr gives
    /// 2 ft3/min.
    /// </summary>
    private static void InitializeFlowUnits()
    {
      // This procedure initializes all the flow conversions that WinFlows
      // will do.  As you can see, conversions are from a given unit,
      // which is maintained in ft3/min, and one of the following:

      //   X * c + b
      //      where b is the constant and c is the conversion factor.
      // All other unit conversions are expressed relative to ft3/min.
      FlowUnits[UNIT_CFM].strUnitName = "Ft3/min";
      FlowUnits[UNIT_CFM].floatConversion = 1;
      FlowUnits[UNIT_CFM].floatScale = 0;

      FlowUnits[UNIT_CFS].strUnitName = "Ft3/sec";
      FlowUnits[UNIT_CFS].floatConversion = 60;
      FlowUnits[UNIT_CFS].floatScale = 0;

      FlowUnits[UNIT_CFH].strUnitName = "Ft3/hr";
      FlowUnits[UNIT_CFH].floatConversion = 1.0 / 60;
      FlowUnits[UNIT_CFH].floatScale = 0;

      FlowUnits[UNIT_CFD].strUnitName = "Ft3/day";
      FlowUnits[UNIT_CFD].floatConversion = 1.0 / (60 * 24);
      FlowUnits[UNIT_CFD].floatScale = 0;

      FlowUnits[UNIT_GPM].strUnitName = "Gal/min";
      FlowUnits[UNIT_GPM].floatConversion = 0.13368;
      FlowUnits[UNIT_GPM].floatScale = 0;

      FlowUnits[UNIT_GPH].strUnitName = "Gal/hr";
      FlowUnits[UNIT_GPH].floatConversion = 0.002228;
      FlowUnits[UNIT_GPH].floatScale = 0;

      FlowUnits[UNIT_GPD].strUnitName = "Gal/day";
      FlowUnits[UNIT_GPD].floatConversion = 9.283333333333333e-05;
      FlowUnits[UNIT_GPD].floatScale = 0;

      FlowUnits[UNIT_BPH].strUnitName = "Bbl/hr";
      FlowUnits[UNIT_BPH].floatConversion = 0.09358333333333334;
      FlowUnits[UNIT_BPH].floatScale = 0;

      FlowUnits[UNIT_BPD].strUnitName = "Bbl/day";
      FlowUnits[UNIT_BPD].floatConversion = 0.0038993055555555556;
      FlowUnits[UNIT_BPD].floatScale = 0;

      FlowUnits[UNIT_LPS].strUnitName = "Liter/sec";
      FlowUnits[UNIT_LPS].floatConversion = 2.1191999999999998;
      FlowUnits[UNIT_LPS].floatScale = 0;

      FlowUnits[UNIT_LPM].strUnitName = "Liter/min";
      FlowUnits[UNIT_LPM].floatConversion = 0.03532;
      FlowUnits[UNIT_LPM].floatScale = 0;

      FlowUnits[UNIT_LPH].strUnitName = "Liter/hr";
      FlowUnits[UNIT_LPH].floatConversion = 0.0005886666666666666;
      FlowUnits[UNIT_LPH].floatScale = 0;

      FlowUnits[UNIT_CMS].strUnitName = "m3/sec";
      FlowUnits[UNIT_CMS].floatConversion = 2118.8999999999996;
      FlowUnits[UNIT_CMS].floatScale = 0;

      FlowUnits[UNIT_CMH].strUnitName = "m3/hr";
      FlowUnits[UNIT_CMH].floatConversion = 0.5885833333333333;
      FlowUnits[UNIT_CMH].floatScale = 0;

      FlowUnits[UNIT_CMD].strUnitName = "m3/day";
      FlowUnits[UNIT_CMD].floatConversion = 0.024524305555555556;
      FlowUnits[UNIT_CMD].floatScale = 0;
    }
    #endregion


    #region "External" conversions
    /// <summary>
    /// Converts a value held in the internal temperature unit, ºC, into the requested unit.
    /// </summary>
    public static double ToExtTemp(double floatTemp, short nOutunits)
    {
      return  UnitHelper.ConvertTemperature(floatTemp, UNIT_DEGC, nOutunits);
    }

    public static double ToExtFlow(double floatVolFlow, short nOutunits)
    {
        return UnitHelper.ConvertFlow(floatVolFlow, UNIT_CMS, nOutunits);
    }

    public static double ToExtFlux(double floatFlux, short nOutunits)
    {
      return  UnitHelper.ConvertFlux(floatFlux, UNIT_MPS, nOutunits);
    }

    public static double ToExtPres(double floatPressure, short nOutunits)
    {
      return UnitHelper.ConvertPressure(floatPressure, UNIT_ATM, nOutunits);
    }

    public static double ToExtPower(double floatPower, short nOutunits)
    {
      return UnitHelper.ConvertPower(floatPower, UNIT_KW, nOutunits);
    }
    #endregion

    #region "Internal" conversions
    /// <summary>
    /// Converts a value from the caller's unit into the internal flow unit, m3/sec.
    /// </summary>
    public static double ToIntFlow(double floatFlow, short nInUnits)
    {
        return UnitHelper.ConvertFlow(floatFlow, nInUnits, UNIT_CMS);
    }

    public static double ToIntFlux(double floatFlux, short nInUnits)
    {
      return UnitHelper.ConvertFlux(floatFlux, nInUnits, UNIT_MPS);
    }

    public static double ToIntPres(double floatPressure, short nInUnits)
    {
      return UnitHelper.ConvertPressure(floatPressure, nInUnits, UNIT_ATM);
    }

    public static double ToIntTemp(double floatTemp, short nInUnits)
    {
      return UnitHelper.ConvertTemperature(floatTemp, nInUnits, UNIT_DEGC);
    }

    public static double ToIntPower(double floatPower, short nInUnits)
    {
      return UnitHelper.ConvertPower(floatPower, nInUnits, UNIT_KW);
    }
  }
    #endregion
}
