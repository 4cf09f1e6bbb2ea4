/*
 * Computes water-chemistry properties of ion compositions: ionic strength, density and water
 * content, conductivity, osmotic pressure, saturation ratios for several scalants, carbonate
 * scaling indices, calcium carbonate precipitation potential and carbonate speciation. The static
 * constructor fills the shared per-pair coefficient arrays from MasterData.IPDiffusion once,
 * before any member runs, and every pair-based formula reads them at pair index plus one. Pair
 * work runs in a fixed order: FromMolalToPairs loads molal values into shared MasterData tables or
 * arrays, MakePairs consumes them into an ion-pair array, and DecodePairs turns pairs back into
 * ions. Those steps overwrite shared MasterData state, so calls on different compositions must not
 * interleave.
 */
using System;
using System.Linq;
using System.Data;
using AppUI.Utility;

namespace AppUI.Data
{
    /// <summary>
    /// Chemistry calculations performed by WinFlows
    /// </summary>
    static class Chemistry
    {
        #region GLOBAL VARIABLES

        /// <summary>
        /// Per-pair coefficient tables shared by all pair-based calculations, each sized 161 and
        /// filled by the static constructor from the IPDiffusion row of the same name. Slot 0
        /// receives the row's first item, so the coefficient for pair k is read at k + 1
        /// everywhere; pair arrays handed to this class can therefore hold at most 160 entries.
        /// Items that do not parse as numbers load as 0, and slots beyond the row's length stay 0.
        /// </summary>
        public static double[] drIS_Constant = new double[161],
                               drIS_Cut_Off = new double[161],
                               drOsmoY0 = new double[161],
                               drOsmo_a = new double[161],
                               drOsmo_b = new double[161],
                               drOsmo_c = new double[161],
                               drOsmo_d = new double[161],
                               drOsmoZ0 = new double[161],
                               drOsmo_e = new double[161],
                               drOsmo_f = new double[161],
                               drOsmo_g = new double[161],
                               drMolesPerMole = new double[161],
                               drIS_Change_Cond = new double[161],
                               drOsmoY0_Cond = new double[161],
                               drOsmo_a_Cond = new double[161],
                               drOsmo_b_Cond = new double[161],
                               drOsmo_c_Cond = new double[161],
                               drOsmo_d_Cond = new double[161],
                               drOsmoZ0_Cond = new double[161],
                               drOsmo_e_Cond = new double[161],
                               drOsmo_f_Cond = new double[161],
                               drOsmo_g_Cond = new double[161],
                               drOsmo_h_Cond = new double[161],
                               drMolesPerMeq = new double[161],
                               drMW = new double[161],
                               drMolesPerMoleCat = new double[161],
                               drMolesPerMoleAn = new double[161],
                               drDiffusion = new double[161];

        #endregion

        #region DATA INIT 

        /// <summary>
        /// Get ion library data
        /// </summary>
        static Chemistry()
        {
            // Any exception during loading is caught with no action, for example when Rows.Find
            // returns null for a missing row and ItemArray is then read. Arrays filled before that
            // point keep their values and all later arrays stay all zero.
            try
            {
                int length;

                // The first row fixes the buffer length: objArray is sized from this row and
                // reused for every later row, so all rows are expected to share one item count. A
                // later row with more items makes Array.Copy throw, which ends loading through the
                // catch below.
                DataRow row = MasterData.IPDiffusion.Rows.Find("IS_Constant");

                length = row.ItemArray.Length;
                object[] objArray = new object[length];
                // The row's items are copied into a plain object array so ConvertAll can map each
                // one through ConvertArray, which turns any non-numeric item, including the row's
                // key text, into 0.
                Array.Copy(row.ItemArray, objArray, length);
                double[] doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                // Copies as many values as the row holds into the 161-slot field; a row longer
                // than 161 items makes this copy throw.
                Array.Copy(doubleArray, drIS_Constant, doubleArray.Length);

                // Each block below repeats the same find, copy, convert and store steps for one
                // named row, writing into the field of the same name. IS_Cut_Off is the per-pair
                // switch point between the exponential and the cubic osmotic-coefficient forms in
                // OsmoticPressureFromPairs.
                row = MasterData.IPDiffusion.Rows.Find("IS_Cut_Off");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drIS_Cut_Off, doubleArray.Length);

                row = MasterData.IPDiffusion.Rows.Find("OsmoY0");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drOsmoY0, doubleArray.Length);

                row = MasterData.IPDiffusion.Rows.Find("Osmo_a");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drOsmo_a, doubleArray.Length);

                row = MasterData.IPDiffusion.Rows.Find("Osmo_b");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drOsmo_b, doubleArray.Length);

                row = MasterData.IPDiffusion.Rows.Find("Osmo_c");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drOsmo_c, doubleArray.Length);

                row = MasterData.IPDiffusion.Rows.Find("Osmo_d");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drOsmo_d, doubleArray.Length);

                row = MasterData.IPDiffusion.Rows.Find("OsmoZ0");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drOsmoZ0, doubleArray.Length);

                row = MasterData.IPDiffusion.Rows.Find("Osmo_e");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drOsmo_e, doubleArray.Length);

                row = MasterData.IPDiffusion.Rows.Find("Osmo_f");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drOsmo_f, doubleArray.Length);

                row = MasterData.IPDiffusion.Rows.Find("Osmo_g");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drOsmo_g, doubleArray.Length);

                row = MasterData.IPDiffusion.Rows.Find("MolesPerMole");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drMolesPerMole, doubleArray.Length);

                // The rows ending in _Cond feed the conductance fits; IS_Change_Cond is the
                // per-pair switch point between their two double-exponential forms.
                row = MasterData.IPDiffusion.Rows.Find("IS_Change_Cond");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drIS_Change_Cond, doubleArray.Length);

                row = MasterData.IPDiffusion.Rows.Find("OsmoY0_Cond");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drOsmoY0_Cond, doubleArray.Length);

                row = MasterData.IPDiffusion.Rows.Find("Osmo_a_Cond");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drOsmo_a_Cond, doubleArray.Length);

                row = MasterData.IPDiffusion.Rows.Find("Osmo_b_Cond");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drOsmo_b_Cond, doubleArray.Length);

                row = MasterData.IPDiffusion.Rows.Find("Osmo_c_Cond");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drOsmo_c_Cond, doubleArray.Length);

                row = MasterData.IPDiffusion.Rows.Find("Osmo_d_Cond");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drOsmo_d_Cond, doubleArray.Length);

                row = MasterData.IPDiffusion.Rows.Find("OsmoZ0_Cond");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drOsmoZ0_Cond, doubleArray.Length);

                row = MasterData.IPDiffusion.Rows.Find("Osmo_e_Cond");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drOsmo_e_Cond, doubleArray.Length);

                row = MasterData.IPDiffusion.Rows.Find("Osmo_f_Cond");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drOsmo_f_Cond, doubleArray.Length);

                row = MasterData.IPDiffusion.Rows.Find("Osmo_g_Cond");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drOsmo_g_Cond, doubleArray.Length);

                row = MasterData.IPDiffusion.Rows.Find("Osmo_h_Cond");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drOsmo_h_Cond, doubleArray.Length);

                // MolesPerMeq scales each pair's contribution in both
                // CalculateConductivityFromPairs overloads.
                row = MasterData.IPDiffusion.Rows.Find("MolesPerMeq");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drMolesPerMeq, doubleArray.Length);

                // drMW is the per-pair weight CalculateGramSolutePerKgWater uses to turn pair
                // amounts into grams of solute.
                row = MasterData.IPDiffusion.Rows.Find("MW");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drMW, doubleArray.Length);

                // MolesPerMoleCat and MolesPerMoleAn are the stoichiometry factors MakePairs,
                // DecodePairs and the cation and anion sums use to convert between a pair amount
                // and the amount of each ion in it.
                row = MasterData.IPDiffusion.Rows.Find("MolesPerMoleCat");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drMolesPerMoleCat, doubleArray.Length);

                row = MasterData.IPDiffusion.Rows.Find("MolesPerMoleAn");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drMolesPerMoleAn, doubleArray.Length);

                row = MasterData.IPDiffusion.Rows.Find("Diffusion");
                Array.Copy(row.ItemArray, objArray, row.ItemArray.Length);
                doubleArray = Array.ConvertAll<object, double>(objArray, ConvertArray);
                Array.Copy(doubleArray, drDiffusion, doubleArray.Length);

                // The source table is disposed once copied. A static constructor runs only once
                // per application domain, so later changes to IPDiffusion are not picked up by
                // these arrays.
                MasterData.IPDiffusion.Dispose();

            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// converts a value to double
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static double ConvertArray(object value)
        {
            double retvalue = 0;
            // TryParse leaves retvalue at 0 when the text is not a number, so null, DBNull, empty
            // text and key text all become 0 instead of throwing. Both the string conversion and
            // the parse use the current culture.
            double.TryParse(Convert.ToString(value), out retvalue);
            return retvalue;
        }

        #endregion

        #region IONIC STRENGTH

        /// <summary>
        /// Calculates the ionic strength of the specified composition
        /// </summary>
        /// <remarks>Used by ArrayCalculation</remarks>
        /// <param name="ions"></param>
        /// <param name="temperature"></param>
        /// <returns></returns>
        public static float IonicStrength(DataTable ions, double temperature)
        {
            double methodReturnValue = 0;
            double methodResultantDensity = 0;
            double methodIonMolWt = 0;
            double methodIonCharge = 0;


            // Sums mg/l divided by molar weight times charge squared over every row whose ion name
            // lacks "Total"; ions with weight 0 or charge 0 are skipped, which also keeps the
            // division away from 0. Example: 1000 mg/l of an ion with weight 23 and charge 1 adds
            // 1000 / 23 × 1 = 43.48.
            foreach (DataRow row in ions.Rows)
            {
                if (!row["ion"].ToString().Contains("Total"))
                {
                    methodIonMolWt = IonHelper.GetIonMolWt(Convert.ToInt32(row["ionid"]));

                    methodIonCharge = IonHelper.GetIonCharge(Convert.ToInt32(row["ionid"]));

                    if (methodIonMolWt != 0 && methodIonCharge != 0)
                    {
                        methodReturnValue += Utilities.GetValue(row["mg/l"]) / methodIonMolWt * Convert.ToSingle(Math.Pow(methodIonCharge, 2));
                    }
                }
            }

            // Floors the sum at 1e-7, so an empty or ion-free table yields a tiny positive
            // strength rather than 0.
            if (methodReturnValue < 0.0000001)
            {
                methodReturnValue = 0.0000001f;
            }

            methodResultantDensity = CalculateKGH2OPerLiterMGL(ions, temperature);

            // mg/l over g/mol is mmol/l; dividing by 2000 applies the one-half of the
            // ionic-strength sum and the mmol-to-mol step together, and dividing by kg of water
            // per litre converts to a per-kg-water basis. Continuing the example with 0.985 kg
            // water per litre: 43.48 / 2000 / 0.985 ≈ 0.0221.
            methodReturnValue = methodReturnValue / 2000 / methodResultantDensity;

            // The result is narrowed to float, so callers get about seven significant digits.
            return Convert.ToSingle(methodReturnValue);
        }

        /// <summary>
        /// calculates ionic strength for provided molal values
        /// </summary>
        /// <param name="ions">ion molal array</param>
        /// <returns></returns>
        public static double IonicStrengthMolal(double[] ions)
        {
            double methodReturnValue = 0;

            // Only the first 34 entries are read, so ions must hold at least 34 values and any
            // beyond that are ignored; column 1 of PrincipalSpecies is squared as the charge of
            // species i. Example: 0.5 with charge 1 plus 0.25 with charge 2 gives 0.5·0.5·1 +
            // 0.5·0.25·4 = 0.75.
            for (int i = 0; i < 34; i++)
            {
                methodReturnValue += 0.5 * ions[i] * Math.Pow(MasterData.PrincipalSpecies[i, 1], 2);
            }

            // Same 1e-7 floor as IonicStrength; CalculateTDS relies on exactly this value to
            // recognise an empty composition.
            if (methodReturnValue < 0.0000001)
            {
                methodReturnValue = 0.0000001;
            }

            return methodReturnValue;
        }

        /// <summary>
        /// Ionic strength calculated from ion pairs
        /// </summary>
        /// <param name="ionPair"></param>
        /// <returns></returns>
        public static float IonicStrengthFromPairs(double[] ionPair)
        {
            float methodReturnValue = 0f;

            // Weights each of the first maxIonPair pair amounts by its IS_Constant coefficient,
            // read at pairs + 1 because slot 0 of the coefficient array holds the source row's
            // first item. The sum is accumulated in float, and ionPair must hold at least
            // maxIonPair entries.
            for (int pairs = 0; pairs < MasterData.maxIonPair; pairs++)
            {
                methodReturnValue += Convert.ToSingle(ionPair[pairs] * drIS_Constant[pairs + 1]);
            }

            return methodReturnValue;
        }

        #endregion

        #region Conversions

        /// <summary>
        /// composition of stream input by customer
        /// </summary>
        /// <param name="ions"></param>
        /// <param name="temperature"></param>
        /// <returns></returns>
        public static double CalculateKGH2OPerLiterMGL(DataTable ions, double temperature)
        {
            double methodReturnValue = 0;
            double methodTotalDensity = 0;
            double methodDBamount = 0;

            // [Rule: kg/m^3] {Eqn 77}
            methodTotalDensity = Utilities.CalculateTDS(ions);
            // kg/(kg*m^3) [Rule: kg/m^3] {Eqn 76}
            methodDBamount = CalculateDensity(methodTotalDensity, temperature);

            // Subtracting TDS / 1000 removes the solute mass from the solution density and the
            // final division rescales to kg of water per litre. Example: density 1020 with TDS
            // 35000 gives (1020 − 35) / 1000 = 0.985, which IonicStrength divides by.
            methodReturnValue = (methodDBamount - methodTotalDensity / 1000) / 1000;

            return methodReturnValue;
        }

        /// <summary>
        /// convert kg/l of water to density of solution
        /// </summary>
        /// <param name="arrIons"></param>
        /// <param name="temperature"></param>
        /// <returns>density</returns>
        public static double CalculateKGH2OPerLiterMolal(double[] arrIons, float temperature)
        {
            // Divides the solution density of the pair composition by kilograms of solution per
            // kilogram of water, 1 + grams of solute / 1000. Unlike the mg/l variant there is no
            // final division by 1000, so the result stays on the density scale: 1020 with 35 g/kg
            // gives 1020 / 1.035 ≈ 985.5.
            double methodReturnValue = 0;
            double methodResultantDensity = 0;
            double methodIonAmount = 0;

            // [Rule: kg/m^3] {Eqn 77}
            methodResultantDensity = DensityFromPairs(arrIons, temperature);
            // Both this call and DensityFromPairs read arrIons as pair amounts only when its
            // length equals ArrayCalculation.MAX_PAIRS; any other length is read as ion
            // molalities.
            methodIonAmount = CalculateGramSolutePerKgWater(arrIons);
            // kg/(kg*m^3) [Rule: kg/m^3] {Eqn 76}
            methodReturnValue = methodResultantDensity / (1 + (methodIonAmount / 1000));

            return methodReturnValue;
        }

        /// <summary>
        /// calculate density from tds
        /// </summary>
        /// <param name="tds">taotal dissolved solution</param>
        /// <param name="temperature"> in degree celsius</param>
        /// <returns>density</returns>
        public static double CalculateDensity(double tds, double temperature)
        {
            double methodReturnValue = 0;
            double methodKPrime = 0;
            double methodRHO25 = 0;
            double methodH2ODensity = 0;

            methodH2ODensity = CalculateH2ODensity(temperature);

            // K' is quadratic in temperature: at 20 °C it is 0.0076 − 0.000484 + 0.0000776 =
            // 0.0071936. The float literals and casts keep these terms at float precision.
            methodKPrime = 0.0076f - 0.0000242f * temperature + 0.000000194f * Convert.ToSingle(Math.Pow(temperature, 2));

            // Square-root form in TDS: with tds 0 the bracket is 1 − 1 = 0 and the result equals
            // pure-water density, and the rise grows more slowly than tds itself. DensityFromPairs
            // and DensityFromMolal use a linear form in weight percent instead.
            methodRHO25 = methodH2ODensity * (1 + 0.5f * (Convert.ToSingle(Math.Pow(1 + methodKPrime * tds / (2.5 * methodH2ODensity), 0.5)) - 1));

            methodReturnValue = methodRHO25;

            return methodReturnValue;
        }

        /// <summary>
        /// calculates density of pure water
        /// </summary>
        /// <param name="temperature"></param>
        /// <returns></returns>
        public static double CalculateH2ODensity(double temperature)
        {
            double methodReturnValue = 0;

            // [Rule: kg/m^3] (VELRIREL Equation 73)

            if (temperature > 12)
            {
                // Above 12 °C a cubic fit is used: at 20 °C, 1000.37 − 0.1574 − 2.1591 + 0.1027 ≈
                // 998.16 kg/m³.
                methodReturnValue = 1000.3699951171875 - 7.86999985575676E-03f * temperature - 0.0053978f * Convert.ToSingle(Math.Pow(temperature, 2)) + 0.000012838f * Convert.ToSingle(Math.Pow(temperature, 3));
            }
            else
            {
                // At 12 °C or below a quadratic fit is used: at 10 °C, 999.85 + 0.583 − 0.726 ≈
                // 999.71. At exactly 12 °C the two fits give about 999.50 and 999.52, so density
                // steps by roughly 0.02 when temperature crosses 12.
                methodReturnValue = 999.8499755859375 + 0.0582999996840954f * temperature - 0.00726f * Convert.ToSingle(Math.Pow(temperature, 2));
            }

            return methodReturnValue;
        }

        /// <summary>
        /// get molal cat ion value
        /// </summary>
        /// <remarks> Used in ArrayCalculation </remarks>
        /// <param name="arrIons"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static double GetCatIonValue(double[] arrIons, int index)
        {
            double methodreturnvalue = 0;
            int methodnextcat = 0;
            int methodcatindex = 0;

            // Pairs are laid out in blocks of nine, so the cation at offset index appears once per
            // block at index, index + 9, index + 18 and so on; each amount is multiplied by the
            // cation's moles per pair. The do-while reads arrIons[index] before testing, so index
            // must be below arrIons.Length. Example with length 20 and index 2: slots 2 and 11 are
            // summed, then 20 ends the loop.
            do
            {
                methodreturnvalue += arrIons[index + 9 * methodcatindex] * drMolesPerMoleCat[index + 1 + 9 * methodcatindex];
                methodcatindex += 1;

                methodnextcat = index + 9 * methodcatindex;
            } while (methodnextcat < arrIons.Length);

            return methodreturnvalue;
        }

        /// <summary>
        /// get molal an ion value
        /// </summary>
        /// <remarks> Used in ArrayCalculation </remarks>
        /// <param name="arrIons"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static double GetAnIonValue(double[] arrIons, int index)
        {
            double methodreturnvalue = 0;
            int methodnextcat = 0;

            // Sums one block of nine consecutive slots, index through index + 8, each times the
            // anion's moles per pair; arrIons must hold at least index + 9 entries.
            for (methodnextcat = index; methodnextcat <= index + 8; methodnextcat++)
            {
                methodreturnvalue += arrIons[methodnextcat] * drMolesPerMoleAn[methodnextcat + 1];
            }

            return methodreturnvalue;
        }

        /// <summary>
        /// convert from ion composition to ion pairs
        /// </summary>
        /// <param name="dtComposition"></param>
        public static void FromMolalToPairs(DataTable dtComposition)
        {
            DataRow row = null;

            // Routes each row's molal value by IonID into the MasterData tables MakePairs reads.
            // IDs 35 and 29 are skipped; below 12, ID 1 goes only to CatIons, ID 6 only to
            // NeutralIonsOH and the rest to both; ID 12 goes only to AnIons; IDs 17, 23, 25, 28,
            // 31 and 33 only to NeutralIonsH; every other ID to both AnIons and NeutralIonsH.
            foreach (DataRow dr in dtComposition.Rows)
            {
                if (Convert.ToInt32(dr["IonID"]) != 35 && Convert.ToInt32(dr["IonID"]) != 29)
                {
                    if (Convert.ToInt32(dr["IonID"]) < 12)
                    {
                        if (Convert.ToInt32(dr["IonID"]) == 1)
                        {
                            // Rows.Find returns null when the key has no row, so every routed
                            // IonID must exist in its target table or the assignment throws.
                            row = MasterData.CatIons.Rows.Find(Convert.ToInt32(dr["IonID"]));
                            row["MolalValue"] = dr["molal"];
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 6)
                        {
                            row = MasterData.NeutralIonsOH.Rows.Find(Convert.ToInt32(dr["IonID"]));
                            row["MolalValue"] = dr["molal"];
                        }
                        else
                        {
                            // The same value is written to both the base-ion table and the neutral
                            // table; MakePairs later decides how much stays in the neutral species
                            // and how much returns to the base ion.
                            row = MasterData.CatIons.Rows.Find(Convert.ToInt32(dr["IonID"]));
                            row["MolalValue"] = dr["molal"];

                            row = MasterData.NeutralIonsOH.Rows.Find(Convert.ToInt32(dr["IonID"]));
                            row["MolalValue"] = dr["molal"];
                        }
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 12)
                    {
                        row = MasterData.AnIons.Rows.Find(Convert.ToInt32(dr["IonID"]));
                        row["MolalValue"] = dr["molal"];
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 17 || Convert.ToInt32(dr["IonID"]) == 23 || Convert.ToInt32(dr["IonID"]) == 25 || Convert.ToInt32(dr["IonID"]) == 28 || Convert.ToInt32(dr["IonID"]) == 31 || Convert.ToInt32(dr["IonID"]) == 33)
                    {
                        row = MasterData.NeutralIonsH.Rows.Find(Convert.ToInt32(dr["IonID"]));
                        row["MolalValue"] = dr["molal"];
                    }
                    else
                    {
                        row = MasterData.AnIons.Rows.Find(Convert.ToInt32(dr["IonID"]));
                        row["MolalValue"] = dr["molal"];

                        row = MasterData.NeutralIonsH.Rows.Find(Convert.ToInt32(dr["IonID"]));
                        row["MolalValue"] = dr["molal"];
                    }
                }
            }
        }

        /// <summary>
        /// converts molal system to pair system
        /// </summary>
        /// <param name="pH"></param>
        /// <param name="ionPairs"></param>
        public static void MakePairs(double pH, ref double[] ionPairs)
        {
            int i = 0;
            int j = 0;
            int k = 0;

            double cations = 0;
            double anions = 0;
            double dif = 0;
            int index = 0;

            // get ion values
            cations = Convert.ToDouble(MasterData.CatIons.Rows.Find(1)["MolalValue"]);
            // These are the ID 1 cation and ID 12 anion values written by FromMolalToPairs;
            // whichever is larger decides whether the surplus is paired through the OH-side or the
            // H-side neutral rows.
            anions = Convert.ToDouble(MasterData.AnIons.Rows.Find(12)["MolalValue"]);

            // make ion pairs
            {
                DataRow row = null;

                // Equal values also take this branch, with dif 0, which writes 0 into each OH-side
                // slot and leaves the rows' full values for the base-ion update below.
                if (anions >= cations)
                {
                    dif = anions - cations;

                    // Walks the Formulae 0 rows in table order, one pair slot k per row, consuming
                    // dif greedily so earlier rows are filled first. Example with row value 0.01,
                    // dif 0.004, cation factor 1 and anion factor 2: 0.01 ≥ 0.002, so the pair is
                    // 0.002, the row keeps 0.01 − 0.002 × 1 = 0.008 and dif drops to 0.
                    foreach (DataRow dr in MasterData.NeutralIonsOH.Rows)
                    {
                        if (Utilities.GetValue(dr["Formulae"]) == 0)
                        {
                            if (dif == 0)
                            {
                                ionPairs[k] = 0;
                            }
                            else if (Convert.ToDouble(dr["MolalValue"]) / drMolesPerMoleCat[k + 1] > 0 && dif / drMolesPerMoleAn[k + 1] > 0)
                            {
                                if (Convert.ToDouble(dr["MolalValue"]) / drMolesPerMoleCat[k + 1] >= dif / drMolesPerMoleAn[k + 1])
                                {
                                    ionPairs[k] = Utilities.GetValue(dif / drMolesPerMoleAn[k + 1]);
                                    dr["MolalValue"] = Convert.ToDouble(dr["MolalValue"]) - dif / drMolesPerMoleAn[k + 1] * drMolesPerMoleCat[k + 1];
                                    dif = 0;
                                }
                                else
                                {
                                    ionPairs[k] = Utilities.GetValue(Convert.ToDouble(dr["MolalValue"]) / drMolesPerMoleCat[k + 1]);
                                    dif = dif - Convert.ToDouble(dr["MolalValue"]) / drMolesPerMoleCat[k + 1] * drMolesPerMoleAn[k + 1];
                                    dr["MolalValue"] = 0;
                                }
                            }

                            // k advances only for Formulae 0 rows, so slot numbers follow the
                            // order of those rows alone.
                            k += 1;
                        }
                    }

                    // The H-side slots that follow the OH-side ones are cleared in this branch;
                    // the loop leaves i at k + neutralH, which is where the salt pairs further
                    // down start.
                    index = k;

                    for (i = index; i < index + MasterData.neutralH; i++)
                    {
                        ionPairs[i] = 0;
                    }

                    // update ions to base values
                    foreach (DataRow dr in MasterData.NeutralIonsOH.Rows)
                    {
                        // Whatever each Formulae 0 OH row still holds after pairing is moved back
                        // to the CatIons row named by its BaseIonID and the neutral row is zeroed,
                        // so that amount is counted once.
                        if (Utilities.GetValue(dr["Formulae"]) == 0)
                        {
                            row = MasterData.CatIons.Rows.Find(Convert.ToInt32(dr["BaseIonID"]));

                            row["MolalValue"] = dr["MolalValue"];
                            dr["MolalValue"] = 0;

                            k += 1;
                        }
                    }
                }
                else if (cations > anions)
                {
                    // Mirror case: the OH-side slots 0 to neutralOH − 1 are cleared and i
                    // continues from neutralOH, so H-side pairs take the slots right after them.
                    dif = cations - anions;

                    for (i = 0; i < MasterData.neutralOH; i++)
                    {
                        ionPairs[i] = 0;
                    }

                    // Same greedy consumption as the OH case, but the anion factor divides the row
                    // value and the cation factor divides dif; i advances per Formulae 0 row and
                    // ends where the salt pairs begin.
                    foreach (DataRow dr in MasterData.NeutralIonsH.Rows)
                    {
                        if (Utilities.GetValue(dr["Formulae"]) == 0)
                        {
                            if (dif == 0)
                            {
                                ionPairs[i] = 0;
                            }
                            else if (Convert.ToDouble(dr["MolalValue"]) / drMolesPerMoleAn[i + 1] > 0 && dif / drMolesPerMoleCat[i + 1] > 0)
                            {
                                if (Convert.ToDouble(dr["MolalValue"]) / drMolesPerMoleAn[i + 1] >= dif / drMolesPerMoleCat[i + 1])
                                {
                                    ionPairs[i] = dif / drMolesPerMoleCat[i + 1];
                                    dr["MolalValue"] = Convert.ToDouble(dr["MolalValue"]) - dif / drMolesPerMoleCat[i + 1] * drMolesPerMoleAn[i + 1];
                                    dif = 0;
                                }
                                else
                                {
                                    ionPairs[i] = Utilities.GetValue(Convert.ToDouble(dr["MolalValue"]) / drMolesPerMoleAn[i + 1]);
                                    dif = dif - Convert.ToDouble(dr["MolalValue"]) / drMolesPerMoleAn[i + 1] * drMolesPerMoleCat[i + 1];
                                    dr["MolalValue"] = 0;
                                }
                            }

                            i += 1;
                        }
                    }

                    // update ions to base values
                    j = 0;
                    foreach (DataRow dr in MasterData.NeutralIonsH.Rows)
                    {
                        if (Utilities.GetValue(dr["Formulae"]) == 0)
                        {
                            // Each H row's remainder is moved back to the AnIons row named by its
                            // BaseIonID and zeroed.
                            row = MasterData.AnIons.Rows.Find(Convert.ToInt32(dr["BaseIonID"]));

                            row["MolalValue"] = dr["MolalValue"];
                            dr["MolalValue"] = 0;

                            j += 1;
                        }
                    }
                }


                // Formulae 1 OH rows are added straight into slot IonID − 1, on top of any pair
                // already written there.
                foreach (DataRow dr in MasterData.NeutralIonsOH.Select("Formulae = 1"))
                {
                    ionPairs[Convert.ToInt32(dr["IonID"]) - 1] = ionPairs[Convert.ToInt32(dr["IonID"]) - 1] + Utilities.GetValue(dr["MolalValue"]);
                }

                // reactions between neutral ions
                foreach (DataRow dr in MasterData.NeutralIonsH.Select("Formulae = 1"))
                {
                    // For each Formulae 1 H row, the Formulae 0 row with the same IonID supplies
                    // the ID; the value is added at neutralOH + ID − 1. With no such Formulae 0
                    // row, reading [0] of the empty Select result throws.
                    index = Convert.ToInt32(MasterData.NeutralIonsH.Select("Formulae = 0 and IonID = " + Convert.ToInt32(dr["IonID"]))[0]["ID"]);
                    ionPairs[MasterData.neutralOH + index - 1] = ionPairs[MasterData.neutralOH + index - 1] + Utilities.GetValue(dr["MolalValue"]);
                }

                // reaction of remaining anions and cations
                foreach (DataRow ran in MasterData.AnIons.Rows)
                {
                    // Pairs every remaining anion with every cation in row order, skipping rows
                    // with ID 0 on both sides; slot i continues from the neutral sections and
                    // advances once per combination. Each combination takes the smaller
                    // stoichiometry-scaled amount and subtracts it from both, so a cation drained
                    // by an earlier anion contributes nothing to later ones.
                    if (Convert.ToInt32(ran["ID"]) != 0)
                    {
                        foreach (DataRow rcat in MasterData.CatIons.Rows)
                        {
                            if (Convert.ToInt32(rcat["ID"]) != 0)
                            {
                                // A combination where both ions are already 0 has its slot cleared
                                // explicitly.
                                if (Convert.ToDouble(ran["MolalValue"]) / drMolesPerMoleAn[i + 1] == 0 && Convert.ToDouble(rcat["MolalValue"]) / drMolesPerMoleCat[i + 1] == 0)
                                {
                                    ionPairs[i] = 0;
                                }

                                if (Convert.ToDouble(ran["MolalValue"]) / drMolesPerMoleAn[i + 1] > 0 && Convert.ToDouble(rcat["MolalValue"]) / drMolesPerMoleCat[i + 1] > 0)
                                {
                                    if (Convert.ToDouble(rcat["MolalValue"]) / drMolesPerMoleCat[i + 1] >= Convert.ToDouble(ran["MolalValue"]) / drMolesPerMoleAn[i + 1])
                                    {
                                        ionPairs[i] = Utilities.GetValue(Convert.ToDouble(ran["MolalValue"]) / drMolesPerMoleAn[i + 1]);
                                        rcat["MolalValue"] = Convert.ToDouble(rcat["MolalValue"]) - Convert.ToDouble(ran["MolalValue"]) / drMolesPerMoleAn[i + 1] * drMolesPerMoleCat[i + 1];
                                        ran["MolalValue"] = 0;
                                    }
                                    else
                                    {
                                        ionPairs[i] = Utilities.GetValue(Convert.ToDouble(rcat["MolalValue"]) / drMolesPerMoleCat[i + 1]);
                                        ran["MolalValue"] = Convert.ToDouble(ran["MolalValue"]) - Convert.ToDouble(rcat["MolalValue"]) / drMolesPerMoleCat[i + 1] * drMolesPerMoleAn[i + 1];
                                        rcat["MolalValue"] = 0;
                                    }
                                }

                                i += 1;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// calculates conductivity from pairs of ions
        /// </summary>
        /// <param name="ions"></param>
        /// <param name="arrIons"></param>
        /// <param name="temperature"></param>
        /// <param name="pH"></param>
        /// <param name="isPairs"></param>
        /// <returns></returns>
        public static double CalculateConductivityFromPairs(DataTable ions, double[] arrIons, float temperature, double pH, bool isPairs)
        {
            double methodReturnValue = 0;
            double methodQuadSum = 0;
            double methodCondToIC = 0;
            double methodOhm = 0;
            double methodEquivCond = 0;
            double methodTotalSpecies = 0;
            Int32 methodIons = 0;

            if (pH <= 0)
            {
                pH = 7.0f;
            }

            // grams of solute per kg of water
            methodQuadSum = CalculateGramSolutePerKgWater(ions);

            // Returns 0 for a composition with no solute mass; the mass sum leaves out the IonIDs
            // excluded in the DataTable overload of CalculateGramSolutePerKgWater.
            if (methodQuadSum <= 0)
            {
                return methodReturnValue;
            }

            // Works on a copy so the caller's table stays as passed; the mass check is then
            // repeated on the copy.
            DataTable dtLocalIons = ions.Copy();

            // grams of solute per kg of water
            methodQuadSum = CalculateGramSolutePerKgWater(dtLocalIons);

            if (methodQuadSum <= 0)
            {
                return methodReturnValue;
            }

            // The IS_Constant-weighted sum over all pairs is the ionic-strength argument of every
            // conductance fit below; arrIons.Length + 1 must not exceed 161.
            for (methodIons = 0; methodIons < arrIons.Length; methodIons++)
            {
                methodTotalSpecies = methodTotalSpecies + arrIons[methodIons] * drIS_Constant[methodIons + 1];
            }

            // Water-content factor from the pair composition, multiplied into every pair's
            // contribution.
            methodCondToIC = CalculateKGH2OPerLiterMolal(arrIons, temperature);
            
            for (methodIons = 0; methodIons < arrIons.Length; methodIons++)
            {

                // Each pair has its own switch point: below IS_Change_Cond the Y0 and a–d terms
                // are used, at or above it the Z0 and e–h terms; both forms are a constant plus
                // two decaying exponentials in the total.
                if (methodTotalSpecies < drIS_Change_Cond[methodIons + 1])
                {
                    methodOhm = drOsmoY0_Cond[methodIons + 1] + drOsmo_a_Cond[methodIons + 1] * Math.Exp(-drOsmo_b_Cond[methodIons + 1] * methodTotalSpecies) + drOsmo_c_Cond[methodIons + 1] * Math.Exp(-drOsmo_d_Cond[methodIons + 1] * methodTotalSpecies);
                }
                else
                {
                    methodOhm = drOsmoZ0_Cond[methodIons + 1] + drOsmo_e_Cond[methodIons + 1] * Math.Exp(-drOsmo_f_Cond[methodIons + 1] * methodTotalSpecies) + drOsmo_g_Cond[methodIons + 1] * Math.Exp(-drOsmo_h_Cond[methodIons + 1] * methodTotalSpecies);
                }

                // Contribution = pair amount × water factor × MolesPerMeq × fitted conductance, so
                // a pair with amount 0 adds nothing whatever its fit gives.
                methodEquivCond += arrIons[methodIons] * methodCondToIC * drMolesPerMeq[methodIons + 1] * methodOhm;
            }

            methodReturnValue = methodEquivCond;

            return methodReturnValue;
        }

        /// <summary>
        /// calculates osmotic pressure from ion pairs
        /// </summary>
        /// <param name="ions">ion library</param>
        /// <param name="arrIons"></param>
        /// <param name="temperature"></param>
        /// <param name="pH"></param>
        /// <param name="isPairs"> whether the input ionspairs</param>
        /// <returns></returns>
        public static double OsmoticPressureFromPairs(System.Data.DataTable ions, double[] arrIons, double temperature, double pH, bool isPairs, int StreamID)
        {
            double methodReturnValue = 0;
            double methodTotalSpecies = 0;
            double methodDensity = 0;
            double methodSum = 0;
            double methodOhm = 0;
            double methodConversionFactor = 0;
            double methodRT = 0;
            int methodIons = 0;
            double methodWtPercentSolute = 0;
            double methodKPressureUnit = 9.870660595091492e-06;

            if (pH <= 0)
            {
                pH = 7.0f;
            }

            // grams of solute per kg of water
            methodConversionFactor = CalculateGramSolutePerKgWater(ions);

            // Returns 0 when the table has no solute mass, before any pairing state is touched.
            if (methodConversionFactor <= 0)
            {
                return methodReturnValue;
            }

            // Both branches rebuild arrIons in place through shared MasterData state: the first
            // from IonLibraryMolal through the table-based routing, the second from the stream's
            // stored composition through the array-based routing, so the caller's array contents
            // are written either way.
            if (isPairs == false)
            {
                FromMolalToPairs(MasterData.IonLibraryMolal);
                MakePairs(pH, ref arrIons);
            }
            else
            {
                double[] composition = StreamsHelper.GetStreamComposition(StreamID);
                FromMolalToPairs(composition);
                MakePairs( ref arrIons);
            }

            // Same IS_Constant-weighted total as in the conductivity calculation, here used to
            // choose and evaluate each pair's osmotic-coefficient fit.
            for (methodIons = 0; methodIons < arrIons.Length; methodIons++)
            {
                methodTotalSpecies += arrIons[methodIons] * drIS_Constant[methodIons + 1];
            }

            methodDensity = CalculateH2ODensity(temperature);

            methodWtPercentSolute = Convert.ToDouble(WeightPercentSolute(CalculateGramSolutePerKgWater(arrIons)));

            // WeightPercentSolute returns 0 for 0 grams of solute, since 100 / (1 + 1000 / 0) is
            // 100 / infinity, so an empty pair array returns 0 here.
            if (methodWtPercentSolute == 0)
            {
                return methodReturnValue;
            }

            // Reciprocal of the pure-water specific volume less linear and quadratic
            // weight-percent corrections; at 0 % it equals the pure-water density. The result is
            // narrowed to float.
            methodConversionFactor = Convert.ToSingle(1 / (1 / methodDensity - 1.4830000338861282e-07 * methodWtPercentSolute - 8.161999964784172e-09 * Math.Pow(methodWtPercentSolute, 2)));

            // Temperature in °C is shifted by 273.15 and multiplied by 8.314 to form the RT
            // factor.
            methodRT = 8.31400012969971f * (temperature + 273.1499938964844);

            for (methodIons = 0; methodIons < arrIons.Length; methodIons++)
            {
                // Below IS_Cut_Off the coefficient is a constant plus two decaying exponentials in
                // the total; at or above it a cubic polynomial Z0 + e·x + f·x² + g·x³, each with
                // per-pair constants.
                if (methodTotalSpecies < drIS_Cut_Off[methodIons + 1])
                {
                    methodOhm = drOsmoY0[methodIons + 1] + drOsmo_a[methodIons + 1] * Math.Exp(-drOsmo_b[methodIons + 1] * methodTotalSpecies) + drOsmo_c[methodIons + 1] * Math.Exp(-drOsmo_d[methodIons + 1] * methodTotalSpecies);
                }
                else
                {
                    methodOhm = drOsmoZ0[methodIons + 1] + drOsmo_e[methodIons + 1] * methodTotalSpecies + drOsmo_f[methodIons + 1] * Math.Pow(methodTotalSpecies, 2) + drOsmo_g[methodIons + 1] * Math.Pow(methodTotalSpecies, 3);
                }

                // Adds pair amount × MolesPerMole × coefficient, so each pair counts by the number
                // of particles it yields.
                methodSum += arrIons[methodIons] * drMolesPerMole[methodIons + 1] * methodOhm;
            }

            methodReturnValue = methodRT * methodConversionFactor * methodSum;
            methodReturnValue = methodReturnValue * methodKPressureUnit;
            // RT × conversion factor × sum is scaled by methodKPressureUnit and then converted to
            // the user's pressure unit by UnitHelper; the double[] overload stops before that unit
            // conversion.
            methodReturnValue = Utilities.GetValue(UnitHelper.ToExtPres(methodReturnValue, UnitHelper.PresUnit));

            return methodReturnValue;
        }



        #endregion

        public static double CalculateBaSO4IP(double baValue, double so4Value, double baMolWt, double so4MolWt)
        {
            double methodReturnValue = 0;

            // mg/l over molar weight is mmol/l; multiplying the two and dividing by 1,000,000
            // gives (mol/l)². Example: 1 mg/l over weight 100 and 100 mg/l over weight 100 give
            // 0.01 × 1 / 1e6 = 1e-8.
            methodReturnValue = baValue / baMolWt * so4Value / so4MolWt / 1000000;

            return methodReturnValue;
        }

        public static double CalculateBaSO4KSP(double ionicStrength)
        {
            double methodReturnValue = 0;

            // Ksp follows a power law in ionic strength, evaluated in float: 6.89e-9 at strength 1
            // and 0 at strength 0.
            methodReturnValue = 0.00000000689f * Convert.ToSingle(Math.Pow(ionicStrength, 0.86));
            return methodReturnValue;
        }

        public static float CalculateBaSO4Saturation(float ionicStrength, double baValue, double so4Value, double baMolWt, double so4MolWt)
        {
            double methodReturnValue = 0;

            // Saturation ratio IP / Ksp; with the examples above, 1e-8 / 6.89e-9 ≈ 1.45 at
            // strength 1. At strength 0 the divisor is 0, giving infinity, or NaN when the product
            // is also 0.
            methodReturnValue = CalculateBaSO4IP(baValue, so4Value, baMolWt, so4MolWt) / CalculateBaSO4KSP(ionicStrength);

            return Convert.ToSingle(methodReturnValue);
        }

        public static double CalculateCaSO4IP(double caValue, double so4Value, double caMolWt, double so4MolWt)
        {
            double methodReturnValue = 0;

            // Same mmol/l product scaled to (mol/l)² as the barium sulfate case.
            methodReturnValue = caValue / caMolWt * so4Value / so4MolWt / 1000000;

            return methodReturnValue;
        }

        public static double CalculateCaSO4KSP(double ionicStrength)
        {
            double methodReturnValue = 0;

            // Power law in ionic strength, in float: at strength 0.5 it is 0.0017 × 0.5^0.76 ≈
            // 0.0017 × 0.590 ≈ 0.00100.
            methodReturnValue = 0.0017f * Convert.ToSingle(Math.Pow(ionicStrength, 0.76));

            return methodReturnValue;
        }

        public static double CalculateCaSO4Saturation(double ionicStrength, double caValue, double so4Value, double caMolWt, double so4MolWt)
        {
            double methodReturnValue = 0;

            // IP / Ksp; like the other ratios it is infinite or NaN at ionic strength 0.
            methodReturnValue = CalculateCaSO4IP(caValue, so4Value, caMolWt, so4MolWt) / CalculateCaSO4KSP(ionicStrength);

            return methodReturnValue;
        }

        public static double po4Frac(double pH, double tempK, double gamma, int charge)
        {
            double methodReturnValue = 0;
            double methodHactual = 0, methodDeltaHrn = 0;
            double[] methodKx, methodKxCorrected, methodFramp;
            // Slot 0 of each constant array is left at 0 so K1 to K3 sit at slots 1 to 3 and the
            // correction loop can use the slot as the dissociation step.
            methodKx = new double[] { 0f, 0f, 0f, 0f };
            methodKxCorrected = new double[] { 0f, 0f, 0f, 0f };
            methodFramp = new double[] { 0f, 0f, 0f, 0f };

            // amount of H+
            methodHactual = Math.Pow(10, -pH) / gamma;

            // Compute reference equilibrium constant
            methodDeltaHrn = 34691.6 / tempK + 105.151 * Math.Log(tempK) - 0.107573 * tempK;
            // The reference term is a log10 fit; exp(2.3025851 × value) raises 10 to it, turning
            // it into a multiplier.
            methodDeltaHrn = methodDeltaHrn - 2358120 / (tempK * tempK) - 670.857;
            methodDeltaHrn = Math.Exp(2.3025851 * methodDeltaHrn);

            // Compute rxn equilibria
            methodKx[1] = 40654.0 / tempK + 90.7856 * Math.Log(tempK) - 0.074926 * tempK;
            methodKx[1] = methodKx[1] - 1865400 / (tempK * tempK) - 583.01;
            // K1 and K2 are natural-log fits in kelvin scaled by the reference multiplier; K3 is a
            // separate quadratic in temperature without that factor.
            methodKx[1] = Math.Exp(methodKx[1]) * methodDeltaHrn;

            methodKx[2] = 39505.2 / tempK + 86.8869 * Math.Log(tempK) - 0.074162 * tempK;
            methodKx[2] = methodKx[2] - 2066750 / (tempK * tempK) - 566.54;
            methodKx[2] = Math.Exp(methodKx[2]) * methodDeltaHrn;

            methodKx[3] = (tempK * tempK / 2 - 442 * tempK) * 2.3025851 / 10000 + 48.602;
            methodKx[3] = Math.Exp(-methodKx[3]);

            for (int i = 1; i <= 3; i++)
            {
                // Step i is divided by gamma^(i² − (i − 1)² + 1) = gamma^(2i): gamma², gamma⁴ and
                // gamma⁶ for steps 1 to 3.
                methodKxCorrected[i] = methodKx[i] / Math.Pow(gamma, (Math.Pow(i, 2) - Math.Pow(i - 1, 2)) + 1);
            }

            // With a, b, c the corrected constants over H, F0 = 1 / (1 + a + ab + abc) and each
            // next fraction multiplies by the next ratio, so the four fractions always sum to 1.
            methodFramp[0] = 1 / (1 + (methodKxCorrected[1] / methodHactual) * (1 + (methodKxCorrected[2] / methodHactual) * (1 + (methodKxCorrected[3] / methodHactual))));
            methodFramp[1] = methodFramp[0] * (methodKxCorrected[1] / methodHactual);
            methodFramp[2] = methodFramp[1] * (methodKxCorrected[2] / methodHactual);
            methodFramp[3] = methodFramp[2] * (methodKxCorrected[3] / methodHactual);

            // charge selects the fraction and must be 0 to 3; any other value throws
            // IndexOutOfRangeException.
            methodReturnValue = methodFramp[charge];

            return methodReturnValue;
        }

        public static double CalculateCaPO4IP(double ionicStrength, double caValue, double po4Value, double caMolWt, double po4MolWt, double pH, double temperature)
        {
            double methodReturnValue = 0;
            double methodIonProduct = 0, methodCaCl2 = 0, methodKtminus5 = 0,
                   methodhactual = 0, methodCacorrected = 0, methodPO4corrected = 0,
                   methodTempK = 0, methodCaKin = 0, methodPOfrac = 0, methodKspApp = 0,
                   methodCaCats = 0, methodBfactor = 0, methodIconv = 0, methodpHsub3 = 0, methodPO4subCa = 0;

            methodTempK = temperature + 273.15;

            // Activity coefficient: 1 for zero or negative ionic strength, otherwise exp(−2.302581
            // × A × √I / (1 + √I)) with A quadratic in kelvin. Every later activity correction
            // raises this one value to a power.
            if (ionicStrength <= 0)
            {
                methodIconv = 1;
            }
            else
            {
                methodIconv = 0.6035 - 0.00145934 * methodTempK + 0.00000385725 * Math.Pow(methodTempK, 2);
                methodIconv = Math.Exp(-2.302581 * methodIconv * Math.Sqrt(ionicStrength) / (1 + Math.Sqrt(ionicStrength)));
            }

            // mg/l × 0.001 / molar weight gives mol/l for both inputs.
            methodCacorrected = caValue * 0.001 * (1 / caMolWt);
            methodPO4corrected = po4Value * 0.001 * (1 / po4MolWt);
            methodCaKin = Math.Exp(5.232 - 598.8 / methodTempK);
            methodCaCl2 = 34691.6 / methodTempK + 105.151 * Math.Log(methodTempK) - 0.107573 * methodTempK;
            methodCaCl2 = methodCaCl2 - 2358120 / (methodTempK * methodTempK) - 670.857;
            // Same reference term as in po4Frac, converted from log10 to a multiplier.
            methodCaCl2 = Math.Exp(2.3025851 * methodCaCl2);
            methodhactual = Math.Pow(10, -pH) / methodIconv;
            methodCaCats = methodCaCl2 / (Math.Pow(methodIconv, 2) * methodhactual);
            methodKtminus5 = Math.Exp(19373 / methodTempK - 122.81 + 0.1994 * methodTempK);

            // Above 323.15 K the B factor is held at 1066.5; otherwise it follows an exponential
            // fit in temperature.
            if (methodTempK > 323.15)
            {
                methodBfactor = 1066.5;
            }
            else
            {
                methodBfactor = Math.Exp(51090 / methodTempK - 341.14 + 0.588 * methodTempK);
            }

            // methodCaKin is reused: it first holds an exponential fit and now becomes the
            // fraction 1 / (1 + fit × reference × gamma² / H).
            methodCaKin = 1 / (1 + methodCaKin * methodCaCl2 * Math.Pow(methodIconv, 2) / methodhactual);
            methodPOfrac = methodCaKin * Math.Pow(methodIconv, 4) * (methodKtminus5 * po4Frac(pH, Utilities.GetValue(methodTempK), Utilities.GetValue(methodIconv), 1) + methodBfactor * po4Frac(pH, Utilities.GetValue(methodTempK), Utilities.GetValue(methodIconv), 2) * Math.Pow(methodIconv, 4));
            methodKspApp = methodPOfrac * methodCacorrected - methodPOfrac * methodPO4corrected - 1;

            // methodpHsub3 is the positive root of POfrac·x² − KspApp·x − Cacorrected = 0, taken
            // from the quadratic formula with the plus sign.
            methodpHsub3 = (methodKspApp + Math.Sqrt(Math.Pow(methodKspApp, 2) + 4 * methodPOfrac * methodCacorrected)) / (2 * methodPOfrac);
            methodPO4subCa = methodPO4corrected / (methodPOfrac * methodpHsub3 + 1);
            // Ion product from gamma^48, CaCats, the fifth power of the corrected calcium term and
            // the cube of the charge-3 phosphate fraction times the remaining phosphate.
            methodIonProduct = Math.Pow(methodIconv, 48) * methodCaCats * Math.Pow(methodCaKin * methodpHsub3, 5) * Math.Pow(po4Frac(pH, Utilities.GetValue(methodTempK), Utilities.GetValue(methodIconv), 3) * methodPO4subCa, 3);

            // The product is returned as log10, floored at −300 for values below 1e-300; a product
            // of exactly 0 is returned as 0 without taking a logarithm, the same value a product
            // of 1 would give.
            if (methodIonProduct != 0)
            {
                if (methodIonProduct < 1E-300)
                {
                    methodIonProduct = Math.Log(1E-300) / Math.Log(10);
                }
                else
                {
                    methodIonProduct = Math.Log(methodIonProduct) / Math.Log(10);
                }
            }
            
            methodReturnValue = methodIonProduct;

            return methodReturnValue;
        }

        /// <summary>
        /// calculates the calcium phosphate ion product from molal ion values
        /// </summary>
        /// <param name="ionicStrength"></param>
        /// <param name="caValue"></param>
        /// <param name="po4Value"></param>
        /// <param name="caMolWt"></param>
        /// <param name="po4MolWt"></param>
        /// <param name="pH"></param>
        /// <param name="temperature"></param>
        /// <param name="Ions"></param>
        /// <returns></returns>
        public static double CalculateCaPO4IP_New(double ionicStrength, double caValue, double po4Value, double caMolWt, double po4MolWt, double pH, double temperature, double[] Ions)
        {
            double methodReturnValue = 0,
                   methodIonProduct = 0,
                   methodhactual = 0, methodPO4corrected = 0;

            // Slot 1 of Ions is read into methodhactual and slot 19 into methodPO4corrected; their
            // activity parameters come from library rows 2 and 20, matching slot n with row n + 1.
            methodhactual = Ions[1];
            methodPO4corrected = Ions[19];
            double sqrtIs, Gokr, Ca2Const, k16, k20;

            // Shared terms: Gokr = −0.392 × (√I / (1 + 1.2√I) + (2 / 1.2)·ln(1 + 1.2√I)) and
            // Ca2Const = 1 − e^(−2√I)(1 + 2√I − 2I). Both are 0 at I = 0, so each activity factor
            // below is exp(0) = 1 there.
            sqrtIs = Math.Pow(ionicStrength, 0.5);
            Gokr = -0.392 * (sqrtIs / (1 + (1.2 * sqrtIs)) + 1.6666666666666667 * Math.Log(1 + 1.2 * sqrtIs));
            Ca2Const = 1 - (Math.Exp(-2 * sqrtIs) * (1 + (2 * sqrtIs) - (2 * ionicStrength)));
            // Rows.Find returns null when the key is missing, so rows 2 and 20 must exist in
            // IonLibraryMolal or the column reads throw.
            DataRow drCationRow = MasterData.IonLibraryMolal.Rows.Find(2);
            double caCation = Convert.ToDouble(drCationRow["Charge"]);
            double Ca_Cation_Bi0 = Convert.ToDouble(drCationRow["Bi0"]);
            double Ca_Cation_Bi1 = Convert.ToDouble(drCationRow["Bi1"]);
            double Ca_Cation_Ci = Convert.ToDouble(drCationRow["Ci"]);

            DataRow drAnRow = MasterData.IonLibraryMolal.Rows.Find(20);
            double An = Convert.ToDouble(drAnRow["Charge"]);
            double An_Bi0 = Convert.ToDouble(drAnRow["Bi0"]);
            double An_Bi1 = Convert.ToDouble(drAnRow["Bi1"]);
            double An_Ci = Convert.ToDouble(drAnRow["Ci"]);

            // Each factor is exp(z²·Gokr + I·Bi0 + Bi1·Ca2Const + I²·Ci) using the row's Charge,
            // Bi0, Bi1 and Ci.
            k16 = Math.Exp(Math.Pow(caCation, 2) * Gokr + ionicStrength * Ca_Cation_Bi0 + Ca_Cation_Bi1 * Ca2Const + Math.Pow(ionicStrength, 2) * Ca_Cation_Ci);
            k20 = Math.Exp(Math.Pow(An, 2) * Gokr + ionicStrength * An_Bi0 + An_Bi1 * Ca2Const + Math.Pow(ionicStrength, 2) * An_Ci);

            // Ion product = (first activity)³ × (second activity)², returned as a raw product, not
            // as the logarithm CalculateCaPO4IP returns.
            methodIonProduct = Math.Pow((methodhactual * k16), 3) * Math.Pow((methodPO4corrected * k20), 2);

            methodReturnValue = methodIonProduct;

            return methodReturnValue;
        }


        /// <summary>
        /// calculates the calcium phosphate solubility product
        /// </summary>
        /// <param name="pH"></param>
        /// <param name="temperature"></param>
        /// <returns></returns>
        public static double CalculateCaPO4KSP(double pH, double temperature)
        {
            double methodReturnValue = 0, methodTemp = 0, methodKsp0 = 0, pHrange = 0, Kph = 0;

            methodTemp = temperature + 273.15;


            // Base product from a temperature fit in kelvin.
            methodKsp0 = Math.Pow(10, (-8219.4 / methodTemp - 1.6657 - 0.098215 * methodTemp));

            // pH is clamped to 7.2–8.5 before the correction, so pH 6 gives factor 10^0 = 1 and pH
            // 9 gives 10^(1.3 × 1.16) ≈ 32.2.
            if (pH < 7.2)
            {
                pHrange = 7.2;
            }
            else if (pH > 8.5)
            {
                pHrange = 8.5;
            }
            else
            {
                pHrange = pH;
            }

            Kph = Math.Pow(10, ((pHrange - 7.2) * 1.16));

            methodReturnValue = methodKsp0 * Kph;

            // Returned as log10, floored at −300 for values below 1e-300.
            if (methodReturnValue < 1E-300)
            {
                methodReturnValue = Math.Log(1E-300) / Math.Log(10);
            }
            else
            {
                methodReturnValue = Math.Log(methodReturnValue) / Math.Log(10);
            }

            return methodReturnValue;
        }

        public static double CalculateCaPO4Saturation(double ionicStrength, double caValue, double po4Value, double caMolWt, double po4MolWt, double pH, double temperature, double[] Ions_Array)
        {
            double methodReturnValue = 0, ipReference = 0;

            // The raw product from CalculateCaPO4IP_New is divided by the fixed reference 2e-29,
            // not by CalculateCaPO4KSP, whose result is a logarithm.
            ipReference = 2 * Math.Pow(10, -29);

            methodReturnValue = CalculateCaPO4IP_New(ionicStrength, caValue, po4Value, caMolWt, po4MolWt, pH, temperature, Ions_Array) / ipReference;

            return methodReturnValue;
        }
        
        public static double CalculateStruviteSaturation(double ionicStrength, double mgValue, double nh4Value, double po4Value, double mgMolWt, double nh4MolWt, double po4MolWt, double pH, double temperature)
        {
            double methodReturnValue = 0;
            double methodDielectric = 0, methodLogValue = 0, methodSqrtIS = 0;
            double methodGammaMg = 0, methodGammaPO4 = 0, methodGammaNH4 = 0;
            double methodIP = 0, methodD0 = 0;


            // Zero ammonium returns 0 directly.
            if (nh4Value == 0)
            {
                methodReturnValue = 0;
            }
            else
            {
                // The dielectric term is a polynomial fit in temperature as passed, plus a 5321 /
                // temperature term.
                methodDielectric = 5321 / temperature + 233.76f - 0.929f * temperature + 0.001417f * Math.Pow(temperature, 2) - 0.0000008292f * Math.Pow(temperature, 3);
                // Math.Pow(1, 0.5) is 1, so this constant reduces to 1.17202 × (23375.2 /
                // (ε·T))^1.5 / 2.303.
                methodLogValue = 1.17202 * Math.Pow(1, 0.5) * Math.Pow(23375.2 / methodDielectric / temperature, 1.5) / 2.303;

                methodSqrtIS = Math.Sqrt(ionicStrength);
                // Davies-form activity coefficients 10^(−z²·A·(√I / (√I + 1) − 0.3I)) with charges
                // 2, 3 and 1; at I = 0 all three equal 1.
                methodGammaMg = Math.Pow(10, -Math.Pow(2, 2) * (methodSqrtIS / (methodSqrtIS + 1) - 0.3 * ionicStrength) * methodLogValue);
                methodGammaPO4 = Math.Pow(10, -Math.Pow(3, 2) * (methodSqrtIS / (methodSqrtIS + 1) - 0.3 * ionicStrength) * methodLogValue);
                methodGammaNH4 = Math.Pow(10, -(methodSqrtIS / (methodSqrtIS + 1) - 0.3 * ionicStrength) * methodLogValue);

                methodD0 = Math.Pow(10, -13) * 2.5;
                // Product of activity × mg over molar weight for the three ions, divided by the
                // fixed 2.5e-13.
                methodIP = methodGammaMg * (mgValue / mgMolWt) * methodGammaPO4 * (po4Value / po4MolWt) * methodGammaNH4 * (nh4Value / nh4MolWt);
                methodReturnValue = methodIP / methodD0;
            }
            
            // NaN, for example from 0 / 0 when a value and its molar weight are both 0, is
            // reported as 0.
            if (double.IsNaN(methodReturnValue))
            {
                methodReturnValue = 0;
            }


            return methodReturnValue;
        }
        /// <summary>
        /// Struvite saturation from molal ion values
        /// </summary>
        /// <param name="ionicStrength"></param>
        /// <param name="mgValue"></param>
        /// <param name="nh4Value"></param>
        /// <param name="po4Value"></param>
        /// <param name="mgMolWt"></param>
        /// <param name="nh4MolWt"></param>
        /// <param name="po4MolWt"></param>
        /// <param name="pH"></param>
        /// <param name="temperature"></param>
        /// <param name="IonsArray"></param> 
        /// <returns></returns>
        public static double CalculateStruviteSaturation_New(double ionicStrength, double mgValue, double nh4Value, double po4Value, double mgMolWt, double nh4MolWt, double po4MolWt, double pH, double temperature, double[] IonsArray)
        {
            double methodReturnValue = 0;
            double D0 = 0, IP = 0, po4 = 0, nh4 = 0, mg = 0;
            // Reads slot 6 into mg, slot 2 into po4 and slot 19 into nh4, paired with library rows
            // 7, 3 and 20 (slot n with row n + 1); only mg == 0 returns early.
            mg = IonsArray[6];
            po4 = IonsArray[2];
            nh4 = IonsArray[19];
            if (mg == 0)
            {
                methodReturnValue = 0;
            }
            else
            {
                double sqrtIs, Gokr, Ca2Const, k6, k2, k20;

                // Same Gokr and Ca2Const terms as CalculateCaPO4IP_New.
                sqrtIs = Math.Pow(ionicStrength, 0.5);
                Gokr = -0.392 * (sqrtIs / (1 + (1.2 * sqrtIs)) + 1.6666666666666667 * Math.Log(1 + 1.2 * sqrtIs));
                Ca2Const = 1 - (Math.Exp(-2 * sqrtIs) * (1 + (2 * sqrtIs) - (2 * ionicStrength)));
                DataRow drMgRow = MasterData.IonLibraryMolal.Rows.Find(7);
                double Mg = Convert.ToDouble(drMgRow["Charge"]);
                double Mg_Bi0 = Convert.ToDouble(drMgRow["Bi0"]);
                double Mg_Bi1 = Convert.ToDouble(drMgRow["Bi1"]);
                double Mg_Ci = Convert.ToDouble(drMgRow["Ci"]);

                DataRow drPo4Row = MasterData.IonLibraryMolal.Rows.Find(3);
                double Po4 = Convert.ToDouble(drPo4Row["Charge"]);
                double PO4_Bi0 = Convert.ToDouble(drPo4Row["Bi0"]);
                double PO4_Bi1 = Convert.ToDouble(drPo4Row["Bi1"]);
                double PO4_Ci = Convert.ToDouble(drPo4Row["Ci"]);

                DataRow drNH4Row = MasterData.IonLibraryMolal.Rows.Find(20);
                double NH4 = Convert.ToDouble(drNH4Row["Charge"]);
                double NH4_Bi0 = Convert.ToDouble(drNH4Row["Bi0"]);
                double NH4_Bi1 = Convert.ToDouble(drNH4Row["Bi1"]);
                double NH4_Ci = Convert.ToDouble(drNH4Row["Ci"]);


                // Activity factors exp(z²·Gokr + I·Bi0 + Bi1·Ca2Const + I²·Ci) from each library
                // row; all three are 1 at I = 0.
                k2 = Math.Exp(Math.Pow(Po4, 2) * Gokr + ionicStrength * PO4_Bi0 + PO4_Bi1 * Ca2Const + Math.Pow(ionicStrength, 2) * PO4_Ci);
                k6 = Math.Exp(Math.Pow(Mg, 2) * Gokr + ionicStrength * Mg_Bi0 + Mg_Bi1 * Ca2Const + Math.Pow(ionicStrength, 2) * Mg_Ci);
                k20 = Math.Exp(Math.Pow(NH4, 2) * Gokr + ionicStrength * NH4_Bi0 + NH4_Bi1 * Ca2Const + Math.Pow(ionicStrength, 2) * NH4_Ci);

                // Product of the three activity-corrected values, divided by the same 2.5e-13
                // reference as CalculateStruviteSaturation.
                IP = po4 * k2 * (mg * k6) * (nh4 * k20);

                D0 = Math.Pow(10, -13) * 2.5;
                methodReturnValue = IP / D0;

            }
            // NaN from the exponentials or the product is reported as 0.
            if (double.IsNaN(methodReturnValue))
            {
                methodReturnValue = 0;
            }
            return methodReturnValue;
        }

        public static double CalculateCaF2IP(double caValue, double f2Value, double caMolWt, double f2MolWt)
        {
            double methodReturnValue = 0;

            // mg/l over molar weight over 1000 gives mol/l, and the second ion enters squared.
            // Example: 40 over 40 and 1.9 over 19 give 0.001 × (0.0001)² = 1e-11.
            double caAmt = caValue / caMolWt / 1000;
            double f2Amt = f2Value / f2MolWt / 1000;

            methodReturnValue = caAmt * Math.Pow(f2Amt, 2);

             return methodReturnValue;
        }

        public static double CalculateCaF2KSP(double ionicStrength)
        {
            double methodReturnValue = 0;

            // Power law in ionic strength, in float: at 0.1 it is 3.252e-10 × 0.1^0.411 ≈
            // 3.252e-10 × 0.388 ≈ 1.26e-10.
            methodReturnValue = 0.0000000003252f * Convert.ToSingle(Math.Pow(ionicStrength, 0.411));

            return methodReturnValue;
        }

        // caF2Sat=IP/Ksp  (IP -- Ion Product, Ksp -- Solubility Product (Solubility at Equilibrium) )
        public static double CalculateCaF2Saturation(double ionicStrength, double caValue, double f2Value, double caMolWt, double f2MolWt)
        {
            // Ratio IP / Ksp; with the examples above, 1e-11 / 1.26e-10 ≈ 0.079.
            double methodReturnValue = 0;

            // Code Implementation For IP.
            methodReturnValue = CalculateCaF2IP(caValue, f2Value, caMolWt, f2MolWt);

            // Ksp
            methodReturnValue = methodReturnValue / CalculateCaF2KSP(ionicStrength);

            return methodReturnValue;
        }

        public static double CalculateSiO2IP(double siValue)
        {
            double methodReturnValue = 0;

            // The ion product is the silica value itself, so the saturation is the silica value
            // over the limit from CalculateSiO2KSP.
            methodReturnValue = siValue;

            return methodReturnValue;
        }

        public static double CalculateSiO2KSP(double siValue,  double caValue, double mgValue, double caMolWt, double mgMolWt, double pH, double temperature)
        {
            // solipoint in ppb asSiO2
            double methodSolipoint = 0;   // XSiO2,sat
            double methodRecoStress = 0;  // XSiO2,Reco

            double methodMgPlusCa = 0;
            double methgDeltaXCaMg = 0;
            double methodPlusOrMinus = 0;

            // Temperature is clamped to 0–15 and pH to 5–7.8 before the limit is computed, so
            // inputs outside those ranges give the edge values.
            if (temperature < 0)
            {
                temperature = 0;
            }
            else if (temperature > 15)
            {
                temperature = 15;
            }

            if (pH < 5)
            {
                pH = 5;
            }
            else if (pH > 7.8)
            {
                pH = 7.8f;
            }

            // Base limit rises linearly from 75 at 0 °C to 125 at 15 °C; at 10 °C it is 108.3.
            methodSolipoint = (3.3333330154418945 * temperature) + 75;


            // Below pH 7 the limit grows by 25 % per pH unit below 7: at pH 6 and 10 °C, 108.3 ×
            // 1.25 ≈ 135.4. With pH capped at 7.8, the exponential branch is reached only at
            // exactly 7.8, where exp(0) = 1 leaves the base limit unchanged.
            if (pH < 7.0f)
            {                
                methodRecoStress = methodSolipoint * (1 + 0.25f * (7 - pH));
            }
            else if (pH < 7.8f)
            {                
                methodRecoStress = methodSolipoint;
            }
            else
            {
                methodRecoStress = Convert.ToSingle(methodSolipoint * Math.Exp(0.591f * (pH - 7.8f)));                
            }

            // Calcium plus magnesium in mmol/l is scaled by 100.08935 and clamped to 225–3000.
            methodMgPlusCa = (Utilities.GetValue(caValue) / Utilities.GetValue(caMolWt) + Utilities.GetValue(mgValue) / Utilities.GetValue(mgMolWt)) * 100.08935f;

            if (methodMgPlusCa < 225)
            {
                methodMgPlusCa = 225;
            }
            else if (methodMgPlusCa  > 3000)
            {
                methodMgPlusCa = 3000;
            }

            methgDeltaXCaMg = methodPlusOrMinus * (3000 - methodMgPlusCa) / 2775.0; 

            methodRecoStress = methodRecoStress + methgDeltaXCaMg;

            // The final limit is clamped to 0–200.
            if (methodRecoStress < 0)
            {
                methodRecoStress = 0;
            }
            else if (methodRecoStress  > 200)
            {
                methodRecoStress = 200;
            }

            return methodRecoStress;
        }

        /// <summary>
        /// calculates silica saturation
        /// </summary>
        /// <param name="siValue"></param>
        /// <param name="caValue"></param>
        /// <param name="mgValue"></param>
        /// <param name="caMolWt"></param>
        /// <param name="mgMolWt"></param>
        /// <param name="pH"></param>
        /// <param name="temperature"></param>
        /// <returns></returns>
        public static double CalculateSiO2Saturation(double siValue, double caValue, double mgValue, double caMolWt, double mgMolWt, double pH, double temperature)
        {
            // Ratio of the silica value to the pH-, temperature- and hardness-dependent limit;
            // e.g. 54 over 135.4 ≈ 0.40.
            double methodReturnValue = 0;

            // Code implementation For Ion Product(IP).
            methodReturnValue = CalculateSiO2IP(siValue);

            // Ksp.
            methodReturnValue = methodReturnValue / CalculateSiO2KSP(siValue, caValue, mgValue, caMolWt, mgMolWt, pH, temperature);

            return methodReturnValue;
        }

        public static double CalculateSrSO4IP(double srValue, double so4Value, double srMolWt, double so4MolWt)
        {
            double methodReturnValue = 0;

            // Same mmol/l product scaled to (mol/l)² as the other sulfate cases.
            methodReturnValue = srValue / srMolWt * so4Value / so4MolWt / 1000000;

            return methodReturnValue;
        }

        public static double CalculateSrSO4KSP(double ionicStrength)
        {
            double methodReturnValue = 0;

            // Power law in ionic strength, in float: 2.06e-5 at strength 1 and 0 at strength 0.
            methodReturnValue = 0.0000206f * Convert.ToSingle(Math.Pow(ionicStrength, 0.9014));

            return methodReturnValue;
        }

        public static double CalculateSrSO4Saturation(double ionicStrength, double srValue, double so4Value, double srMolWt, double so4MolWt)
        {
            // IP / Ksp; like the other ratios it is infinite or NaN at ionic strength 0.
            double methodReturnValue = 0;

            // Code Implementation For IP.
            methodReturnValue = CalculateSrSO4IP(srValue, so4Value, srMolWt, so4MolWt);

            // Ksp
            methodReturnValue = methodReturnValue / CalculateSrSO4KSP(ionicStrength);

            return methodReturnValue;
        }

        public static float CalculateLangIndex(double ionicStrength, double caValue, double hCO3Value, double co3Value, double caMolWt, double hCO3MolWt, double co3MolWt, double pH, double temperature)
        {
            double methodReturnValue = 0;
            double methodKio, methodPcoZac, methodCaohm, methodSaturation, methodK1,
                   methodP9actual, methodK2, methodB, methodTempK;

            methodReturnValue = 0;

            // Returns 0 when calcium or bicarbonate is below 0.001 or ionic strength below 0.0001,
            // which also keeps the logarithms of those values further down away from 0.
            if (caValue < 0.001f || hCO3Value < 0.001f || ionicStrength < 0.0001f)
            {
                return Convert.ToSingle(methodReturnValue);
            }

            methodTempK = temperature + 273.15f;

            // Calcium Hardness Correction (FO1=1.0)
            methodKio = Convert.ToSingle(Math.Pow(10, -1820000 * Math.Pow(78.3 * methodTempK, -1.5) * (Math.Pow(ionicStrength, 0.5) / (1 + Math.Pow(ionicStrength, 0.5)) - 0.3 * ionicStrength)));
            // Both activity coefficients share the bracket √I / (1 + √I) − 0.3I; methodKio uses
            // charge 1 and methodPcoZac multiplies by 2² for charge 2.
            methodPcoZac = Convert.ToSingle(Math.Pow(10, -1820000 * Math.Pow(78.3 * methodTempK, -1.5) * Math.Pow(2, 2) * (Math.Pow(ionicStrength, 0.5) / (1 + Math.Pow(ionicStrength, 0.5)) - 0.3 * ionicStrength)));

            // convert to units of concentration moles/L
            caValue = (caValue / caMolWt) / 1000;

            // get bicarbonate from alkalinity in ppm calc HCO3
            hCO3Value = hCO3Value * 0.819f / hCO3MolWt / 1000;

            // By here caValue is in mol/l (mg/l / weight / 1000) and hCO3Value is the input ×
            // 0.819 / weight / 1000.
            methodCaohm = 0.01183f * temperature + 8.03f;
            methodSaturation = 2902.39f / methodTempK + 0.02379f * methodTempK - 6.498f;

            // These simplify to methodK1 = methodSaturation + log10(methodPcoZac) and
            // methodP9actual = methodCaohm + 2·log10(methodPcoZac).
            methodK1 = Convert.ToSingle(Math.Log10(1 / (1 / (Math.Pow(10, methodSaturation)) / methodPcoZac)));
            methodP9actual = Convert.ToSingle(Math.Log10(1 / (1 / (Math.Pow(10, methodCaohm)) / Math.Pow(methodPcoZac, 2))));

            methodK2 = Convert.ToSingle(Math.Log10(1 / caValue));
            // methodB = methodK1 − log10(Ca) − methodP9actual − log10(2·HCO3) − log10(methodKio),
            // the comparison pH subtracted below.
            methodB = Convert.ToSingle(methodK1 + methodK2 - methodP9actual - Math.Log10(2 * hCO3Value) - Math.Log10(methodKio));

            // Capping methodB at 14 bounds the index from below: pH 8 can never give less than −6.
            if (methodB > 14)
            {
                methodB = 14;
            }

            methodReturnValue = Convert.ToSingle(pH - methodB);

            return Convert.ToSingle(methodReturnValue);
        }

        public static float CalculateLSI(double caValue, double hco3Value, double totalCarbon, double pH, double temperature)
        {
            double methodTempC, methodKeq1, methodKeq2, methodPh5, methodPH5actual, methodX, methodTerm2, methodPHsub5;
            float methodPHsub9 = 0;
            double gamac, gamah, gamaco3, gamahco3, gamao, gamahco0, kspeff;
            // Reads constants from fixed PrincipalSpecies rows 0, 1, 31 and 33 and columns 3, 4
            // and 5, so that shared table must already hold values for those rows.
            gamac = MasterData.PrincipalSpecies[0, 5];
            gamah = MasterData.PrincipalSpecies[1, 5];
            gamaco3 = MasterData.PrincipalSpecies[33, 5];
            gamahco3 = MasterData.PrincipalSpecies[31, 5];
            gamao = MasterData.PrincipalSpecies[33, 3];
            gamahco0 = MasterData.PrincipalSpecies[31, 3];
            kspeff = MasterData.PrincipalSpecies[33, 4];
            // methodTempC holds temperature + 273.15, the kelvin value used by the fit below.
            methodTempC = temperature + 273.15f;

            // Fit in kelvin combining linear, reciprocal and log10 terms, narrowed to float.
            methodPh5 = Convert.ToSingle(Math.Pow(10, -171.906494140625 - 0.0779929980635643 * methodTempC + 2839.319091796875 / methodTempC + 71.59500122070312 * Math.Log10(methodTempC)));

            methodKeq1 = 1 / (gamao * gamahco0);
            methodKeq2 = 1 / gamao;

            // The sign of methodX picks the formula: positive uses the direct product of kspeff,
            // activities and concentrations, otherwise the root −term2 + √(term2² − X / Keq1)
            // scaled by gamac.
            methodX = 1 - totalCarbon * caValue * gamah * gamaco3 / methodPh5;
            methodTerm2 = methodKeq2 / (2 * methodKeq1);
            if (methodX > 0)
            {
                if (caValue == 0 || hco3Value == 0)
                {
                    // Zero calcium or bicarbonate sets the value to 1e-50, so the index becomes pH
                    // − 50.
                    methodPH5actual = Math.Pow(10, -50);
                }
                else
                {
                    methodPH5actual = kspeff * gamahco3 * hco3Value * caValue * gamah / methodPh5;
                }
            }
            else
            {
                methodPH5actual = -methodTerm2 + Math.Sqrt(Math.Pow(Convert.ToDouble(methodTerm2), 2) - methodX / methodKeq1);
                methodPH5actual = methodPH5actual * gamac;
            }

            // Index = pH − (−log10(value)), narrowed to float.
            methodPHsub5 = -Math.Log10(methodPH5actual);
            methodPHsub9 = Convert.ToSingle(pH - methodPHsub5);
            return methodPHsub9;
        }

        public static double CalculateSnDI(double ionicStrength, double caValue, double hCO3Value, double caMW, double hCO3MW, double pH, double temperature, double density)
        {
            double methodReturnValue = 0;

            double C, Initial, ysub41, a, a1, LogICH = 0, m, M1, m2, m3, m4, m5, a2, b, b1, b2, b3;

            // Returns 0 when either input is below 1e-7, before any logarithm of them is taken.
            if (caValue < 0.0000001f || hCO3Value < 0.0000001f)
            {
                return methodReturnValue;
            }

            // Piecewise correction in ionic strength, each piece 10 raised to a linear term;
            // pieces cover ≥ 1.3, (1, 1.3), (0.4, 1], [0.3, 0.4] and < 0.3. Example at I = 0.2:
            // 10^((0.2 − 0.1) × 0.2485 + 0.4843) = 10^0.50915 ≈ 3.23. A NaN strength matches no
            // piece and leaves the term at 0.
            if (ionicStrength >= 1.3f)
            {
                M1 = 0.5866f;
                m2 = 1.399999976f;
                m3 = 0.009499999694f;
                m4 = ionicStrength - m2;
                m5 = m4 * m3;
                m = M1 - m5;
                LogICH = Convert.ToSingle(Math.Pow(10, m));
            }
            else if (ionicStrength < 1.3f && ionicStrength > 1)
            {
                a = 0.007333000001f;
                a1 = 1f;
                a2 = 0.5855000001f;
                b = ionicStrength - a1;
                b1 = b * a;
                b2 = b1 + a2;
                LogICH = Convert.ToSingle(Math.Pow(10, b2));
            }
            else if (ionicStrength <= 1 && ionicStrength > 0.4f)
            {
                ysub41 = 0.06319999695f;
                a1 = 0.5f;
                a2 = 0.5539000034f;
                b1 = ionicStrength - a1;
                b2 = b1 * ysub41;
                b3 = b2 + a2;
                LogICH = Convert.ToSingle(Math.Pow(10, b3));
            }
            else if (ionicStrength <= 0.4f && ionicStrength >= 0.3f)
            {
                ysub41 = 0.1993329972f;
                a1 = 0.100000001f;
                a2 = 0.4842999876f;
                b1 = ionicStrength - a1;
                b2 = b1 * ysub41;
                b3 = b2 + a2;
                LogICH = Convert.ToSingle(Math.Pow(10, b3));
            }
            else if (ionicStrength < 0.3f)
            {
                ysub41 = 0.2485000044f;
                a1 = 0.100000001f;
                a2 = 0.4842999876f;
                b1 = ionicStrength - a1;
                b2 = b1 * ysub41;
                b3 = b2 + a2;
                LogICH = Convert.ToSingle(Math.Pow(10, b3));
            }

            // C = 9.3905 − log10 of both concentrations, both molar weights and 6, −
            // 2·log10(density) − 0.02 per degree + the correction; the index is pH − C.
            C = 9.3905f - Convert.ToSingle(Math.Log10(caValue)) - Convert.ToSingle(Math.Log10(hCO3Value)) - Convert.ToSingle(Math.Log10(caMW)) - Convert.ToSingle(Math.Log10(hCO3MW)) - 6f - 2 * Convert.ToSingle(Math.Log10(density)) - 0.0199999995f * temperature + LogICH;
            Initial = pH - C;

            methodReturnValue = Initial;

            return methodReturnValue;
        }

        public static double CalculateStiffDavisIndex(double ionicStrength, double caValue, double hCO3Value, double pH, double temperature)
        {
            double methodReturnValue = 0;

            double C, Initial, ysub41, a, a1, LogICH = 0, m, M1, m2, m3, m4, m5, a2, b, b1, b2, b3;

            // Returns 0 when either input is below 1e-7, before their logarithms are taken; the
            // ionic-strength pieces below are the same as in CalculateSnDI.
            if (caValue < 0.0000001f || hCO3Value < 0.0000001f)
            {
                return methodReturnValue;
            }

            if (ionicStrength >= 1.3f)
            {
                M1 = 0.5866f;
                m2 = 1.399999976f;
                m3 = 0.009499999694f;
                m4 = ionicStrength - m2;
                m5 = m4 * m3;
                m = M1 - m5;
                LogICH = Convert.ToSingle(Math.Pow(10, m));
            }
            else if (ionicStrength < 1.3f && ionicStrength > 1)
            {
                a = 0.007333000001f;
                a1 = 1f;
                a2 = 0.5855000001f;
                b = ionicStrength - a1;
                b1 = b * a;
                b2 = b1 + a2;
                LogICH = Convert.ToSingle(Math.Pow(10, b2));
            }
            else if (ionicStrength <= 1 && ionicStrength > 0.4f)
            {
                ysub41 = 0.06319999695f;
                a1 = 0.5f;
                a2 = 0.5539000034f;
                b1 = ionicStrength - a1;
                b2 = b1 * ysub41;
                b3 = b2 + a2;
                LogICH = Convert.ToSingle(Math.Pow(10, b3));
            }
            else if (ionicStrength <= 0.4f && ionicStrength >= 0.3f)
            {
                ysub41 = 0.1993329972f;
                a1 = 0.100000001f;
                a2 = 0.4842999876f;
                b1 = ionicStrength - a1;
                b2 = b1 * ysub41;
                b3 = b2 + a2;
                LogICH = Convert.ToSingle(Math.Pow(10, b3));
            }
            else if (ionicStrength < 0.3f)
            {
                ysub41 = 0.2485000044f;
                a1 = 0.100000001f;
                a2 = 0.4842999876f;
                b1 = ionicStrength - a1;
                b2 = b1 * ysub41;
                b3 = b2 + a2;
                LogICH = Convert.ToSingle(Math.Pow(10, b3));
            }

            // Same as CalculateSnDI without the molar-weight, 6 and density terms, so caValue and
            // hCO3Value enter only through their own logarithms.
            C = 9.3905f - Convert.ToSingle(Math.Log10(caValue)) - Convert.ToSingle(Math.Log10(hCO3Value)) - 0.0199999995f * temperature + LogICH;
            Initial = pH - C;
            methodReturnValue = Initial;

            return methodReturnValue;
        }

        /// <summary>
        /// calculates the calcium carbonate precipitation potential for each recovery step
        /// </summary>
        /// <param name="ionComposition"></param>
        /// <param name="pH"></param>
        /// <param name="recovery"></param>
        /// <param name="flow"></param>
        /// <param name="temperature"></param>
        /// <returns></returns>
        public static double CalculateCCPP(DataTable ionComposition, double pH, int recovery, double flow, double temperature)
        {
            double[] methodCCPP, methodTDS, methodIS, methodCa, methodHCO3, methodCO2, methodPH;
            double methodHCO3MolWt = 0, methodHCO3Charge = 0;
            double methodPHGuess = 0, methodCaX = 0, methodHco3X = 0, methodIonicStrength = 0, methodDavies = 0,
                methodGamma1 = 0, methodGamma2 = 0, methodKsp = 0, methodK1 = 0, methodK2 = 0, methodKw = 0,
                methodH = 0, methodAlphaH = 0, methodHMinusOH = 0, methodAlphaCO3 = 0, methodAlkalinity = 0, methodCaTarget = 0,
                methodHGuess = 0, methodAlphaHGuess = 0, methodAlphaK2 = 0, methodAlphaCO3Guess = 0, methodHMinusOHGuess = 0,
                methodCaEq = 0, methodAlkalinityEq = 0;

            // One slot per recovery percentage 0–99; recovery must lie in that range or the
            // returned index throws.
            methodTDS = new double[100];
            methodIS = new double[100];
            methodCa = new double[100];
            methodHCO3 = new double[100];
            methodCO2 = new double[100];
            methodPH = new double[100];
            methodCCPP = new double[100];

            // Step ii concentrates calcium and bicarbonate by 1 / (1 − ii / 100): by 1.25 at ii =
            // 20 and by 2 at ii = 50.
            for (int ii = 0; ii <= 99; ii++)
            {
                foreach (DataRow row in ionComposition.Rows)
                {
                    // Skips rows whose ion name contains "Total" and IonID 22; IonID 1 feeds
                    // methodCa and IonID 20 feeds methodHCO3.
                    if (!row["Ion"].ToString().Contains("Total") && Convert.ToInt32(row["IonID"]) != 22)
                    {
                        if (Convert.ToInt32(row["IonID"]) == 1)
                        {
                            methodCa[ii] = Utilities.GetValue(row["mg/l"].ToString()) / (1 - ii * 0.01);
                        }
                        else if (Convert.ToInt32(row["IonID"]) == 20)
                        {
                            methodHCO3[ii] = Utilities.GetValue(row["mg/l"].ToString()) / (1 - ii * 0.01);
                            methodHCO3MolWt = IonHelper.GetIonMolWt(Convert.ToInt32(row["IonID"]));
                            methodHCO3Charge = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(row["IonID"])));
                            // At the first step, CO2 is computed from the unconcentrated
                            // bicarbonate as 50 × HCO3 / weight / |charge| / 10^(pH − 6.3) and
                            // copied to all 100 steps, so it stays constant while bicarbonate
                            // rises.
                            if (ii == 0)
                            {
                                for (int gg = 0; gg <= 99; gg++)
                                {
                                    methodCO2[gg] = 50 * methodHCO3[ii] / methodHCO3MolWt / methodHCO3Charge / Math.Pow(10, pH - 6.3);
                                }
                            }
                        }

                        // TDS sums the raw mg/l of each counted row except IonID 21, without the
                        // concentration factor.
                        if (Convert.ToInt32(row["IonID"]) != 21)
                        {
                            methodTDS[ii] = methodTDS[ii] + Utilities.GetValue(row["mg/l"].ToString());
                        }
                    }
                }

                // A composition with zero TDS returns 0, the untouched array value.
                if (methodTDS[0] == 0)
                {
                    return methodCCPP[recovery];
                }

                // Below 200000 TDS the ionic strength is recomputed from the same unconcentrated
                // table, so it is the same at every step; above it the first step uses 20000 and
                // later steps repeat the previous value.
                if (methodTDS[ii] < 200000)
                {
                    methodIS[ii] = IonicStrength(ionComposition, temperature);
                }
                else
                {
                    methodIS[ii] = ii == 0 ? 20000 : methodIS[ii - 1];
                }

                // Starting pH from the bicarbonate-to-CO2 ratio around 6.3; the search begins 0.01
                // below it.
                methodPH[ii] = 6.3 + Math.Log(methodHCO3[ii] * 0.81 / methodCO2[ii]) / Math.Log(10);
                methodPHGuess = methodPH[ii] - 0.01;
                // Calcium and bicarbonate are scaled by the fixed divisors 40000 and 62000 before
                // the equilibrium terms.
                methodCaX = methodCa[ii] / 40000;
                methodHco3X = methodHCO3[ii] * 0.819 / 62000;
                methodIonicStrength = methodIS[ii];

                // Once a step exceeds 1600 the value is carried forward unchanged to each later
                // step.
                if (ii > 0 && methodCCPP[ii - 1] > 1600)
                {
                    methodCCPP[ii] = methodCCPP[ii - 1];
                }
                else
                {
                    // The Davies term gives monovalent and divalent activity coefficients, and
                    // each equilibrium constant is divided by the power of them its reaction
                    // needs.
                    methodDavies = Math.Pow(methodIonicStrength, 0.5) / (1 + Math.Pow(methodIonicStrength, 0.5)) - 0.3 * methodIonicStrength;
                    methodGamma1 = Math.Pow(10, -(0.51 * methodDavies));
                    methodGamma2 = Math.Pow(10, -(2.04 * methodDavies));
                    methodKsp = 4.72 * Math.Pow(10, -9) / Math.Pow(methodGamma2, 2);
                    methodK1 = 4.47 * Math.Pow(10, -7) / Math.Pow(methodGamma1, 2);
                    methodK2 = 5.62 * Math.Pow(10, -11) / methodGamma2;
                    methodKw = Math.Pow(10, -14) / Math.Pow(methodGamma1, 2);

                    methodH = Math.Pow(10, -methodPH[ii]);
                    methodAlphaH = (2 * methodH + methodK1) / methodK1;
                    methodHMinusOH = methodH - methodKw / methodH;
                    methodAlphaCO3 = (2 * methodK2 + methodH) / methodH;
                    methodAlkalinity = (methodHco3X + methodHMinusOH) / methodAlphaCO3 * methodAlphaH + methodHMinusOH;
                    // The calcium balance 2·Ca − HCO3 is the target the pH search compares
                    // against.
                    methodCaTarget = 2 * methodCaX - methodHco3X;

                    //Solve for pH
                    do
                    {
                        methodHGuess = Math.Pow(10, -methodPHGuess);
                        methodAlphaHGuess = (2 * methodHGuess + methodK1) / methodK1;
                        methodAlphaK2 = (2 * methodK2 + methodHGuess) / methodK2;
                        methodAlphaCO3Guess = (2 * methodK2 + methodHGuess) / methodHGuess;
                        methodHMinusOHGuess = methodHGuess - methodKw / methodHGuess;

                        // Each pass lowers the guessed pH by 0.01 while (target − equilibrium) /
                        // target is positive, stopping when it is not or the guess falls to 2;
                        // methodCCPP is recomputed every pass, so the last pass's value is kept. A
                        // target of 0 gives NaN in the test, which ends the loop after one pass.
                        methodCaEq = 2 * methodKsp * methodAlphaK2 * methodAlphaHGuess / (methodAlphaCO3Guess * (methodAlkalinity - methodHMinusOHGuess)) - methodAlphaCO3Guess * (methodAlkalinity - methodHMinusOHGuess) / methodAlphaHGuess + methodHMinusOHGuess;
                        methodAlkalinityEq = methodAlphaCO3Guess / methodAlphaHGuess * (methodAlkalinity - methodHMinusOHGuess) - methodHMinusOHGuess;

                        if ((methodCaTarget - methodCaEq) / methodCaTarget * 100 > 0)
                        {
                            methodPHGuess -= 0.01f;
                        }

                        // CCPP = 50000 × (starting bicarbonate term − equilibrium alkalinity).
                        methodCCPP[ii] = 50000 * (methodHco3X - methodAlkalinityEq);
                    } while ((methodCaTarget - methodCaEq) / methodCaTarget * 100 > 0 && methodPHGuess > 2);
                }
            }

            // Only the requested recovery step is returned, but all 100 steps are computed because
            // each step can depend on the previous one.
            return methodCCPP[recovery];
        }

        /// <summary>
        /// calculates conductivity from ion pairs
        /// </summary>
        /// <remarks>new function required in optimization</remarks>
        /// <param name="ions"></param>
        /// <param name="arrIons"></param>
        /// <param name="temperature"></param>
        /// <returns></returns>
        public static double CalculateConductivityFromPairs(double[] ions, double[] arrIons, float temperature, double pH, bool isPairs)
        {
            double methodReturnValue = 0;
            double methodTDS = 0;
            double methodCondToIC = 0;
            double methodOhm = 0;
            double methodEquivCond = 0;
            double methodTotalSpecies = 0;
            Int32 methodIons = 0;

            if (pH <= 0)
            {
                pH = 7.0f;
            }

            // TDS is estimated from the ion array's ionic strength; a result of 0 returns 0. The
            // rest matches the DataTable overload: the IS_Constant-weighted total picks each
            // pair's conductance fit and the sum is scaled by the water factor.
            methodTDS = CalculateTDS(ions);

            if (methodTDS == 0)
            {
                return methodReturnValue;
            }

            for (methodIons = 0; methodIons < arrIons.Length; methodIons++)
            {
                methodTotalSpecies = methodTotalSpecies + arrIons[methodIons] * drIS_Constant[methodIons + 1];
            }

            methodCondToIC = CalculateKGH2OPerLiterMolal(arrIons, temperature);

            for (methodIons = 0; methodIons < arrIons.Length; methodIons++)
            {
                if (methodTotalSpecies < drIS_Change_Cond[methodIons + 1])
                {
                    methodOhm = drOsmoY0_Cond[methodIons + 1] + drOsmo_a_Cond[methodIons + 1] * Math.Exp(-drOsmo_b_Cond[methodIons + 1] * methodTotalSpecies) + drOsmo_c_Cond[methodIons + 1] * Math.Exp(-drOsmo_d_Cond[methodIons + 1] * methodTotalSpecies);
                }
                else
                {
                    methodOhm = drOsmoZ0_Cond[methodIons + 1] + drOsmo_e_Cond[methodIons + 1] * Math.Exp(-drOsmo_f_Cond[methodIons + 1] * methodTotalSpecies) + drOsmo_g_Cond[methodIons + 1] * Math.Exp(-drOsmo_h_Cond[methodIons + 1] * methodTotalSpecies);
                }

                methodEquivCond += arrIons[methodIons] * methodCondToIC * drMolesPerMeq[methodIons + 1] * methodOhm;
            }

            methodReturnValue = methodEquivCond;

            return methodReturnValue;
        }

        /// <summary>
        /// calculates osmotic pressure from pairs
        /// </summary>
        /// <remarks>used in optimization</remarks>
        /// <param name="arrIons"></param>
        /// <param name="temperature"></param>
        /// <param name="pH"></param>
        /// <param name="isPairs">Is composition as ion pairs</param>
        /// <returns></returns>
        public static double OsmoticPressureFromPairs(double[] ions, double[] arrIons, double temperature, double pH, bool isPairs)
        {
            double methodReturnValue = 0;
            double methodTotalSpecies = 0;
            double methodDensity = 0;
            double methodSum = 0;
            double methodOhm = 0;
            double methodConversionFactor = 0;
            double methodRT = 0;
            int methodIons = 0;
            double methodWtPercentSolute = 0;
            double methodKPressureUnit = 9.870660595091492e-06;
            // Holds a copy of the first 34 ion values, so ions must have at least 34 entries; the
            // pairing steps work from this copy.
            double[] localIons = new double[34];

            if (pH <= 0)
            {
                pH = 7.0f;
            }

            Array.Copy(ions, localIons, 34);

            // Unless arrIons already holds pairs, it is rebuilt from the ion copy through the
            // shared MasterData arrays, overwriting the caller's array contents.
            if (isPairs == false)
            {
                FromMolalToPairs(localIons);
                MakePairs(ref arrIons);
            }

            for (methodIons = 0; methodIons < arrIons.Length; methodIons++)
            {
                methodTotalSpecies += arrIons[methodIons] * drIS_Constant[methodIons + 1];
            }

            methodDensity = CalculateH2ODensity(temperature);
            // Zero solute gives 0 weight percent and an early 0 result, as in the DataTable
            // overload.
            methodWtPercentSolute = WeightPercentSolute(CalculateGramSolutePerKgWater(arrIons));

            if (methodWtPercentSolute == 0)
            {
                return methodReturnValue;
            }

            methodConversionFactor = Convert.ToSingle(1 / (1 / methodDensity - 1.4830000338861282e-07 * methodWtPercentSolute - 8.161999964784172e-09 * Math.Pow(methodWtPercentSolute, 2)));

            methodRT = 8.314000129699707 * (temperature + 273.1499938964844);

            for (methodIons = 0; methodIons < arrIons.Length; methodIons++)
            {
                if (methodTotalSpecies < drIS_Cut_Off[methodIons + 1])
                {
                    methodOhm = drOsmoY0[methodIons + 1] + drOsmo_a[methodIons + 1] * Math.Exp(-drOsmo_b[methodIons + 1] * methodTotalSpecies) + drOsmo_c[methodIons + 1] * Math.Exp(-drOsmo_d[methodIons + 1] * methodTotalSpecies);
                }
                else
                {
                    methodOhm = drOsmoZ0[methodIons + 1] + drOsmo_e[methodIons + 1] * methodTotalSpecies + drOsmo_f[methodIons + 1] * Math.Pow(methodTotalSpecies, 2) + drOsmo_g[methodIons + 1] * Math.Pow(methodTotalSpecies, 3);
                }

                methodSum += arrIons[methodIons] * drMolesPerMole[methodIons + 1] * methodOhm;
            }

            // Same formula as the DataTable overload, returned without conversion to the external
            // pressure unit.
            methodReturnValue = methodRT * methodConversionFactor * methodSum;
            methodReturnValue = methodReturnValue * methodKPressureUnit;

            return methodReturnValue;
        }


        #region Helpers

        /// <summary>
        /// convert from ion composition to ion pairs
        /// </summary>
        /// <param name="ions"></param>
        public static void FromMolalToPairs(double[] ions)
        {
            // Copies each ion index into column 1 of fixed rows of MasterData.Cations, Anions,
            // NeutralionsOH and NeutralionsH; index 28 and any index above 33 are not stored. Most
            // ions go to both a base row and a neutral-species row, which MakePairs later splits.
            for (int i = 0; i < ions.Length; i++)
            {
                if (i != 28)
                {
                    // Index 0 fills Cations[0] and index 11 fills Anions[0]; those two rows are
                    // the totals MakePairs compares and its salt pairing skips.
                    if (i == 0)
                    {
                        MasterData.Cations[i, 1] = ions[i];
                    }
                    else if (i == 1)
                    {
                        MasterData.Cations[i + 1, 1] = ions[i];
                        MasterData.NeutralionsOH[i + 5, 1] = ions[i];
                    }

                    else if (i == 2)
                    {
                        MasterData.Cations[i - 1, 1] = ions[i];
                        MasterData.NeutralionsOH[i + 5, 1] = ions[i];
                    }
                    else if (i == 3)
                    {
                        // Example: index 3 lands in Cations[7] and NeutralionsOH[1]; DecodePairs
                        // reads cation and anion values back through the same offsets.
                        MasterData.Cations[i + 4, 1] = ions[i];
                        MasterData.NeutralionsOH[i - 2, 1] = ions[i];
                    }
                    else if (i == 4)
                    {
                        MasterData.Cations[i + 4, 1] = ions[i];
                        MasterData.NeutralionsOH[i - 4, 1] = ions[i];
                    }

                    else if (i == 5)
                    {
                        // Index 5 goes only to a neutral OH row.
                        MasterData.NeutralionsOH[i + 4, 1] = ions[i];
                    }

                    else if (i == 6)
                    {
                        MasterData.Cations[i + 3, 1] = ions[i];
                        MasterData.NeutralionsOH[i + 2, 1] = ions[i];
                    }

                    else if (i == 7)
                    {
                        MasterData.Cations[i - 1, 1] = ions[i];
                        MasterData.NeutralionsOH[i - 5, 1] = ions[i];
                    }

                    else if (i == 8)
                    {
                        MasterData.Cations[i - 3, 1] = ions[i];
                        MasterData.NeutralionsOH[i - 5, 1] = ions[i];
                    }
                    else if (i == 9)
                    {
                        MasterData.Cations[i - 5, 1] = ions[i];
                        MasterData.NeutralionsOH[i - 5, 1] = ions[i];
                    }
                    else if (i == 10)
                    {
                        MasterData.Cations[i - 7, 1] = ions[i];
                        MasterData.NeutralionsOH[i - 5, 1] = ions[i];
                    }

                    else if (i == 11)
                    {
                        MasterData.Anions[i - 11, 1] = ions[i];
                    }
                    else if (i == 12)
                    {
                        MasterData.Anions[i - 7, 1] = ions[i];
                        MasterData.NeutralionsH[i - 9, 1] = ions[i];
                    }
                    else if (i == 13)
                    {
                        MasterData.Anions[i, 1] = ions[i];
                        MasterData.NeutralionsH[i - 1, 1] = ions[i];
                    }
                    else if (i == 14)
                    {
                        MasterData.Anions[i - 8, 1] = ions[i];
                        MasterData.NeutralionsH[i - 12, 1] = ions[i];
                    }
                    else if (i == 15)
                    {
                        MasterData.Anions[i - 6, 1] = ions[i];
                        MasterData.NeutralionsH[i - 7, 1] = ions[i];
                    }
                    else if (i == 16)
                    {
                        // Indices 16, 22, 24, 27, 30 and 32 go only to neutral H rows.
                        MasterData.NeutralionsH[i + 2, 1] = ions[i];
                    }
                    else if (i == 17)
                    {
                        MasterData.Anions[i - 9, 1] = ions[i];
                        MasterData.NeutralionsH[i - 17, 1] = ions[i];
                    }
                    else if (i == 18)
                    {
                        MasterData.Anions[i - 11, 1] = ions[i];
                        MasterData.NeutralionsH[i - 17, 1] = ions[i];
                    }
                    else if (i == 19)
                    {
                        MasterData.Anions[i - 18, 1] = ions[i];
                        MasterData.NeutralionsH[i - 15, 1] = ions[i];
                    }
                    else if (i == 20)
                    {
                        MasterData.Anions[i - 17, 1] = ions[i];
                        MasterData.NeutralionsH[i - 14, 1] = ions[i];
                    }
                    else if (i == 21)
                    {
                        MasterData.Anions[i - 7, 1] = ions[i];
                        MasterData.NeutralionsH[i - 8, 1] = ions[i];
                    }
                    else if (i == 22)
                    {
                        MasterData.NeutralionsH[i - 7, 1] = ions[i];
                    }
                    else if (i == 23)
                    {
                        MasterData.Anions[i - 12, 1] = ions[i];
                        MasterData.NeutralionsH[i - 13, 1] = ions[i];
                    }
                    else if (i == 24)
                    {
                        MasterData.NeutralionsH[i - 5, 1] = ions[i];
                    }
                    else if (i == 25)
                    {
                        MasterData.Anions[i - 21, 1] = ions[i];
                        MasterData.NeutralionsH[i - 18, 1] = ions[i];
                    }
                    else if (i == 26)
                    {
                        MasterData.Anions[i - 16, 1] = ions[i];
                        MasterData.NeutralionsH[i - 17, 1] = ions[i];
                    }
                    else if (i == 27)
                    {
                        MasterData.NeutralionsH[i - 10, 1] = ions[i];
                    }
                    else if (i == 29)
                    {
                        MasterData.Anions[i - 14, 1] = ions[i];
                        MasterData.NeutralionsH[i - 15, 1] = ions[i];
                    }
                    else if (i == 30)
                    {
                        MasterData.NeutralionsH[i - 10, 1] = ions[i];
                    }
                    else if (i == 31)
                    {
                        MasterData.Anions[i - 19, 1] = ions[i];
                        MasterData.NeutralionsH[i - 20, 1] = ions[i];
                    }
                    else if (i == 32)
                    {
                        MasterData.NeutralionsH[i - 16, 1] = ions[i];
                    }
                    else if (i == 33)
                    {
                        MasterData.Anions[i - 31, 1] = ions[i];
                        MasterData.NeutralionsH[i - 28, 1] = ions[i];
                    }
                }
            }

        }

        /// <summary>
        /// converts molal system to pair system with out using pH
        /// </summary>
        /// <param name="ionPairs"></param>
        public static void MakePairs(ref double[] ionPairs)
        {
            int i = 0;
            int j = 0;
            int k = 0;

            double cations = 0;
            double anions = 0;
            double dif = 0;
            int index = 0;

            // get ion values
            cations = MasterData.Cations[0, 1];
            // Column use in the MasterData arrays here: column 0 an ID, column 1 the molal value,
            // column 2 a 0/1 formula flag and column 3 a key shared between a neutral row and its
            // base-ion row.
            anions = MasterData.Anions[0, 1];

            if (anions >= cations)
            {
                dif = anions - cations;

                // Same greedy pairing as the DataTable overload, with the flag read from column 2
                // and the value from column 1.
                for (int row = 0; row <= MasterData.neutralOH; row++)
                {
                    if (MasterData.NeutralionsOH[row, 2] == 0)
                    {
                        if (dif == 0)
                        {
                            ionPairs[k] = 0;
                        }
                        else if (MasterData.NeutralionsOH[row, 1] / drMolesPerMoleCat[k + 1] > 0 && dif / drMolesPerMoleAn[k + 1] > 0)
                        {
                            if (MasterData.NeutralionsOH[row, 1] / drMolesPerMoleCat[k + 1] >= dif / drMolesPerMoleAn[k + 1])
                            {
                                ionPairs[k] = dif / drMolesPerMoleAn[k + 1];
                                MasterData.NeutralionsOH[row, 1] = MasterData.NeutralionsOH[row, 1] - dif / drMolesPerMoleAn[k + 1] * drMolesPerMoleCat[k + 1];
                                dif = 0;
                            }
                            else
                            {
                                ionPairs[k] = MasterData.NeutralionsOH[row, 1] / drMolesPerMoleCat[k + 1];
                                dif = dif - MasterData.NeutralionsOH[row, 1] / drMolesPerMoleCat[k + 1] * drMolesPerMoleAn[k + 1];
                                MasterData.NeutralionsOH[row, 1] = 0;
                            }
                        }

                        k += 1;
                    }
                }

                index = k;

                // Clears the H-side slots; i ends at k + neutralH, where the salt pairs start.
                for (i = index; i < index + MasterData.neutralH; i++)
                {
                    ionPairs[i] = 0;
                }

                // update all cations to base values
                for (int row = 0; row <= MasterData.neutralOH; row++)
                {
                    if (MasterData.NeutralionsOH[row, 2] == 0)
                    {
                        // Finds the cation row sharing column 3 with this neutral row, copies the
                        // remainder into it and zeroes the neutral row; break stops at the first
                        // match.
                        for (int j_row = 0; j_row <= MasterData.catIons; j_row++)
                        {
                            if (MasterData.Cations[j_row, 3] == MasterData.NeutralionsOH[row, 3])
                            {
                                MasterData.Cations[j_row, 1] = MasterData.NeutralionsOH[row, 1];
                                MasterData.NeutralionsOH[row, 1] = 0;
                                break;
                            }
                        }

                        k += 1;
                    }
                }
            }
            else if (cations > anions)
            {
                dif = cations - anions;

                // Clears the OH-side slots, leaving i at neutralOH as the first H-side slot.
                for (i = 0; i < MasterData.neutralOH; i++)
                {
                    ionPairs[i] = 0;
                }

                // NeutralionsH is scanned over a fixed 21 rows, here and in DecodePairs.
                for (int cation_row = 0; cation_row < 21; cation_row++)
                {
                    if (MasterData.NeutralionsH[cation_row, 2] == 0)
                    {
                        if (dif == 0)
                        {
                            ionPairs[i] = 0;
                        }
                        else if (MasterData.NeutralionsH[cation_row, 1] / drMolesPerMoleAn[i + 1] > 0 && dif / drMolesPerMoleCat[i + 1] > 0)
                        {
                            if (MasterData.NeutralionsH[cation_row, 1] / drMolesPerMoleAn[i + 1] >= dif / drMolesPerMoleCat[i + 1])
                            {
                                ionPairs[i] = dif / drMolesPerMoleCat[i + 1];
                                MasterData.NeutralionsH[cation_row, 1] = MasterData.NeutralionsH[cation_row, 1] - dif / drMolesPerMoleCat[i + 1] * drMolesPerMoleAn[i + 1];
                                dif = 0;
                            }
                            else
                            {
                                ionPairs[i] = MasterData.NeutralionsH[cation_row, 1] / drMolesPerMoleAn[i + 1];
                                dif = dif - MasterData.NeutralionsH[cation_row, 1] / drMolesPerMoleAn[i + 1] * drMolesPerMoleCat[i + 1];
                                MasterData.NeutralionsH[cation_row, 1] = 0;
                            }
                        }

                        i += 1;
                    }
                }

                // update ions to base values
                j = 0;
                for (int neutral_row = 0; neutral_row < 21; neutral_row++)
                {
                    if (MasterData.NeutralionsH[neutral_row, 2] == 0)
                    {
                        for (int anion_row = 0; anion_row <= MasterData.anIons; anion_row++)
                        {
                            if (MasterData.Anions[anion_row, 3] == MasterData.NeutralionsH[neutral_row, 3])
                            {
                                MasterData.Anions[anion_row, 1] = MasterData.NeutralionsH[neutral_row, 1];
                                MasterData.NeutralionsH[neutral_row, 1] = 0;
                                break;
                            }
                        }

                        j += 1;
                    }
                }
            }

            // Flag-1 OH rows add their value to slot column 0 − 1.
            for (int row = 0; row <= MasterData.neutralOH; row++)
            {
                if (MasterData.NeutralionsOH[row, 2] == 1)
                {
                    ionPairs[Convert.ToInt32(MasterData.NeutralionsOH[row, 0]) - 1] = ionPairs[Convert.ToInt32(MasterData.NeutralionsOH[row, 0]) - 1] + MasterData.NeutralionsOH[row, 1];
                }
            }


            // Each flag-1 H row adds its value at neutralOH plus the position of the first flag-0
            // H row with the same column 0.
            for (int row = 0; row < 21; row++)
            {
                if (MasterData.NeutralionsH[row, 2] == 1)
                {
                    for (int i_row = 0; i_row < 21; i_row++)
                    {
                        if (MasterData.NeutralionsH[i_row, 2] == 0 && MasterData.NeutralionsH[i_row, 0] == MasterData.NeutralionsH[row, 0])
                        {
                            ionPairs[MasterData.neutralOH + i_row] = ionPairs[MasterData.neutralOH + i_row] + MasterData.NeutralionsH[row, 1];
                            break;
                        }
                    }
                }
            }

            // reactions between remaining anions and cations
            index = i;
            // Salt pairs start at the slot after the neutral sections and advance once per
            // anion-cation combination, skipping row 0 on both sides; each combination takes the
            // smaller stoichiometry-scaled amount and subtracts it from both.
            for (i = 0; i <= MasterData.anIons; i++)
            {
                if (i != 0)
                {
                    for (j = 0; j <= MasterData.catIons; j++)
                    {
                        if (j != 0)
                        {
                            if (MasterData.Anions[i, 1] / drMolesPerMoleAn[index + 1] == 0 && MasterData.Cations[j, 1] / drMolesPerMoleCat[index + 1] == 0)
                            {
                                ionPairs[index] = 0;
                            }
                            if (MasterData.Anions[i, 1] / drMolesPerMoleAn[index + 1] > 0 && MasterData.Cations[j, 1] / drMolesPerMoleCat[index + 1] > 0)
                            {
                                if (MasterData.Cations[j, 1] / drMolesPerMoleCat[index + 1] >= MasterData.Anions[i, 1] / drMolesPerMoleAn[index + 1])
                                {
                                    ionPairs[index] = MasterData.Anions[i, 1] / drMolesPerMoleAn[index + 1];
                                    MasterData.Cations[j, 1] = MasterData.Cations[j, 1] - MasterData.Anions[i, 1] / drMolesPerMoleAn[index + 1] * drMolesPerMoleCat[index + 1];
                                    MasterData.Anions[i, 1] = 0;
                                }
                                else
                                {
                                    ionPairs[index] = MasterData.Cations[j, 1] / drMolesPerMoleCat[index + 1];
                                    MasterData.Anions[i, 1] = MasterData.Anions[i, 1] - MasterData.Cations[j, 1] / drMolesPerMoleCat[index + 1] * drMolesPerMoleAn[index + 1];
                                    MasterData.Cations[j, 1] = 0;
                                }
                            }
                            index += 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// uncodes pair and again converts to ion composition
        /// </summary>
        /// <param name="ionPairs"></param>
        /// <param name="ions">ions</param>
        /// <param name="temperature"></param>
        /// <returns></returns>
        public static double[] DecodePairs(double[] ionPairs, double[] ions, double temperature)
        {
            int k = 0;
            int j = 0;
            int i = 0;
            int h = 0;
            int elt = 0;
            int cn = 0;

            // Reverses MakePairs: flag-0 OH rows get pair amount × cation moles per pair, in the
            // same slot order cn MakePairs used.
            for (int row = 0; row <= MasterData.neutralOH; row++)
            {
                if (MasterData.NeutralionsOH[row, 2] == 0)
                {
                    MasterData.NeutralionsOH[row, 1] = ionPairs[cn] * drMolesPerMoleCat[cn + 1];
                    cn++;
                }
            }

            k = cn;
            // Each flag-0 H row's amount goes to the flag-1 row with the same column 0 if one
            // exists, otherwise back to the flag-0 row itself.
            for (int row = 0; row < 21; row++)
            {
                if (MasterData.NeutralionsH[row, 2] == 0)
                {
                    h = 0;
                    for (int i_row = 0; i_row < 21; i_row++)
                    {
                        if (MasterData.NeutralionsH[i_row, 2] == 1 && MasterData.NeutralionsH[i_row, 0] == MasterData.NeutralionsH[row, 0])
                        {
                            MasterData.NeutralionsH[i_row, 1] = ionPairs[k] * drMolesPerMoleAn[k + 1];
                            h = 1;
                            break;
                        }
                    }

                    if (h == 0)
                    {
                        MasterData.NeutralionsH[row, 1] = ionPairs[k] * drMolesPerMoleAn[k + 1];
                    }

                    k++;
                }
            }

            // Salt pairs start at slot k; cation i sums its pairs across blocks with
            // GetCatIonValue from elt, which advances by 1 per cation.
            elt = k;
            for (i = 0; i <= MasterData.catIons; i++)
            {
                if (i != 0)
                {
                    MasterData.Cations[i, 1] = GetCatIonValue(ionPairs, elt);
                    for (j = 0; j <= MasterData.neutralOH; j++)
                    {
                        // Matching OH rows (by column 3) are added and then zeroed so each is
                        // counted once; for cation row 9 only a flag-1 OH row is added, and it is
                        // not zeroed.
                        if (MasterData.NeutralionsOH[j, 3] == MasterData.Cations[i, 3])
                        {
                            if (i == 9)
                            {
                                if (MasterData.NeutralionsOH[j, 2] == 1)
                                {
                                    MasterData.Cations[i, 1] = MasterData.NeutralionsOH[j, 1] + MasterData.Cations[i, 1];
                                }
                            }
                            else
                            {
                                MasterData.Cations[i, 1] = MasterData.NeutralionsOH[j, 1] + MasterData.Cations[i, 1];
                                MasterData.NeutralionsOH[j, 1] = 0;
                            }
                        }
                    }

                    elt += 1;
                }
            }

            // Anion blocks start again at slot k and advance by catIons per anion; GetAnIonValue
            // sums nine consecutive slots.
            elt = k;

            for (i = 0; i <= MasterData.anIons; i++)
            {
                if (i != 0)
                {
                    MasterData.Anions[i, 1] = GetAnIonValue(ionPairs, elt);
                    for (j = 0; j < 21; j++)
                    {
                        // Only the first H row matching the anion's column 3 is considered: if it
                        // has a flag-1 sibling with the same column 0 nothing is added, otherwise
                        // its value is.
                        if (MasterData.NeutralionsH[j, 3] == MasterData.Anions[i, 3])
                        {
                            h = 0;
                            for (int h_row = 0; h_row < 21; h_row++)
                            {
                                if (MasterData.NeutralionsH[h_row, 2] == 1 && MasterData.NeutralionsH[h_row, 0] == MasterData.NeutralionsH[j, 0])
                                {
                                    h = 1;
                                    break;
                                }
                            }

                            if (h == 1)
                            {
                                break;
                            }

                            MasterData.Anions[i, 1] = MasterData.NeutralionsH[j, 1] + MasterData.Anions[i, 1];
                            break;
                        }
                    }

                    elt += MasterData.catIons;
                }
            }

            // Writes the decoded values back into ions in place; indices 0, 11 and 28 keep their
            // incoming values.
            for (i = 0; i < ions.Length; i++)
            {
                switch (i)
                {
                    case 0: continue;
                    case 11: continue;
                    case 28: continue;
                }

                if (i == 1)
                {
                    ions[i] = MasterData.Cations[i + 1, 1];
                }
                else if (i == 2)
                {
                    ions[i] = MasterData.Cations[i - 1, 1];
                }
                else if (i == 3)
                {
                    ions[i] = MasterData.Cations[i + 4, 1];
                }
                else if (i == 4)
                {
                    ions[i] = MasterData.Cations[i + 4, 1];
                }
                else if (i == 5)
                {
                    ions[i] = MasterData.NeutralionsOH[i + 3, 1];
                }
                else if (i == 6)
                {
                    ions[i] = MasterData.Cations[i + 3, 1];
                }
                else if (i == 7)
                {
                    ions[i] = MasterData.Cations[i - 1, 1];
                }
                else if (i == 8)
                {
                    ions[i] = MasterData.Cations[i - 3, 1];
                }
                else if (i == 9)
                {
                    ions[i] = MasterData.Cations[i - 5, 1];
                }
                else if (i == 10)
                {
                    ions[i] = MasterData.Cations[i - 7, 1];
                }
                else if (i == 12)
                {
                    ions[i] = MasterData.Anions[i - 7, 1];
                }
                else if (i == 13)
                {
                    ions[i] = MasterData.Anions[i, 1];
                }
                else if (i == 14)
                {
                    ions[i] = MasterData.Anions[i - 8, 1];
                }
                else if (i == 15)
                {
                    ions[i] = MasterData.Anions[i - 6, 1];
                }
                else if (i == 16)
                {
                    ions[i] = MasterData.NeutralionsH[i + 2, 1];
                }
                else if (i == 17)
                {
                    ions[i] = MasterData.Anions[i - 9, 1];
                }
                else if (i == 18)
                {
                    ions[i] = MasterData.Anions[i - 11, 1];
                }
                else if (i == 19)
                {
                    ions[i] = MasterData.Anions[i - 18, 1];
                }
                else if (i == 20)
                {
                    ions[i] = MasterData.Anions[i - 17, 1];
                }
                else if (i == 21)
                {
                    ions[i] = MasterData.Anions[i - 7, 1];
                }
                else if (i == 22)
                {
                    ions[i] = MasterData.NeutralionsH[i - 7, 1];
                }
                else if (i == 23)
                {
                    ions[i] = MasterData.Anions[i - 12, 1];
                }
                else if (i == 24)
                {
                    ions[i] = MasterData.NeutralionsH[i - 5, 1];
                }
                else if (i == 25)
                {
                    ions[i] = MasterData.Anions[i - 21, 1];
                }
                else if (i == 26)
                {
                    ions[i] = MasterData.Anions[i - 16, 1];
                }
                else if (i == 27)
                {
                    ions[i] = MasterData.NeutralionsH[i - 10, 1];
                }
                else if (i == 29)
                {
                    ions[i] = MasterData.Anions[i - 14, 1];
                }
                else if (i == 30)
                {
                    ions[i] = MasterData.NeutralionsH[i - 10, 1];
                }
                else if (i == 31)
                {
                    ions[i] = MasterData.Anions[i - 19, 1];
                }
                else if (i == 32)
                {
                    ions[i] = MasterData.NeutralionsH[i - 16, 1];
                }
                else if (i == 33)
                {
                    ions[i] = MasterData.Anions[i - 31, 1];
                }
            }

            // The 19-element array is replaced by GetTotalSpecies' result, which is what callers
            // receive; ions itself has also been updated.
            double[] localIons = new double[19];

            localIons = StreamsHelper.GetTotalSpecies(ions);

            return localIons;
        }

        /// <summary>
        /// calculates tds for the composition provided by the user
        /// </summary>
        /// <param name="ions"></param>
        /// <returns></returns>
        public static float CalculateTDS(double[] ions)
        {
            double methodReturnValue = 0;
            double methodIonStrength = 0;

            methodIonStrength = StreamsHelper.CalculateStreamIS(ions);

            // An ionic strength of exactly 1e-7, the floor the ionic-strength methods of this
            // class use, is treated as 0 so an empty composition gives TDS 0.
            if (methodIonStrength == 0.0000001)
            {
                methodIonStrength = 0;
            }

            // [Rule: mg/l] [Eqn 74]
            methodReturnValue = 1000 * methodIonStrength / (19.92 + 1.0049 * methodIonStrength) * 1000;

            // TDS in mg/l = 1000·I / (19.92 + 1.0049·I) × 1000; at I = 0.7 this is 700 / 20.623 ×
            // 1000 ≈ 33,942. The result is narrowed to float.
            return Convert.ToSingle(methodReturnValue);
        }

        /// <summary>
        /// calculates mass in kg of solute per kg of water
        /// </summary>
        /// <param name="ions"></param>
        /// <returns></returns>
        public static double CalculateGramSolutePerKgWater(double[] ions)
        {
            double methodReturnValue = 0;
            int index;

            // Length decides the meaning: exactly ArrayCalculation.MAX_PAIRS entries are read as
            // pair amounts weighted by drMW at index + 1, any other length as ion molalities
            // weighted by column 2 of PrincipalSpecies. Example: 0.5 of a species weighing 58.44
            // adds 29.22 g.
            if (ions.Length == ArrayCalculation.MAX_PAIRS)
            {
                for (index = 0; index < ions.Length; index++)
                {
                    methodReturnValue += ions[index] * drMW[index + 1];
                }
            }
            else
            {


                for (index = 0; index < ions.Length; index++)
                {
                    // Skips indices 0, 5, 11, 28, 30 and 32, mirroring the IonIDs 1, 6, 12, 29, 31
                    // and 33 excluded by the DataTable overload, each one higher than the index.
                    switch (index)
                    {
                        case 0:
                            continue;
                        case 5:
                            continue;
                        case 11:
                            continue;
                        case 28:
                            continue;
                        case 30:
                            continue;
                        case 32:
                            continue;
                    }
                    methodReturnValue += ions[index] * MasterData.PrincipalSpecies[index, 2];
                }
            }

            return methodReturnValue;
        }

        public static double CalculateGramSolutePerKgWater(DataTable ionComposition)
        {
            double methodReturnValue = 0;

            foreach (DataRow row in ionComposition.Rows)
            {
                // Excludes IonIDs 1, 6, 12, 29, 31, 33 and 35; each other row adds molal × the
                // library Mass for its IonID. Find returns null for an IonID missing from
                // IonLibraryMolal, and the Mass read then throws.
                if (Convert.ToInt32(row["IonID"]) != 1 && Convert.ToInt32(row["IonID"]) != 6 && Convert.ToInt32(row["IonID"]) != 12 && Convert.ToInt32(row["IonID"]) != 29 && Convert.ToInt32(row["IonID"]) != 31 && Convert.ToInt32(row["IonID"]) != 33 && Convert.ToInt32(row["IonID"]) != 35)
                {
                    methodReturnValue += Convert.ToDouble(row["molal"]) * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(row["ionid"])["Mass"]);
                }
            }

            return methodReturnValue;
        }

        /// <summary>
        /// calculates weight percent of solute in a solution
        /// </summary>
        /// <param name="gmSoluteperKgWater"> mass of solute in KG</param>
        /// <returns></returns>
        public static double WeightPercentSolute(double gmSoluteperKgWater)
        {
            // Grams of solute per 100 g of solution from grams per kg of water: 100 / (1 + 1000 /
            // g). At 35 g this is 100 / 29.57 ≈ 3.38; at 0 g, 1000 / 0 is infinity and the result
            // is 0.
            double methodReturnValue = 0;

            // g solute/kg solution
            methodReturnValue = 100 / (1 + 1000 / gmSoluteperKgWater);

            return methodReturnValue;
        }

        /// <summary>
        /// calculates density from pairs
        /// </summary>
        /// <param name="ionPairs"></param>
        /// <param name="temperature"></param>
        /// <returns></returns>
        public static double DensityFromPairs(double[] ionPairs, double temperature)
        {
            double methodkprime;
            double methodH2ODensity;
            double methodtotal;
            double methodWtPercentSolute;

            // [Rule: kg/m^3] (Velrirel Eqn 73)
            methodkprime = 0.0076 - 0.0000242 * temperature + 0.000000194 * Math.Pow(temperature, 2);

            // density of pure water
            methodH2ODensity = CalculateH2ODensity(temperature);
            // The grams come from CalculateGramSolutePerKgWater, so a pair array must have exactly
            // MAX_PAIRS entries to be weighted as pairs.
            methodtotal = CalculateGramSolutePerKgWater(ionPairs);
            methodWtPercentSolute = WeightPercentSolute(methodtotal); // g solute/kg solution [Rule: kg/m^3] (Velrirel Eqn 76)

            // Linear in weight percent, ρw × (1 + K'·wt%): at 20 °C with 3.38 %, 998.16 × (1 +
            // 0.0071936 × 3.38) ≈ 1022.4. CalculateDensity uses a square-root form in TDS instead.
            return methodH2ODensity * (1 + (methodkprime * methodWtPercentSolute));
        }

        /// <summary>
        /// calculates total alkalinity in equivalent CaCO3 ppm
        /// </summary>
        /// <param name="co3"></param>
        /// <param name="hco3"></param>
        /// <param name="PH"></param>
        /// <param name="density"></param>
        /// <returns></returns>
        public static double TotalAlkalinity(double co3, double hco3, double PH, double density)
        {
            double methodVal = 0;
            double methodHCO3Sub = 0;
            double methodCO3Sub = 0;
            double methodIon = 0;
            double methodOHSub = 0;
            double methodsum = 0;

            // Each carbonate value is divided by its molar weight (IonIDs 20 and 22), 1000 and
            // density; density is multiplied back in at the end, so it cancels for these two terms
            // but scales the H⁺ and OH⁻ terms.
            methodHCO3Sub = hco3 / (IonHelper.GetIonMolWt(20) * 1000 * density);
            methodCO3Sub = co3 / (IonHelper.GetIonMolWt(22) * 1000 * density);
            methodIon = Math.Pow(10, -PH);
            // OH⁻ is 10^−(14 − pH), which fixes the water product at 1e-14 at every temperature.
            methodOHSub = Math.Pow(10, -(14 - PH));

            methodsum = 2 * methodCO3Sub + methodHCO3Sub + methodOHSub - methodIon;
            // At pH 4.5 or below the alkalinity is set to 0, whatever the carbonate values.
            if (PH <= 4.5)
            {
                methodsum = 0;
            }

            // Example with no carbonate at pH 10 and density 1: (1e-4 − 1e-10) × 50043.5 ≈ 5.0.
            methodVal = methodsum * density * 50043.5;

            return methodVal;
        }

        /// <summary>
        /// converts molal to density
        /// </summary>
        /// <param name="wtSolute">weight percent of the solute</param>
        /// <param name="temperature"> in degree celcius</param>
        /// <returns></returns>
        public static double DensityFromMolal(double wtSolute, double temperature)
        {
            double methodDensityFromMolal = 0;
            double methodH2ODensity;
            double methodK;

            methodH2ODensity = CalculateH2ODensity(temperature);
            // Same linear form as DensityFromPairs, but wtSolute is passed in directly and K' is
            // computed in float.
            methodK = 0.0076f - 0.0000242f * temperature + 0.000000194f * Convert.ToSingle(Math.Pow(temperature, 2));

            methodDensityFromMolal = methodH2ODensity * (1 + methodK * wtSolute);

            return methodDensityFromMolal;
        }

        /// <summary>
        /// carbonate equilibrium
        /// </summary>
        /// <param name="ionicStrength"></param>
        /// <param name="pH"></param>
        /// <param name="temperature"></param>
        /// <param name="hco3"></param>
        /// <param name="co2"></param>
        /// <param name="co3"></param>
        public static void CarbonateEquilibrium(double ionicStrength, double pH, double temperature, ref double hco3, ref double co2, ref double co3)
        {
            double methodHPlus, methodK1, methodK2, methodAct1, methodAct2, methodAlpha1, methodAlpha0,
                   methodAlpha2, methodTotal;
            double methodCO2 = 0;
            double methodCO3 = 0;
            double methodHCO3 = 0;

            // Molar weights for IonIDs 21, 22 and 20 turn the incoming mg values into moles and
            // the results back.
            double methodCO2Molwt = IonHelper.GetIonMolWt(21);
            double methodCO3Molwt = IonHelper.GetIonMolWt(22);
            double methodHCO3Molwt = IonHelper.GetIonMolWt(20);

            methodHPlus = Math.Pow(10, -pH);

            // Apparent pK values are linear in temperature + 273 and lowered by charge-dependent
            // ionic-strength terms; at 25 °C and I = 0, pK1 ≈ 6.359 and pK2 ≈ 10.358.
            methodAct1 = -0.007000000217f * (temperature + 273) + 8.445400238f;
            methodAct2 = -0.0101f * (temperature + 273) + 13.368f;

            methodAct1 = methodAct1 - 0.5f * Math.Sqrt(ionicStrength) / (1 + 1.4f * Math.Sqrt(ionicStrength));
            methodAct2 = methodAct2 - 2 * Math.Sqrt(ionicStrength) / (1 + 1.399999976158140f * Math.Sqrt(ionicStrength));

            methodK1 = Math.Pow(10, -methodAct1);
            methodK2 = Math.Pow(10, -methodAct2);

            // Fractions of total carbon: methodAlpha2 goes to hco3, methodAlpha1 to co3 and
            // methodAlpha0 to co2. The three sum to 1, so total moles of carbon are conserved; at
            // pH equal to pK1, methodAlpha0 and methodAlpha2 are both close to 0.5.
            methodAlpha2 = 1 / (methodHPlus / methodK1 + 1 + methodK2 / methodHPlus);
            methodAlpha1 = 1 / (Math.Pow(methodHPlus, 2) / (methodK1 * methodK2) + methodHPlus / methodK2 + 1);
            methodAlpha0 = 1 / (1 + methodK1 / methodHPlus + methodK1 * methodK2 / Math.Pow(methodHPlus, 2));

            // Total moles come from all three inputs; only the pH-driven split changes, and all
            // three ref values are overwritten.
            methodTotal = co3 / methodCO3Molwt + hco3 / methodHCO3Molwt + co2 / methodCO2Molwt;

            methodCO2 = methodTotal * methodAlpha0 * methodCO2Molwt;
            methodCO3 = methodTotal * methodAlpha1 * methodCO3Molwt;
            methodHCO3 = methodTotal * methodAlpha2 * methodHCO3Molwt;

            co2 = methodCO2;
            co3 = methodCO3;
            hco3 = methodHCO3;
        }

        /// <summary>
        /// calculates ph out of the composition of Co2
        /// </summary>
        /// <param name="ionicStrength"></param>
        /// <param name="temperature"></param>
        /// <param name="hPlus"></param>
        /// <param name="hco3"></param>
        /// <param name="co2"></param>
        /// <param name="co3"></param>
        public static void CO2toPH(float ionicStrength, float temperature, ref float hPlus, ref double hco3, ref double co2, ref double co3)
        {
            // Converts the three inputs to equivalents with the equivalent weights for IonIDs 20,
            // 21 and 22.
            hco3 = hco3 / IonHelper.GetIonEquivWt(20);
            co2 = co2 / IonHelper.GetIonEquivWt(21);
            co3 = co3 / IonHelper.GetIonEquivWt(22);

            // No bicarbonate zeroes CO2 and CO3 and returns hPlus as 7; on output hPlus carries
            // pH, not the H⁺ amount.
            if (hco3 == 0)
            {
                co2 = 0;
                co3 = 0;
                hPlus = (float)(Math.Pow(10, -7));
                hPlus = Convert.ToSingle(-Math.Log10(hPlus));

                return;
            }

            double methodK1, methodK2;
            // Same pK fits as CarbonateEquilibrium, held in float.
            double methodAct1 = -0.007f * (temperature + 273) + 8.4454f;
            double methodAct2 = -0.0101f * (temperature + 273) + 13.368f;

            methodAct1 = Convert.ToSingle(methodAct1 - 0.5f * Math.Sqrt(ionicStrength) / (1 + 1.399999976158140f * Math.Sqrt(ionicStrength)));
            methodAct2 = Convert.ToSingle(methodAct2 - 2 * Math.Sqrt(ionicStrength) / (1 + 1.399999976158140f * Math.Sqrt(ionicStrength)));

            methodK1 = Convert.ToSingle(Math.Pow(10, -methodAct1));
            methodK2 = Convert.ToSingle(Math.Pow(10, -methodAct2));

            // H⁺ comes from the larger species: via K2 and the carbonate-to-bicarbonate ratio when
            // CO3 in moles (equivalents / 2) exceeds bicarbonate, otherwise via K1 and the
            // CO2-to-bicarbonate ratio; equal CO2 and bicarbonate give H⁺ = K1, so pH equals pK1.
            if ((co3 / 2) > hco3)
            {
                hPlus = Convert.ToSingle(methodK2 * hco3 / (co3 / 2));
            }
            else
            {
                hPlus = Convert.ToSingle(methodK1 * co2 / hco3);
            }

            double methodAlpha0;
            double methodAlpha1;
            double methodAlpha2;
            methodAlpha2 = 1 / (hPlus / methodK1 + 1 + methodK2 / hPlus);
            methodAlpha1 = Convert.ToSingle(1 / (Math.Pow(hPlus, 2) / (methodK1 * methodK2) + hPlus / methodK2 + 1));
            methodAlpha0 = Convert.ToSingle(1 / (1 + methodK1 / hPlus + methodK1 * methodK2 / Math.Pow(hPlus, 2)));

            // The total in moles halves the CO3 equivalents; the CO3 share is doubled back to
            // equivalents, and all three are converted back to mg with the same equivalent
            // weights.
            double methodTotal = co3 / 2 + hco3 + co2;

            co3 = methodTotal * methodAlpha1 * 2;
            hco3 = methodTotal * methodAlpha2;
            co2 = methodTotal * methodAlpha0;

            hco3 = hco3 * IonHelper.GetIonEquivWt(20);
            co2 = co2 * IonHelper.GetIonEquivWt(21);
            co3 = co3 * IonHelper.GetIonEquivWt(22);

            // The ref argument is overwritten with −log10(H⁺), so callers get pH; the incoming
            // hPlus value is never read.
            hPlus = Convert.ToSingle(-Math.Log10(hPlus));
        }

        #endregion
    }
}
