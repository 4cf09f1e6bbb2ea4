using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Configuration;
using System.ComponentModel;
using System.Diagnostics;
using AppUI.Data;

namespace AppUI.Utility
{
    static class Utilities
    {
        /// <summary>
        /// Single BackgroundWorker created once for the class. Its DoWork and RunWorkerCompleted
        /// events match the signatures of worker_DoWork and worker_RunWorkerCompleted below. A
        /// BackgroundWorker runs one job at a time, so calling RunWorkerAsync while IsBusy is true
        /// throws InvalidOperationException.
        /// </summary>
        static BackgroundWorker worker = new BackgroundWorker();

        /// <summary>
        /// Turns a cell or boxed value into a Single without letting an exception escape: DBNull,
        /// null and unreadable text all give 0. Text is parsed first with UnitHelper.NumberFormat
        /// and falls back to Convert.ToSingle, which uses the current culture, only when that parse
        /// fails. Every chemistry method here reads cells through it, so a blank or non-numeric
        /// cell counts as zero rather than stopping a calculation.
        /// </summary>
        public static Single GetValue(object value)
        {
            Single result = 0;

            // DBNull becomes the boxed integer 0 so it goes through the same conversion as any
            // number.
            if (value == DBNull.Value)
                value = 0;

            try
            {
                // The value is stringified in the current culture, so a boxed number comes out
                // with that culture's decimal separator. A null value yields an empty string here
                // and then fails at GetType on the next line, which lands in the catch and returns
                // 0.
                string strValue = Convert.ToString(value, CultureInfo.CurrentCulture.NumberFormat);

                // Applies only to string input, and only when the current culture's decimal
                // separator equals Globals.DecimalChar: every '.' is then rewritten to that
                // separator. Text produced from a boxed number already carries the culture's
                // separator and is left alone.
                if (value.GetType() == typeof(string) && CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == Globals.DecimalChar)
                    strValue = strValue.Replace(".", Globals.DecimalChar);

                // NumberStyles.Float accepts surrounding white space, a leading sign, a decimal
                // point and an exponent but no group separators, so text containing thousands
                // separators fails here. TryParse leaves result at 0 when it fails.
                bool success = Single.TryParse(strValue, NumberStyles.Float, UnitHelper.NumberFormat, out result);

                // Fallback for text the first parse rejects. Convert.ToSingle throws on text it
                // cannot read, and the catch then returns the 0 that the failed TryParse left in
                // result.
                if (!success)
                    result = Convert.ToSingle(value);

                return result;
            }
            catch
            {
                return result;
            }
        }

        /// <summary>
        /// Converts a cell to int with DBNull mapped to 0 and null giving 0 through
        /// Convert.ToInt32. Unlike GetValue it lets conversion errors escape: non-numeric text and
        /// text with a fraction such as '2.5' throw FormatException. Boxed fractional numbers are
        /// rounded to the nearest even integer, so 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        public static int Validate(object Value)
        {
            int _result = 0;

            // Only DBNull is special-cased; any other value goes straight to Convert.ToInt32.
            if (Value == DBNull.Value)
                _result = 0;
            else
                _result = Convert.ToInt32(Value);

            return _result;
        }

        #region --- CALCULATE TDS ---
        /// <summary>
        /// Calculate Total Dissolved Solids
        /// </summary>
        /// <param name="dt">Datatable containing the ion data</param>
        /// <param name="col">Column for which TDS has to be calculated</param>
        /// <returns>and double with the TDS value</returns>
        public static double CalculateTDS(System.Data.DataTable dt, int col)
        {
            // Sums the cells of column col over every ion row except summary rows and the carbon
            // dioxide row, so the result is in whatever unit that column holds.
            // UpdateIonMeqAndCaCO3Values and CalculateMolalForIons pass the grid column that
            // UpdateIonValues treats as mg/l.
            double dblTDS = 0.0;
            string ionName = string.Empty;

            foreach (System.Data.DataRow dr in dt.Rows)
            {
                // Rows whose Ion text contains 'Total' are excluded; the test is case-sensitive.
                if (!dr["Ion"].ToString().Contains("Total"))
                {
                    // A name with a bracket is cut at the character before '(' and upper-cased:
                    // 'Carbon Dioxide (CO2)' has '(' at index 15, Substring(0, 14) gives 'Carbon
                    // Dioxide', then 'CARBON DIOXIDE'. Names without a bracket keep their case, so
                    // they match the exclusion below only when already written in capitals.
                    if (dr["Ion"].ToString().Contains("("))
                        ionName = dr["Ion"].ToString().Substring(0, dr["Ion"].ToString().IndexOf("(") - 1).ToUpper();
                    else
                        ionName = dr["Ion"].ToString();

                    // Only the exact upper-case name is excluded. Every other cell's text goes
                    // through GetValue, so blank or unreadable cells add 0, and each term carries
                    // float precision before it joins the double total.
                    if (ionName != "CARBON DIOXIDE")
                        dblTDS = dblTDS + Utilities.GetValue(dr[col].ToString());
                }
            }

            return dblTDS;
        }

        /// <summary>
        /// Calculates the total dissolved solids
        /// </summary>
        /// <param name="dt">Datatable containing the ion data</param>
        /// <returns>returns TDS</returns>
        public static double CalculateTDS(System.Data.DataTable dt)
        {
            double dblTDS = 0.0;
            string ionName = string.Empty;

            // Same filtering as the overload above but always reads the column named 'mg/l';
            // CalculateSaturation uses this form to decide whether a composition is empty.
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                if (!dr["Ion"].ToString().Contains("Total"))
                {
                    if (dr["Ion"].ToString().Contains("("))
                        ionName = dr["Ion"].ToString().Substring(0, dr["Ion"].ToString().IndexOf("(") - 1).ToUpper();
                    else
                        ionName = dr["Ion"].ToString();

                    if (ionName != "CARBON DIOXIDE")
                        dblTDS = dblTDS + Utilities.GetValue(dr["mg/l"].ToString());
                }
            }

            return dblTDS;
        }
        #endregion

        #region --- CALCULATE SATURATION ---
        /// <summary>
        /// Calculate Saturation values in Downstream stream for a particular Stream
        /// </summary>
        /// <param name="dtComposition">Composition of the  stream</param>
        /// <param name="temperature">Temp</param>
        /// <param name="pH">pH</param>
        /// <param name="recovery">Recovery</param>
        /// <param name="StreamID">Stream ID</param>
        /// <returns></returns>
        public static ArrayList CalculateSaturation(DataTable dtComposition, float temperature, float pH, int recovery, int StreamID)
        {
            // Each figure reads rows picked by IonID with Select(...)[0], so the table must
            // contain rows for IonIDs 1, 2, 5, 6, 7, 11, 13 and 16, plus 20 when StreamID is not
            // 0; a missing row throws IndexOutOfRangeException. The locals are reused slot by
            // slot: ionComposition and mWt carry the first reactant, h2OSolubility and h2OMWt the
            // second, carbon and cMWt a third, whatever species they hold.
            double totalCarbon = 0;
            double tds = 0;
            float strIS = 0f;
            double ionComposition = 0;
            double mWt = 0;
            double h2OSolubility = 0;
            double h2OMWt = 0;
            double carbon = 0;
            double cMWt = 0;
            double alk = 0;
            double aMWt = 0;
            String BaSO4Saturation, CaF2Saturation, SiO2Saturation, SrSO4Saturation;
            String LSI, SnDI, CaSO4Saturation, CaPO4Saturation, StruvSat, CCPP;
            String OsmoticPressure, Conductivity, ActualDensity;

            // Results go into an untyped ArrayList of 13 strings whose positions, not names,
            // identify each figure; the Add calls at the end fix the order callers index into.
            System.Collections.ArrayList arrReturn = new ArrayList();

            // TDS from the mg/l column chooses between the full calculation and the all-zero
            // branch; a composition whose mg/l cells are all blank or zero makes no Chemistry call
            // at all.
            tds = CalculateTDS(dtComposition);

            if (tds > 0)
            {
                //Calculate Barium Sulfate Saturation
                ionComposition = Utilities.GetValue(dtComposition.Select("IonID = 6")[0]["mg/l"]);
                // IonHelper.GetIonMolWt takes the same IonID as the Select filter, so each
                // concentration is paired with its own molecular weight.
                mWt = IonHelper.GetIonMolWt(6);
                h2OSolubility = Utilities.GetValue(dtComposition.Select("IonID = 11")[0]["mg/l"]);
                h2OMWt = IonHelper.GetIonMolWt(11);

                // Ionic strength is computed once from the whole table and passed unchanged to
                // every later call that takes strIS.
                strIS = Chemistry.IonicStrength(dtComposition, temperature);

                float baSO4 = Chemistry.CalculateBaSO4Saturation(strIS, ionComposition, h2OSolubility, mWt, h2OMWt);
                // The '%' custom format multiplies by 100 before rounding, so a ratio of 1.2345
                // shows as '123.45 %'.
                BaSO4Saturation = baSO4.ToString("0.00 %");

                //Calculate CaF2 Saturation
                ionComposition = Utilities.GetValue(dtComposition.Select("IonID = 1")[0]["mg/l"]);
                mWt = IonHelper.GetIonMolWt(1);
                h2OSolubility = Utilities.GetValue(dtComposition.Select("IonID = 13")[0]["mg/l"]);
                h2OMWt = IonHelper.GetIonMolWt(13);

                Double dblCaF2Saturation = Chemistry.CalculateCaF2Saturation(strIS, ionComposition, h2OSolubility, mWt, h2OMWt);
                CaF2Saturation = dblCaF2Saturation.ToString("0.00 %");

                //Calculate SiO2 Saturation
                Double dblSiO2Saturation = 0.0;
                Double[] ion;

                // For silica this overload switches source: the composition array comes from
                // StreamsHelper.GetStreamComposition by StreamID rather than from dtComposition,
                // and the same array is passed again to the CaPO4 and struvite calls.
                ion = StreamsHelper.GetStreamComposition(StreamID);
                dblSiO2Saturation = StreamsHelper.CalculateSilicaSaturation(ion);
                // Convert.ToSingle narrows the silica value to float precision before it is stored
                // back in a double.
                ionComposition = Convert.ToSingle(dblSiO2Saturation);
                // Here the second slot carries IonID 1 and the third IonID 2, both in mg/l.
                h2OSolubility = Utilities.GetValue(dtComposition.Select("IonID = 1")[0]["mg/l"]);
                h2OMWt = IonHelper.GetIonMolWt(1);
                carbon = Utilities.GetValue(dtComposition.Select("IonID = 2")[0]["mg/l"]);
                cMWt = IonHelper.GetIonMolWt(2);

                Double dblSiO2 = Chemistry.CalculateSiO2Saturation(ionComposition, h2OSolubility, carbon, h2OMWt, cMWt, pH, temperature);
                SiO2Saturation = dblSiO2.ToString("0.00 %");

                //Calculate SrSO4 Saturation
                ionComposition = Utilities.GetValue(dtComposition.Select("IonID = 7")[0]["mg/l"]);
                mWt = IonHelper.GetIonMolWt(7);
                h2OSolubility = Utilities.GetValue(dtComposition.Select("IonID = 11")[0]["mg/l"]);
                h2OMWt = IonHelper.GetIonMolWt(11);

                Double dblSrSO4Saturation = Chemistry.CalculateSrSO4Saturation(strIS, ionComposition, h2OSolubility, mWt, h2OMWt);
                SrSO4Saturation = dblSrSO4Saturation.ToString("0.00 %");

                //Calculate LSI
                ionComposition = Utilities.GetValue(dtComposition.Select("IonID = 1")[0]["molal"]);

                // Stream 0 takes its second LSI input from the library row for IonID 32 in
                // MasterData.IonLibraryMolal, as left by the molal routines, while any other
                // stream reads IonID 20 from its own table; both are molal values, unlike the mg/l
                // inputs above.
                if (StreamID == 0)
                    h2OSolubility = Utilities.GetValue(MasterData.IonLibraryMolal.Rows.Find(32)["Molal"]);
                else
                    h2OSolubility = Utilities.GetValue(dtComposition.Select("IonID = 20")[0]["molal"]);

                // Total carbon comes from StreamsHelper and is passed alongside the two molal
                // values.
                totalCarbon = StreamsHelper.GetTotalCarbon(dtComposition);

                float flLSI = Chemistry.CalculateLSI(ionComposition, h2OSolubility, totalCarbon, pH, temperature);
                LSI = flLSI.ToString("0.00");

                //Calculate SnDI
                ionComposition = Utilities.GetValue(dtComposition.Select("IonID = 1")[0]["molal"]);
                // The SnDI inputs mix sources: mWt and h2OMWt are the library 'Mass' values for
                // IonIDs 2 and 32, while h2OSolubility still holds the molal value set in the LSI
                // step, so moving or removing that step changes SnDI.
                mWt = Utilities.GetValue(MasterData.IonLibraryMolal.Rows.Find(2)["Mass"]);
                h2OMWt = Utilities.GetValue(MasterData.IonLibraryMolal.Rows.Find(32)["Mass"]);
                // alk is (density − TDS/1000)/1000, the same expression CalculateMolalForIons uses
                // for guessDensity; aMWt is the density divided by 1000 and is read again at the
                // end for ActualDensity.
                alk = (Chemistry.CalculateDensity(tds, temperature) - (tds / 1000)) / 1000;
                aMWt = Chemistry.CalculateDensity(tds, temperature) / 1000;

                double flSnDI = Chemistry.CalculateSnDI(strIS, ionComposition, h2OSolubility, mWt, h2OMWt, pH, temperature, alk);
                SnDI = flSnDI.ToString("0.00");

                //Calculate CaSO4 Saturation
                ionComposition = Utilities.GetValue(dtComposition.Select("IonID = 1")[0]["mg/l"]);
                mWt = IonHelper.GetIonMolWt(1);
                h2OSolubility = Utilities.GetValue(dtComposition.Select("IonID = 11")[0]["mg/l"]);
                h2OMWt = IonHelper.GetIonMolWt(11);
                // The IonID 16 value loaded here is not read by the CaSO4 call; only the CaPO4
                // call after it uses carbon and cMWt.
                carbon = Utilities.GetValue(dtComposition.Select("IonID = 16")[0]["mg/l"]);
                cMWt = IonHelper.GetIonMolWt(16);

                double dblCaSO4Saturation = Chemistry.CalculateCaSO4Saturation(strIS, ionComposition, h2OSolubility, mWt, h2OMWt);
                CaSO4Saturation = dblCaSO4Saturation.ToString("0.00 %");

                //Calculate CaPO4 Saturation
                double dblCaPO4Saturation = Chemistry.CalculateCaPO4Saturation(strIS, ionComposition, carbon, mWt, cMWt, pH, temperature, ion);
                // The CaPO4 call just above reuses ionComposition and mWt from the CaSO4 step
                // (IonID 1), the IonID 16 pair loaded with it and the stream array read for
                // silica.
                CaPO4Saturation = dblCaPO4Saturation.ToString("0.00 %");

                //Calculate Struvite Saturation

                ionComposition = Utilities.GetValue(dtComposition.Select("IonID = 2")[0]["mg/l"]);
                // Struvite takes IonIDs 2, 5 and 16 in mg/l, and it is the only figure in this
                // overload formatted to three decimals of a percent; the zero branch uses the same
                // '0.000 %' format.
                mWt = IonHelper.GetIonMolWt(2);
                h2OSolubility = Utilities.GetValue(dtComposition.Select("IonID = 5")[0]["mg/l"]);
                h2OMWt = IonHelper.GetIonMolWt(5);
                carbon = Utilities.GetValue(dtComposition.Select("IonID = 16")[0]["mg/l"]);
                cMWt = IonHelper.GetIonMolWt(16);

                double dblStruviteSaturation = Chemistry.CalculateStruviteSaturation_New(strIS, ionComposition, h2OSolubility, carbon, mWt, h2OMWt, cMWt, pH, temperature, ion);
                StruvSat = dblStruviteSaturation.ToString("0.000 %");

                // CCPP receives the recovery argument and a fixed 0.0 as its fourth value, and is
                // formatted as a plain number rather than a percentage.
                double dblCCPP = Chemistry.CalculateCCPP(dtComposition, pH, recovery, 0.0, temperature);

                CCPP = dblCCPP.ToString("0.00");

                // One scratch array of MasterData.maxIonPair doubles is handed to both the osmotic
                // pressure and the conductivity calls.
                Double[] dblPair = new Double[MasterData.maxIonPair];

                // Stream 0 is passed with false and 0; any other stream passes true together with
                // its StreamID.
                if (StreamID == 0)
                {
                    double dblOP = Chemistry.OsmoticPressureFromPairs(dtComposition, dblPair, temperature, pH, false, 0);
                    OsmoticPressure = dblOP.ToString("0.00");
                }
                else
                {
                    double dblOP = Chemistry.OsmoticPressureFromPairs(dtComposition, dblPair, temperature, pH, true, StreamID);
                    OsmoticPressure = dblOP.ToString("0.00");
                }

                // Conductivity is requested with true regardless of StreamID.
                double dblConductivity = Chemistry.CalculateConductivityFromPairs(dtComposition, dblPair, temperature, pH, true);
                Conductivity = dblConductivity.ToString("0.00");

                // ActualDensity is aMWt × 1000, which is the CalculateDensity result computed for
                // SnDI, shown to one decimal.
                double dblActualWaterDensity = aMWt * 1000;

                ActualDensity = dblActualWaterDensity.ToString("0.0");

            }
            else
            {
                // With no dissolved solids every figure is Globals.ZeroValue in the same format as
                // the computed branch, so callers receive 13 entries either way.
                BaSO4Saturation = Globals.ZeroValue.ToString("0.00 %");
                CaF2Saturation = Globals.ZeroValue.ToString("0.00 %");
                SiO2Saturation = Globals.ZeroValue.ToString("0.00 %");
                SrSO4Saturation = Globals.ZeroValue.ToString("0.00 %");
                LSI = Globals.ZeroValue.ToString("0.00");
                SnDI = Globals.ZeroValue.ToString("0.00");
                CaSO4Saturation = Globals.ZeroValue.ToString("0.00 %");
                CaPO4Saturation = Globals.ZeroValue.ToString("0.00 %");
                StruvSat = Globals.ZeroValue.ToString("0.000 %");
                CCPP = Globals.ZeroValue.ToString("0.00");
                OsmoticPressure = Globals.ZeroValue.ToString("0.00");
                Conductivity = Globals.ZeroValue.ToString("0.00");
                ActualDensity = Globals.ZeroValue.ToString("0.0");
            }

            // Conductivity is re-parsed from its own formatted text, then shown with one decimal
            // below 10 and as a whole number otherwise: '7.46' becomes '7.5' and '123.45' becomes
            // '123'. The re-parse goes through GetValue, so it relies on GetValue reading back the
            // current culture's formatting.
            if (Utilities.GetValue(Conductivity) < 10)
            {
                Single ConductivityFloat = Utilities.GetValue(Conductivity);
                Conductivity = ConductivityFloat.ToString("0.0");
            }
            else
            {
                Conductivity = Utilities.GetValue(Conductivity).ToString("0");
            }

            // Fixed order: 0 BaSO4, 1 CaF2, 2 SiO2, 3 SrSO4, 4 LSI, 5 CaSO4, 6 CaPO4, 7 struvite,
            // 8 CCPP, 9 osmotic pressure, 10 conductivity, 11 SnDI, 12 density. SnDI sits after
            // conductivity even though it is computed earlier, and the array overload keeps the
            // same layout.
            arrReturn.Add(BaSO4Saturation);
            arrReturn.Add(CaF2Saturation);
            arrReturn.Add(SiO2Saturation);
            arrReturn.Add(SrSO4Saturation);
            arrReturn.Add(LSI);
            arrReturn.Add(CaSO4Saturation);
            arrReturn.Add(CaPO4Saturation);
            arrReturn.Add(StruvSat);
            arrReturn.Add(CCPP);
            arrReturn.Add(OsmoticPressure);
            arrReturn.Add(Conductivity);
            arrReturn.Add(SnDI);
            arrReturn.Add(ActualDensity);

            return arrReturn;
        }

        /// <summary>
        /// Calculate Saturation values in Downstream stream for a particular Stream
        /// </summary>
        /// <param name="ions">Composition of the stream</param>
        /// <param name="temperature">Temp</param>
        /// <param name="pH">pH</param>
        /// <param name="tds">total dissolved solids</param>
        /// <param name="recovery">Recovery</param>
        /// <returns></returns>
        public static ArrayList CalculateSaturation(double[] ions, float temperature, float pH, double tds, int recovery)
        {
            // Array form of CalculateSaturation: the figures come from StreamsHelper conversions
            // of ions instead of table rows, each result is checked for NaN, and CCPP is always
            // the formatted zero. The 13 returned strings keep the DataTable overload's order.
            float strIS = 0f;
            double ionComposition = 0;
            double mWt = 0;
            double h2OSolubility = 0;
            double h2OMWt = 0;
            double carbon = 0;
            double cMWt = 0;
            string BaSO4Saturation, CaF2Saturation, SiO2Saturation, SrSO4Saturation;
            string LSI = "0";
            string SnDI, CaSO4Saturation, CaPO4Saturation, StruvSat, CCPP;
            string OsmoticPressure, Conductivity, ActualDensity;

            System.Collections.ArrayList arrReturn = new ArrayList();

            #region Stream Comp
            // streamComp is the output form of the same array and is read by position n − 1 for
            // IonID n: streamComp[5] is paired with GetIonMolWt(6) and streamComp[10] with
            // GetIonMolWt(11).
            Double[] streamComp = StreamsHelper.GetStreamCompForOutput(ions);
            #endregion

            // The stream's ionic strength refreshes the shared activity coefficients and constants
            // in MasterData.PrincipalSpecies before any figure is computed; that refresh uses
            // Globals.Temperature, not the temperature argument.
            double dblStreamIS = StreamsHelper.CalculateStreamIS(ions);

            CalculateActCoefAndKii(dblStreamIS, Globals.Temperature, true);
            // tds is recomputed from the array, so the value passed in is replaced before the zero
            // test and the density calls below read it.
            tds = Chemistry.CalculateTDS(ions);

            if (tds > 0)
            {
                //Calculate Barium Sulfate Saturation
                ionComposition = streamComp[5];
                mWt = IonHelper.GetIonMolWt(6);
                h2OSolubility = streamComp[10];
                h2OMWt = IonHelper.GetIonMolWt(11);

                // strIS is the same ionic strength as dblStreamIS above, recomputed and narrowed
                // to float.
                strIS = StreamsHelper.CalculateStreamIS(ions);

                float flBaSO4 = Chemistry.CalculateBaSO4Saturation(strIS, ionComposition, h2OSolubility, mWt, h2OMWt);
                BaSO4Saturation = flBaSO4.ToString("0.00 %");

                // A NaN result formats as the culture's NaN symbol whatever the format string,
                // which is what float.NaN.ToString() returns, so this comparison catches it and
                // substitutes a formatted zero; every figure below repeats the check.
                if (BaSO4Saturation.Equals(float.NaN.ToString()))
                    BaSO4Saturation = (Globals.ZeroValue.ToString("0.00 %"));

                //Calculate CaF2 Saturation
                ionComposition = streamComp[0];
                mWt = IonHelper.GetIonMolWt(1);
                h2OSolubility = streamComp[12];
                h2OMWt = IonHelper.GetIonMolWt(13);

                double dblCaF2Saturation = Chemistry.CalculateCaF2Saturation(strIS, ionComposition, h2OSolubility, mWt, h2OMWt);
                CaF2Saturation = dblCaF2Saturation.ToString("0.00 %");

                if (CaF2Saturation.Equals(float.NaN.ToString()))
                    CaF2Saturation = (Globals.ZeroValue.ToString("0.00 %"));

                //Calculate SiO2 Saturation
                double dblSiO2Saturation = 0.0;

                // Silica saturation is computed straight from the ion array and then fed in as the
                // first reactant, with the streamComp values paired with IonIDs 1 and 2 as the
                // other two.
                dblSiO2Saturation = StreamsHelper.CalculateSilicaSaturation(ions);
                ionComposition = dblSiO2Saturation;
                h2OSolubility = streamComp[0];
                h2OMWt = IonHelper.GetIonMolWt(1);
                carbon = streamComp[1];
                cMWt = IonHelper.GetIonMolWt(2);

                double dblSiO2 = Chemistry.CalculateSiO2Saturation(ionComposition, h2OSolubility, carbon, h2OMWt, cMWt, pH, temperature);
                SiO2Saturation = dblSiO2.ToString("0.00 %");

                if (SiO2Saturation.Equals(float.NaN.ToString()))
                    SiO2Saturation = (Globals.ZeroValue.ToString("0.00 %"));

                //Calculate SrSO4 Saturation
                ionComposition = streamComp[6];
                mWt = IonHelper.GetIonMolWt(7);
                h2OSolubility = streamComp[10];
                h2OMWt = IonHelper.GetIonMolWt(11);

                double dblSrSO4Saturation = Chemistry.CalculateSrSO4Saturation(strIS, ionComposition, h2OSolubility, mWt, h2OMWt);
                SrSO4Saturation = dblSrSO4Saturation.ToString("0.00 %");

                if (SrSO4Saturation.Equals(float.NaN.ToString()))
                    SrSO4Saturation = (Globals.ZeroValue.ToString("0.00 %"));

                //Calculate LSI
                ionComposition = ions[1];
                // LSI reads the raw ions array rather than streamComp, at positions 1 and 31;
                // h2OSolubility keeps the ions[31] value into the SnDI step.
                h2OSolubility = ions[31];
                double totalCarbon = StreamsHelper.GetTotalCarbon(ions);
                float flLSI = Chemistry.CalculateLSI(ionComposition, h2OSolubility, totalCarbon, pH, temperature);
                LSI = flLSI.ToString("0.00");

                if (LSI.Equals(float.NaN.ToString()))
                    LSI = (Globals.ZeroValue.ToString("0.00"));

                //Calculate SnDI
                ionComposition = ions[1];
                // mWt and h2OMWt come from column 2 of MasterData.PrincipalSpecies rows 1 and 31,
                // the positions where the DataTable overload reads the library 'Mass' of IonIDs 2
                // and 32.
                mWt = MasterData.PrincipalSpecies[1, 2];
                h2OMWt = MasterData.PrincipalSpecies[31, 2];
                // Same density-based expression as the DataTable overload; here the density is not
                // kept and is recomputed for ActualDensity at the end.
                double alk = (Chemistry.CalculateDensity(tds, temperature) - (tds / 1000)) / 1000;
                double flSnDI = Chemistry.CalculateSnDI(strIS, ionComposition, h2OSolubility, mWt, h2OMWt, pH, temperature, alk);
                SnDI = flSnDI.ToString("0.00");

                if (SnDI.Equals(float.NaN.ToString()))
                    SnDI = (Globals.ZeroValue.ToString("0.00"));

                //Calculate CaSO4 Saturation
                ionComposition = streamComp[0];
                mWt = IonHelper.GetIonMolWt(1);
                h2OSolubility = streamComp[10];
                h2OMWt = IonHelper.GetIonMolWt(11);
                // streamComp[15] is loaded for the CaPO4 call below, which also reuses this step's
                // ionComposition and mWt.
                carbon = streamComp[15];
                cMWt = IonHelper.GetIonMolWt(16);

                double dblCaSO4Saturation = Chemistry.CalculateCaSO4Saturation(strIS, ionComposition, h2OSolubility, mWt, h2OMWt);
                CaSO4Saturation = dblCaSO4Saturation.ToString("0.00 %");

                if (CaSO4Saturation.Equals(float.NaN.ToString()))
                    CaSO4Saturation = (Globals.ZeroValue.ToString("0.00 %"));

                //Calculate CaPO4 Saturation
                double dblCaPO4Saturation = Chemistry.CalculateCaPO4Saturation(strIS, ionComposition, carbon, mWt, cMWt, pH, temperature, ions);
                CaPO4Saturation = dblCaPO4Saturation.ToString("0.00 %");

                if (CaPO4Saturation.Equals(float.NaN.ToString()))
                    CaPO4Saturation = (Globals.ZeroValue.ToString("0.00 %"));

                //Calculate Struvite Saturation

                ionComposition = streamComp[1];
                mWt = IonHelper.GetIonMolWt(2);
                h2OSolubility = streamComp[4];
                h2OMWt = IonHelper.GetIonMolWt(5);
                carbon = streamComp[15];
                cMWt = IonHelper.GetIonMolWt(16);

                double dblStruviteSaturation = Chemistry.CalculateStruviteSaturation_New(strIS, ionComposition, h2OSolubility, carbon, mWt, h2OMWt, cMWt, pH, temperature, ions);
                // Unlike the DataTable overload, struvite here is formatted with two decimals of a
                // percent, in both branches.
                StruvSat = dblStruviteSaturation.ToString("0.00 %");

                if (StruvSat.Equals(float.NaN.ToString()))
                    StruvSat = (Globals.ZeroValue.ToString("0.00 %"));

                //Calculate CCPP
                CCPP = Globals.ZeroValue.ToString("0.00");

                // The pair buffer is shared by the osmotic pressure and conductivity calls, as in
                // the DataTable overload; CCPP, set just above, is always the formatted zero here.
                Double[] dblPair = new Double[MasterData.maxIonPair];

                // Osmotic pressure is requested with false and no stream ID.
                double dblOP = Chemistry.OsmoticPressureFromPairs(ions, dblPair, temperature, pH, false);

                OsmoticPressure = dblOP.ToString("0.00");

                if (OsmoticPressure.Equals(float.NaN.ToString()))
                    OsmoticPressure = (Globals.ZeroValue.ToString("0.00"));

                double dblConductivity = Chemistry.CalculateConductivityFromPairs(ions, dblPair, temperature, pH, true);
                Conductivity = dblConductivity.ToString("0.00");

                if (Conductivity.Equals(float.NaN.ToString()))
                    Conductivity = (Globals.ZeroValue.ToString("0.00"));

                // Density is formatted straight from CalculateDensity and, unlike the other
                // figures, gets no NaN check.
                ActualDensity = Chemistry.CalculateDensity(tds, temperature).ToString("0.0");
            }
            else
            {
                // Same zero strings as the DataTable overload, except struvite in the two-decimal
                // percent format used above.
                BaSO4Saturation = Globals.ZeroValue.ToString("0.00 %");
                CaF2Saturation = Globals.ZeroValue.ToString("0.00 %");
                SiO2Saturation = Globals.ZeroValue.ToString("0.00 %");
                SrSO4Saturation = Globals.ZeroValue.ToString("0.00 %");
                LSI = Globals.ZeroValue.ToString("0.00");
                SnDI = Globals.ZeroValue.ToString("0.00");
                CaSO4Saturation = Globals.ZeroValue.ToString("0.00 %");
                CaPO4Saturation = Globals.ZeroValue.ToString("0.00 %");
                StruvSat = Globals.ZeroValue.ToString("0.00 %");
                CCPP = Globals.ZeroValue.ToString("0.00");
                OsmoticPressure = Globals.ZeroValue.ToString("0.00");
                Conductivity = Globals.ZeroValue.ToString("0.00");
                ActualDensity = Globals.ZeroValue.ToString("0.0");
            }

            // Same one-decimal-below-10 rule as the DataTable overload.
            if (GetValue(Conductivity) < 10)
            {
                Single ConductivityFloat = GetValue(Conductivity);
                Conductivity = ConductivityFloat.ToString("0.0");
            }
            else
            {
                Conductivity = GetValue(Conductivity).ToString("0");
            }

            // Same 13-entry order as the DataTable overload, so callers can index either result
            // the same way.
            arrReturn.Add(BaSO4Saturation);
            arrReturn.Add(CaF2Saturation);
            arrReturn.Add(SiO2Saturation);
            arrReturn.Add(SrSO4Saturation);
            arrReturn.Add(LSI);
            arrReturn.Add(CaSO4Saturation);
            arrReturn.Add(CaPO4Saturation);
            arrReturn.Add(StruvSat);
            arrReturn.Add(CCPP);
            arrReturn.Add(OsmoticPressure);
            arrReturn.Add(Conductivity);
            arrReturn.Add(SnDI);
            arrReturn.Add(ActualDensity);

            return arrReturn;
        }
        #endregion --- CALCULATE SATURATION ---

        #region --- CALCULATE ION MOLAL ---
        #region --- CALCULATE ION VALUES FOR BASE COLUMN OF THE DATATABLE ---
        /// <summary>
        /// Updates the datatable with the User Estimated values
        /// </summary>
        /// <param name="ions">Datatable containing the values</param>
        /// <param name="col">Column to be used for update</param>
        public static void UpdateIonValues(DataTable ions, int col)
        {
            #region --- SET ION VALUES ---
            DataRow[] baseIonRows;


            // Copies the grid's values for each ion into the Base columns of every library row
            // that has that ion as its BaseIonID, so all species of one base ion start from the
            // same totals, which the species splits in CalculateIonMolal rely on. Columns col, col
            // + 1 and col + 2 are read as mg/l, meq/l and ppm as CaCO3. CalculateMolalForIons
            // calls this at the start of each pass, before CalculateBaseMolal turns BaseMg/l into
            // molal.
            foreach (DataRow row in ions.Rows)
            {

                // Summary rows containing 'Total' are not copied.
                if (row["ion"].ToString().Contains("Total") == false)
                {
                    // An ion with no library species yields an empty array and is skipped.
                    baseIonRows = MasterData.IonLibraryMolal.Select("BaseIonID =" + Convert.ToInt32(row["IonID"]));

                    if (baseIonRows.Length > 0)
                    {
                        foreach (DataRow dr in baseIonRows)
                        {
                            // Every cell goes through GetValue, so blank grid cells become 0 in
                            // the library rather than DBNull.
                            dr["BaseMg/l"] = Utilities.GetValue(row[col]);
                            dr["BaseMeq/l"] = Utilities.GetValue(row[col + 1]);
                            dr["BasePPM as CaCO3"] = Utilities.GetValue(row[col + 2]);
                        }
                    }
                }
            }
            #endregion

        }

        /// <summary>
        /// Updates the datatable with the User Estimated values
        /// </summary>
        /// <param name="ions">Array containing the values</param>
        public static void UpdateIonValues(double[] ions)
        {
            #region --- SET ION VALUES ---
            DataRow[] baseIonRows;
            int counter;

            // The array is read by position: entry counter maps to BaseIonID counter + 1, covering
            // base IDs 1 to 23 except 10, 21 and 23, so ions must hold at least 22 values. Only
            // BaseMg/l is set; the Base meq/l and ppm columns keep what the library already held.
            for (counter = 0; counter < 23; counter++)
            {
                if (counter != 9 && counter != 20 && counter != 22)
                {
                    baseIonRows = MasterData.IonLibraryMolal.Select("BaseIonID =" + (counter + 1));

                    if (baseIonRows.Length > 0)
                    {
                        foreach (DataRow dr in baseIonRows)
                        {
                            dr["BaseMg/l"] = ions[counter];
                        }
                    }
                }
            }
            #endregion

        }

        /// <summary>
        /// CalculateActCoefAndKii is a subroutine used to calculate activity coefficients and equilibrium constants.
        /// </summary>
        /// <param name="guessIS">a guess or estimate of the ionic strength (IS).</param>
        /// <param name="tempK">temperature (C), converted to K.</param>
        public static void CalculateActCoefAndKii(double guessIS, double tempK)
        {
            // Callers pass degrees Celsius, as CalculateMolalForIons does; 25 °C becomes 298.15 K,
            // the value used in the worked numbers below.
            tempK = tempK + 273.15;


            /* Variables and arrays. */
            double ISQRT = Math.Pow(guessIS, 0.5);  //square root of IS
            // gammaSquaredLimit is later multiplied by each species' charge squared, and it is 0
            // at guessIS = 0. For guessIS = 0.25, ISQRT = 0.5 and the value is −0.392 × (0.5/1.6 +
            // 1.6667 × ln 1.6) ≈ −0.392 × (0.3125 + 0.7834) ≈ −0.4296.
            double gammaSquaredLimit = -0.392 * ((ISQRT / (1.0 + 1.2 * ISQRT)) + (2.0 / 1.2) * Math.Log(1.0 + 1.2 * ISQRT));
            // gammaNeutral is 1 − e^(−2√I)(1 + 2√I − 2I) and multiplies each species' Bi1. At I =
            // 0 it is exactly 0; at I = 0.25 it is 1 − e^(−1) × 1.5 ≈ 1 − 0.5518 ≈ 0.448.
            double gammaNeutral = (1.0 - Math.Exp(-2 * ISQRT) * (1.0 + 2 * ISQRT - 2 * guessIS));

            // Every library row is visited, the summary row included; which branch applies depends
            // on the row's coefficients and charge, and the IonID only selects the constant.
            foreach (DataRow dr in MasterData.IonLibraryMolal.Rows)
            {
                // Species with any non-zero Bi0, Bi1 or Ci get ln γ = z² × gammaSquaredLimit + I ×
                // Bi0 + Bi1 × gammaNeutral + I² × Ci; at I = 0 every term vanishes and γ = 1. Rows
                // with all three coefficients zero and a non-zero charge match neither branch and
                // keep their previous ActivityCoef and K0.
                if (Utilities.GetValue(dr["Bi0"]) != 0 || Utilities.GetValue(dr["Bi1"]) != 0 || Utilities.GetValue(dr["Ci"]) != 0)
                {
                    dr["ActivityCoef"] = Math.Exp((Math.Pow(Convert.ToDouble(dr["Charge"]), 2.0) * gammaSquaredLimit) + (guessIS * (Convert.ToDouble(dr["Bi0"]))) + (Convert.ToDouble(dr["Bi1"]) * gammaNeutral) + (Math.Pow(guessIS, 2.0) * Convert.ToDouble(dr["Ci"])));

                    // K0 is set only for the listed IonIDs, each from its own temperature fit;
                    // other charged species keep their stored K0. At 298.15 K the IonID 1 fit
                    // gives 10^−(14.997 − 6.085 + 5.084) = 10^−13.997 ≈ 1.01 × 10^−14.
                    if (Convert.ToInt32(dr["IonID"]) == 1)
                    {
                        dr["K0"] = Math.Pow(10, -((4471.33 / (tempK)) - 6.0846 + 0.017053 * (tempK)));
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 13)
                    {
                        dr["K0"] = Math.Pow(10, -((475.14 / (tempK)) - 5.0435 + 0.018222 * (tempK)));
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 16)
                    {
                        // Log10(e) ≈ 0.4343 turns a natural-log fit into base 10, so this is
                        // simply e^(1590.2/T − 12.641); the IonID 20 branch uses the same
                        // conversion.
                        dr["K0"] = Math.Pow(10, (Math.Log10(Math.Exp(1.0)) * ((1590.2 / (tempK)) - 12.641)));
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 20)
                    {
                        dr["K0"] = Math.Pow(10, (Math.Log10(Math.Exp(1.0)) * (-18.141 - (3070.75 / (tempK)))));
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 21)
                    {
                        dr["K0"] = Math.Pow(10, -((1979.5 / (tempK)) - 5.3541 + 0.01984 * (tempK)));
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 22)
                    {
                        dr["K0"] = Math.Pow(10, -((799.31 / (tempK)) - 4.5535 + 0.013486 * (tempK)));
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 24)
                    {
                        dr["K0"] = Math.Pow(10, -((2237.94 / (tempK)) - 3.305 + 0.016883 * (tempK)));
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 26)
                    {
                        // The IonID 26 and 27 fits are written as log10 K = a − bT − c/T with the
                        // sign inside, rather than negated like the others.
                        dr["K0"] = Math.Pow(10, (33.11 - 0.049581 * (tempK) - 8949.2 / (tempK)));
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 27)
                    {
                        dr["K0"] = Math.Pow(10, (6.368 - 0.016346 * (tempK) - 3405.9 / (tempK)));
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 30)
                    {
                        dr["K0"] = Math.Pow(10, -((-17.4637 + 4303.78 / (tempK)) + 0.0335 * (tempK)));
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 32)
                    {
                        dr["K0"] = Math.Pow(10, -((3404.71 / (tempK)) - 14.8435 + 0.032786 * (tempK)));
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 34)
                    {
                        dr["K0"] = Math.Pow(10, -((2902.39 / (tempK)) - 6.498 + 0.02379 * (tempK)));
                    }
                }
                else if (Utilities.GetValue(dr["Charge"]) == 0) // For neutral species
                {
                    if (Convert.ToInt32(dr["IonID"]) == 17) //for boron 
                    {
                        dr["ActivityCoef"] = (0.0671 * (Math.Pow(Math.Log10(guessIS), 2))) + 0.0349 * (Math.Log10(guessIS)) + 0.0346;
                    }
                    else
                    {
                        dr["ActivityCoef"] = Math.Pow(10.0, 0.1 * guessIS);
                    }

                    // Among neutral species only IonID 6 gets a temperature-dependent K0.
                    if (Convert.ToInt32(dr["IonID"]) == 6)
                    {
                        dr["K0"] = Math.Pow(10, -(-0.6322 + 2835.76 / (tempK) + 0.001225 * (tempK)));
                    }
                }
            }

            // KSP values combine K0 with the activity coefficients written above, so this call
            // keeps them in step after every coefficient update.
            CalculateKSP();
        }

        /// <summary>
        /// CalculateActCoefAndKii is a subroutine used to calculate activity coefficients and equilibrium constants.
        /// </summary>
        /// <param name="guessIS">a guess or estimate of the ionic strength (IS).</param>
        /// <param name="tempK">temperature (C), converted to K.</param>
        public static void CalculateActCoefAndKii(double guessIS, float tempK, bool flag)
        {
            // Float twin of the method above that works on MasterData.PrincipalSpecies instead of
            // the library table: row i stands for IonID i + 1, column 1 is the charge, 4 is K0, 5
            // the activity coefficient and 6 to 8 the Bi0, Bi1 and Ci coefficients, as the
            // identical formulas show. The kelvin conversion happens in float, so the temperature
            // carries about seven significant digits.
            tempK = tempK + 273.15f;

            double ISQRT = Math.Pow(guessIS, 0.5);  //square root of IS
            double gammaSquaredLimit = -0.392 * ((ISQRT / (1.0 + 1.2 * ISQRT)) + (2.0 / 1.2) * Math.Log(1.0 + 1.2 * ISQRT));
            double gammaNeutral = (1.0 - Math.Exp(-2 * ISQRT) * (1.0 + 2 * ISQRT - 2 * guessIS));

            // Rows 0 to 33 are processed, so the array must have at least 34 rows.
            for (int i = 0; i < 34; i++)
            {
                if (MasterData.PrincipalSpecies[i, 6] != 0 || MasterData.PrincipalSpecies[i, 7] != 0 || MasterData.PrincipalSpecies[i, 8] != 0)
                {
                    MasterData.PrincipalSpecies[i, 5] = Math.Exp((Math.Pow(MasterData.PrincipalSpecies[i, 1], 2.0) * gammaSquaredLimit) + (guessIS * (MasterData.PrincipalSpecies[i, 6])) + (MasterData.PrincipalSpecies[i, 7] * gammaNeutral) + (Math.Pow(guessIS, 2.0) * MasterData.PrincipalSpecies[i, 8]));

                    // The index tests mirror the IonID tests of the DataTable overload shifted by
                    // one (0 for IonID 1, 12 for 13, and so on), so a constant changed in one
                    // overload has to be changed in the other as well.
                    if (i == 0)
                    {
                        MasterData.PrincipalSpecies[i, 4] = Math.Pow(10, -((4471.33 / (tempK)) - 6.0846 + 0.017053 * (tempK)));
                    }
                    else if (i == 12)
                    {
                        MasterData.PrincipalSpecies[i, 4] = Math.Pow(10, -((475.14 / (tempK)) - 5.0435 + 0.018222 * (tempK)));
                    }
                    else if (i == 15)
                    {
                        MasterData.PrincipalSpecies[i, 4] = Math.Pow(10, (Math.Log10(Math.Exp(1.0)) * ((1590.2 / (tempK)) - 12.641)));
                    }
                    else if (i == 19)
                    {
                        MasterData.PrincipalSpecies[i, 4] = Math.Pow(10, (Math.Log10(Math.Exp(1.0)) * (-18.141 - (3070.75 / (tempK)))));
                    }
                    else if (i == 20)
                    {
                        MasterData.PrincipalSpecies[i, 4] = Math.Pow(10, -((1979.5 / (tempK)) - 5.3541 + 0.01984 * (tempK)));
                    }
                    else if (i == 21)
                    {
                        MasterData.PrincipalSpecies[i, 4] = Math.Pow(10, -((799.31 / (tempK)) - 4.5535 + 0.013486 * (tempK)));
                    }
                    else if (i == 23)
                    {
                        MasterData.PrincipalSpecies[i, 4] = Math.Pow(10, -((2237.94 / (tempK)) - 3.305 + 0.016883 * (tempK)));
                    }
                    else if (i == 25)
                    {
                        MasterData.PrincipalSpecies[i, 4] = Math.Pow(10, (33.11 - 0.049581 * (tempK) - 8949.2 / (tempK)));
                    }
                    else if (i == 26)
                    {
                        MasterData.PrincipalSpecies[i, 4] = Math.Pow(10, (6.368 - 0.016346 * (tempK) - 3405.9 / (tempK)));
                    }
                    else if (i == 29)
                    {
                        MasterData.PrincipalSpecies[i, 4] = Math.Pow(10, -((-17.4637 + 4303.78 / (tempK)) + 0.0335 * (tempK)));
                    }
                    else if (i == 31)
                    {
                        MasterData.PrincipalSpecies[i, 4] = Math.Pow(10, -((3404.71 / (tempK)) - 14.8435 + 0.032786 * (tempK)));
                    }
                    else if (i == 33)
                    {
                        MasterData.PrincipalSpecies[i, 4] = Math.Pow(10, -((2902.39 / (tempK)) - 6.498 + 0.02379 * (tempK)));
                    }
                }
                else if (MasterData.PrincipalSpecies[i, 1] == 0) // For neutral species
                {
                    // Index 16 is IonID 17 and index 5 is IonID 6, the same neutral special cases
                    // as in the DataTable overload.
                    if (i == 16) //for boron
                    {
                        MasterData.PrincipalSpecies[i, 5] = (0.0671 * (Math.Pow(Math.Log10(guessIS), 2.0))) + 0.0349 * (Math.Log10(guessIS)) + 0.0346;
                    }
                    else
                    {
                        MasterData.PrincipalSpecies[i, 5] = Math.Pow(10.0, 0.1 * guessIS);
                    }

                    if (i == 5)
                    {
                        MasterData.PrincipalSpecies[i, 4] = Math.Pow(10, -(-0.6322 + 2835.76 / (tempK) + 0.001225 * (tempK)));
                    }
                }
            }
            // Array counterpart of CalculateKSP, run right after the coefficients it depends on.
            CalculateKSPArr();
        }

        /// <summary>
        /// CalculateKSPArr calculates solubility product
        /// </summary>
        public static void CalculateKSPArr()
        {
            // tmpAci is set only when i is 0, to row 0's activity coefficient, and carries over to
            // every later row, so the loop must start at row 0 for later rows to divide by it.
            double tmpAci = 0;
            double tmpAkw = 0;

            for (int i = 0; i < 34; i++)
            {
                if (i != 34)
                {
                    // By default tmpAkw is the activity coefficient of the next row; the last row,
                    // 33, has none and starts from 0.
                    if (i < 33)
                    {
                        tmpAkw = MasterData.PrincipalSpecies[i + 1, 5];
                    }
                    else
                    {
                        tmpAkw = 0;
                    }

                    if (MasterData.PrincipalSpecies[i, 6] != 0 || MasterData.PrincipalSpecies[i, 7] != 0 || MasterData.PrincipalSpecies[i, 8] != 0)
                    {
                        // Row 0: KSP = K0 / γ(row 11) / γ(row 0), which CalculateMolalForIons'
                        // library counterpart uses to get molalOH from molalH. With both
                        // coefficients 1 and K0 = 1.01 × 10^−14, KSP stays 1.01 × 10^−14.
                        if (i == 0)
                        {
                            tmpAkw = MasterData.PrincipalSpecies[i + 11, 5];
                            tmpAci = MasterData.PrincipalSpecies[i, 5];
                            MasterData.PrincipalSpecies[i, 3] = MasterData.PrincipalSpecies[i, 4] / tmpAkw / tmpAci;
                        }
                        else if (i == 12 || i == 15 || i == 19 || i == 20 || i == 21 || i == 23 || i == 25 || i == 26 || i == 29 || i == 31)
                        {
                            // For these rows KSP = K0 × γ(next row) / γ(own row) / γ(row 0); with
                            // every coefficient equal to 1, KSP equals K0.
                            MasterData.PrincipalSpecies[i, 3] = MasterData.PrincipalSpecies[i, 4] * tmpAkw / MasterData.PrincipalSpecies[i, 5] / tmpAci;
                        }
                        else if (i == 33)
                        {
                            // Row 33 uses row 31's coefficient in place of a next row.
                            tmpAkw = MasterData.PrincipalSpecies[i - 2, 5];
                            MasterData.PrincipalSpecies[i, 3] = MasterData.PrincipalSpecies[i, 4] * tmpAkw / MasterData.PrincipalSpecies[i, 5] / tmpAci;
                        }
                    }
                    else if (MasterData.PrincipalSpecies[i, 1] == 0)
                    {
                        // Row 5 is the only neutral row given a KSP, with the same pattern and row
                        // 6's coefficient.
                        if (i == 5)
                        {
                            MasterData.PrincipalSpecies[i, 3] = MasterData.PrincipalSpecies[i, 4] * tmpAkw / MasterData.PrincipalSpecies[i, 5] / tmpAci;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// CalculateKSP calculates solubility product
        /// </summary>
        public static void CalculateKSP()
        {
            // Same rules as CalculateKSPArr keyed by IonID: tmpAci is taken from the IonID 1 row
            // and carried over, so the table must yield that row before the rows that divide by
            // it; otherwise tmpAci is still 0 and those doubles become infinite.
            double tmpAci = 0;
            double tmpAkw = 0;

            foreach (DataRow dr in MasterData.IonLibraryMolal.Rows)
            {
                // IonID 35 is the summary row filled by CalculateTotal and gets no constant.
                if (Convert.ToInt32(dr["IonID"]) != 35)
                {
                    // The default partner is the row whose IonID is one higher, found through the
                    // table's key; for IonID 34 this reads the summary row 35.
                    tmpAkw = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) + 1)["ActivityCoef"]);

                    if (Utilities.GetValue(dr["Bi0"]) != 0 || Utilities.GetValue(dr["Bi1"]) != 0 || Utilities.GetValue(dr["Ci"]) != 0)
                    {
                        if (Convert.ToInt32(dr["IonID"]) == 1)
                        {
                            // IonID 1 pairs with IonID 12 (1 + 11), the hydroxide row named in
                            // CalculateBaseMolal.
                            tmpAkw = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) + 11)["ActivityCoef"]);
                            tmpAci = Convert.ToDouble(dr["ActivityCoef"]);
                            dr["KSP"] = Convert.ToDouble(dr["K0"]) / tmpAkw / tmpAci;
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 13 || Convert.ToInt32(dr["IonID"]) == 16 || Convert.ToInt32(dr["IonID"]) == 20 || Convert.ToInt32(dr["IonID"]) == 21 || Convert.ToInt32(dr["IonID"]) == 22 || Convert.ToInt32(dr["IonID"]) == 24 || Convert.ToInt32(dr["IonID"]) == 26 || Convert.ToInt32(dr["IonID"]) == 27 || Convert.ToInt32(dr["IonID"]) == 30 || Convert.ToInt32(dr["IonID"]) == 32)
                        {
                            // KSP = K0 × γ(partner) / γ(own) / γ(IonID 1); with unit coefficients
                            // it equals K0.
                            dr["KSP"] = Convert.ToDouble(dr["K0"]) * tmpAkw / Convert.ToDouble(dr["ActivityCoef"]) / tmpAci;
                        }
                        else if (Utilities.GetValue(dr["IonID"]) == 34)
                        {
                            // IonID 34 pairs with IonID 32 (34 − 2) instead of the summary row.
                            tmpAkw = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 2)["ActivityCoef"]);
                            dr["KSP"] = Convert.ToDouble(dr["K0"]) * tmpAkw / Convert.ToDouble(dr["ActivityCoef"]) / tmpAci;
                        }
                    }
                    else if (Utilities.GetValue(dr["Charge"]) == 0)
                    {
                        // IonID 6 is the only neutral row given a KSP.
                        if (Convert.ToInt32(dr["IonID"]) == 6)
                        {
                            dr["KSP"] = Convert.ToDouble(dr["K0"]) * tmpAkw / Convert.ToDouble(dr["ActivityCoef"]) / tmpAci;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// CalculateBaseMolal calculates Base Molal, Mg/l, meq/l ,ppm as CaCO3 values 
        /// </summary>
        /// <param name="guessDensity">density</param>
        /// <param name="molalH">molalH</param>
        /// <param name="molalOH">molalOH</param>
        public static void CalculateBaseMolal(double guessDensity, double molalH, double molalOH)
        {
            // Converts each base ion's mg/l to molal: BaseMolal = BaseMg/l / guessDensity / 1000 /
            // BaseMass, so 40 mg/l with guessDensity 0.997 and BaseMass 40 gives about 0.001003.
            // The H+ and OH− rows instead take the molalities computed from pH.
            foreach (DataRow dr in MasterData.IonLibraryMolal.Rows)
            {
                if (Convert.ToInt32(dr["IonID"]) != 35)
                {
                    // The IonID tests only run for rows whose BaseIonID is outside 1 to 19; rows
                    // outside that range that are neither IonID 1 nor 12 keep their previous
                    // BaseMolal.
                    if (Convert.ToInt32(dr["BaseIonID"]) < 20 && Convert.ToInt32(dr["BaseIonID"]) > 0)
                    {
                        dr["BaseMolal"] = Convert.ToDouble(dr["BaseMg/l"]) / guessDensity / 1000 / Convert.ToDouble(dr["BaseMass"]);
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 1)
                    {
                        //For hydrogen ions H+
                        dr["BaseMolal"] = molalH;
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 12)
                    {
                        //For hydroxide ions
                        dr["BaseMolal"] = molalOH;
                    }
                }
            }
        }

        /// <summary>
        /// CalculateIonMolal calculates ion mg/l , molal , meq/l , ppm as CaCO3 values  by following the mass balance equations
        /// </summary>
        /// <param name="guessDensity">density</param>
        /// <param name="molalH">molality of H+</param>
        /// <param name="molalOH">molality of OH-</param>
        /// <param name="alkCaCO3">alkalinity</param>
        public static void CalculateIonMolal(double guessDensity, double molalH, double molalOH, double alkCaCO3)
        {
            // Splits each base ion's BaseMolal over its species at the given H+ molality, writing
            // molal, meq/l and ppm as CaCO3 on every library row except 35. Branches read other
            // rows' freshly written molal (23 reads 20 to 22, 27 and 28 read 26 and 27, 32 reads
            // many lower IDs, 33 reads 32, and 34 uses the totalCarbon set by 32), so rows must be
            // enumerated in ascending IonID order. totalCarbon lives for one call and is set only
            // in the IonID 32 branch.
            double totalCarbon = 0;

            foreach (DataRow dr in MasterData.IonLibraryMolal.Rows)
            {
                if (Convert.ToInt32(dr["IonID"]) != 35)
                {
                    // isMainIon 0 marks species derived by equilibrium; main ions take their molal
                    // from BaseMolal or from pH in the else branch.
                    if (Convert.ToInt16(dr["isMainIon"]) == 0)
                    {
                        if (Convert.ToInt32(dr["IonID"]) == 6 || Convert.ToInt32(dr["IonID"]) == 13 || Convert.ToInt32(dr["IonID"]) == 16 || Convert.ToInt32(dr["IonID"]) == 24 || Convert.ToInt32(dr["IonID"]) == 30)
                        {
                            // Two-species split: this row gets Base × (KSP/H)/(1 + KSP/H) and its
                            // partner one IonID higher gets Base/(1 + KSP/H), so the pair sums to
                            // BaseMolal. With Base = 0.001 and KSP = H = 10^−7 each gets 0.0005.
                            dr["molal"] = Convert.ToDouble(dr["BaseMolal"]) - (Convert.ToDouble(dr["BaseMolal"]) / (1.0 + Convert.ToDouble(dr["KSP"]) / molalH));
                            dr["meq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["Charge"]));
                            dr["ppm as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["Charge"]));
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 7 || Convert.ToInt32(dr["IonID"]) == 14 || Convert.ToInt32(dr["IonID"]) == 17 || Convert.ToInt32(dr["IonID"]) == 25 || Convert.ToInt32(dr["IonID"]) == 31)
                        {
                            // Partner rows 7, 14, 17, 25 and 31 use the KSP of the row one below
                            // them, which completes the split above.
                            dr["molal"] = Convert.ToDouble(dr["BaseMolal"]) / (1.0 + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 1)["KSP"]) / molalH);
                            dr["meq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["Charge"]));
                            dr["ppm as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["Charge"]));
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 20)
                        {
                            // Four-species split of the base shared by IonIDs 20 to 23, using the
                            // KSP of 20, 21 and 22: each of the first three divides BaseMolal by a
                            // polynomial in H, and 23 takes what remains, so the four sum to
                            // BaseMolal. As H tends to 0 this row's denominator tends to 1 and it
                            // takes the whole base.
                            dr["molal"] = Convert.ToDouble(dr["BaseMolal"]) / (1.0 + molalH / Convert.ToDouble(dr["KSP"]) + Math.Pow(molalH, 2.0) / Convert.ToDouble(dr["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) + 1)["KSP"]) + Math.Pow(molalH, 3.0) / Convert.ToDouble(dr["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) + 1)["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) + 2)["KSP"]));
                            dr["meq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["Charge"]));
                            dr["ppm as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["Charge"]));
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 21)
                        {
                            dr["molal"] = Convert.ToDouble(dr["BaseMolal"]) / ((Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 1)["KSP"]) / molalH) + 1.0 + (molalH / Convert.ToDouble(dr["KSP"])) + (Math.Pow(molalH, 2.0) / Convert.ToDouble(dr["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) + 1)["KSP"])));
                            dr["meq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["Charge"]));
                            dr["ppm as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["Charge"]));

                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 22)
                        {
                            dr["molal"] = Convert.ToDouble(dr["BaseMolal"]) / ((Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 1)["KSP"]) * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 2)["KSP"])) / Math.Pow(molalH, 2.0) + (Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 1)["KSP"]) / molalH) + 1.0 + (molalH / Convert.ToDouble(dr["KSP"])));
                            dr["meq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["Charge"]));
                            dr["ppm as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["Charge"]));
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 23)
                        {
                            // IonID 23 is the remainder after 20, 21 and 22, read back through
                            // Rows.Find, so those rows must already hold this pass's molal.
                            dr["molal"] = Convert.ToDouble(dr["BaseMolal"]) - (Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 3)["molal"])) - (Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 2)["molal"])) - (Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 1)["molal"]));
                            dr["meq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["Charge"]));
                            dr["ppm as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["Charge"]));

                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 26)
                        {
                            // Three-species split for IonIDs 26 to 28: 26 gets Base/(1 + H/K26 +
                            // H²/(K27·K26)), 27 is 26 × H/K26 and 28 is the remainder.
                            dr["molal"] = Convert.ToDouble(dr["BaseMolal"]) / (1.0 + molalH / Convert.ToDouble(dr["KSP"]) + Math.Pow(molalH, 2.0) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) + 1)["KSP"]) / Convert.ToDouble(dr["KSP"]));
                            dr["meq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["Charge"]));
                            dr["ppm as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["Charge"]));
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 27)
                        {
                            dr["molal"] = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 1)["molal"]) * molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 1)["KSP"]);
                            dr["meq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["Charge"]));
                            dr["ppm as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["Charge"]));
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 28)
                        {
                            dr["molal"] = Convert.ToDouble(dr["BaseMolal"]) - (Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 2)["molal"])) - (Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 1)["molal"]));
                            dr["meq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["Charge"]));
                            dr["ppm as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["Charge"]));
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 32)
                        {
                            // totalCarbon is alkCaCO3 minus the contributions of IonIDs 6, 30, 26
                            // (twice), 27, 24, 20 (twice) and 21, plus 23, 14 and H, minus OH.
                            // These are the terms CalculateAlkalinity adds beyond 32 and 2 × 34,
                            // so the result equals molal(32) + 2 × molal(34). Zero or negative
                            // alkalinity sets every carbonate species to 0.
                            if (alkCaCO3 > 0)
                            {
                                totalCarbon = alkCaCO3 - Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(6)["molal"]) - Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(30)["molal"]) - (2.0 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(26)["molal"])) - Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(27)["molal"]) - Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(24)["molal"]) - (2.0 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(20)["molal"])) - Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(21)["molal"]) + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(23)["molal"]) + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(14)["molal"]) + molalH - molalOH;
                            }
                            else
                            {
                                totalCarbon = 0.0;
                            }

                            // With r = H/K34, IonID 34 gets totalCarbon/(r + 2) and IonID 32 gets
                            // r times that, so molal(32) + 2 × molal(34) = totalCarbon. For r =
                            // 100 and totalCarbon 0.0051, 34 gets 0.00005 and 32 gets 0.005.
                            dr["molal"] = totalCarbon / ((molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["KSP"])) + 2.0) * molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["KSP"]);
                            // For the carbonate rows the Base columns are written back from the
                            // computed molal, so they are outputs of the pass rather than inputs;
                            // CalculateMolalForIons copies them to the grid rows for IonIDs 20 to
                            // 22.
                            dr["BaseMolal"] = dr["molal"];
                            dr["BaseMg/l"] = IonHelper.GetMolaltoIONValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["BaseMass"]));
                            dr["BaseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["BaseCharge"]));
                            dr["meq/l"] = dr["BaseMeq/l"];
                            dr["BasePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["BaseCharge"]));
                            dr["ppm as CaCO3"] = dr["BasePPM as CaCO3"];

                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 33)
                        {
                            // IonID 33 follows from 32 by the factor H/K32, using row 32's KSP.
                            dr["molal"] = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 1)["molal"]) * molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 1)["KSP"]);
                            dr["BaseMolal"] = dr["molal"];
                            dr["BaseMg/l"] = IonHelper.GetMolaltoIONValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["BaseMass"]));
                            dr["BaseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["BaseCharge"]));
                            dr["meq/l"] = dr["BaseMeq/l"];
                            dr["BasePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["BaseCharge"]));
                            dr["ppm as CaCO3"] = dr["BasePPM as CaCO3"];
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 34)
                        {
                            // Uses the totalCarbon set by the IonID 32 branch of the same call,
                            // which is 0 until that branch has run.
                            dr["molal"] = totalCarbon / ((molalH / Convert.ToDouble(dr["KSP"])) + 2);
                            dr["BaseMolal"] = dr["molal"];
                            dr["BaseMg/l"] = IonHelper.GetMolaltoIONValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["BaseMass"]));
                            dr["BaseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["BaseCharge"]));
                            dr["meq/l"] = dr["BaseMeq/l"];
                            dr["BasePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["BaseCharge"]));
                            dr["ppm as CaCO3"] = dr["BasePPM as CaCO3"];
                        }
                    }
                    else
                    {
                        // Main ions: the H+ and OH− rows take molal and all Base columns from the
                        // pH values; other main ions copy BaseMolal.
                        if (Convert.ToInt32(dr["IonID"]) == 1)
                        {
                            dr["molal"] = molalH;
                            dr["BaseMolal"] = dr["molal"];
                            dr["BaseMg/l"] = IonHelper.GetMolaltoIONValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["BaseMass"]));
                            dr["BaseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["BaseCharge"]));
                            dr["BasePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["BaseCharge"]));
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 12)
                        {
                            dr["molal"] = molalOH;
                            dr["BaseMolal"] = dr["molal"];
                            dr["BaseMg/l"] = IonHelper.GetMolaltoIONValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["BaseMass"]));
                            dr["BaseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["BaseCharge"]));
                            dr["BasePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["BaseCharge"]));
                        }
                        else
                        {
                            // Other main ions keep the molal that CalculateBaseMolal derived from
                            // their mg/l.
                            dr["molal"] = dr["BaseMolal"];
                        }

                        // meq/l and ppm as CaCO3 are computed with the signed Charge here, whereas
                        // the after-dose methods pass its absolute value.
                        dr["meq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["Charge"]));
                        dr["ppm as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(dr["Charge"]));
                    }
                }
            }
        }

        /// <summary>
        /// CalculateIonMolalAfterDose calculates molalAfterDose , AfterDosemeq/l ,AfterDosePPM as CaCO3 values by following the mass balance equations
        /// </summary>
        /// <param name="guessDensity">density</param>
        /// <param name="molalH">molality of H+</param>
        /// <param name="molalOH">molality of OH-</param>
        /// <param name="totalCarbon">total carbon</param>
        public static void CalculateIonMolalAfterDose(double guessDensity, double molalH, double molalOH, double totalCarbon)
        {
            // Same species splits as CalculateIonMolal, but only the molalAfterDose,
            // AfterDoseMeq/l and AfterDosePPM as CaCO3 columns are written; molal and the Base
            // columns stay as they were. totalCarbon comes in as an argument instead of being
            // derived from alkalinity, and the IonHelper conversions receive |Charge|.
            foreach (DataRow dr in MasterData.IonLibraryMolal.Rows)
            {
                if (Convert.ToInt32(dr["IonID"]) != 35)
                {
                    if (Convert.ToInt16(dr["isMainIon"]) == 0)
                    {
                        if (Convert.ToInt32(dr["IonID"]) == 6 || Convert.ToInt32(dr["IonID"]) == 13 || Convert.ToInt32(dr["IonID"]) == 16 || Convert.ToInt32(dr["IonID"]) == 24 || Convert.ToInt32(dr["IonID"]) == 30)
                        {
                            dr["molalAfterDose"] = Convert.ToDouble(dr["BaseMolal"]) - (Convert.ToDouble(dr["BaseMolal"]) / (1.0 + Convert.ToDouble(dr["KSP"]) / molalH));
                            dr["AfterDoseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(dr["Charge"])));
                            dr["AfterDosePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(dr["Charge"])));
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 7 || Convert.ToInt32(dr["IonID"]) == 14 || Convert.ToInt32(dr["IonID"]) == 17 || Convert.ToInt32(dr["IonID"]) == 25 || Convert.ToInt32(dr["IonID"]) == 31)
                        {
                            dr["molalAfterDose"] = Convert.ToDouble(dr["BaseMolal"]) / (1.0 + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 1)["KSP"]) / molalH);
                            dr["AfterDoseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(dr["Charge"])));
                            dr["AfterDosePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(dr["Charge"])));
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 20)
                        {
                            dr["molalAfterDose"] = Convert.ToDouble(dr["BaseMolal"]) / (1.0 + molalH / Convert.ToDouble(dr["KSP"]) + Math.Pow(molalH, 2.0) / Convert.ToDouble(dr["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) + 1)["KSP"]) + Math.Pow(molalH, 3.0) / Convert.ToDouble(dr["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) + 1)["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) + 2)["KSP"]));
                            dr["AfterDoseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(dr["Charge"])));
                            dr["AfterDosePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(dr["Charge"])));
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 21)
                        {
                            dr["molalAfterDose"] = Convert.ToDouble(dr["BaseMolal"]) / ((Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 1)["KSP"]) / molalH) + 1.0 + (molalH / Convert.ToDouble(dr["KSP"])) + (Math.Pow(molalH, 2.0) / Convert.ToDouble(dr["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) + 1)["KSP"])));
                            dr["AfterDoseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(dr["Charge"])));
                            dr["AfterDosePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(dr["Charge"])));

                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 22)
                        {
                            dr["molalAfterDose"] = Convert.ToDouble(dr["BaseMolal"]) / ((Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 1)["KSP"]) * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 2)["KSP"])) / Math.Pow(molalH, 2.0) + (Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 1)["KSP"]) / molalH) + 1.0 + (molalH / Convert.ToDouble(dr["KSP"])));
                            dr["AfterDoseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(dr["Charge"])));
                            dr["AfterDosePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(dr["Charge"])));
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 23)
                        {
                            // Remainders read the other rows' molalAfterDose, so ascending IonID
                            // order is required here as well.
                            dr["molalAfterDose"] = Convert.ToDouble(dr["BaseMolal"]) - (Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 3)["molalAfterDose"])) - (Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 2)["molalAfterDose"])) - (Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 1)["molalAfterDose"]));
                            dr["AfterDoseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(dr["Charge"])));
                            dr["AfterDosePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(dr["Charge"])));
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 26)
                        {
                            dr["molalAfterDose"] = Convert.ToDouble(dr["BaseMolal"]) / (1.0 + molalH / Convert.ToDouble(dr["KSP"]) + Math.Pow(molalH, 2.0) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) + 1)["KSP"]) / Convert.ToDouble(dr["KSP"]));
                            dr["AfterDoseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(dr["Charge"])));
                            dr["AfterDosePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(dr["Charge"])));
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 27)
                        {
                            dr["molalAfterDose"] = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 1)["molalAfterDose"]) * molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 1)["KSP"]);
                            dr["AfterDoseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(dr["Charge"])));
                            dr["AfterDosePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(dr["Charge"])));
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 28)
                        {
                            dr["molalAfterDose"] = Convert.ToDouble(dr["BaseMolal"]) - (Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 2)["molalAfterDose"])) - (Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dr["IonID"]) - 1)["molalAfterDose"]));
                            dr["AfterDoseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(dr["Charge"])));
                            dr["AfterDosePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(dr["Charge"])));
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 32)
                        {
                            // Carbonate split with totalCarbon as the plain sum of IonIDs 32, 33
                            // and 34: with d = H/K34 + 1 + H²/(K32·K34), 34 gets totalCarbon/d, 32
                            // gets H/K34 times that and 33 gets 32 × H/K32. For H/K34 = 100 and
                            // H²/(K32·K34) = 1, d = 102 and 0.0102 splits into 0.01, 0.0001 and
                            // 0.0001. In CalculateIonMolal the total instead counts 34 twice and
                            // leaves 33 out.
                            dr["molalAfterDose"] = totalCarbon / ((molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["KSP"])) + 1.0 + (Math.Pow(molalH, 2.0) / Convert.ToDouble(dr["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["KSP"]))) * molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["KSP"]);
                            dr["AfterDoseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(dr["Charge"])));
                            dr["AfterDosePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(dr["Charge"])));

                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 33)
                        {
                            dr["molalAfterDose"] = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["molalAfterDose"]) * molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["KSP"]);
                            dr["AfterDoseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(dr["Charge"])));
                            dr["AfterDosePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(dr["Charge"])));
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 34)
                        {
                            dr["molalAfterDose"] = totalCarbon / ((molalH / Convert.ToDouble(dr["KSP"])) + 1.0 + (Math.Pow(molalH, 2.0) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["KSP"]) / Convert.ToDouble(dr["KSP"])));
                            dr["AfterDoseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(dr["Charge"])));
                            dr["AfterDosePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(dr["Charge"])));
                        }
                    }
                    else
                    {
                        // Main ions: H+ and OH− from the arguments, all others copied from
                        // BaseMolal.
                        if (Convert.ToInt32(dr["IonID"]) == 1)
                        {
                            dr["molalAfterDose"] = molalH;
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 12)
                        {
                            dr["molalAfterDose"] = molalOH;
                        }
                        else
                        {
                            dr["molalAfterDose"] = dr["BaseMolal"];
                        }

                        dr["AfterDoseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(dr["Charge"])));
                        dr["AfterDosePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dr["BaseIonID"]), Convert.ToSingle(dr["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(dr["Charge"])));
                    }
                }

            }
        }

        /// <summary>
        /// CalculateIonMolalAfterDose recalculates the molal values of the species in the composition by following the mass balance equations
        /// </summary>
        /// <param name="guessDensity">density</param>
        /// <param name="dtComposition">molal values of the species</param>
        /// <param name="molalH">molality of H+</param>
        /// <param name="molalOH">molality of OH-</param>
        public static void CalculateIonMolalAfterDose(double guessDensity, double[] dtComposition, double molalH, double molalOH)
        {
            // Totals per base ion are taken once from the incoming array before it is overwritten
            // in place, so the remainders below still split the original totals; the helper's
            // result replaces the 19-element array allocated here.
            double[] streamIons = new Double[19];
            streamIons = StreamsHelper.GetTotalSpecies(dtComposition);
            // Index i stands for IonID i + 1, matching the rows of MasterData.PrincipalSpecies,
            // whose column 3 holds the KSP values from CalculateKSPArr. Indexes without a branch
            // keep their value, and the loop runs forward so that 22, 26, 27 and 32 read entries
            // already rewritten in this pass.
            for (int i = 0; i < dtComposition.Length; i++)
            {
                if (i == 0)
                {
                    dtComposition[i] = molalH;
                }
                else if (i == 11)
                {
                    //For hydroxide ions
                    dtComposition[i] = molalOH;
                }
                else if (i == 5)
                {
                    // Pairs split streamIons totals: 5 and 6 share streamIons[4], 12 and 13 share
                    // [9], 15 and 16 share [11], 23 and 24 share [15], 29 and 30 share [17], with
                    // the Base × (KSP/H)/(1 + KSP/H) and Base/(1 + KSP/H) shares of the library
                    // version.
                    dtComposition[i] = streamIons[4] - (streamIons[4] / (1 + MasterData.PrincipalSpecies[i, 3] / molalH));
                }
                else if (i == 6)
                {
                    dtComposition[i] = streamIons[4] / (1 + MasterData.PrincipalSpecies[i - 1, 3] / molalH);
                }
                else if (i == 12)
                {
                    dtComposition[i] = streamIons[9] - (streamIons[9] / (1 + MasterData.PrincipalSpecies[i, 3] / molalH));
                }
                else if (i == 13)
                {
                    dtComposition[i] = streamIons[9] / (1 + MasterData.PrincipalSpecies[i - 1, 3] / molalH);
                }
                else if (i == 15)
                {
                    dtComposition[i] = streamIons[11] - (streamIons[11] / (1 + MasterData.PrincipalSpecies[i, 3] / molalH));
                }
                else if (i == 16)
                {
                    dtComposition[i] = streamIons[11] / (1 + MasterData.PrincipalSpecies[i - 1, 3] / molalH);
                }
                else if (i == 19)
                {
                    // Indexes 19 to 22 split streamIons[14] four ways with 22 as the remainder,
                    // and 25 to 27 split streamIons[16] three ways with 27 as the remainder.
                    dtComposition[i] = streamIons[14] / (1 + molalH / MasterData.PrincipalSpecies[i, 3] + Math.Pow(molalH, 2) / MasterData.PrincipalSpecies[i, 3] / MasterData.PrincipalSpecies[i + 1, 3] + Math.Pow(molalH, 3) / MasterData.PrincipalSpecies[i, 3] / MasterData.PrincipalSpecies[i + 1, 3] / MasterData.PrincipalSpecies[i + 2, 3]);
                }
                else if (i == 20)
                {
                    dtComposition[i] = streamIons[14] / (MasterData.PrincipalSpecies[i - 1, 3] / molalH + 1 + molalH / MasterData.PrincipalSpecies[i, 3] + Math.Pow(molalH, 2) / MasterData.PrincipalSpecies[i, 3] / MasterData.PrincipalSpecies[i + 1, 3]);
                }
                else if (i == 21)
                {
                    dtComposition[i] = streamIons[14] / (MasterData.PrincipalSpecies[i - 1, 3] * MasterData.PrincipalSpecies[i - 2, 3] / Math.Pow(molalH, 2) + MasterData.PrincipalSpecies[i - 1, 3] / molalH + 1 + molalH / MasterData.PrincipalSpecies[i, 3]);
                }
                else if (i == 22)
                {
                    dtComposition[i] = streamIons[14] - dtComposition[i - 3] - dtComposition[i - 2] - dtComposition[i - 1];
                }
                else if (i == 23)
                {
                    dtComposition[i] = streamIons[15] - (streamIons[15] / (1 + MasterData.PrincipalSpecies[i, 3] / molalH));
                }
                else if (i == 24)
                {
                    dtComposition[i] = streamIons[15] / (1 + MasterData.PrincipalSpecies[i - 1, 3] / molalH);
                }
                else if (i == 25)
                {
                    dtComposition[i] = streamIons[16] / (1 + molalH / MasterData.PrincipalSpecies[i, 3] + Math.Pow(molalH, 2) / MasterData.PrincipalSpecies[i + 1, 3] / MasterData.PrincipalSpecies[i, 3]);
                }
                else if (i == 26)
                {
                    dtComposition[i] = dtComposition[i - 1] * molalH / MasterData.PrincipalSpecies[i - 1, 3];
                }
                else if (i == 27)
                {
                    dtComposition[i] = streamIons[16] - dtComposition[i - 2] - dtComposition[i - 1];
                }
                else if (i == 29)
                {
                    dtComposition[i] = streamIons[17] - (streamIons[17] / (1 + MasterData.PrincipalSpecies[i, 3] / molalH));
                }
                else if (i == 30)
                {
                    dtComposition[i] = streamIons[17] / (1 + MasterData.PrincipalSpecies[i - 1, 3] / molalH);
                }
                else if (i == 31)
                {
                    // Indexes 31 to 33 split streamIons[18] as the plain sum of the three
                    // carbonate entries, the same form as the library overload's IonIDs 32 to 34.
                    dtComposition[i] = streamIons[18] / (1 + molalH / MasterData.PrincipalSpecies[33, 3] + Math.Pow(molalH, 2) / MasterData.PrincipalSpecies[i, 3] / MasterData.PrincipalSpecies[33, 3]) * molalH / MasterData.PrincipalSpecies[33, 3];
                }
                else if (i == 32)
                {
                    dtComposition[i] = dtComposition[i - 1] * molalH / MasterData.PrincipalSpecies[31, 3];
                }
                else if (i == 33)
                {
                    dtComposition[i] = streamIons[18] / (1 + molalH / MasterData.PrincipalSpecies[i, 3] + Math.Pow(molalH, 2) / MasterData.PrincipalSpecies[31, 3] / MasterData.PrincipalSpecies[i, 3]);
                }
                else
                {
                    dtComposition[i] = dtComposition[i];
                }
            }
        }

        /// <summary>
        /// CalculateIonMolalAfterDose recalculates molal, mg/l, meq/l and ppm as CaCO3 values of the composition by following the mass balance equations
        /// </summary>
        /// <param name="guessDensity">density</param>
        /// <param name="dtComposition">composition of the stream</param>
        /// <param name="molalH">molality of H+</param>
        /// <param name="molalOH">molality of OH-</param>
        public static void CalculateIonMolalAfterDose(double guessDensity, DataTable dtComposition, double molalH, double molalOH)
        {
            double[] streamIons = new Double[19];
            // Per-row version for a stream table: totals come from StreamsHelper.GetTotalSpecies
            // before any row changes, constants from the library rows' KSP, and remainders from
            // rows of dtComposition already rewritten, found through its key. Rows for IonIDs 20
            // to 22, 26, 27 and 32 must therefore come before 23, 27, 28 and 33 in the table.
            streamIons = StreamsHelper.GetTotalSpecies(dtComposition);

            foreach (DataRow row in dtComposition.Rows)
            {
                if (Convert.ToInt32(row["IonID"]) == 1)
                {
                    row["molal"] = molalH;
                }
                else if (Convert.ToInt32(row["IonID"]) == 12)
                {
                    //For hydroxide ions
                    row["molal"] = molalOH;
                }
                else if (Convert.ToInt32(row["IonID"]) == 6)
                {
                    // Only molal is rewritten inside the branches; IonIDs without a branch keep
                    // their molal, and mg/l, meq/l and ppm of every row are then recomputed from
                    // it.
                    row["molal"] = Convert.ToDouble(streamIons[4]) - (Convert.ToDouble(streamIons[4]) / (1 + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]))["KSP"]) / molalH));
                }
                else if (Convert.ToInt32(row["IonID"]) == 7)
                {
                    row["molal"] = Convert.ToDouble(streamIons[4]) / (1 + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) - 1)["KSP"]) / molalH);
                }
                else if (Convert.ToInt32(row["IonID"]) == 13)
                {
                    row["molal"] = Convert.ToDouble(streamIons[9]) - (Convert.ToDouble(streamIons[9]) / (1 + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]))["KSP"]) / molalH));
                }
                else if (Convert.ToInt32(row["IonID"]) == 14)
                {
                    row["molal"] = Convert.ToDouble(streamIons[9]) / (1 + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) - 1)["KSP"]) / molalH);
                }
                else if (Convert.ToInt32(row["IonID"]) == 16)
                {
                    row["molal"] = Convert.ToDouble(streamIons[11]) - (Convert.ToDouble(streamIons[11]) / (1 + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]))["KSP"]) / molalH));
                }
                else if (Convert.ToInt32(row["IonID"]) == 17)
                {
                    row["molal"] = Convert.ToDouble(streamIons[11]) / (1 + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) - 1)["KSP"]) / molalH);
                }
                else if (Convert.ToInt32(row["IonID"]) == 20)
                {
                    row["molal"] = Convert.ToDouble(streamIons[14]) / (1 + molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]))["KSP"]) + Math.Pow(molalH, 2) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]))["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) + 1)["KSP"]) + Math.Pow(molalH, 3) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]))["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) + 1)["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) + 2)["KSP"]));
                }
                else if (Convert.ToInt32(row["IonID"]) == 21)
                {
                    row["molal"] = Convert.ToDouble(streamIons[14]) / (Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) - 1)["KSP"]) / molalH + 1 + molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]))["KSP"]) + Math.Pow(molalH, 2) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]))["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) + 1)["KSP"]));
                }
                else if (Convert.ToInt32(row["IonID"]) == 22)
                {
                    row["molal"] = Convert.ToDouble(streamIons[14]) / (Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) - 1)["KSP"]) * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) - 2)["KSP"]) / Math.Pow(molalH, 2) + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) - 1)["KSP"]) / molalH + 1 + molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]))["KSP"]));
                }
                else if (Convert.ToInt32(row["IonID"]) == 23)
                {
                    // Remainder of the IonID 20 to 22 split, read from this table rather than from
                    // the library.
                    row["molal"] = Convert.ToDouble(streamIons[14]) - Convert.ToDouble(dtComposition.Rows.Find(Convert.ToInt32(row["IonID"]) - 3)["molal"]) - Convert.ToDouble(dtComposition.Rows.Find(Convert.ToInt32(row["IonID"]) - 2)["molal"]) - Convert.ToDouble(dtComposition.Rows.Find(Convert.ToInt32(row["IonID"]) - 1)["molal"]);
                }
                else if (Convert.ToInt32(row["IonID"]) == 24)
                {
                    row["molal"] = Convert.ToDouble(streamIons[15]) - (Convert.ToDouble(streamIons[15]) / (1 + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]))["KSP"]) / molalH));
                }
                else if (Convert.ToInt32(row["IonID"]) == 25)
                {
                    row["molal"] = Convert.ToDouble(streamIons[15]) / (1 + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) - 1)["KSP"]) / molalH);
                }
                else if (Convert.ToInt32(row["IonID"]) == 26)
                {
                    row["molal"] = Convert.ToDouble(streamIons[16]) / (1 + molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]))["KSP"]) + Math.Pow(molalH, 2) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) + 1)["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]))["KSP"]));
                }
                else if (Convert.ToInt32(row["IonID"]) == 27)
                {
                    row["molal"] = Convert.ToDouble(dtComposition.Rows.Find(Convert.ToInt32(row["IonID"]) - 1)["molal"]) * molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) - 1)["KSP"]);
                }
                else if (Convert.ToInt32(row["IonID"]) == 28)
                {
                    row["molal"] = Convert.ToDouble(streamIons[16]) - Convert.ToDouble(dtComposition.Rows.Find(Convert.ToInt32(row["IonID"]) - 2)["molal"]) - Convert.ToDouble(dtComposition.Rows.Find(Convert.ToInt32(row["IonID"]) - 1)["molal"]);
                }
                else if (Convert.ToInt32(row["IonID"]) == 30)
                {
                    row["molal"] = Convert.ToDouble(streamIons[17]) - (Convert.ToDouble(streamIons[17]) / (1 + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]))["KSP"]) / molalH));
                }
                else if (Convert.ToInt32(row["IonID"]) == 31)
                {
                    row["molal"] = Convert.ToDouble(streamIons[17]) / (1 + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) - 1)["KSP"]) / molalH);
                }
                else if (Convert.ToInt32(row["IonID"]) == 32)
                {
                    // IonID 32 is (H/K34) × streamIons[18] / (1 + H/K34 + H²/(K32·K34)), the same
                    // split as the library after-dose method.
                    row["molal"] = streamIons[18] / (1 + molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["KSP"]) + Math.Pow(molalH, 2) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]))["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["KSP"])) * molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["KSP"]);
                }
                else if (Convert.ToInt32(row["IonID"]) == 33)
                {
                    row["molal"] = Convert.ToDouble(dtComposition.Rows.Find(Convert.ToInt32(row["IonID"]) - 1)["molal"]) * molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["KSP"]);
                }
                else if (Convert.ToInt32(row["IonID"]) == 34)
                {
                    row["molal"] = streamIons[18] / (1 + molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]))["KSP"]) + Math.Pow(molalH, 2) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]))["KSP"]));
                }
                else
                {
                    row["molal"] = row["molal"];
                }

                // mg/l uses the library Mass of the same IonID, and meq/l and ppm use the absolute
                // library Charge, so dtComposition and the library must share IonIDs; for an IonID
                // absent from the library Find returns null and the conversion throws.
                row["mg/l"] = IonHelper.GetMolaltoIONValue(Convert.ToInt32(row["BaseIonID"]), Convert.ToDouble(row["molal"]), guessDensity, Math.Abs(Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]))["Mass"])));
                row["meq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]))["Charge"])));
                row["ppm as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]))["Charge"])));

            }
        }

        /// <summary>
        /// CalculateAlkalinity calculates alkalinity and alkaliniy in CaCO3 based on formula
        /// </summary>
        /// <param name="column">column name</param>
        /// <param name="guessDensity">density</param>
        /// <param name="alkCaCO3">alkalinity in CaCO3</param>
        /// <param name="Alkalinity">alkalinity</param>
        public static void CalculateAlkalinity(string column, double guessDensity, out double alkCaCO3, out double Alkalinity)
        {
            // Alkalinity in molal as a signed sum over library rows of the given column, such as
            // 'molal' or 'molalAfterDose': IonID 12, the carbonate rows 32 and 34 (34 counted
            // twice) and several other species add, while IonIDs 1, 23 and 14 subtract. The same
            // terms appear with opposite sign in CalculateIonMolal's totalCarbon, so a result fed
            // back there reproduces molal(32) + 2 × molal(34).
            alkCaCO3 = -Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(1)[column])
                      + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(12)[column])
                      + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)[column])
                      + 2 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)[column])
                      + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(6)[column])
                      + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(30)[column])
                      + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(27)[column])
                      + 2 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(26)[column])
                      + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(24)[column])
                      - Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(23)[column])
                      + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(21)[column])
                      + 2 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(20)[column])
                      - Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(14)[column]);
            // Converts to mg/l as CaCO3, the inverse of the alkCaCO3 step in
            // CalculateMolalForIons: 0.0019983 with guessDensity 1 gives 0.0019983 × 1000 ×
            // 100.087 / 2 ≈ 100.
            Alkalinity = alkCaCO3 * guessDensity * 1000 * 100.087 / 2;
        }

        /// <summary>
        /// CalculateTotalCarbon calculates total carbon after the mass balance quation
        /// </summary>
        /// <param name="column">column name</param>
        /// <param name="totalCarbon">total carbon</param>
        public static void CalculateTotalCarbon(string column, out double totalCarbon)
        {
            // Total carbon as the plain sum of library rows 32, 33 and 34 in the given column, the
            // form the library overload of CalculateIonMolalAfterDose splits back.
            totalCarbon = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)[column])
                              + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(33)[column])
                              + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)[column]);
        }

        /// <summary>
        /// CalculateISandChargeBalance calculates IS and charge balance 
        /// </summary>
        public static void CalculateISandChargeBalance()
        {
            // Per-row contributions for CalculateTotal; row 35 is skipped because CalculateTotal
            // writes the sums into it.
            foreach (DataRow dr in MasterData.IonLibraryMolal.Rows)
            {
                if (Convert.ToInt32(dr["IonID"]) != 35)
                {
                    // ISmolal = ½ m z² and ChargeBalance = m z: molal 0.01 with charge 2 gives
                    // 0.02 for both, and with charge −1 gives 0.005 and −0.01.
                    dr["ISmolal"] = 0.5 * Convert.ToDouble(dr["molal"]) * Math.Pow(Convert.ToDouble(dr["Charge"]), 2);
                    dr["ChargeBalance"] = Convert.ToDouble(dr["molal"]) * Convert.ToDouble(dr["Charge"]);
                }
            }
        }

        /// <summary>
        /// CalculateWtPercentSolute calculates percentage weight after the formula
        /// </summary>
        /// <param name="column">column name</param>
        /// <returns>percentage weight</returns>
        public static double CalculateWtPercentSolute(string column)
        {
            double weightSolute = 0.0;

            foreach (DataRow dr in MasterData.IonLibraryMolal.Rows)
            {
                // Solute mass per kg of water is the sum of column × Mass over library rows,
                // excluding IonIDs 1, 6, 12, 29, 31, 33 and the summary row 35.
                if (Convert.ToInt32(dr["IonID"]) != 1 && Convert.ToInt32(dr["IonID"]) != 6 && Convert.ToInt32(dr["IonID"]) != 12 && Convert.ToInt32(dr["IonID"]) != 29 && Convert.ToInt32(dr["IonID"]) != 31 && Convert.ToInt32(dr["IonID"]) != 33 && Convert.ToInt32(dr["IonID"]) != 35)
                {
                    weightSolute += Convert.ToDouble(dr[column]) * Convert.ToDouble(dr["Mass"]);
                }
            }

            // Turns grams per 1000 g of water into a weight percent: 100 / (1 + 1000 / w) = 100 w
            // / (w + 1000), so w = 10 gives 100 / 101 ≈ 0.990 %. With w = 0 the division yields
            // infinity and the result is 0.
            weightSolute = (100.0 / (1 + 1000.0 / weightSolute));
            return weightSolute;
        }

        /// <summary>
        /// CalculateTotal calculates the total ionic strength,IS,charge balance after computation 
        /// </summary>
        public static double CalculateTotal()
        {
            double total = 0.0;
            double IS = 0.0;
            double chargeBalance = 0.0;
            double meq = 0.0;
            double caCO3 = 0.0;

            // Accumulates molal, ISmolal, ChargeBalance, meq/l and ppm as CaCO3 over the rows met
            // before the summary row 35 and writes the sums into it; rows enumerated after row 35
            // are left out, so it has to be last. The ionic strength total is returned for
            // CalculateMolalForIons to compare between passes, and the ChargeBalance total is what
            // UpdateIonMeqAndCaCO3Values reads next.
            foreach (DataRow dr in MasterData.IonLibraryMolal.Rows)
            {
                if (Convert.ToInt32(dr["IonID"]) == 35)
                {
                    dr["molal"] = total;
                    dr["ISmolal"] = IS;
                    dr["ChargeBalance"] = chargeBalance;
                    dr["meq/l"] = meq;
                    dr["ppm as CaCO3"] = caCO3;
                }
                else
                {
                    total = total + Convert.ToDouble(dr["molal"]);
                    IS = IS + Convert.ToDouble(dr["ISmolal"]);
                    chargeBalance = chargeBalance + Convert.ToDouble(dr["ChargeBalance"]);
                    meq = meq + Convert.ToDouble(dr["meq/l"]);
                    caCO3 = caCO3 + Convert.ToDouble(dr["ppm as CaCO3"]);
                }
            }

            return (IS);
        }

        /// <summary>
        /// UpdateIonMEQAndCaCOCalues
        /// </summary>
        /// <param name="ions">Datatable containing the values</param>
        /// <param name="guessDensity">density</param>
        /// <param name="col">column name</param>
        /// <param name="tds">total dissolved solids</param>
        public static void UpdateIonMeqAndCaCO3Values(DataTable ions, double guessDensity, int col, out double tds)
        {
            double totalCarbon = 0;
            double meq = 0;
            double caCO3 = 0;
            double molal = 0;
            double Mass = 0;
            //used to store the ion charge
            double Charge = 0;

            #region --- FIND CO2 ----
            // Net charge from the summary row written by CalculateTotal, held in the local named
            // totalCarbon. A negative value adds to the grid's IonID 3 and the library's IonID 4,
            // a positive one to the grid's IonID 12 and the library's IonID 15, and anything
            // within ±1e−8 leaves the composition unchanged.
            totalCarbon = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(35)["ChargeBalance"]);

            if (totalCarbon < -1e-08)
            {
                //adjust CO2 concentration
                totalCarbon = -totalCarbon;
                // Mass and Charge are looked up by the IonID read back from the row that Select
                // found, so a grid without an IonID 3 row throws IndexOutOfRangeException.
                Mass = IonHelper.GetIonMolWt(Convert.ToInt32(ions.Select("IonID = 3")[0]["IonID"]));
                Charge = IonHelper.GetIonCharge(Convert.ToInt32(ions.Select("IonID = 3")[0]["IonID"]));

                // The molal imbalance becomes mg/l as Mass × guessDensity × 1000 × |balance| and
                // is added to the grid cell: a balance of −0.002 with Mass 20 and guessDensity 1
                // adds 40 mg/l.
                ions.Select("IonID = 3")[0][col] = Convert.ToDouble(ions.Select("IonID = 3")[0][col]) + Mass * guessDensity * 1000.0 * totalCarbon;

                DataRow dr = MasterData.IonLibraryMolal.Rows.Find(4);

                // The library row's molal grows by one tenth of the imbalance, while meq/l and ppm
                // grow by the full Charge-weighted amount (ppm with 50.0435 per meq); IS,
                // ChargeBalance and every Base column are then refreshed from the new values.
                dr["Molal"] = Convert.ToDouble(dr["molal"]) + totalCarbon * 0.1;
                dr["meq/l"] = Convert.ToDouble(dr["meq/l"]) + Charge * guessDensity * 1000 * totalCarbon;
                dr["ppm as CaCO3"] = Convert.ToDouble(dr["ppm as CaCO3"]) + Charge * guessDensity * 1000 * totalCarbon * 50.0435;
                dr["ISmolal"] = 0.5 * Convert.ToDouble(dr["molal"]) * Math.Pow(Convert.ToDouble(dr["Charge"]), 2);
                dr["ChargeBalance"] = Convert.ToDouble(dr["molal"]) * Convert.ToDouble(dr["Charge"]);
                // BaseMg/l takes the raised grid value, the same value UpdateIonValues copies in
                // at the start of the next pass.
                dr["BaseMg/l"] = Convert.ToDouble(ions.Select("IonID = 3")[0][col]);
                dr["BaseMolal"] = Convert.ToDouble(dr["molal"]);
                dr["BaseMeq/l"] = Convert.ToDouble(dr["meq/l"]);
                dr["BasePPM as CaCO3"] = Convert.ToDouble(dr["ppm as CaCO3"]);
            }
            else if (totalCarbon > 1e-08)
            {
                // Mirror case for excess positive charge: the grid's IonID 12 row and the
                // library's IonID 15 row take the same kind of adjustment.
                Mass = IonHelper.GetIonMolWt(Convert.ToInt32(ions.Select("IonID = 12")[0]["IonID"]));
                Charge = IonHelper.GetIonCharge(Convert.ToInt32(ions.Select("IonID = 12")[0]["IonID"]));
                ions.Select("IonID = 12")[0][col] = Convert.ToDouble(ions.Select("IonID = 12")[0][col]) + Mass * guessDensity * 1000.0 * totalCarbon;

                DataRow dr1 = MasterData.IonLibraryMolal.Rows.Find(15);

                dr1["Molal"] = Convert.ToDouble(dr1["Molal"]) + totalCarbon * 0.1;
                dr1["meq/l"] = Convert.ToDouble(dr1["meq/l"]) + Charge * guessDensity * 1000 * totalCarbon;
                dr1["ppm as CaCO3"] = Convert.ToDouble(dr1["ppm as CaCO3"]) + Charge * guessDensity * 1000 * totalCarbon * 50.0435;
                dr1["ISmolal"] = 0.5 * Convert.ToDouble(dr1["molal"]) * Math.Pow(Convert.ToDouble(dr1["Charge"]), 2);
                dr1["ChargeBalance"] = Convert.ToDouble(dr1["molal"]) * Convert.ToDouble(dr1["Charge"]);
                dr1["BaseMg/l"] = Convert.ToDouble(ions.Select("IonID = 12")[0][col]);
                dr1["BaseMolal"] = Convert.ToDouble(dr1["molal"]);
                dr1["BaseMeq/l"] = Convert.ToDouble(dr1["meq/l"]);
                dr1["BasePPM as CaCO3"] = Convert.ToDouble(dr1["ppm as CaCO3"]);
            }
            #endregion

            #region --- OTHER IONS ---
            DataRow[] baseIonRows;

            // Aggregates library species back into the grid: for each ion except IonIDs 10 and 23,
            // meq/l, ppm as CaCO3 and molal are summed over the library rows with that BaseIonID
            // and written to col + 1, col + 2 and col + 3, leaving mg/l in col as entered. tds is
            // then recomputed from col, so it includes any mass the balance step added.
            foreach (DataRow dr in ions.Rows)
            {
                if (Convert.ToInt32(dr["IonID"]) != 10 && Convert.ToInt32(dr["IonID"]) != 23)
                {
                    baseIonRows = MasterData.IonLibraryMolal.Select("BaseIonID = " + Convert.ToInt32(dr["IonID"]));

                    if (baseIonRows.Length > 0)
                    {
                        meq = 0;
                        caCO3 = 0;
                        molal = 0;
                        //concate molal,meq,caco3 for bions

                        foreach (DataRow drLibMolal in baseIonRows)
                        {
                            meq = meq + Convert.ToDouble(drLibMolal["meq/l"]);
                            caCO3 = caCO3 + Convert.ToDouble(drLibMolal["ppm as CaCO3"]);
                            molal = molal + Convert.ToDouble(drLibMolal["Molal"]);
                        }

                        // IonIDs below 10 get the sums as they are; from IonID 10 up meq/l and ppm
                        // are negated, while molal is written unsigned in both cases.
                        if (Convert.ToInt32(dr["IonID"]) < 10)
                        {
                            dr[col + 1] = meq;
                            dr[col + 2] = caCO3;
                            dr[col + 3] = molal;
                        }
                        else
                        {
                            dr[col + 1] = -meq;
                            dr[col + 2] = -caCO3;
                            dr[col + 3] = molal;

                        }
                    }
                }
            }
            #endregion

            //Calculates and returns total dissolved solids
            tds = CalculateTDS(ions, col);
        }

        /// <summary>
        /// CalculateMolalForIons computes molal values for all ions
        /// </summary>
        /// <param name="ions"></param>
        /// <param name="temperature"> temperature in celsius</param>
        /// <param name="pH"></param>
        /// <param name="alkalinity"></param>
        /// <param name="isBalanced"></param>
        /// <param name="col"></param>
        /// <param name="guessDensity">density</param>
        /// <param name="wtSolute"></param>
        /// <param name="finalIS">ionic strength</param>
        /// <param name="tds">total dissolved solids</param>
        public static void CalculateMolalForIons(DataTable ions, float temperature, float pH, double alkalinity, bool isBalanced, int col, out double guessDensity, out double wtSolute, out double finalIS, out double tds)
        {
            double IS = 0.0;
            tds = 0.0;
            double molalH = 0.0;
            double molalOH = 0.0;
            double alkCaCO3 = 0.0;
            int loopcounter;

            // Fixed-point loop that turns the grid's mg/l values into a full speciation: each pass
            // starts from the previous ionic strength, refreshes constants, splits base ions by
            // pH, totals the ionic strength and balances charge, until two successive strengths
            // agree within 0.03 %. guessDensity, wtSolute, finalIS and tds report the last pass,
            // and ions receives meq/l, ppm and molal in col + 1 to col + 3.
            tds = CalculateTDS(ions, col);

            // A composition with a zero total stops here with an ApplicationException whose
            // message is meant for the user.
            if (tds == 0)
            {
                throw new ApplicationException("Please enter water composition");
            }

            // finalIS is replaced on the first pass before the loop condition reads it.
            finalIS = 0;
            loopcounter = 0;
            do
            {
                //set the ions from grid to base ions
                Utilities.UpdateIonValues(ions, col);
                //The guessDensity to compute the concentration of the ions in molal.
                guessDensity = Chemistry.CalculateDensity(Utilities.GetValue(tds), Utilities.GetValue(temperature));
                //Calculates the density of water.
                guessDensity = guessDensity - (tds / 1000);
                // guessDensity is the CalculateDensity result minus tds/1000, divided by 1000;
                // every molal conversion in the pass divides by it.
                guessDensity = guessDensity / 1000;
                // Alkalinity in mg/l as CaCO3 becomes molal: 100 with guessDensity 1 gives 100 /
                // 100.087 / 1000 × 2 ≈ 0.0019983, the inverse of CalculateAlkalinity's last step.
                alkCaCO3 = (alkalinity / 100.087 / 1000 * 2) / guessDensity;

                // The first pass estimates IS from tds alone: tds 35000 gives 19.92 × 35 / (1000 −
                // 1.0049 × 35) ≈ 697.2 / 964.8 ≈ 0.7226. Later passes take the previous pass's
                // finalIS instead.
                if (loopcounter == 0)
                {
                    //compute starting IS to speed up the calculation.
                    IS = 19.92 * (tds / 1000) / (1000 - 1.0049 * (tds / 1000));
                }

                if (loopcounter > 0)
                {
                    IS = finalIS;
                }

                // With isBalanced true nothing is refreshed and the pass uses whatever
                // coefficients and constants MasterData already holds; otherwise both the library
                // table and the PrincipalSpecies array are updated for the current IS.
                if (isBalanced == false)
                {
                    //Calculates Activity coefficients and equilibrium constants on the variable IS.
                    //This step is critical, because equilibrium constants are computed after temperature.
                    CalculateActCoefAndKii(IS, (double)temperature);
                    CalculateActCoefAndKii(IS, temperature, true);
                }

                // molalH = 10^−pH / γ(IonID 1), using the coefficient just computed: pH 7 gives
                // 10^−7 with γ = 1 and 1.25 × 10^−7 with γ = 0.8.
                molalH = Math.Pow(10, -(pH + Math.Log10(Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(1)["ActivityCoef"]))));
                // molalOH uses the IonID 1 KSP, which CalculateKSP defines as K0 / (γ(IonID 12) ×
                // γ(IonID 1)); at 25 °C with unit coefficients that is about 1.01 × 10^−14 / 10^−7
                // ≈ 1.01 × 10^−7.
                molalOH = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(1)["KSP"]) / molalH;

                // The order matters: base molals need density and pH values, species molals need
                // base molals and KSPs, weight percent and IS contributions need species molals,
                // and CalculateTotal must come last to fill row 35.
                CalculateBaseMolal(guessDensity, molalH, molalOH);

                CalculateIonMolal(guessDensity, molalH, molalOH, alkCaCO3);

                // wtSolute is recomputed on every pass; only the last pass's value reaches the
                // caller.
                wtSolute = CalculateWtPercentSolute("molal");

                CalculateISandChargeBalance();

                finalIS = CalculateTotal();

                //Set value of mg/l,meq/l & ppm as CaCO3 for the carbonate species
                ions.Select("IonID = 20")[0][col] = MasterData.IonLibraryMolal.Rows.Find(32)["BaseMg/l"];
                // Library rows 32, 33 and 34 go to grid IonIDs 20, 21 and 22, with meq/l and ppm
                // negated for 20 and 22 but not for 21. The ppm column is addressed as 'BasePPM as
                // CACO3', which DataRow resolves to 'BasePPM as CaCO3' because column lookup by
                // name ignores case when no exact match exists.
                ions.Select("IonID = 20")[0][col + 1] = -1 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["BaseMeq/l"]);
                ions.Select("IonID = 20")[0][col + 2] = -1 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["BasePPM as CACO3"]);
                ions.Select("IonID = 20")[0][col + 3] = MasterData.IonLibraryMolal.Rows.Find(32)["Molal"];
                ions.Select("IonID = 21")[0][col] = MasterData.IonLibraryMolal.Rows.Find(33)["BaseMg/l"];
                ions.Select("IonID = 21")[0][col + 1] = MasterData.IonLibraryMolal.Rows.Find(33)["BaseMeq/l"];
                ions.Select("IonID = 21")[0][col + 2] = MasterData.IonLibraryMolal.Rows.Find(33)["BasePPM as CACO3"];
                ions.Select("IonID = 21")[0][col + 3] = MasterData.IonLibraryMolal.Rows.Find(33)["Molal"];
                ions.Select("IonID = 22")[0][col] = MasterData.IonLibraryMolal.Rows.Find(34)["BaseMg/l"];
                ions.Select("IonID = 22")[0][col + 1] = -1 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["BaseMeq/l"]);
                ions.Select("IonID = 22")[0][col + 2] = -1 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["BasePPM as CACO3"]);
                ions.Select("IonID = 22")[0][col + 3] = MasterData.IonLibraryMolal.Rows.Find(34)["Molal"];

                // Charge balancing can add mass to the grid and change tds, which sets the density
                // of the next pass.
                UpdateIonMeqAndCaCO3Values(ions, guessDensity, col, out tds);


                // The loop ends once |IS − finalIS| ≤ |IS| × 0.0003; for IS = 0.7226 a pass must
                // land within about 0.000217 of the previous strength.
                loopcounter = loopcounter + 1;
            }
            while (Math.Abs(IS - finalIS) > Math.Abs(IS * 0.0003));
        }


        #endregion
        #endregion

        #region --- APPLICATION VERSION & DB VERSION---
        /// <summary>
        /// Returns Application and Database version values
        /// </summary>
        /// <param name="dbVersion">Database version</param>
        /// <returns>Application version</returns>
        public static string Version(out string dbVersion)
        {
            // Returns the product version and, through dbVersion, the number before the first '-'
            // of the database version, formatted to two decimals: '2.1-x' becomes '2.10'. Any
            // failure sets dbVersion to an empty string, and the product version is still returned
            // when it was read before the failure.
            string appVersion = string.Empty;

            try
            {
                DAL da = new DAL();
                appVersion = System.Windows.Forms.Application.ProductVersion;
                dbVersion = da.GetDBVersion();
                // Parsing and formatting both use the current culture, so the decimal separator in
                // the result follows it. A version string without '-' makes IndexOf return −1,
                // Substring throws and the catch takes over.
                dbVersion = string.Format("{0:0.00}", Convert.ToSingle(dbVersion.Substring(0, dbVersion.IndexOf("-"))));

                return appVersion;
            }
            catch
            {
                dbVersion = string.Empty;
                return appVersion;
            }

        }
        #endregion

        /// <summary>
        /// Mono cannot shell-open a document: on Linux the file is handed to xdg-open.
        /// </summary>
        public static void OpenThroughHost(ProcessStartInfo startInfo)
        {
            // Only rewrites startInfo; the caller still starts the process, and on other platforms
            // startInfo is left untouched. Any Arguments already set are replaced by the quoted
            // file name.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                startInfo.Arguments = "\"" + startInfo.FileName + "\"";
                startInfo.FileName = "xdg-open";
            }
        }

        #region --- CHECK WEB FOR APPLICATION & DB UPDATES ---
        /// <summary>
        /// The update location setting: a folder address, relative to the executable's folder unless it is a full address.
        /// </summary>
        public static Uri UpdateLocation()
        {
            // The startup folder gets a trailing separator so it acts as a folder when used as a
            // base Uri; without it the last folder name would be dropped during resolution. An
            // absolute setting replaces the base entirely. Callers resolve file names against the
            // result, so the setting must end with '/' for those files to resolve inside the
            // folder.
            return new Uri(new Uri(System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar), ConfigurationManager.AppSettings["UpdateLocation"]);
        }

        /// <summary>
        /// Checks for Application update in a Web location
        /// </summary>
        public static void AppUpdate()
        {
            try
            {
                // Dates in the config are parsed as MM/dd/yyyy regardless of the user's culture,
                // the format worker_RunWorkerCompleted writes.
                CultureInfo culture = new CultureInfo("en-US");
                culture.DateTimeFormat.ShortDatePattern = "MM/dd/yyyy";

                Configuration config = ConfigurationManager.OpenExeConfiguration(System.Windows.Forms.Application.ExecutablePath);

                // A missing 'Lastchecked' key makes the indexer return null, and the catch below
                // ends the check without a message.
                DateTime lastcheckedDate = Convert.ToDateTime(config.AppSettings.Settings["Lastchecked"].Value, culture);
                TimeSpan dateDifference = DateTime.Today - lastcheckedDate;

                // The check runs only when more than 30 days have passed since the stored date: 31
                // days triggers it, exactly 30 does not.
                if (dateDifference.TotalDays > 30)
                {
                    WebClient Client = new WebClient();
                    Client.DownloadFileCompleted += new AsyncCompletedEventHandler(appClient_DownloadFileCompleted);
                    // The download is asynchronous and lands beside the executable; the version
                    // comparison happens in appClient_DownloadFileCompleted when it finishes.
                    Client.DownloadFileAsync(new Uri(UpdateLocation(), "AppVersion.txt"), System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "AppVersion.txt"));
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Event handler for handling the Application Version check 
        /// </summary>
        /// <param name="sender">Client</param>
        /// <param name="e">Event Argument</param>
        private static void appClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            StreamReader sr = null;
            try
            {
                string AppVer = System.Windows.Forms.Application.ProductVersion;
                string AppMajor = AppVer.Substring(0, AppVer.IndexOf(".")); //Major version
                string AppMinor = AppVer.Substring(AppVer.IndexOf(".") + 1, AppVer.LastIndexOf(".") - AppVer.IndexOf(".")); // Minor version
                string AppBuild = AppVer.Substring((AppVer.LastIndexOf(".") + 1)); //Revision Version
                string webVersion;

                // Reads the AppVersion.txt beside the executable, which the download started by
                // AppUpdate writes; nothing happens when the file is absent.
                if (System.IO.File.Exists(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "AppVersion.txt")))
                {
                    System.Version curVersion = new System.Version(AppVer);
                    sr = new System.IO.StreamReader(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "AppVersion.txt"));
                    // Only the first line counts; an empty file yields null, which is treated as
                    // the current version, so no notice appears.
                    webVersion = Convert.ToString(sr.ReadLine());

                    if (webVersion == null)
                    {
                        webVersion = AppVer;
                    }

                    // System.Version needs two to four numeric parts; text such as '1.2-beta'
                    // throws and the catch ignores it.
                    System.Version webMaxVersion = new System.Version(webVersion);

                    if (webMaxVersion.CompareTo(curVersion) == 1)
                    {
                        // The notice is owned by the first open form, so at least one form must be
                        // open when the download completes.
                        System.Windows.Forms.MessageBox.Show(System.Windows.Forms.Application.OpenForms[0], "New version of Winflows is avaialable.\nYou can visit http://updates.example/winflows.jsp \nto download the latest version.", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // The reader is closed whether or not the comparison succeeded, releasing the file
                // for the next download.
                if (sr != null)
                    sr.Close();
            }
        }

        /// <summary>
        /// Automatically checks for database in the Web locatio if the parameter is true
        /// </summary>
        /// <param name="isAuto">if true then automatically checks for any new updates</param> 
        public static void DBUpdate(bool isAuto)
        {
            try
            {
                // Automatic checks use the same 30-day gate as AppUpdate; a manual call with
                // isAuto false skips it and always contacts the update location.
                if (isAuto)
                {
                    CultureInfo culture = new CultureInfo("en-US");
                    culture.DateTimeFormat.ShortDatePattern = "MM/dd/yyyy";

                    Configuration config = ConfigurationManager.OpenExeConfiguration(System.Windows.Forms.Application.ExecutablePath);

                    DateTime lastcheckedDate = Convert.ToDateTime(config.AppSettings.Settings["Lastchecked"].Value, culture);
                    TimeSpan dateDifference = DateTime.Today - lastcheckedDate;

                    if (dateDifference.TotalDays <= 30)
                    {

                        return;
                    }
                }

                WebClient Client = new WebClient();

                // When no network interface is up, the user is told and no download starts.
                bool hasConnect = NetworkInterface.GetIsNetworkAvailable();

                if (hasConnect == false)
                {
                    System.Windows.Forms.MessageBox.Show("Connection Error: Winflows could not check for new database.", "Winflows", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }

                // The comparison happens in client_DownloadFileCompleted once the download
                // finishes.
                Client.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);

                // The user state token is set only for manual checks; client_DownloadFileCompleted
                // shows its 'up to date' message only when the token is present, so automatic
                // checks stay silent unless a newer database exists.
                Client.DownloadFileAsync(new Uri(UpdateLocation(), "DBVersion.txt"), System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "DBVersion.txt"), isAuto == false ? "AutoUpdate" : null);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Event handler for handling the Database Version check 
        /// </summary>
        /// <param name="sender">Client</param>
        /// <param name="e">Event Argument</param>
        private static void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {

            // The DAL instance is created before the try, so a failure here escapes the handler.
            DAL da = new DAL();
            StreamReader SR = null;
            try
            {
                String DBVer = da.GetDBVersion();
                // Local database version, reduced to the part before '-' and formatted to two
                // decimals in the current culture, which the comparison below parses back in the
                // same culture.
                DBVer = string.Format("{0:0.00}", Convert.ToSingle(DBVer.Substring(0, DBVer.IndexOf("-"))));

                if (System.IO.File.Exists(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "DBVersion.txt")))
                {
                    SR = new StreamReader(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "DBVersion.txt"));
                    string webDBVersion = SR.ReadLine();

                    // The downloaded version is parsed with en-US rules (dot as decimal separator)
                    // and the local one with the current culture; only a strictly higher web value
                    // prompts the user, so '2.5' against a local '2.40' prompts and '2.4' does
                    // not.
                    if (Convert.ToSingle(webDBVersion, new CultureInfo("en-US")) > Convert.ToSingle(DBVer))
                    {
                        if (System.Windows.Forms.MessageBox.Show(System.Windows.Forms.Application.OpenForms[0], "A new version of Winflows database is available. Do you want to download it?"
                           + "\n\n" + "If you click Yes, you will be taken to the website: " + UpdateLocation() + " "
                           + "\n" + "that contains the latest database. " + "\n\n" + "Please download the database and save it in your computer at this location: "
                           + "\n\n" + System.Windows.Forms.Application.StartupPath, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Yes)
                        {
                            try
                            {
                                // The update location opens in a browser started from a fixed
                                // Windows path with the folder's absolute URI as argument and
                                // without the shell; on Unix only the file name is swapped, so
                                // xdg-open receives the same URI.
                                ProcessStartInfo ps = new ProcessStartInfo(@"c:\Program Files\Internet Explorer\iexplore.exe", UpdateLocation().AbsoluteUri);
                                ps.UseShellExecute = false;
                                // Mono cannot start Internet Explorer: on Linux the page is handed to xdg-open
                                if (Environment.OSVersion.Platform == PlatformID.Unix)
                                    ps.FileName = "xdg-open";

                                // The process handle is not kept, and a failure to start it is
                                // swallowed by the catch below.
                                Process ProcessObj = Process.Start(ps);
                            }
                            catch (Exception ex)
                            {

                            }
                        }
                    }
                    else if (e.UserState != null)
                    {
                        // Reached only when the local version is equal or higher and the check was
                        // manual.
                        System.Windows.Forms.MessageBox.Show(System.Windows.Forms.Application.OpenForms[0], "Winflows Database is up to date.", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
            }
            catch
            {
                if (SR != null)
                    SR.Close();
            }
            finally
            {
                if (SR != null)
                    SR.Close();
            }
        }

        /// <summary>
        /// Downloads the database file from the update location to a separate new file beside the
        /// executable; DownloadFile blocks the worker thread until it finishes. A failure shows an
        /// error message that names the manual menu route and the download page.
        /// </summary>
        static void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                WebClient Client = new WebClient();
                string filepath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "WinflowsNew.mdb");
                // The new file name differs from the database in use, so the running database is
                // not overwritten while the download is in progress.
                Client.DownloadFile(new Uri(UpdateLocation(), "Winflows.mdb"), filepath);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(System.Windows.Forms.Application.OpenForms[0], "Automatic Update encountered an error. Please try again using File Menu --> Check Web for Database." + "\n" + "OR You can download the file manually from our web page " + "\n" + " http://updates.example/winflows.jsp ", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
            }
        }

        static void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // Swaps in the downloaded database when its file exists, then records today's date and
            // restarts.
            string filepath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "WinflowsNew.mdb");
            try
            {
                if (System.IO.File.Exists(filepath))
                {
                    // The old backup is deleted first because File.Move throws when its target
                    // already exists; then the current file becomes the backup and the new file
                    // takes the current name.
                    if (System.IO.File.Exists(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "WinflowsOld.mdb")))
                        System.IO.File.Delete(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "WinflowsOld.mdb"));

                    System.IO.File.Move(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Winflows.mdb"), System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "WinflowsOld.mdb"));
                    System.IO.File.Move(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "WinflowsNew.mdb"), System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Winflows.mdb"));

                    System.Windows.Forms.MessageBox.Show(System.Windows.Forms.Application.OpenForms[0], "Winflows has completed updating the database." + "\n" + "Application will now restart.");
                    // Today's date is written as MM/dd/yyyy, the format AppUpdate and DBUpdate
                    // read back, and appSettings is refreshed so later ConfigurationManager reads
                    // in this process see the new value.
                    Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                    config.AppSettings.Settings["LastChecked"].Value = DateTime.Today.ToString("MM/dd/yyyy");
                    config.Save(ConfigurationSaveMode.Modified, false);
                    ConfigurationManager.RefreshSection("appSettings");
                    // Application.Restart closes the application and starts a new instance, which
                    // starts with the renamed files in place.
                    System.Windows.Forms.Application.Restart();
                }
            }
            catch
            {
                // Any failure during the swap or the config write shows the same error text as
                // worker_DoWork.
                System.Windows.Forms.MessageBox.Show(System.Windows.Forms.Application.OpenForms[0], "Automatic Update encountered an error. Please try again using File Menu --> Check Web for Database." + "\n" + "OR You can download the file manually from our web page " + "\n" + " http://updates.example/winflows.jsp ", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
            }
        }
        #endregion

    }
}
