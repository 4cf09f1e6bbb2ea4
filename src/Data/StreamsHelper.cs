using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using AppUI.Utility;

namespace AppUI.Data
{
    /// <summary>
    /// Apart from StreamDensity, the class holds no state of its own. The stream-level methods read
    /// and write WinflowsData.streams slots directly, so two calls on the same slot see each
    /// other's changes at once, and callers must order them. The array overloads (the GetTotal*
    /// pairs, GetPrincipalSepcies, GetDerivatives, ChargeBalance) work only on vectors passed in,
    /// plus MasterData and Globals values.
    /// </summary>
    public static class StreamsHelper
    {
        /// <summary>
        /// Slot numbers into WinflowsData.streams. Values 0 to 13 name feed-side and first-pass
        /// streams in sequence. From 14 on, two name sets overlap: the 2ND_PASS names for 14 to 19
        /// and the STG names further down use the same numbers.
        /// </summary>
        public const int STRM_TOTAL_FEED = 0;
        public const int STRM_FEED_BYPASS = 1;
        public const int STRM_NET_FEED = 2;
        public const int STRM_PREDOSED_FEED = 3;
        public const int STRM_STRIPPED_FEED = 4;
        public const int STRM_TREATED_FEED = 5;
        public const int STRM_1ST_PASS_FEED = 6;
        public const int STRM_1ST_PASS_RECYCLE = 7;
        public const int STRM_SINGLE_CONC = 8;
        public const int STRM_1ST_PASS_PERM = 9;
        public const int STRM_1ST_PASS_CONC = 10;
        public const int STRM_STRIPPED_INTERPASS = 11;
        public const int STRM_EDI_INTERPASS = 12;
        public const int STRM_DOSED_INTERPASS = 13;
        public const int STRM_2ND_PASS_FEED = 14;
        public const int STRM_2ND_PASS_CONC = 15;
        public const int STRM_2ND_PASS_RECYCLE_1 = 16;
        public const int STRM_2ND_PASS_REST_CONC = 17;
        public const int STRM_2ND_PASS_RECYCLE_2 = 18;
        public const int STRM_2ND_PASS_NET_CONC = 19;
        /// <summary>
        /// These six repeat the values of STRM_2ND_PASS_FEED through STRM_2ND_PASS_NET_CONC. For
        /// example, STRM_1ST_STG_PERM and STRM_2ND_PASS_FEED both select slot 14, so writing a
        /// stage stream overwrites the pass stream with the same number, and the reverse.
        /// </summary>
        public const int STRM_1ST_STG_PERM = 14;
        public const int STRM_1ST_STG_CONC = 15;
        public const int STRM_2ND_STG_RAW_FD = 16;
        public const int STRM_2ND_STG_STRIPPED_FD = 17;
        public const int STRM_2ND_STG_DOSED_FD = 18;
        public const int STRM_2ND_STG_PERM = 19;
        public const int STRM_2ND_PASS_PERM = 20;
        public const int STRM_STRIPPED_PREPROD = 21;
        public const int STRM_EDI_PREPROD = 22;
        public const int STRM_DOSED_PREPROD = 23;
        public const int STRM_3RD_PASS_FEED = 24;
        public const int STRM_3RD_PASS_CONC = 25;
        public const int STRM_3RD_PASS_RECYCLE_1 = 26;
        public const int STRM_3RD_PASS_REST_CONC = 27;
        public const int STRM_3RD_PASS_RECYCLE_2 = 28;
        public const int STRM_3RD_PASS_NET_CONC = 29;
        public const int STRM_TOTAL_PERM = 30;
        public const int STRM_STRIPPED_PERM = 31;
        public const int STRM_TREATED_PERM = 32;
        /// <summary>
        /// Declared out of numeric order: 44 sits between STRM_TEMP_5 (43) and STRM_TEMP_6 (45),
        /// not after STRM_TREATED_PERM (32).
        /// </summary>
        public const int STRM_EDI_PERM = 44;
        /// <summary>
        /// Besides naming slot 34, this value is used across the class as the length of an ion
        /// vector: copies, loops and new arrays all take 34 entries. That matches the 34 principal
        /// species laid out by GetPrincipalSepcies, index 0 being H+ and index 33 CO3-2.
        /// </summary>
        public const int STRM_PRODUCT = 33;
        public const int STRM_CONCENTRATE = 34;
        public const int STRM_FEED_AFTER_PUMP = 35;
        public const int STRM_UNITOP_FEED_IN = 36;
        public const int STRM_UNITOP_FEED_OUT = 37;
        public const int STRM_UNITOP_CONC_OUT = 38;
        public const int MAX_STREAMS = 47;
        public const int STRM_TEMP_1 = 39;
        public const int STRM_TEMP_2 = 40;
        public const int STRM_TEMP_3 = 41;
        public const int STRM_TEMP_4 = 42;
        public const int STRM_TEMP_5 = 43;
        public const int STRM_TEMP_6 = 45;
        /// <summary>
        /// The highest slot named here. With MAX_INTERNAL_STREAMS at 63, it is the last index that
        /// the range checks in CopyStream, MixStream and GetStreamFlow accept.
        /// </summary>
        public const int STRM_TEMP_7 = 62;        
        public const int STRM_SPLIT_1 = 46;
        public const int STRM_SPLIT_2 = 47;
        public const int STRM_SPLIT_STRIPPED = 48;
        public const int STRM_SPLIT_DOSED = 49;
        public const int STRM_SPLIT_EDI = 50;
        public const int STRM_SPLIT2_STRIPPED = 51;
        public const int STRM_SPLIT2_DOSED = 52;
        public const int STRM_SPLIT2_EDI = 53;
        public const int STRM_PERM_RECYCLE = 54;
        public const int MIX_PRODUCT_STREAM = 55;
        public const int MIX_PRODUCT_STREAM_DOSED_1 = 56;
        public const int MIX_PRODUCT_STREAM_DOSED_2 = 57;
        public const int MIX_PRODUCT_BYPASS_DOSED = 58;
        public const int MIX_PRODUCT_BYPASS_DOSED_2 = 59;
        public const int STRM_FEED_OUT_CIRCULATION_PUMP = 60;
        public const int STRM_MIXED_FEED = 61;
        /// <summary>
        /// Exclusive upper bound used by CopyStream, MixStream and GetStreamFlow.
        /// GetStreamComposition and the stream-ID overload of GetStreamCompositionForOutput compare
        /// with &gt; instead, so they let 63 itself through.
        /// </summary>
        public const int MAX_INTERNAL_STREAMS = 63;
        /// <summary>
        /// Assigned the requested stream ID by GetStreamCompositionForOutput(int) before it builds
        /// the table; no other method in this class reads or writes it.
        /// </summary>
        public static int StreamDensity = 0;
        /// <summary>
        /// copy stream and settings from source stream into destination stream
        /// </summary>
        /// <param name="source">Source Stream No</param>
        /// <param name="destination">Destination Stream No</param>
        /// <param name="copyStreamName">True if need to copy stream name</param>
        public static void CopyStream(int source, int destination, bool copyStreamName = false)
        {   
            // An out-of-range source or destination makes the call a silent no-op, leaving the
            // destination as it was. Only the members assigned below are copied, and the name only
            // when copyStreamName is true.
            if ((source < 0) || (source >= MAX_INTERNAL_STREAMS) || (destination < 0) || (destination >= MAX_INTERNAL_STREAMS))
                return;
            WinflowsData.streams[destination].Flow = WinflowsData.streams[source].Flow;
            WinflowsData.streams[destination].PH = WinflowsData.streams[source].PH;
            WinflowsData.streams[destination].Pressure = WinflowsData.streams[source].Pressure;
            WinflowsData.streams[destination].SDI = WinflowsData.streams[source].SDI;
            WinflowsData.streams[destination].Temperature = WinflowsData.streams[source].Temperature;
            // Copies element values into the destination's own Ions array rather than sharing the
            // source array, so later edits to one stream's ions do not appear in the other. The
            // count of 34 requires both arrays to hold at least that many entries.
            Array.Copy(WinflowsData.streams[source].Ions, WinflowsData.streams[destination].Ions, STRM_CONCENTRATE);
            if (copyStreamName)
                WinflowsData.streams[destination].Name = WinflowsData.streams[source].Name;
        }
        /// <summary>
        /// Mix 2 streams and put results in destination stream
        /// </summary>
        /// <param name="stream1"></param>
        /// <param name="stream2"></param>
        /// <param name="destination"></param>
        public static void MixStream(int stream1, int stream2, int destination)
        {
            // Any index outside 0 to 62 returns at once without touching the destination. The
            // destination may be one of the inputs: the inputs' ions, temperature and pH are all
            // read before the destination is written.
            if ((stream1 < 0) || (stream1 >= MAX_INTERNAL_STREAMS) || (stream2 < 0) || (stream2 >= MAX_INTERNAL_STREAMS) || (destination < 0) || (destination >= MAX_INTERNAL_STREAMS))
                return;
            float ratio1, ratio2;
            double gramSolutePerKgWater, weightPercentSolute, density;
            // Stream 1's chain: grams of solute per kg water, converted to weight percent, then to
            // a density at the stream's own temperature.
            gramSolutePerKgWater = Chemistry.CalculateGramSolutePerKgWater(WinflowsData.streams[stream1].Ions);
            weightPercentSolute = Chemistry.WeightPercentSolute(gramSolutePerKgWater);
            density = Chemistry.DensityFromMolal(weightPercentSolute, WinflowsData.streams[stream1].Temperature);
            // Water mass = flow × density × water fraction (1 − wt%/100). For example, flow 10,
            // density 1.0 and 2 wt% solute give 10 × 1.0 × 0.98 = 9.8. The mass of water, not of
            // solution, is what weights every average below.
            double mass1 = WinflowsData.streams[stream1].Flow * density * (1.0 - 0.01f * weightPercentSolute);            
            // NaN, infinite or non-positive masses count as zero, so a stream with no usable flow
            // adds nothing to the weighted averages.
            if (double.IsNaN(mass1) || double.IsInfinity(mass1) || mass1 <= 0.0)
                mass1 = 0;

            // Same chain as stream 1, packed into one line. Despite its name,
            // gramSolutePerKgWater2 holds the weight percent returned by WeightPercentSolute, and
            // that value feeds both the density and the water fraction.
            double gramSolutePerKgWater2 = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(WinflowsData.streams[stream2].Ions));
            double density2 = Chemistry.DensityFromMolal(gramSolutePerKgWater2, WinflowsData.streams[stream2].Temperature);
            double mass2 = WinflowsData.streams[stream2].Flow * density2 * (1.0 - 0.01f * gramSolutePerKgWater2);
            // With no water from stream 2, the mix is just stream 1. Its flow, pH, pressure, SDI,
            // temperature and ions are copied unchanged (the name is not), and no speciation runs.
            // This test catches only an exact zero; NaN or negative masses pass it and are zeroed
            // on the next check.
            if (mass2 == 0)
            {
                StreamsHelper.CopyStream(stream1, destination, false);
                return;
            }
            // Reached only when mass2 was not exactly zero. NaN, infinity or negatives become zero
            // here; if mass1 is also zero, the averages below divide 0 by 0 and yield NaN.
            if (double.IsNaN(mass2) || double.IsInfinity(mass2) || mass2 <= 0.0)
                mass2 = 0;
            double[] totalSpecies1 = new double[19];
            double[] totalSpecies2 = new double[19];
            double[] newTotalSpecies = new double[19];
            totalSpecies1 = StreamsHelper.GetTotalSpecies(WinflowsData.streams[stream1].Ions);
            totalSpecies2 = StreamsHelper.GetTotalSpecies(WinflowsData.streams[stream2].Ions);
            // Mass-weighted average of each of the 19 totals, so molalities blend by how much
            // water each stream brings. Example: 0.002 in 9.8 kg and 0.001 in 0.2 kg give (0.0196
            // + 0.0002) / 10 = 0.00198.
            for (int i = 0; i < 19; i++)
            {
                newTotalSpecies[i] = (totalSpecies1[i] * mass1 + totalSpecies2[i] * mass2) / (mass1 + mass2);
            }

            // Temperature uses the same water-mass weights. For instance, 25 and 15 with masses 3
            // and 1 give (75 + 15) / 4 = 22.5.
            float newTemperature = (float)((WinflowsData.streams[stream1].Temperature * mass1 + WinflowsData.streams[stream2].Temperature * mass2) / (mass1 + mass2));

            // Each stream's ionic strength comes from its principal species and is zeroed when
            // invalid. The mass-weighted blend is used as the activity input and as
            // ChargeBalance's ionic-strength guess.
            double is1 = StreamsHelper.CalculateStreamIS(WinflowsData.streams[stream1].Ions);
            if (double.IsNaN(is1) || double.IsInfinity(is1) || is1 <= 0.0)
                is1 = 0;
            double is2 = StreamsHelper.CalculateStreamIS(WinflowsData.streams[stream2].Ions);
            if (double.IsNaN(is2) || double.IsInfinity(is2) || is2 <= 0.0)
                is2 = 0;
            double newIS = (is1 * mass1 + is2 * mass2) / (mass1 + mass2);
            double stream1Alk, stream2Alk;
            double tempCaCO3;
            // Stream 1 goes through the stream-ID overload and stream 2 through the ion-array
            // overload; both end in the same array calculation, whose density uses
            // Globals.Temperature. A zero, negative or non-finite alkalinity is replaced by 1.0,
            // so that stream's pH still counts, weighted by water mass alone.
            stream1Alk = StreamsHelper.GetStreamAlkalinity(stream1, out tempCaCO3);
            if (double.IsNaN(stream1Alk) || double.IsInfinity(stream1Alk) || stream1Alk <= 0.0)
                stream1Alk = 1.0;
            tempCaCO3 = 0;
            stream2Alk = StreamsHelper.GetStreamAlkalinity(WinflowsData.streams[stream2].Ions, out tempCaCO3);
            if (double.IsNaN(stream2Alk) || double.IsInfinity(stream2Alk) || stream2Alk <= 0.0)
                stream2Alk = 1.0;
            // pH is averaged with weights of alkalinity × water mass, so the better-buffered
            // stream pulls the result toward its own pH. Example: equal masses, alkalinities 2 and
            // 1, pH 8 and 6 give (16 + 6) / 3 ≈ 7.33. This is only the starting point; the pH
            // stored for the destination comes from ChargeBalance.
            double newPH = (stream1Alk * WinflowsData.streams[stream1].PH * mass1 + stream2Alk * WinflowsData.streams[stream2].PH * mass2) / (mass2 * stream2Alk + mass1 * stream1Alk);

            // Runs for the blended ionic strength and temperature before the next line reads
            // MasterData.PrincipalSpecies[0, 5].
            Utilities.CalculateActCoefAndKii(newIS, newTemperature, true);

            // Turns the trial pH into an H+ molality by dividing out the column-5 factor for index
            // 0. With pH 7 and a factor of 0.9, the exponent is −(7 + log10 0.9) ≈ −6.954, giving
            // about 1.11e-7.
            double newMolalH = Math.Pow(10, -((float)newPH + Math.Log10(MasterData.PrincipalSpecies[0, 5])));
            double[] ions = new double[STRM_CONCENTRATE];
            float actualPH = 0;
            
            // Re-speciates the blended totals until charges balance. The returned 34-entry
            // principal-species vector replaces the placeholder array, and actualPH, derived
            // inside from the final H+, replaces the averaged pH.
            ions = ChargeBalance(newTotalSpecies, newMolalH, (float)newIS, out actualPH);
            double newGramSolutePerKgWater = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(ions));
            double newDensity = Chemistry.DensityFromMolal(newGramSolutePerKgWater, newTemperature);
            // Turns the total water mass back into a flow using the mixture's density and water
            // fraction, the inverse of the mass formula above. For example, 10 kg of water,
            // density 1.0 and 2 wt% give 10 / 1.0 / 0.98 ≈ 10.2.
            double newFlow = (mass1 + mass2) / newDensity / (1.0 - 0.01 * newGramSolutePerKgWater);
            // Only NaN is reset to zero; any other value, including an infinite one, is stored as
            // computed.
            if (double.IsNaN(newFlow))
                newFlow = 0;
            WinflowsData.streams[destination].Temperature = newTemperature;
            WinflowsData.streams[destination].Flow = (float)newFlow;            
            WinflowsData.streams[destination].PH = actualPH;
            // Pressure and SDI change only when some flow results. The destination keeps its
            // existing pressure unless stream 2's is lower; stream 1's pressure is not consulted.
            if (newFlow > 0.0)
            {
                // SDI is blended by volume share. With stream 1 at 30 and a mixed flow of 100,
                // ratio1 is 0.3 and ratio2 0.7. Flow was already overwritten above, so when
                // destination equals stream1, ratio1 becomes 1 and the destination keeps its own
                // SDI.
                ratio1 = WinflowsData.streams[stream1].Flow / (float)newFlow;
                ratio2 = 1.0f - ratio1;
                if (WinflowsData.streams[destination].Pressure > WinflowsData.streams[stream2].Pressure)
                    WinflowsData.streams[destination].Pressure = WinflowsData.streams[stream2].Pressure;
                WinflowsData.streams[destination].SDI = WinflowsData.streams[stream1].SDI * ratio1 + WinflowsData.streams[stream2].SDI * ratio2;
            }
            // The charge-balanced principal species overwrite the destination's ions one by one,
            // all 34 entries.
            for (int i = 0; i < STRM_CONCENTRATE; i++)
            {
                WinflowsData.streams[destination].Ions[i] = ions[i];
            }
        }
        /// <summary>
        /// Iterate the calc procedure to find the principal species that
        /// give the total species, and that balance the charge
        /// </summary>
        /// <param name="totalSpecies">depletion corrected, non-charge balanced, total-species concentrations</param>
        /// <param name="molalH">the trial value of the gram ion concentration of hydrogen ion</param>
        /// <param name="guessIS">the current guess for the ionic strength</param>
        /// <param name="pH">returns the new value of pH</param>
        /// <returns>the vector of principal species</returns>
        public static double[] ChargeBalance(double[] totalSpecies, double molalH, float guessIS, out float pH)
        {
            // Starts zero-filled and is replaced only when a Newton estimate lies at or above 0
            // and below 1. If no pass reaches that branch, zeros are returned and the pH below
            // comes out infinite.
            double[] ret = new double[STRM_CONCENTRATE];
            // chargeBalance starts at zero, so the first GetDerivatives call returns molalH
            // unchanged (molalH − 0 / sum), and the first pass speciates the caller's own H+. It
            // is updated only in the speciation branch, so a caller H+ below 0 or at least 1 ends
            // the loop after one pass with zeros.
            double molalHGuess = 0,chargeBalance=0;
            float IS =0;
            // Counts restarts and unconverged passes. Once it passes 30, the loop breaks and
            // returns the species from the last speciation. The negative-estimate branch does not
            // add to it.
            int charge = 0;
            do    
            {
                if (charge > 30)
                    break;
                // Activity data are refreshed every pass from guessIS and Globals.Temperature. The
                // ionic-strength test below compares each computed value with this same guessIS.
                Utilities.CalculateActCoefAndKii((double)guessIS, Globals.Temperature, true);
                molalHGuess = StreamsHelper.GetDerivatives(totalSpecies, molalH, chargeBalance);
                // A Newton step that overshoots below zero is replaced by a jump of one decade on
                // the old H+: a positive imbalance divides it by 10, otherwise it is multiplied by
                // 10.
                if (molalHGuess < 0.0)
                {
                    if (chargeBalance > 0)
                        molalH /= 10.0;
                    else                    
                        molalH *= 10.0;
                }
                else if (molalHGuess >= 1.0){
                    // An H+ of 1 mol/kg or more is taken as divergence. The trial restarts from
                    // 1e-13 and counts toward the 30-pass limit.
                    charge++;
                    molalH = 1.0E-13;
                }
                else
                {
                    // Speciates at the Newton estimate, then measures the result: ionic strength
                    // through Chemistry.IonicStrengthMolal, and net charge as the sum of molality
                    // × charge.
                    ret = StreamsHelper.GetPrincipalSepcies(totalSpecies, molalHGuess);
                    IS = (float)Chemistry.IonicStrengthMolal(ret);
                    chargeBalance = StreamsHelper.CalculateStreamChargeBalance(ret);
                    // Another pass is needed if the computed IS differs from guessIS by more than
                    // 3 % (0.0105 against 0.01 is 5 %) or the net charge exceeds 1e-13 in size. If
                    // only the IS test fails, the while test still ends the loop, because it
                    // checks charge alone.
                    if (Math.Abs(IS - guessIS) / guessIS > 3.0E-2 || Math.Abs(chargeBalance) > 1E-13)
                    {
                        charge++;
                        molalH = molalHGuess;
                    }
                }
            } while (Math.Abs(chargeBalance) > 1E-13);
            // Reported pH is −log10 of H+ molality × the column-5 factor for index 0, the inverse
            // of the conversion MixStream applies before calling.
            pH = -((float)Math.Log10(ret[0] * MasterData.PrincipalSpecies[0, 5]));
            return ret;
        }
        /// <summary>
        /// Calculate Total Carbon content in the Stream
        /// </summary>
        /// <param name="composition">Stream Composition DataTable</param>
        /// <returns>carbon value in molal</returns>
        public static double GetTotalCarbon(DataTable composition)
        {
            double carbon = 0;
            DataRow[] selRow = null;

            // A 23-row table keeps the carbon species under ion IDs 20 to 22; any other row count
            // looks for them under 32 to 34. IDs not found add nothing, so the result is 0 when
            // none match.
            if (composition.Rows.Count == 23)
                selRow = composition.Select("ionid = 20 or ionid = 21 or ionid = 22");
            else
                selRow = composition.Select("ionid = 32 or ionid = 33 or ionid = 34");

            foreach (DataRow dr in selRow)
            {
                carbon += Convert.ToDouble(dr["molal"]);
            }
            return carbon;
        }

        /// <summary>
        /// Calculate Total Carbon content in ions array
        /// </summary>
        /// <param name="ions">ions array of stream</param>
        /// <returns>total carbon in stream ions</returns>
        public static double GetTotalCarbon(double[] ions)
        {
            double carbon = 0;
            for (int i = 0; i < ions.Length; i++)
            {
                // In the principal-species layout built by GetPrincipalSepcies, indices 31 to 33
                // are HCO3-, CO2 and CO3-2. Testing indices inside the loop means a shorter array
                // yields 0 or a partial sum rather than an exception.
                if (i == 31 || i == 32 || i == 33)
                {
                    carbon += ions[i];
                }
            }
            return carbon;
        }

        /// <summary>
        /// Calculate Total NH3 content in the Stream
        /// </summary>
        /// <param name="composition">Stream Composition DataTable</param>
        /// <returns>Ammonia value in molal</returns>
        public static double GetTotalNH3( DataTable composition)
        {
            double ammonia = 0;
            // Ammonia is the sum of the rows with ion IDs 6 and 7; missing rows add nothing.
            DataRow[] selRow = composition.Select("ionid = 6 or ionid = 7");

            foreach (DataRow dr in selRow)
            {
                ammonia += Convert.ToDouble(dr["molal"]);
            }
            return ammonia;
        }

        /// <summary>
        /// Calculate Total NH3 content in ions array
        /// </summary>
        /// <param name="ions">ions array of stream</param>
        /// <returns>total NH3 in stream ions</returns>
        public static double GetTotalNH3(double[] ions)
        {
            double ammonia = 0;
            for (int i = 0; i < ions.Length; i++)
            {
                // Indices 5 and 6 hold NH3 and NH4+ in the principal-species layout, so the sum is
                // total ammonia.
                if (i == 5 || i == 6)
                {
                    ammonia += ions[i];
                }
            }
            return ammonia;
        }

        /// <summary>
        /// Calculate Total SO4 content in the Stream
        /// </summary>
        /// <param name="composition">Stream Composition DataTable</param>
        /// <returns>Sulfate value in molal</returns>
        public static double GetTotalSO4(DataTable composition)
        {
            double sulfate = 0;
            // Sulfate is the sum of the rows with ion IDs 13 and 14.
            DataRow[] selRow = composition.Select("ionid = 13 or ionid = 14");

            foreach (DataRow dr in selRow)
            {
                sulfate += Convert.ToDouble(dr["molal"]);
            }
            return sulfate;
        }

        /// <summary>
        /// Calculate Total Sulfate content in ions array
        /// </summary>
        /// <param name="ions">ions array of stream</param>
        /// <returns>total sulfate in stream ions</returns>
        public static double GetTotalSO4(double[] ions)
        {
            double sulfate = 0;
            for (int i = 0; i < ions.Length; i++)
            {
                // Indices 12 and 13 hold SO4-2 and HSO4- in the principal-species layout.
                if (i == 12 || i == 13)
                {
                    sulfate += ions[i];
                }
            }
            return sulfate;
        }

        /// <summary>
        /// Calculate Total F content in the Stream
        /// </summary>
        /// <param name="composition">Stream Composition DataTable</param>
        /// <returns>Flouride value in molal</returns>
        public static double GetTotalF( DataTable composition)
        {
            double flouride = 0;
            // Fluoride is the sum of the rows with ion IDs 16 and 17.
            DataRow[] selRow = composition.Select("ionid = 16 or ionid = 17");

            foreach (DataRow dr in selRow)
            {
                flouride += Convert.ToDouble(dr["molal"]);
            }
            return flouride;
        }

        /// <summary>
        /// Calculate Total Flouride content in ions array
        /// </summary>
        /// <param name="ions">ions array of stream</param>
        /// <returns>total flouride in stream ions</returns>
        public static double GetTotalF(double[] ions)
        {
            double flouride = 0;
            for (int i = 0; i < ions.Length; i++)
            {
                // Indices 15 and 16 hold F- and HF in the principal-species layout.
                if (i == 15 || i == 16)
                {
                    flouride += ions[i];
                }
            }
            return flouride;
        }

        /// <summary>
        /// Calculate Total PO4 content in the Stream
        /// </summary>
        /// <param name="composition">Stream Composition DataTable</param>
        /// <returns>Phosphate value in molal</returns>
        public static double GetTotalPO4( DataTable composition)
        {
            double phosphate = 0;
            // Phosphate is the sum of the rows with ion IDs 20 to 23, one per phosphate form.
            DataRow[] selRow = composition.Select("ionid = 20 or ionid = 21 or ionid = 22 or ionid = 23");

            foreach (DataRow dr in selRow)
            {
                phosphate += Convert.ToDouble(dr["molal"]);
            }
            return phosphate;
        }

        /// <summary>
        /// Calculate Total Phosphate content in ions array
        /// </summary>
        /// <param name="ions">ions array of stream</param>
        /// <returns>total phosphate in stream ions</returns>
        public static double GetTotalPO4(double[] ions)
        {
            double phosphate = 0;
            for (int i = 0; i < ions.Length; i++)
            {
                // Indices 19..22 are PO4-3, HPO4-2, H2PO4- and H3PO4.
                if (i == 19 || i == 20 || i == 21 || i == 22)
                {
                    phosphate += ions[i];
                }
            }
            return phosphate;
        }

        /// <summary>
        /// Calculate Total B content in the Stream
        /// </summary>
        /// <param name="composition">Stream Composition DataTable</param>
        /// <returns>Boron value in molal</returns>
        public static double GetTotalB(DataTable composition)
        {
            double boron = 0;
            // Boron is the sum of the rows with ion IDs 24 and 25.
            DataRow[] selRow = composition.Select("ionid = 24 or ionid = 25");

            foreach (DataRow dr in selRow)
            {
                boron += Convert.ToDouble(dr["molal"]);
            }
            return boron;
        }

        /// <summary>
        /// Calculate Total Boron content in ions array
        /// </summary>
        /// <param name="ions">ions array of stream</param>
        /// <returns> total boron in stream ions</returns>
        public static double GetTotalB(double[] ions)
        {
            double boron = 0;
            for (int i = 0; i < ions.Length; i++)
            {
                // Indices 23 and 24 hold B(OH)4- and B(OH)3 in the principal-species layout.
                if (i == 23 || i == 24)
                {
                    boron += ions[i];
                }
            }
            return boron;
        }

        /// <summary>
        /// Calculate Total SiO2 content in the Stream
        /// </summary>
        /// <param name="composition">Stream Composition DataTable</param>
        /// <returns>SiO2 value in molal</returns>
        public static double GetTotalSiO2(DataTable composition)
        {
            double siO2 = 0;
            // Silica is the sum of the rows with ion IDs 26 to 28.
            DataRow[] selRow = composition.Select("ionid = 26 or ionid = 27 or ionid = 28");

            foreach (DataRow dr in selRow)
            {
                siO2 += Convert.ToDouble(dr["molal"]);
            }
            return siO2;
        }

        /// <summary>
        /// Calculate Total SiO2 content in ions array
        /// </summary>
        /// <param name="ions">ions array of stream</param>
        /// <returns>total SiO2 in stream ions</returns>
        public static double GetTotalSiO2(double[] ions)
        {
            double siO2 = 0;
            for (int i = 0; i < ions.Length; i++)
            {
                // Indices 25 to 27 hold H2SiO4-2, H3SiO4- and H4SiO4 in the principal-species
                // layout.
                if (i == 25 || i == 26 || i == 27)
                {
                    siO2 += ions[i];
                }
            }
            return siO2;
        }

        /// <summary>
        /// Calculates Silica saturation
        /// </summary>
        /// <param name="Ion">stream ion array</param>
        /// <returns></returns>
        public static double CalculateSilicaSaturation(double[] Ion)
        {
            double stmIS = 0;
            double wtpc = 0;
            double density = 0;
            double ulSiO2 = 0;

            // Despite its name, stmIS holds grams of solute per kg water. It is converted to
            // weight percent and then to a density at Globals.Temperature, not at a stream's
            // temperature.
            stmIS = Chemistry.CalculateGramSolutePerKgWater(Ion);
            wtpc = Chemistry.WeightPercentSolute(stmIS);

            density = Chemistry.DensityFromMolal(wtpc, Globals.Temperature);

            // Scales the density by 1/1000 and by the water fraction. For example, 1000 with 2 wt%
            // solute becomes 1.0 × 0.98 = 0.98, the form passed to the IonHelper conversions
            // throughout this class.
            density = (density / 1000) * (1.0 - 0.01f * wtpc);

            // The loop stops at index 27, the value of STRM_3RD_PASS_REST_CONC, which is H4SiO4 in
            // the principal-species layout. An array of 27 entries or fewer leaves the value at 0.
            for (int i = 0; i < Ion.Length; i++)
            {
                if (i == StreamsHelper.STRM_3RD_PASS_REST_CONC)
                {
                    ulSiO2 = Ion[i];
                    break;
                }
            }

            // Converts that molality using ion ID 18 and IonHelper's molecular weight for it.
            // GetStreamSiO2Sat passes the result on as its anion concentration.
            ulSiO2 = IonHelper.GetMolaltoIONValue(18, ulSiO2, density, IonHelper.GetIonMolWt(18));
            
            return ulSiO2;
        }

        /// <summary>
        /// Calculate Total H2S content in the Stream
        /// </summary>
        /// <param name="composition">Stream Composition DataTable</param>
        /// <returns>H2S value in molal</returns>
        public static double GetTotalH2S( DataTable composition)
        {
            double h2s = 0;
            // Sulfide is the sum of the rows with ion IDs 29 to 31.
            DataRow[] selRow = composition.Select("ionid = 29 or ionid = 30 or ionid = 31");

            foreach (DataRow dr in selRow)
            {
                h2s += Convert.ToDouble(dr["molal"]);
            }
            return h2s;
        }

        /// <summary>
        /// Calculate Total H2S content in ions array
        /// </summary>
        /// <param name="ions">ions array of stream</param>
        /// <returns>total H2S in stream ions</returns>
        public static double GetTotalH2S(double[] ions)
        {
            double h2s = 0;
            for (int i = 0; i < ions.Length; i++)
            {
                // Indices 28 to 30 hold S-2, HS- and H2S in the principal-species layout.
                if (i == 28 || i == 29 || i == 30)
                {
                    h2s += ions[i];
                }
            }
            return h2s;
        }

        /// <summary>
        /// Get the total concentrations of the species measured by titration
        /// </summary>
        /// <param name="composition">Stream Composition DataTable of a specific stream</param>
        /// <returns> totalSpecies array</returns>
        /// <remarks>Cells of array are zero-based not 1-based!!!</remarks>
        public static double[] GetTotalSpecies( DataTable composition)
        {
            double carbon = 0;
            double ammonia = 0;
            double sulfate = 0;
            double flouride = 0;
            double phosphate = 0;
            double boron = 0;
            double siO2 = 0;
            double h2S = 0;
            // Layout of the 19 totals: 0 to 3, 5 to 8, 10, 12 and 13 are single ions; 4 ammonia, 9
            // sulfate, 11 fluoride, 14 phosphate, 15 boron, 16 silica, 17 sulfide and 18 carbon.
            // GetPrincipalSepcies and GetDerivatives read the grouped totals at these positions.
            double[] totalSpecies = new double [19];

            carbon = GetTotalCarbon(composition);
            ammonia = GetTotalNH3(composition);
            sulfate = GetTotalSO4(composition);
            flouride = GetTotalF(composition);
            phosphate = GetTotalPO4(composition);
            boron = GetTotalB(composition);
            siO2 = GetTotalSiO2(composition);
            h2S = GetTotalH2S(composition);

            // Single ions come from the Molal column of the first row with that ion ID. A missing
            // ID makes the [0] index throw IndexOutOfRangeException, so the table must contain IDs
            // 2 to 5, 8 to 11, 15, 18 and 19.
            totalSpecies[ 0] = Convert.ToDouble(composition.Select("ionid = 2")[0]["Molal"]);
            totalSpecies[ 1] = Convert.ToDouble(composition.Select("ionid = 3")[0]["Molal"]);
            totalSpecies[ 2] = Convert.ToDouble(composition.Select("ionid = 4")[0]["Molal"]);
            totalSpecies[ 3] = Convert.ToDouble(composition.Select("ionid = 5")[0]["Molal"]);
            totalSpecies[ 4] = ammonia;
            totalSpecies[ 5] = Convert.ToDouble(composition.Select("ionid = 8")[0]["Molal"]);
            totalSpecies[ 6] = Convert.ToDouble(composition.Select("ionid = 9")[0]["Molal"]);
            totalSpecies[ 7] = Convert.ToDouble(composition.Select("ionid = 10")[0]["Molal"]);
            totalSpecies[ 8] = Convert.ToDouble(composition.Select("ionid = 11")[0]["Molal"]);
            totalSpecies[ 9] = sulfate;
            totalSpecies[10] = Convert.ToDouble(composition.Select("ionid = 15")[0]["Molal"]);
            totalSpecies[11] = flouride;
            totalSpecies[12] = Convert.ToDouble(composition.Select("ionid = 18")[0]["Molal"]);
            totalSpecies[13] = Convert.ToDouble(composition.Select("ionid = 19")[0]["Molal"]);
            totalSpecies[14] = phosphate;
            totalSpecies[15] = boron;
            totalSpecies[16] = siO2;
            totalSpecies[17] = h2S;
            totalSpecies[18] = carbon;

            return totalSpecies;
        }

        /// <summary>
        /// Get the total concentrations of the species measured by titration
        /// </summary>
        /// <param name="ions">ions array of a specific stream</param>
        /// <returns>totalSpecies array</returns>
        /// <remarks>Cells of array are zero-based not 1-based!!!</remarks>
        public static double[] GetTotalSpecies(double[] ions)
        {
            // The grouped sums are narrowed to float before storage, so they keep about seven
            // significant digits. The single-ion entries are copied at full double precision.
            float carbon = 0;
            float ammonia = 0;
            float sulfate = 0;
            float flouride = 0;
            float phosphate = 0;
            float boron = 0;
            float siO2 = 0;
            float h2S = 0;
            double[] totalSpecies = new double[19]; 

            carbon = (float)GetTotalCarbon(ions);
            ammonia = (float)GetTotalNH3(ions);
            sulfate = (float)GetTotalSO4(ions);
            flouride = (float)GetTotalF(ions);
            phosphate = (float)GetTotalPO4(ions);
            boron = (float)GetTotalB(ions);
            siO2 = (float)GetTotalSiO2(ions);
            h2S = (float)GetTotalH2S(ions);

            // Single-ion totals come from the positions GetPrincipalSepcies fills straight from
            // totals (1 to 4, 7 to 10, 14, 17, 18). Speciating and then calling this returns the
            // same totals, up to float rounding of the grouped ones.
            totalSpecies[ 0] = ions[1];
            totalSpecies[ 1] = ions[2];
            totalSpecies[ 2] = ions[3];
            totalSpecies[ 3] = ions[4];
            totalSpecies[ 4] = ammonia;
            totalSpecies[ 5] = ions[7];
            totalSpecies[ 6] = ions[8];
            totalSpecies[ 7] = ions[9];
            totalSpecies[ 8] = ions[10];
            totalSpecies[ 9] = sulfate;
            totalSpecies[10] = ions[14];
            totalSpecies[11] = flouride;
            totalSpecies[12] = ions[17];
            totalSpecies[13] = ions[18];
            totalSpecies[14] = phosphate;
            totalSpecies[15] = boron;
            totalSpecies[16] = siO2;
            totalSpecies[17] = h2S;
            totalSpecies[18] = carbon;

            return totalSpecies;
        }

        /// <summary>
        /// Get the principal species
        /// </summary>
        /// <param name="totalSpecies">stream total ions</param>
        /// <param name="molalH">molality of H+ ions</param>
        /// <param name="targetCO2"></param>
        /// <param name="targetH2S"></param>
        /// <param name="targetNH3"></param>
        /// <returns>principal species array</returns>
        public static double[] GetPrincipalSepcies(double[] totalSpecies, double molalH, double targetCO2, double targetH2S, double targetNH3)
        {
            // Builds the same 34-entry layout as the two-argument overload. The difference: a
            // positive targetCO2, targetH2S or targetNH3 fixes that neutral species and derives
            // its charged partners from it at this H+, ignoring the matching total. A target of
            // zero or below falls back to splitting the total.
            double[] principalSpecies = new double[34];

            double molalHCO3, molalCO3, molalCO2;
            // CO2 HCO3- CO3-2
            if (targetCO2 > 0)
            {
                // With CO2 held at the target, HCO3- = CO2 × K31 / H and CO3-2 = CO2 × K31 × K33 /
                // H², using column-3 constants. For example, CO2 1e-3, K31 5e-7 and H 1e-7 give
                // HCO3- = 5e-3.
                molalCO3 = targetCO2 * MasterData.PrincipalSpecies[31, 3] * MasterData.PrincipalSpecies[33, 3] / Math.Pow(molalH, 2.0);
                molalHCO3 = targetCO2 * MasterData.PrincipalSpecies[31, 3] / molalH;
                molalCO2 = targetCO2;
            }
            else
            { 
                // Without a target, total carbon is split by fractions: CO3-2 = CT / (1 + H/K33 +
                // H²/(K31·K33)), HCO3- = CO3-2 × H / K33, and CO2 takes the remainder. The three
                // therefore add back to CT.
                molalCO3 = totalSpecies[18] / (1.0 + molalH / MasterData.PrincipalSpecies[33, 3] + Math.Pow(molalH, 2.0) / MasterData.PrincipalSpecies[31, 3] / MasterData.PrincipalSpecies[33, 3]);
                molalHCO3 = molalCO3 * molalH / MasterData.PrincipalSpecies[33, 3];
                molalCO2 = totalSpecies[18] - molalCO3 - molalHCO3;
            }
            // NH3 NH4+
            double molalNH4, molalNH3;
            // With an NH3 target, NH4+ = NH3 × H / K5. Without one, NH4+ = total / (1 + K5/H) and
            // NH3 is the rest, so at H = K5 the total splits evenly.
            if (targetNH3 > 0)
            {
                molalNH4 = targetNH3 * molalH / MasterData.PrincipalSpecies[5, 3];
                molalNH3 = targetNH3;
            }
            else
            {
                molalNH4 = totalSpecies[4] / (1.0 + MasterData.PrincipalSpecies[5, 3] / molalH);
                molalNH3 = totalSpecies[4] - molalNH4;
            }
            
            // The two-form splits share one shape: the protonated form is total / (1 + K/H) and
            // the other takes the remainder. At H equal to K each gets half; for example, sulfate
            // 0.002 gives HSO4- 0.001 and SO4-2 0.001.
            double molalHSO4 = (totalSpecies[9]) / (1.0 + MasterData.PrincipalSpecies[12, 3] / molalH);
            double molalSO4 = (totalSpecies[9]) - molalHSO4;

            double molalF, molalHF;
            molalHF = (totalSpecies[11]) / (1.0 + MasterData.PrincipalSpecies[15, 3] / molalH);
            molalF = (totalSpecies[11]) - molalHF;

            // Each of PO4-3, HPO4-2 and H2PO4- is the total divided by the sum of its ratios to
            // all four forms, using K19, K20 and K21. H3PO4 takes the remainder, so the four add
            // back to the total.
            double molalPO4 = (totalSpecies[14]) / (1.0 + molalH / MasterData.PrincipalSpecies[19, 3] + Math.Pow(molalH, 2.0) / MasterData.PrincipalSpecies[19, 3] / MasterData.PrincipalSpecies[20, 3] + 
                Math.Pow(molalH, 3.0) / MasterData.PrincipalSpecies[19, 3] / MasterData.PrincipalSpecies[20, 3] / MasterData.PrincipalSpecies[21, 3]);
            
            double molalHPO4 = (totalSpecies[14]) / (MasterData.PrincipalSpecies[19, 3] / molalH + 1.0 + molalH / MasterData.PrincipalSpecies[20, 3] + 
                Math.Pow(molalH, 2.0) / MasterData.PrincipalSpecies[20, 3] / MasterData.PrincipalSpecies[21, 3]);
            
            double molalH2PO4 = (totalSpecies[14]) / (MasterData.PrincipalSpecies[20, 3] * MasterData.PrincipalSpecies[19, 3] / Math.Pow(molalH, 2.0) 
                + MasterData.PrincipalSpecies[20, 3] / molalH + 1.0 + molalH / MasterData.PrincipalSpecies[21, 3]);

            double molalH3PO4 = (totalSpecies[14]) - molalPO4 - molalHPO4 - molalH2PO4;

            double molalBOH3 = (totalSpecies[15]) / (1.0 + MasterData.PrincipalSpecies[23, 3] / molalH);
            double molalBOH4 = (totalSpecies[15]) - molalBOH3;

            // Silica follows the carbonate pattern: H2SiO4-2 from the fraction form with K25 and
            // K26, H3SiO4- = H2SiO4-2 × H / K25, and H4SiO4 takes the remainder.
            double molalH2SiO4 = (totalSpecies[16]) / (1.0 + molalH / MasterData.PrincipalSpecies[25, 3] + Math.Pow(molalH, 2.0) / MasterData.PrincipalSpecies[26, 3] / MasterData.PrincipalSpecies[25, 3]);
            double molalH3SiO4 = molalH2SiO4 * molalH / MasterData.PrincipalSpecies[25, 3];
            double molalH4SiO4 = (totalSpecies[16]) - molalH2SiO4 - molalH3SiO4;

            double molalHS = 0, molalS = 0;
            double molalH2S;

            // With an H2S target, HS- = H2S × K29 / H. Without one, H2S = total / (1 + K29/H) and
            // HS- is the rest. S-2 (index 28) stays 0 in both cases.
            if (targetH2S > 0)
            {
                molalH2S = targetH2S;
                molalHS = targetH2S * MasterData.PrincipalSpecies[29, 3] / molalH;
            }
            else
            {
                molalH2S = (totalSpecies[17]) / (1.0 + MasterData.PrincipalSpecies[29, 3] / molalH);
                molalHS = (totalSpecies[17]) - molalH2S;
            }

            // OH- = K0 / H; for example, K0 1e-14 and H 1e-7 give 1e-7.
            double molalOH = MasterData.PrincipalSpecies[0, 3] / molalH;
                        
            // Speciated sub-systems fill their slots, while entries 1 to 4, 7 to 10, 14, 17 and 18
            // copy single-ion totals unchanged. GetTotalSpecies(double[]), the alkalinity formula
            // and the output builders all read these fixed positions.
            principalSpecies[ 0] = molalH;
            principalSpecies[ 1] = totalSpecies[0];
            principalSpecies[ 2] = totalSpecies[1];
            principalSpecies[ 3] = totalSpecies[2];
            principalSpecies[ 4] = totalSpecies[3];

            principalSpecies[ 5] = molalNH3;
            principalSpecies[ 6] = molalNH4;

            principalSpecies[ 7] = totalSpecies[5];
            principalSpecies[ 8] = totalSpecies[6];
            principalSpecies[ 9] = totalSpecies[7];
            principalSpecies[10] = totalSpecies[8];

            principalSpecies[11] = molalOH;

            principalSpecies[12] = molalSO4;
            principalSpecies[13] = molalHSO4;

            principalSpecies[14] = totalSpecies[10];

            principalSpecies[15] = molalF;
            principalSpecies[16] = molalHF;

            principalSpecies[17] = totalSpecies[12];

            principalSpecies[18] = totalSpecies[13];
            principalSpecies[19] = molalPO4;
            principalSpecies[20] = molalHPO4;
            principalSpecies[21] = molalH2PO4;
            principalSpecies[22] = molalH3PO4;

            principalSpecies[23] = molalBOH4;
            principalSpecies[24] = molalBOH3;

            principalSpecies[25] = molalH2SiO4;
            principalSpecies[26] = molalH3SiO4;
            principalSpecies[27] = molalH4SiO4;

            principalSpecies[28] = molalS;
            principalSpecies[29] = molalHS;
            principalSpecies[30] = molalH2S;

            principalSpecies[31] = molalHCO3;
            principalSpecies[32] = molalCO2;
            principalSpecies[33] = molalCO3;

            return principalSpecies;
        }

        /// <summary>
        /// Iterate the calc procedure inside this function; iterate in Function CalcPrincipalSpecies.
        /// This function makes a physical connection between the total-species measurements and the concentrations of the principal species.
        /// The procedure inside this function also allows the Ca2+, carbonate, and ammonia sub-systems to be represented in a non-equilibrium steady-state.
        /// If targetcO2 and targetH2S are non-negative, then these parameters provide steady-state constraints for CO2 and H2S; then
        /// total-species CO2, H2S are consistent with the steady-state values of aqueous CO2 and H2S and with measured alkalinity and pH.
        /// There are several limiting possibilities:(1) If both targetcO2 and targetH2S are negative, then CO2 and H2S are part of an
        /// equilibrium system. (2) If targetcO2 is non-negative and targetH2S is negative, then CO2 and H2S are in a non-equilibrium state
        /// from the analytical point of view despite the fact that the evolved gas of a mineral acidification determination of alkalinity would
        /// be purged free of CO2 and H2S. (3) If both targetcO2 and targetH2S are non-negative, then CO2 and H2S are in non-equilibrium from both theoretical and analytical points of view.
        /// </summary>
        /// <param name="totSpecies">depletion corrected, non-charge balanced, total-species concentrations (mole/kg-(H2O))</param>
        /// <param name="molalH">trial value of the gram ion concentration of hydrogen ion(mole/kg-(H2O))</param>
        /// <param name="chargeBalance"></param>
        /// <param name="targetCO2">if non-negative give aqueous-CO2 in a non-equilibrium state(mole/kg-(H2O))</param>
        /// <param name="targetH2S">if non-negative give aqueous-H2S in a non-equilibrium state(mole/kg-(H2O))</param>
        /// <param name="targetNH3">if non-negative give aqueous-NH3 in a non-equilibrium state(mole/kg-(H2O))</param>
        /// <returns>the new guess for the molality of hydrogen ion</returns>
        public static double GetDerivatives(double[] totSpecies, double molalH, double chargeBalance, double targetCO2, double targetH2S, double targetNH3)
        {
            // Returns one Newton step for H+: molalH − chargeBalance / sum, where sum adds fifteen
            // terms used as the slope of the charge balance with respect to H+.
            double molalHGuess = 0;
            double[] derivatives = new double[15];

            // Term 0 is the slope of the H+ term itself (1). Term 1 comes from OH- = K0/H, giving
            // K0/H².
            derivatives[0] = 1;
            derivatives[1] = MasterData.PrincipalSpecies[0, 3] / Math.Pow(molalH, 2.0);

            // With a CO2 target, the carbonate terms are written for fixed CO2, matching the
            // target branch of GetPrincipalSepcies. Without one, they follow the fraction forms
            // used to split total carbon.
            if (targetCO2 > 0)
            {
                derivatives[2] = 2.0 * targetCO2 * MasterData.PrincipalSpecies[31, 3] * MasterData.PrincipalSpecies[33, 3] / Math.Pow(molalH, 3.0);
                derivatives[3] = targetCO2 * MasterData.PrincipalSpecies[31, 3] / Math.Pow(molalH, 2.0);
            }
            else
            {
                derivatives[2] = 2.0 * totSpecies[18] * (2.0 * molalH / MasterData.PrincipalSpecies[33, 3] / MasterData.PrincipalSpecies[31, 3] + 1.0 / MasterData.PrincipalSpecies[33, 3]) / Math.Pow(Math.Pow(molalH, 2.0) / MasterData.PrincipalSpecies[33, 3] / MasterData.PrincipalSpecies[31, 3] + 1.0 + molalH / MasterData.PrincipalSpecies[33, 3], 2.0);
                derivatives[3] = totSpecies[18] * (-MasterData.PrincipalSpecies[33, 3] / Math.Pow(molalH, 2.0) + 1.0 / MasterData.PrincipalSpecies[31, 3]) / Math.Pow(MasterData.PrincipalSpecies[33, 3] / molalH + 1.0 + molalH / MasterData.PrincipalSpecies[31, 3], 2.0);
            }

            // The NH3 and H2S terms switch the same way between fixed-neutral and fraction forms.
            // A change to a speciation formula in GetPrincipalSepcies needs the matching term here
            // changed with it.
            if (targetNH3 > 0)
                derivatives[4] = targetNH3 / MasterData.PrincipalSpecies[5, 3];
            else
                derivatives[4] = -totSpecies[4] / Math.Pow(1.0 + MasterData.PrincipalSpecies[5, 3] / molalH, 2.0) * (-MasterData.PrincipalSpecies[5, 3] / Math.Pow(molalH, 2.0));
            
            if (targetH2S > 0)
                derivatives[5] = targetH2S * MasterData.PrincipalSpecies[29, 3] / Math.Pow(molalH, 2.0);
            else
                derivatives[5] = totSpecies[17] / Math.Pow(1.0 + molalH / MasterData.PrincipalSpecies[29, 3], 2.0) * (1.0 / MasterData.PrincipalSpecies[29, 3]);

            // Silica (6, 7), boron (8) and phosphate (9 to 11) terms take no targets and follow
            // the fraction forms of their sub-systems.
            derivatives[6] = 2.0 * totSpecies[16] * (2.0 * molalH / MasterData.PrincipalSpecies[25, 3] / MasterData.PrincipalSpecies[26, 3] + 1.0 / MasterData.PrincipalSpecies[25, 3]) / Math.Pow(Math.Pow(molalH, 2.0) / MasterData.PrincipalSpecies[25, 3] / MasterData.PrincipalSpecies[26, 3] + 1.0 + molalH / MasterData.PrincipalSpecies[25, 3], 2.0);
            derivatives[7] = totSpecies[16] * (-MasterData.PrincipalSpecies[25, 3] / Math.Pow(molalH, 2.0) + 1.0 / MasterData.PrincipalSpecies[26, 3]) / Math.Pow(MasterData.PrincipalSpecies[25, 3] / molalH + 1.0 + molalH / MasterData.PrincipalSpecies[26, 3], 2.0);

            derivatives[ 8] = totSpecies[15] / Math.Pow(1.0 + molalH / MasterData.PrincipalSpecies[23, 3], 2.0) * (1.0 / MasterData.PrincipalSpecies[23, 3]);

            derivatives[ 9] = 3.0 * totSpecies[14] / Math.Pow(1.0 + molalH / MasterData.PrincipalSpecies[19, 3] + Math.Pow(molalH, 2.0) / MasterData.PrincipalSpecies[19, 3] / MasterData.PrincipalSpecies[20, 3] + Math.Pow(molalH, 3.0) / MasterData.PrincipalSpecies[19, 3] / MasterData.PrincipalSpecies[20, 3] / MasterData.PrincipalSpecies[21, 3], 2.0) * (1.0 / MasterData.PrincipalSpecies[19, 3] + 2.0 * molalH / MasterData.PrincipalSpecies[19, 3] / MasterData.PrincipalSpecies[20, 3] + 3.0 * Math.Pow(molalH, 2) / MasterData.PrincipalSpecies[19, 3] / MasterData.PrincipalSpecies[20, 3] / MasterData.PrincipalSpecies[21, 3]);
            derivatives[10] = 2.0 * totSpecies[14] / Math.Pow(MasterData.PrincipalSpecies[19, 3] / molalH + 1.0 + molalH / MasterData.PrincipalSpecies[20, 3] + Math.Pow(molalH, 2) / MasterData.PrincipalSpecies[20, 3] / MasterData.PrincipalSpecies[21, 3], 2.0) * (-MasterData.PrincipalSpecies[19, 3] / Math.Pow(molalH, 2) + 1.0 / MasterData.PrincipalSpecies[20, 3] + 2.0 * molalH / MasterData.PrincipalSpecies[20, 3] / MasterData.PrincipalSpecies[21, 3]);
            derivatives[11] = totSpecies[14] / Math.Pow(MasterData.PrincipalSpecies[20, 3] * MasterData.PrincipalSpecies[19, 3] / Math.Pow(molalH, 2) + MasterData.PrincipalSpecies[20, 3] / molalH + 1.0 + molalH / MasterData.PrincipalSpecies[21, 3], 2) * (-2.0 * MasterData.PrincipalSpecies[19, 3] * MasterData.PrincipalSpecies[20, 3] / Math.Pow(molalH, 3) - MasterData.PrincipalSpecies[20, 3] / Math.Pow(molalH, 2) + 1.0 / MasterData.PrincipalSpecies[21, 3]);
            derivatives[12] = totSpecies[11] / Math.Pow(1.0 + molalH / MasterData.PrincipalSpecies[15, 3], 2) * (1.0 / MasterData.PrincipalSpecies[15, 3]);
            // Sulfate uses two terms. With total T and constant K, they reduce to 2TK/(H+K)² and
            // −TK/(H+K)², whose sum TK/(H+K)² is the slope of HSO4- = T/(1 + K/H).
            derivatives[13] = 2.0 * (totSpecies[9]) / Math.Pow(1.0 + molalH / MasterData.PrincipalSpecies[12, 3], 2) * (1.0 / MasterData.PrincipalSpecies[12, 3]);
            derivatives[14] = -(totSpecies[9]) / Math.Pow(1.0 + MasterData.PrincipalSpecies[12, 3] / molalH, 2) * (MasterData.PrincipalSpecies[12, 3] / Math.Pow(molalH, 2));

            double sum = 0.0;
            for (int i = 0; i < 15; i++)
            {
                sum += derivatives[i];
            }

            // Example: H 1e-7, a charge balance of 2e-8 and a sum of 4 give 1e-7 − 5e-9 = 9.5e-8.
            // A positive imbalance therefore lowers H+.
            molalHGuess = molalH - chargeBalance / sum;
            return molalHGuess;
        }

        /// <summary>
        /// Iterate the calc procedure inside this function; iterate in Function CalcPrincipalSpecies.
        /// </summary>
        /// <param name="totSpecies">depletion corrected, non-charge balanced, total-species concentrations (mole/kg-(H2O))</param>
        /// <param name="molalH">the trial value of the gram ion concentration of hydrogen ion(mole/kg-(H2O))</param>
        /// <param name="chargeBalance"></param>
        /// <returns>the new guess for the molality of hydrogen ion</returns>
        public static double GetDerivatives(double[] totSpecies, double molalH, double chargeBalance)
        {
            // Equilibrium-only version of the six-argument overload: the same fifteen terms with
            // the no-target carbonate, ammonia and sulfide forms. It matches the two-argument
            // GetPrincipalSepcies that ChargeBalance pairs it with.
            double molalHGuess = 0;
            double[] derivatives = new double[15];

            derivatives[0] = 1;
            derivatives[1] = MasterData.PrincipalSpecies[0, 3] / Math.Pow(molalH, 2.0);
            derivatives[2] = 2.0 * totSpecies[18] * (2.0 * molalH / MasterData.PrincipalSpecies[33, 3] / MasterData.PrincipalSpecies[31, 3] + 1.0 / MasterData.PrincipalSpecies[33, 3]) / Math.Pow(Math.Pow(molalH, 2.0) / MasterData.PrincipalSpecies[33, 3] / MasterData.PrincipalSpecies[31, 3] + 1.0 + molalH / MasterData.PrincipalSpecies[33, 3], 2.0);
            derivatives[3] = totSpecies[18] * (-MasterData.PrincipalSpecies[33, 3] / Math.Pow(molalH, 2.0) + 1.0 / MasterData.PrincipalSpecies[31, 3]) / Math.Pow(MasterData.PrincipalSpecies[33, 3] / molalH + 1.0 + molalH / MasterData.PrincipalSpecies[31, 3], 2.0);
            derivatives[4] = -totSpecies[4] / Math.Pow(1.0 + MasterData.PrincipalSpecies[5, 3] / molalH, 2.0) * (-MasterData.PrincipalSpecies[5, 3] / Math.Pow(molalH, 2.0));
            derivatives[5] = totSpecies[17] / Math.Pow(1.0 + molalH / MasterData.PrincipalSpecies[29, 3], 2.0) * (1.0 / MasterData.PrincipalSpecies[29, 3]);

            derivatives[6] = 2.0 * totSpecies[16] * (2.0 * molalH / MasterData.PrincipalSpecies[25, 3] / MasterData.PrincipalSpecies[26, 3] + 1.0 / MasterData.PrincipalSpecies[25, 3]) / Math.Pow(Math.Pow(molalH, 2.0) / MasterData.PrincipalSpecies[25, 3] / MasterData.PrincipalSpecies[26, 3] + 1.0 + molalH / MasterData.PrincipalSpecies[25, 3], 2.0);
            derivatives[7] = totSpecies[16] * (-MasterData.PrincipalSpecies[25, 3] / Math.Pow(molalH, 2.0) + 1.0 / MasterData.PrincipalSpecies[26, 3]) / Math.Pow(MasterData.PrincipalSpecies[25, 3] / molalH + 1.0 + molalH / MasterData.PrincipalSpecies[26, 3], 2.0);

            derivatives[8] = totSpecies[15] / Math.Pow(1.0 + molalH / MasterData.PrincipalSpecies[23, 3], 2.0) * (1.0 / MasterData.PrincipalSpecies[23, 3]);
            derivatives[9] = 3.0 * totSpecies[14] / Math.Pow(1.0 + molalH / MasterData.PrincipalSpecies[19, 3] + Math.Pow(molalH, 2.0) / MasterData.PrincipalSpecies[19, 3] / MasterData.PrincipalSpecies[20, 3] + Math.Pow(molalH, 3.0) / MasterData.PrincipalSpecies[19, 3] / MasterData.PrincipalSpecies[20, 3] / MasterData.PrincipalSpecies[21, 3], 2.0) * (1.0 / MasterData.PrincipalSpecies[19, 3] + 2.0 * molalH / MasterData.PrincipalSpecies[19, 3] / MasterData.PrincipalSpecies[20, 3] + 3.0 * Math.Pow(molalH, 2) / MasterData.PrincipalSpecies[19, 3] / MasterData.PrincipalSpecies[20, 3] / MasterData.PrincipalSpecies[21, 3]);
            derivatives[10] = 2.0 * totSpecies[14] / Math.Pow(MasterData.PrincipalSpecies[19, 3] / molalH + 1.0 + molalH / MasterData.PrincipalSpecies[20, 3] + Math.Pow(molalH, 2) / MasterData.PrincipalSpecies[20, 3] / MasterData.PrincipalSpecies[21, 3], 2.0) * (-MasterData.PrincipalSpecies[19, 3] / Math.Pow(molalH, 2) + 1.0 / MasterData.PrincipalSpecies[20, 3] + 2.0 * molalH / MasterData.PrincipalSpecies[20, 3] / MasterData.PrincipalSpecies[21, 3]);
            derivatives[11] = totSpecies[14] / Math.Pow(MasterData.PrincipalSpecies[20, 3] * MasterData.PrincipalSpecies[19, 3] / Math.Pow(molalH, 2) + MasterData.PrincipalSpecies[20, 3] / molalH + 1.0 + molalH / MasterData.PrincipalSpecies[21, 3], 2) * (-2.0 * MasterData.PrincipalSpecies[19, 3] * MasterData.PrincipalSpecies[20, 3] / Math.Pow(molalH, 3) - MasterData.PrincipalSpecies[20, 3] / Math.Pow(molalH, 2) + 1.0 / MasterData.PrincipalSpecies[21, 3]);
            derivatives[12] = totSpecies[11] / Math.Pow(1.0 + molalH / MasterData.PrincipalSpecies[15, 3], 2) * (1.0 / MasterData.PrincipalSpecies[15, 3]);
            derivatives[13] = 2.0 * totSpecies[9] / Math.Pow(1.0 + molalH / MasterData.PrincipalSpecies[12, 3], 2) * (1.0 / MasterData.PrincipalSpecies[12, 3]);
            derivatives[14] = -totSpecies[9] / Math.Pow(1.0 + MasterData.PrincipalSpecies[12, 3] / molalH, 2) * (MasterData.PrincipalSpecies[12, 3] / Math.Pow(molalH, 2));

            double sum = 0.0;
            for (int i = 0; i < 15; i++)
            {
                sum += derivatives[i];
            }

            // Same Newton update as the six-argument overload; chargeBalance 0 returns molalH
            // unchanged.
            molalHGuess = molalH - chargeBalance / sum;
            return molalHGuess;
        }

        /// <summary>
        /// Get the principal species
        /// </summary>
        /// <param name="totalSpecies">stream total ions</param>
        /// <param name="molalH">molality of H+ ions</param>
        /// <returns>principal species array</returns>
        public static double[] GetPrincipalSepcies(double[] totalSpecies, double molalH)
        {
            // Used by ChargeBalance. Gives the same result as the five-argument overload with
            // every target at zero or below, in the same 34-slot layout.
            double[] principalSpecies = new double[34];

            // CO2 HCO3- CO3-2
            double molalCO3 = totalSpecies[18] / (1.0 + molalH / MasterData.PrincipalSpecies[33, 3] + Math.Pow(molalH, 2.0) / MasterData.PrincipalSpecies[31, 3] / MasterData.PrincipalSpecies[33, 3]);
            double molalHCO3 = molalCO3 * molalH / MasterData.PrincipalSpecies[33, 3];
            double molalCO2 = totalSpecies[18] - molalCO3 - molalHCO3;
            // NH3 NH4+
            double molalNH4 = totalSpecies[4] / (1.0 + MasterData.PrincipalSpecies[5, 3] / molalH);
            double molalNH3 = totalSpecies[4] - molalNH4;
            // SO4-2 HSO4-
            double molalHSO4 = (totalSpecies[9]) / (1.0 + MasterData.PrincipalSpecies[12, 3] / molalH);
            double molalSO4 = (totalSpecies[9]) - molalHSO4;

            // F- HF
            double molalF, molalHF;
            molalHF = (totalSpecies[11]) / (1.0 + MasterData.PrincipalSpecies[15, 3] / molalH);
            molalF = (totalSpecies[11]) - molalHF;

            // PO4-3 HPO4-2 H2PO4- H3PO4
            double molalPO4 = (totalSpecies[14]) / (1.0 + molalH / MasterData.PrincipalSpecies[19, 3] + Math.Pow(molalH, 2.0) / MasterData.PrincipalSpecies[19, 3] / MasterData.PrincipalSpecies[20, 3] + 
                Math.Pow(molalH, 3.0) / MasterData.PrincipalSpecies[19, 3] / MasterData.PrincipalSpecies[20, 3] / MasterData.PrincipalSpecies[21, 3]);
            
            double molalHPO4 = (totalSpecies[14]) / (MasterData.PrincipalSpecies[19, 3] / molalH + 1.0 + molalH / MasterData.PrincipalSpecies[20, 3] + 
                Math.Pow(molalH, 2.0) / MasterData.PrincipalSpecies[20, 3] / MasterData.PrincipalSpecies[21, 3]);
            
            double molalH2PO4 = (totalSpecies[14]) / (MasterData.PrincipalSpecies[20, 3] * MasterData.PrincipalSpecies[19, 3] / Math.Pow(molalH, 2.0) 
                + MasterData.PrincipalSpecies[20, 3] / molalH + 1.0 + molalH / MasterData.PrincipalSpecies[21, 3]);

            double molalH3PO4 = (totalSpecies[14]) - molalPO4 - molalHPO4 - molalH2PO4;

            // [B(OH)4]- B(OH)3
            double molalBOH3 = (totalSpecies[15]) / (1.0 + MasterData.PrincipalSpecies[23, 3] / molalH);
            double molalBOH4 = (totalSpecies[15]) - molalBOH3;

            // H2SiO4-2 H3SiO4- H4SiO4
            double molalH2SiO4 = (totalSpecies[16]) / (1.0 + molalH / MasterData.PrincipalSpecies[25, 3] + Math.Pow(molalH, 2.0) / MasterData.PrincipalSpecies[26, 3] / MasterData.PrincipalSpecies[25, 3]);
            double molalH3SiO4 = molalH2SiO4 * molalH / MasterData.PrincipalSpecies[25, 3];
            double molalH4SiO4 = (totalSpecies[16]) - molalH2SiO4 - molalH3SiO4;

            // HS- H2S
            double molalHS = 0, molalS = 0;
            double molalH2S;
            {
                // S-2 is not speciated here; all sulfide goes to H2S and HS-, and index 28 keeps
                // 0.
                molalH2S = (totalSpecies[17]) / (1.0 + MasterData.PrincipalSpecies[29, 3] / molalH);
                molalHS = (totalSpecies[17]) - molalH2S;
            }

            // OH- from the column-3 constant of index 0 divided by H+, as in the targeted
            // overload.
            double molalOH = MasterData.PrincipalSpecies[0, 3] / molalH;
                        
            principalSpecies[ 0] = molalH;
            principalSpecies[ 1] = totalSpecies[0];
            principalSpecies[ 2] = totalSpecies[1];
            principalSpecies[ 3] = totalSpecies[2];
            principalSpecies[ 4] = totalSpecies[3];

            principalSpecies[ 5] = molalNH3;
            principalSpecies[ 6] = molalNH4;

            principalSpecies[ 7] = totalSpecies[5];
            principalSpecies[ 8] = totalSpecies[6];
            principalSpecies[ 9] = totalSpecies[7];
            principalSpecies[10] = totalSpecies[8];

            principalSpecies[11] = molalOH;

            principalSpecies[12] = molalSO4;
            principalSpecies[13] = molalHSO4;

            principalSpecies[14] = totalSpecies[10];

            principalSpecies[15] = molalF;
            principalSpecies[16] = molalHF;

            principalSpecies[17] = totalSpecies[12];

            principalSpecies[18] = totalSpecies[13];
            principalSpecies[19] = molalPO4;
            principalSpecies[20] = molalHPO4;
            principalSpecies[21] = molalH2PO4;
            principalSpecies[22] = molalH3PO4;

            principalSpecies[23] = molalBOH4;
            principalSpecies[24] = molalBOH3;

            principalSpecies[25] = molalH2SiO4;
            principalSpecies[26] = molalH3SiO4;
            principalSpecies[27] = molalH4SiO4;

            principalSpecies[28] = molalS;
            principalSpecies[29] = molalHS;
            principalSpecies[30] = molalH2S;

            principalSpecies[31] = molalHCO3;
            principalSpecies[32] = molalCO2;
            principalSpecies[33] = molalCO3;

            return principalSpecies;
        }

        /// <summary>
        /// Calculate stream IS
        /// </summary>
        /// <param name="stream">stream Number</param>
        /// <returns>IS value</returns>
        public static float CalculateStreamIS(int stream)
        {
            float ulIS = 0;
            double[] pulIons = new double[StreamsHelper.STRM_CONCENTRATE];
            // Works on a 34-entry copy, so entries past STRM_CONCENTRATE in the stream's array do
            // not count.
            Array.Copy(WinflowsData.streams[stream].Ions, pulIons, StreamsHelper.STRM_CONCENTRATE);
            ulIS = CalculateStreamIS(pulIons);
            return ulIS;
        }

        /// <summary>
        /// Calculate Stream IS  from Ions array
        /// </summary>
        /// <param name="ions">stream ions array</param>
        /// <returns>IS value</returns>
        public static float CalculateStreamIS(double[] ions)
        {
            float ulIS = 0;
            for (int i = 0; i < ions.Length; i++)
            {
                // Ionic strength = ½ Σ m·z², with charges from column 1, accumulated in float.
                // Example: a +2 ion at 0.001 and a −1 ion at 0.002 give 0.5 × (0.004 + 0.002) =
                // 0.003. The loop reads one PrincipalSpecies row per entry, so ions must not be
                // longer than that table.
                ulIS += 0.5f * (float)ions[i] *(float) Math.Pow(MasterData.PrincipalSpecies[i, 1], 2);
            }
            return ulIS;
        }

        /// <summary>
        /// Get stream Charge Balance
        /// </summary>
        /// <param name="stream">stream Number</param>
        /// <returns>Charge Balance Value</returns>
        public static double CalculateStreamChargeBalance(int stream)
        {
            double ulChargeBalance = 0;
            double[] pulIons = new double[StreamsHelper.STRM_CONCENTRATE];
            // Same 34-entry copy as the stream-ID ionic-strength overload, then the array
            // calculation.
            Array.Copy(WinflowsData.streams[stream].Ions, pulIons, StreamsHelper.STRM_CONCENTRATE);
            ulChargeBalance = CalculateStreamChargeBalance(pulIons);

            return ulChargeBalance;
        }

        /// <summary>
        /// Get stream Charge Balance from Ion Array
        /// </summary>
        /// <param name="ions">ions array</param>
        /// <returns>Charge Balance Value</returns>
        public static double CalculateStreamChargeBalance(double[] ions)
        {
            double ulChargeBalance = 0;
            for (int i = 0; i < ions.Length; i++)
            {
                // Net charge Σ m·z in mol/kg; a positive value means excess positive charge.
                // Example: +1 at 0.010 and −1 at 0.009 leave +0.001. ChargeBalance treats a
                // magnitude of 1e-13 or less as balanced.
                ulChargeBalance += ions[i] * MasterData.PrincipalSpecies[i, 1];
            }

            return ulChargeBalance;
        }
       
        /// <summary>
        /// Split the  source stream to destination streams based on flow rate
        /// </summary>
        /// <param name="source"> source stream</param>
        /// <param name="destination1">destination stream1</param>
        /// <param name="destination2">destination stream2</param>
        /// <param name="isPercent">1 means percent, 0 means specified flow rate</param>
        /// <param name="specValue">value for spliting</param>
        public static void SplitStream(int source, int destination1, int destination2, bool isPercent, float specValue)
        {
            // Both outputs first receive the source's full state, so afterward they differ only in
            // flow: composition, pH, pressure, temperature and SDI match the source.
            StreamsHelper.CopyStream(source, destination1, false);
            StreamsHelper.CopyStream(source, destination2, false);
            if (!isPercent)        //specified flow rate
            {
                // In flow mode, destination1 takes the requested flow and destination2 the rest;
                // for example, source 100 and specValue 30 give 30 and 70. A request above the
                // source flow sends everything to destination1: 120 gives 100 and 0.
                if (WinflowsData.streams[source].Flow >= specValue)
                {
                    WinflowsData.streams[destination1].Flow = specValue;
                    WinflowsData.streams[destination2].Flow = WinflowsData.streams[source].Flow - specValue;
                }
                else
                {
                    WinflowsData.streams[destination1].Flow = WinflowsData.streams[source].Flow;
                    WinflowsData.streams[destination2].Flow = 0;
                }
            }
            else                  //specified percentage
            {
                // In percent mode, specValue 25 on a flow of 100 gives 25 and 75.
                WinflowsData.streams[destination1].Flow = WinflowsData.streams[source].Flow * specValue / 100.0f;
                WinflowsData.streams[destination2].Flow = WinflowsData.streams[source].Flow * (1 - specValue / 100.0f);
            }        
        }

        /// <summary>
        ///     Resets stream entries to a zero state
        /// </summary>
        /// <param name="streamID"></param>
        public static void ZeroStream(int streamID)
        {
            // Takes a reference to the array slot and assigns a freshly constructed StreamType,
            // built with STRM_CONCENTRATE as its argument, so the slot itself is replaced rather
            // than its fields cleared.
            ref StreamType obj = ref WinflowsData.streams[streamID];
            obj = new StreamType(STRM_CONCENTRATE);
        }

        /// <summary>
        /// Get Stream Total Carbon from StreamID
        /// </summary>
        /// <param name="stream">StreamNo</param>
        /// <returns>carbon value</returns>
        public static double GetStreamTotalCarbon(int streamID)
        {
            double[] ulIons = new double[StreamsHelper.STRM_CONCENTRATE];
            // Sums HCO3-, CO2 and CO3-2 from a 34-entry copy of the stream's ions.
            Array.Copy(WinflowsData.streams[streamID].Ions, ulIons, StreamsHelper.STRM_CONCENTRATE);
            double carbon = 0;
            carbon = GetTotalCarbon(ulIons);
            return carbon;
        }

        /// <summary>
        /// Get StreamAlkalinity from streamID
        /// </summary>
        /// <param name="stream">StreamID</param>
        /// <param name="alkCaCO3">out Alkalinity as CaCO3</param>
        /// <returns>alkalinity in eq/L</returns>
        public static double GetStreamAlkalinity( int streamID,  out double alkCaCO3)
        {
            // The ions come from GetStreamComposition, so this works on a copy and uses the same
            // density basis (Globals.Temperature) as the array overload.
            double[] streamIons = GetStreamComposition(streamID);
            double alk = 0;
            alkCaCO3 = 0;
            alk = GetStreamAlkalinity(streamIons, out alkCaCO3);
            return alk;
        }

        /// <summary>
        /// Get stream Alkalinity from ions arrar
        /// </summary>
        /// <param name="ions">ions array of stream</param>
        /// <param name="alkCaCO3">out Alkalinity as CaCO3</param>
        /// <returns>alkalinity vaue in eq/L</returns>
        public static double GetStreamAlkalinity(double[] ions, out double alkCaCO3)
        {
            double alk = 0;
            double stmIS = 0;
            double wtpc = 0;
            double density = 0;

            // Despite its name, stmIS holds grams of solute per kg water. Density again uses
            // Globals.Temperature, not the stream's temperature.
            stmIS = Chemistry.CalculateGramSolutePerKgWater(ions);
            wtpc = Chemistry.WeightPercentSolute(stmIS);

            density = Chemistry.DensityFromMolal(wtpc, Globals.Temperature);

            // Same scaling as elsewhere: a density of 1000 with 2 wt% solute becomes 0.98.
            density = (density / 1000) * (1.0 - 0.01f * wtpc);

            // This is proton-acceptor equivalents per kg water, despite the out name: OH-, HCO3-,
            // 2*CO3-2, NH3, HS-, H3SiO4-, 2*H2SiO4-2, B(OH)4-, HPO4-2 and 2*PO4-3. It subtracts
            // H+, H3PO4 and HSO4-. PO4-3 (index 19) carries the factor 2 and H2PO4- (index 21) is
            // not included.
            alkCaCO3 = -ions[0] + ions[11] + ions[31] + 2.0 * ions[33] + ions[5] + ions[29] + ions[26] + 2.0 * ions[25] + ions[23] - ions[22] + ions[20] + 2.0 * ions[19] - ions[13];

            // alkCaCO3 × density × 1000 × 100.087 / 2. For 0.002 per kg water at a scaled density
            // of 1.0, that is 0.002 × 1000 × 50.0435 ≈ 100.09.
            alk = alkCaCO3 * density * 1000.0 * 100.087 / 2.0;
            
            // Only the return value is clamped, so a stream with more H+ than proton acceptors
            // reports 0 while alkCaCO3 keeps its negative sign. MixStream then substitutes 1.0 for
            // that zero.
            if (alk < 0)
                alk = 0;

            return alk;
        }
        
        /// <summary>
        /// Returns stream composition array for output
        /// </summary>
        /// <param name="streamID">stream Number</param>
        /// <returns>Output comp array</returns>
        public static DataTable GetStreamCompositionForOutput(int streamID)
        {
            // IDs below 0 or above 63 return null. GetStreamTDS catches the exception this later
            // causes and reports 0.
            if (streamID < 0 || streamID > StreamsHelper.MAX_INTERNAL_STREAMS) return null;
            double[] pulIons = GetStreamComposition(streamID);
            // Records the requested stream ID in StreamDensity before building the table.
            StreamDensity = streamID;
            DataTable dtComp = GetStreamCompositionForOutput(pulIons);
            return dtComp;
        }

        /// <summary>
        /// Returns actual concentration of ions depending on temperature
        /// </summary>
        /// <param name="ions">Stream Compostion array</param>
        /// <returns>Output Composition array</returns>
        public static DataTable GetStreamCompositionForOutput(double[] ions)
        {
            double hMeq = 0, ohMeq = 0, hCaCO3 = 0, ohCaCO3 = 0, hMolal = 0, ohMolal = 0;
            double totalCationsMg = 0, totalCationsMeq = 0, totalCationsCaCO3 = 0, totalCationsMolal = 0;
            double totalAnionsMg = 0, totalAnionsMeq = 0, totalAnionsCaCO3 = 0, totalAnionsMolal = 0;
            double[] totalSpecies = new double[19];
            // Works on a copy of WinflowsData.WAComposition, so the shared template is left
            // unchanged. Every row starts at zero, so a stream without solute returns an all-zero
            // table.
            DataTable dtComp = WinflowsData.WAComposition.Copy();
            foreach (DataRow dr in dtComp.Rows)
            {
                dr["mg/l"] = dr["meq/l"] = dr["ppm as CaCO3"] = dr["molal"] = 0;
            }
            
            // Totals and the scaled density (kg basis, × water fraction) feed the mg/L
            // conversions. The float copy streamDensity feeds the meq and CaCO3 conversions.
            totalSpecies = StreamsHelper.GetTotalSpecies(ions);
            double gramSolutePerKgWater = Chemistry.CalculateGramSolutePerKgWater(ions);
            double weightPercentSolute1 = Chemistry.WeightPercentSolute(gramSolutePerKgWater);
            double density = Chemistry.DensityFromMolal(weightPercentSolute1, Globals.Temperature);
            density = (density / 1000) * (1.0 - 0.01f * weightPercentSolute1);
            // Rows are filled only when some solute is present; otherwise the zeroed copy is
            // returned with the three helper columns removed.
            if (gramSolutePerKgWater > 0)
            {
                float streamDensity = Convert.ToSingle(density);
                // H+ and OH- are converted separately, with ion ID 1 and their charges from column
                // 1. Absolute values are taken so both add to the totals as positive amounts.
                hMeq = Math.Abs(Convert.ToDouble(IonHelper.GetMolaltoMEQValue(1, Utilities.GetValue(ions[0]), streamDensity, (float)MasterData.PrincipalSpecies[0, 1])));
                hCaCO3 = Math.Abs(Convert.ToDouble(IonHelper.GetMolaltoCaCO3Value(1, Utilities.GetValue(ions[0]), streamDensity, (float)MasterData.PrincipalSpecies[0, 1])));
                hMolal = Math.Abs(ions[0]);
                ohMeq = Math.Abs(Convert.ToDouble(IonHelper.GetMolaltoMEQValue(1, Utilities.GetValue(ions[11]), streamDensity, (float)MasterData.PrincipalSpecies[11, 1])));
                ohCaCO3 = Math.Abs(Convert.ToDouble(IonHelper.GetMolaltoCaCO3Value(1, Utilities.GetValue(ions[11]), streamDensity, (float)MasterData.PrincipalSpecies[11, 1])));
                ohMolal = Math.Abs(ions[11]);
                if (dtComp.Rows.Count > 0)
                {
                    // j counts ion rows only: the two total rows skip the increment. The branches
                    // map the j-th ion row to totalSpecies[j] or ions[j + 13], so the table's row
                    // order must follow the totalSpecies layout.
                    int j = 0;
                    foreach (DataRow row in dtComp.Rows)
                    {
                        int ionId = Convert.ToInt32(row["IonID"]);
                        // Total rows are written from the running sums at the moment they are
                        // reached, so they include only ion rows above them. H+ is added to the
                        // meq, CaCO3 and molal totals but not to mg/L.
                        if (ionId == 10)
                        {
                            // total cations including H+
                            row["mg/L"] = totalCationsMg;
                            row["meq/L"] = totalCationsMeq + hMeq;
                            row["ppm as CaCO3"] = totalCationsCaCO3 + hCaCO3;
                            row["molal"] = totalCationsMolal + hMolal;
                            continue;
                        }
                        // The anion total adds OH- to meq, CaCO3 and molal in the same way, again
                        // counting only rows that came earlier.
                        if (ionId == 23)
                        {
                            // total anions including OH-
                            row["mg/L"] = totalAnionsMg;
                            row["meq/L"] = totalAnionsMeq + ohMeq;
                            row["ppm as CaCO3"] = totalAnionsCaCO3 + ohCaCO3;
                            row["molal"] = totalAnionsMolal + ohMolal;
                            continue;
                        }

                        double mass = Convert.ToDouble(row["Mass"]);
                        // The first nine ion rows (j 0 to 8) use totals from totalSpecies[j] and
                        // add into the cation sums.
                        if (j < 9)
                        {
                            row["mg/L"] = IonHelper.GetMolaltoIONValue(ionId, totalSpecies[j], density, mass);
                            // For ion ID 5, meq and CaCO3 use the principal species at ions[j + 2]
                            // with its column-1 charge instead of the total; mg/L and molal still
                            // report totalSpecies[j]. If that row has j = 4, this is index 6,
                            // NH4+, so only the charged ammonia counts toward meq.
                            if (ionId == 5)
                            {
                                float molal = Utilities.GetValue(ions[j + 2]);
                                float charge = (float)MasterData.PrincipalSpecies[j + 2, 1];
                                row["meq/L"] = IonHelper.GetMolaltoMEQValue(ionId, molal, streamDensity, charge);
                                row["ppm as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(ionId, molal, streamDensity, charge);
                            }
                            else
                            {
                                row["meq/L"] = IonHelper.GetMolaltoMEQValue(ionId, Convert.ToSingle(totalSpecies[j]), streamDensity, Convert.ToSingle(row["Charge"]));
                                row["ppm as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(ionId, Convert.ToSingle(totalSpecies[j]), streamDensity, Convert.ToSingle(row["Charge"]));
                            }
                            row["molal"] = totalSpecies[j];
                            totalCationsMg += Convert.ToDouble(row["mg/L"]);
                            totalCationsMeq += Convert.ToDouble(row["meq/L"]);
                            totalCationsCaCO3 += Convert.ToDouble(row["ppm as CaCO3"]);
                            totalCationsMolal += Convert.ToDouble(row["molal"]);
                        }
                        else if (j > 8 && j < 18)
                        {
                            // Rows with j 9 to 17 are anion-side. Their meq and CaCO3 values are
                            // multiplied by −1, and several ion IDs convert only charged principal
                            // species at fixed offsets from j, not the total.
                            row["mg/L"] = IonHelper.GetMolaltoIONValue(ionId, totalSpecies[j], density, mass);
                            double partMeq = 0, partCaCO3 = 0;
                            // Ion ID 11 adds two species, ions[j + 3] and ions[j + 4]. If its row
                            // has j = 9, these are indices 12 and 13, SO4-2 and HSO4-.
                            if (ionId == 11)
                            {
                                partMeq = -1f * IonHelper.GetMolaltoMEQValue(ionId, (float)ions[j + 3], streamDensity, (float)MasterData.PrincipalSpecies[j + 3, 1]);
                                partCaCO3 = -1f * IonHelper.GetMolaltoCaCO3Value(ionId, (float)ions[j + 3], streamDensity, (float)MasterData.PrincipalSpecies[j + 3, 1]);
                                row["meq/L"] = partMeq + -1f * IonHelper.GetMolaltoMEQValue(ionId, (float)ions[j + 4], streamDensity, (float)MasterData.PrincipalSpecies[j + 4, 1]);
                                row["ppm as CaCO3"] = partCaCO3 + -1f * IonHelper.GetMolaltoCaCO3Value(ionId, (float)ions[j + 4], streamDensity, (float)MasterData.PrincipalSpecies[j + 4, 1]);
                            }
                            else if (ionId == 13)
                            {
                                // Ion ID 13 converts only ions[j + 4]; at j = 11 that is index 15,
                                // F-, leaving HF out of meq.
                                row["meq/L"] = -1f * IonHelper.GetMolaltoMEQValue(ionId, Utilities.GetValue(ions[j + 4]), streamDensity, (float)MasterData.PrincipalSpecies[j + 4, 1]);
                                row["ppm as CaCO3"] = -1f * IonHelper.GetMolaltoCaCO3Value(ionId, Utilities.GetValue(ions[j + 4]), streamDensity, (float)MasterData.PrincipalSpecies[j + 4, 1]);
                            }
                            else if (ionId == 16)
                            {
                                // Ion ID 16 adds three species, j + 5 to j + 7. At j = 14 these
                                // are indices 19 to 21, the three charged phosphate forms; H3PO4
                                // is left out.
                                partMeq = -1f * IonHelper.GetMolaltoMEQValue(ionId, Utilities.GetValue(ions[j + 5]), streamDensity, (float)MasterData.PrincipalSpecies[j + 5, 1]);
                                partCaCO3 = -1f * IonHelper.GetMolaltoCaCO3Value(ionId, Utilities.GetValue(ions[j + 5]), streamDensity, (float)MasterData.PrincipalSpecies[j + 5, 1]);
                                partMeq += -1f * IonHelper.GetMolaltoMEQValue(ionId, Utilities.GetValue(ions[j + 6]), streamDensity, (float)MasterData.PrincipalSpecies[j + 6, 1]);
                                partCaCO3 += -1f * IonHelper.GetMolaltoCaCO3Value(ionId, Utilities.GetValue(ions[j + 6]), streamDensity, (float)MasterData.PrincipalSpecies[j + 6, 1]);
                                row["meq/L"] = partMeq + -1f * IonHelper.GetMolaltoMEQValue(ionId, Utilities.GetValue(ions[j + 7]), streamDensity, (float)MasterData.PrincipalSpecies[j + 7, 1]);
                                row["ppm as CaCO3"] = partCaCO3 + -1f * IonHelper.GetMolaltoCaCO3Value(ionId, Utilities.GetValue(ions[j + 7]), streamDensity, (float)MasterData.PrincipalSpecies[j + 7, 1]);
                            }
                            else if (ionId == 17)
                            {
                                // Ion ID 17 converts only ions[j + 8]; at j = 15 that is index 23,
                                // B(OH)4-.
                                row["meq/L"] = -1f * IonHelper.GetMolaltoMEQValue(ionId, Utilities.GetValue(ions[j + 8]), streamDensity, (float)MasterData.PrincipalSpecies[j + 8, 1]);
                                row["ppm as CaCO3"] = -1f * IonHelper.GetMolaltoCaCO3Value(ionId, Utilities.GetValue(ions[j + 8]), streamDensity, (float)MasterData.PrincipalSpecies[j + 8, 1]);
                            }
                            else if (ionId == 18)
                            {
                                // Ion ID 18 adds ions[j + 9] and ions[j + 10]; at j = 16 these are
                                // indices 25 and 26, the two charged silicate forms.
                                partMeq = -1f * IonHelper.GetMolaltoMEQValue(ionId, Utilities.GetValue(ions[j + 9]), streamDensity, (float)MasterData.PrincipalSpecies[j + 9, 1]);
                                partCaCO3 = -1f * IonHelper.GetMolaltoCaCO3Value(ionId, Utilities.GetValue(ions[j + 9]), streamDensity, (float)MasterData.PrincipalSpecies[j + 9, 1]);
                                row["meq/L"] = partMeq + -1f * IonHelper.GetMolaltoMEQValue(ionId, Utilities.GetValue(ions[j + 10]), streamDensity, (float)MasterData.PrincipalSpecies[j + 10, 1]);
                                row["ppm as CaCO3"] = partCaCO3 + -1f * IonHelper.GetMolaltoCaCO3Value(ionId, Utilities.GetValue(ions[j + 10]), streamDensity, (float)MasterData.PrincipalSpecies[j + 10, 1]);
                            }
                            else if (ionId == 19)
                            {
                                // Ion ID 19 converts only ions[j + 12]; at j = 17 that is index
                                // 29, HS-.
                                row["meq/L"] = -1f * IonHelper.GetMolaltoMEQValue(ionId, Utilities.GetValue(ions[j + 12]), streamDensity, (float)MasterData.PrincipalSpecies[j + 12, 1]);
                                row["ppm as CaCO3"] = -1f * IonHelper.GetMolaltoCaCO3Value(ionId, Utilities.GetValue(ions[j + 12]), streamDensity, (float)MasterData.PrincipalSpecies[j + 12, 1]);
                            }
                            else
                            {
                                // Other anion rows convert the total with the row's own Charge
                                // column.
                                row["meq/L"] = -1f * IonHelper.GetMolaltoMEQValue(ionId, Convert.ToSingle(totalSpecies[j]), streamDensity, Convert.ToSingle(row["Charge"]));
                                row["ppm as CaCO3"] = -1f * IonHelper.GetMolaltoCaCO3Value(ionId, Convert.ToSingle(totalSpecies[j]), streamDensity, Convert.ToSingle(row["Charge"]));
                            }
                            row["molal"] = totalSpecies[j];
                            totalAnionsMg += Convert.ToDouble(row["mg/L"]);
                            totalAnionsMeq += Convert.ToDouble(row["meq/L"]);
                            totalAnionsCaCO3 += Convert.ToDouble(row["ppm as CaCO3"]);
                            totalAnionsMolal += Convert.ToDouble(row["molal"]);
                        }
                        else
                        {
                            // Remaining rows (j 18 and up) report a single principal species,
                            // ions[j + 13], in every column; at j = 18 that is index 31, HCO3-.
                            row["mg/L"] = IonHelper.GetMolaltoIONValue(ionId, ions[j + 13], density, mass);
                            row["meq/L"] = -1f * IonHelper.GetMolaltoMEQValue(ionId, Utilities.GetValue(ions[j + 13]), streamDensity, Convert.ToSingle(row["Charge"]));
                            row["ppm as CaCO3"] = -1f * IonHelper.GetMolaltoCaCO3Value(ionId, Utilities.GetValue(ions[j + 13]), streamDensity, Convert.ToSingle(row["Charge"]));
                            row["molal"] = ions[j + 13];
                            // Ion ID 21 still adds its molal value to the anion total but stays
                            // out of the mg/L, meq and CaCO3 sums. If its row has j = 19, its
                            // value is index 32, CO2, which carries no charge.
                            if (ionId != 21)
                            {
                                totalAnionsMg += Convert.ToDouble(row["mg/L"]);
                                totalAnionsMeq += Convert.ToDouble(row["meq/L"]);
                                totalAnionsCaCO3 += Convert.ToDouble(row["ppm as CaCO3"]);
                            }
                            totalAnionsMolal += Convert.ToDouble(row["molal"]);
                        }
                        j++;
                    }
                }
            }

            // The helper columns are removed only after the loop, which reads Charge and Mass from
            // each row.
            dtComp.Columns.Remove("Polarity");
            dtComp.Columns.Remove("Charge");
            dtComp.Columns.Remove("Mass");
            return dtComp;            
        }


        /// <summary>
        /// Returns actual concentration of ions depending on temperature
        /// </summary>
        /// <param name="ions">Stream Compostion array</param>
        /// <returns>Output Composition array</returns>
        public static double[] GetStreamCompForOutput(double[] ions)
        {
            // Array counterpart of the table method, with 23 slots. Slot i holds a mass
            // concentration for ion ID i + 1, slot 9 the sum of slots 0 to 8, and slot 22 the
            // anion sum. All slots stay 0 when there is no solute.
            double Cations = 0, Anions = 0;
            double[] totalSpecies = new double[19];
            double[] pulOutIons = new double[23];

            totalSpecies = StreamsHelper.GetTotalSpecies(ions);
            double gramSolutePerKgWater = Chemistry.CalculateGramSolutePerKgWater(ions);
            double weightPercentSolute1 = Chemistry.WeightPercentSolute(gramSolutePerKgWater);
            double density = Chemistry.DensityFromMolal(weightPercentSolute1, Globals.Temperature);
            density = (density / 1000) * (1.0 - 0.01f * weightPercentSolute1);
            if (gramSolutePerKgWater > 0)
            {
                if (pulOutIons.Length > 0)
                {
                    int j = 0;
                    // j skips the two sum slots. Slots 0 to 8 read totalSpecies[0..8], slots 10 to
                    // 17 read totalSpecies[9..16], and slots 18 to 21 read ions[30..33].
                    for (int i = 0; i < 23; i++)
                    {
                        if (i == 9)
                        {
                            pulOutIons[i] = Cations;
                        }
                        else if (i == 22)
                        {
                            pulOutIons[i] = Anions;
                        }
                        else
                        {
                            if (i < 9)
                            {
                                pulOutIons[i] = IonHelper.GetMolaltoIONValue(i + 1, totalSpecies[i], density, IonHelper.GetIonMolWt(i + 1));
                                Cations += pulOutIons[i];
                            }
                            else if (i > 8 && i < 18)
                            {
                                // Slot 10 thus holds the sulfate total, slot 12 fluoride and slot
                                // 15 phosphate, which the saturation getters below read by these
                                // positions.
                                pulOutIons[i] = IonHelper.GetMolaltoIONValue(i + 1, totalSpecies[j], density, IonHelper.GetIonMolWt(i + 1));
                                Anions += pulOutIons[i];
                            }
                            else
                            {
                                // Slot 20 (ion ID 21) reads ions[32], the CO2 position, and is the
                                // only slot left out of the anion sum.
                                pulOutIons[i] = IonHelper.GetMolaltoIONValue(i + 1, ions[j + 13], density, IonHelper.GetIonMolWt(i + 1));
                                if (i != 20)
                                    Anions += pulOutIons[i];
                            }
                            j++;
                        }
                    }
                }
            }

            return pulOutIons;
        }

                   

        /// <summary>
        /// Calculate saturation of given stream
        /// </summary>
        /// <param name="stream">stream no</param>
        /// <returns> arraylist of all saturation results</returns>
        public static ArrayList CalculateStreamSaturation(int streamID)
        {
            float pulBaSO4Sat, pulCaF2Sat, pulSiO2Sat, pulSrSO4Sat, pulCaSO4Sat, pulCaPO4Sat, pulLSI, pulSnDI, pulStruviteSat, pulCCPP, pulOsmoticPressure, pulConductivity, pulTDS;
            ArrayList result = new ArrayList();
            // TDS gates everything: a stream with zero TDS, including one whose table could not be
            // built, gets zeros for all eleven numeric results.
            pulTDS = GetStreamTDS(streamID);
            float pulTemperature = GetStreamTemperature(streamID);
            // Activity data are set once for this stream's ionic strength and temperature before
            // the getters run; none of the getters in this class runs this call again.
            Utilities.CalculateActCoefAndKii((double)CalculateStreamIS(streamID), pulTemperature, true);
            
            // Each getter rebuilds its own copy of the composition and ionic strength, so the
            // calls are independent and may run in any order.
            if (pulTDS > 0)
            {
                pulBaSO4Sat = GetStreamBaSO4Sat(streamID);
                pulCaF2Sat = GetStreamCaF2Sat(streamID);
                pulSiO2Sat = GetStreamSiO2Sat(streamID);
                pulSrSO4Sat = GetStreamSrSO4Sat(streamID);
                pulCaSO4Sat = GetStreamCaSO4Sat(streamID);
                pulCaPO4Sat = GetStreamCaPO4Sat(streamID);
                pulLSI = GetStreamLSI(streamID);
                pulSnDI = GetStreamStiffDavisIndex(streamID);
                pulStruviteSat = GetStreamStruviteSat(streamID);
                pulCCPP = 0;
                pulOsmoticPressure = GetStreamOsmoticPressure(streamID);
                pulConductivity = GetStreamConductivity(streamID);
            }
            else
            {
                pulBaSO4Sat = pulCaF2Sat = pulSiO2Sat = pulSrSO4Sat = pulCaSO4Sat = pulCaPO4Sat = pulLSI = pulSnDI = pulStruviteSat = pulCCPP = pulOsmoticPressure = pulConductivity = 0;
            }

            // The list carries no labels, so position is the only key: BaSO4, CaF2, SiO2, SrSO4,
            // CaSO4, CaPO4, LSI, Stiff-Davis, struvite, CCPP, osmotic pressure, then conductivity.
            result.Add(pulBaSO4Sat); 
            result.Add(pulCaF2Sat); 
            result.Add(pulSiO2Sat); 
            result.Add(pulSrSO4Sat); 
            result.Add(pulCaSO4Sat); 
            result.Add(pulCaPO4Sat); 
            result.Add(pulLSI); 
            result.Add(pulSnDI); 
            result.Add(pulStruviteSat); 
            result.Add(pulCCPP);
            result.Add(pulOsmoticPressure);
            // Conductivity is the only entry added as text: one decimal below 10 (7.46 becomes
            // "7.5"), none from 10 up (152.6 becomes "153").
            if (pulConductivity < 10)
                result.Add(pulConductivity.ToString("0.0"));
            else
                result.Add(pulConductivity.ToString("0"));
            return result;
        }

        /// <summary>
        /// Calculate BaSO4 saturation for a stream
        /// </summary>
        /// <param name="stream">StreamID</param>
        /// <returns></returns>
        public static float GetStreamBaSO4Sat(int streamID)
        {
            float ulSat =0;
            float pulIS,pulBa, AtMolBa, pulSO4, AtMolSO4;
            // Reads slot 5 and slot 10 of the 23-slot output array and pairs each slot i with
            // GetIonMolWt(i + 1). Slot 10 is the sulfate total.
            double[] ulIons = GetStreamCompForOutput(GetStreamComposition(streamID));
            pulIS = CalculateStreamIS(streamID);
            pulBa = (float)ulIons[5];
            AtMolBa = IonHelper.GetIonMolWt(6);
            pulSO4 = (float)ulIons[10];
            AtMolSO4 = IonHelper.GetIonMolWt(11);            
            ulSat = Chemistry.CalculateBaSO4Saturation(pulIS, pulBa, pulSO4, AtMolBa, AtMolSO4);
            // NaN is detected by comparing string forms and replaced with 0; infinities are
            // returned unchanged. The other getters repeat this check.
            ulSat = ulSat.ToString() == float.NaN.ToString() ? 0 : ulSat;
            return ulSat;
        }

        /// <summary>
        /// Calculates CaSO4 Saturation for a stream
        /// </summary>
        /// <param name="stream">StreamNo</param>
        /// <returns>Saturation value</returns>
        public static  float GetStreamCaSO4Sat(int streamID)
        {
            float ulSat=0;
            float pulIS, pulCa, AtMolCa, pulSO4, AtMolSO4;            
            // Slot 0 and slot 10 with ion IDs 1 and 11; the ionic strength comes from the raw
            // stream ions.
            double[] ulIons = GetStreamCompForOutput(GetStreamComposition(streamID));
            pulIS = CalculateStreamIS(streamID);
            pulCa = (float)ulIons[0];
            AtMolCa = IonHelper.GetIonMolWt(1);
            pulSO4 = (float)ulIons[10];
            AtMolSO4 = IonHelper.GetIonMolWt(11);
            ulSat = (float)Chemistry.CalculateCaSO4Saturation(pulIS, pulCa, pulSO4, AtMolCa, AtMolSO4);
            ulSat = ulSat.ToString() == float.NaN.ToString() ? 0 : ulSat;
            return ulSat;
        }

        /// <summary>
        /// Calculates CaPO4 for a stream
        /// </summary>
        /// <param name="stream">StreamNo</param>
        /// <returns>CaPO4 value</returns>
        public static float GetStreamCaPO4Sat( int streamID)
        {
            float ulSat =0;
            float pulIS, pulCa, AtMolCa, pulPO4, AtMolPO4, pulT, pulpH;
            // Besides calcium (slot 0) and phosphate (slot 15), the stream's own temperature and
            // pH and the whole 23-slot array are passed. Utilities.GetValue converts the result to
            // float.
            double[] ulIons = GetStreamCompForOutput(GetStreamComposition(streamID));
            pulT =  WinflowsData.streams[streamID].Temperature;
            pulpH = WinflowsData.streams[streamID].PH;
            pulIS = CalculateStreamIS(streamID);
            pulCa = (float)ulIons[0];
            AtMolCa = IonHelper.GetIonMolWt(1);
            pulPO4 = (float)ulIons[15];
            AtMolPO4 = IonHelper.GetIonMolWt(16);
            ulSat = Utilities.GetValue(Chemistry.CalculateCaPO4Saturation(pulIS, pulCa, pulPO4, AtMolCa, AtMolPO4, pulpH, pulT, ulIons));
            ulSat = ulSat.ToString() == float.NaN.ToString() ? 0 : ulSat;
            return ulSat;
        }

        /// <summary>
        /// Calculates SrSO4 saturation
        /// </summary>
        /// <param name="stream">StreamNo</param>
        /// <returns>SrSO4 Sat</returns>
        public static  float GetStreamSrSO4Sat( int streamID)
        {
            float ulSat =0;
            float pulIS, pulSr, AtMolSr, pulSO4, AtMolSO4;
            // Slot 6 and slot 10 with ion IDs 7 and 11.
            double[] ulIons = GetStreamCompForOutput(GetStreamComposition(streamID));
            pulIS = CalculateStreamIS(streamID);
            pulSr = (float)ulIons[6];
            AtMolSr = IonHelper.GetIonMolWt(7);
            pulSO4 = (float)ulIons[10];
            AtMolSO4 = IonHelper.GetIonMolWt(11);
            ulSat = (float)Chemistry.CalculateSrSO4Saturation(pulIS, pulSr, pulSO4, AtMolSr, AtMolSO4);
            ulSat = ulSat.ToString() == float.NaN.ToString() ? 0 : ulSat;
            return ulSat;
        }

        /// <summary>
        /// Calculates CaF2 saturation
        /// </summary>
        /// <param name="stream"></param>
        /// <returns>CaF2 sat value</returns>
        public static float GetStreamCaF2Sat( int streamID)
        {
            float ulSat =0;
            float pulIS, pulCa, AtMolCa, pulF, AtMolF;
            // Slot 0 and slot 12 (the fluoride total) with ion IDs 1 and 13.
            double[] ulIons = GetStreamCompForOutput(GetStreamComposition(streamID));
            pulIS = CalculateStreamIS(streamID);
            pulCa = (float)ulIons[0];
            AtMolCa = IonHelper.GetIonMolWt(1);
            pulF = (float)ulIons[12];
            AtMolF = IonHelper.GetIonMolWt(13);
            ulSat = (float)Chemistry.CalculateCaF2Saturation(pulIS, pulCa, pulF, AtMolCa, AtMolF);
            ulSat = ulSat.ToString() == float.NaN.ToString() ? 0 : ulSat;
            return ulSat;
        }

        /// <summary>
        /// Calculate SiO2 saturation
        /// </summary>
        /// <param name="stream">StreamNo</param>
        /// <returns>SiO2 sat</returns>
        public static float GetStreamSiO2Sat( int streamID)
        {
            float ulSat = 0;
            float pulAnion, pulT, pulpH;
            double[] ulIons = GetStreamCompForOutput(GetStreamComposition(streamID));
            pulT = WinflowsData.streams[streamID].Temperature;
            pulpH = WinflowsData.streams[streamID].PH;
            double HSiO3 = 0;
            double[] ions = GetStreamComposition(streamID);
            // The anion argument is the converted index-27 value from CalculateSilicaSaturation,
            // taken from the raw stream ions. Slots 0 and 1 (ion IDs 1 and 2) come from the output
            // array.
            HSiO3 = CalculateSilicaSaturation(ions);
            pulAnion = Convert.ToSingle(HSiO3);
            ulSat = (float)Chemistry.CalculateSiO2Saturation(pulAnion, ulIons[0], ulIons[1], IonHelper.GetIonMolWt(1), IonHelper.GetIonMolWt(2), pulpH, pulT);
            ulSat = ulSat.ToString() == float.NaN.ToString() ? 0 : ulSat;
            return ulSat;
        }

        /// <summary>
        /// Calculates LSI for a stream
        /// </summary>
        /// <param name="stream">StreamNo</param>
        /// <returns>LSI value</returns>
        public static float GetStreamLSI( int streamID)
        {
            float ulLSI = 0;
            float pulT, pulpH;
            double pulCalcium, pulBicarbonate, tmCO3;
            double[] ions = new double[34];
            // Uses raw principal species rather than the output array: index 1 as calcium, index
            // 31 as bicarbonate and carbon summed over 31 to 33, with the stream's own pH and
            // temperature. The copy requires at least 34 entries in the stream's ions.
            Array.Copy(WinflowsData.streams[streamID].Ions, ions, 34);
            pulT = WinflowsData.streams[streamID].Temperature;
            pulpH = WinflowsData.streams[streamID].PH;
            tmCO3 = GetTotalCarbon(ions);
            pulCalcium = ions[1];
            pulBicarbonate = ions[31];
            ulLSI = Chemistry.CalculateLSI(pulCalcium, pulBicarbonate, tmCO3, pulpH, pulT);
            ulLSI = ulLSI.ToString() == float.NaN.ToString() ? 0 : ulLSI;
            return ulLSI;
        }

        /// <summary>
        /// Calculates SnDI value for a stream
        /// </summary>
        /// <param name="stream">stream No</param>
        /// <returns>SnDI value</returns>
        public static float GetStreamStiffDavisIndex(int streamID)
        {
            float ulSnDI = 0;
            double wtpc, pulIS, pulCalcium, pulBicarbonate, pulCalciumCacO3, pulBicarbonateCacO3, density;
            float pulT, pulpH;
            double[] ions = new double[34];
            Array.Copy(WinflowsData.streams[streamID].Ions, ions, 34);
            pulT = WinflowsData.streams[streamID].Temperature;
            pulpH = WinflowsData.streams[streamID].PH;

            // Unlike the other getters, this one takes density at the stream's own temperature and
            // ionic strength from Chemistry.IonicStrengthMolal.
            wtpc = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(ions));
            density = Chemistry.DensityFromMolal(wtpc, pulT);
            density = (density / 1000) * (1.0 - 0.01f * wtpc);
            pulIS = Chemistry.IonicStrengthMolal(ions);
            pulCalcium = ions[1];
            pulBicarbonate = ions[31];
            // Column 2 of PrincipalSpecies supplies the per-species factors for indices 1 and 31
            // that the Stiff-Davis calculation receives.
            pulCalciumCacO3 = MasterData.PrincipalSpecies[1, 2];
            pulBicarbonateCacO3 = MasterData.PrincipalSpecies[31, 2];
            ulSnDI = (float)Chemistry.CalculateSnDI(pulIS, pulCalcium, pulBicarbonate, pulCalciumCacO3, pulBicarbonateCacO3, pulpH, pulT, Utilities.GetValue(density));
            ulSnDI = ulSnDI.ToString() == float.NaN.ToString() ? 0 : ulSnDI;
            return ulSnDI;
        }

        /// <summary>
        /// Calculates Struvite Sat for a stream
        /// </summary>
        /// <param name="stream">stream No</param>
        /// <returns>Struvite Sa value</returns>
        public static float GetStreamStruviteSat( int streamID)
        {
            float ulStruviteSat =0;
            float pulT, pulpH, pulIS, pulMg, AtMolMg, pulNH4, AtMolNH4, pulPO4, AtMolPO4;
            double[] ions = new double[34];
            // Slots 1, 4 and 15 (ion IDs 2, 5 and 16) from the output array, plus a raw 34-entry
            // ion copy and the stream's pH and temperature.
            double[] ulIons = GetStreamCompForOutput(GetStreamComposition(streamID));
            Array.Copy(WinflowsData.streams[streamID].Ions, ions, 34);
            pulT = WinflowsData.streams[streamID].Temperature;            
            pulpH = WinflowsData.streams[streamID].PH;
            pulIS = CalculateStreamIS(streamID);
            pulMg = (float)ulIons[1];
            AtMolMg = IonHelper.GetIonMolWt(2);
            pulNH4 = (float)ulIons[4];
            AtMolNH4 = IonHelper.GetIonMolWt(5);
            pulPO4 = (float)ulIons[15];
            AtMolPO4 = IonHelper.GetIonMolWt(16);
            ulStruviteSat = (float)Chemistry.CalculateStruviteSaturation_New(pulIS, pulMg, pulNH4, pulPO4, AtMolMg, AtMolNH4, AtMolPO4, pulpH, pulT, ions);
            ulStruviteSat = ulStruviteSat.ToString() == float.NaN.ToString() ? 0 : ulStruviteSat;
            return ulStruviteSat;
        }

        /// <summary>
        /// Calculates CCPP Sat for a stream
        /// </summary>
        /// <param name="stream">StreamNo</param>
        /// <returns>CCPP Sat</returns>
        public static float GetStreamCCPPSat( int streamID)
        {
            float pulCCPPSat = 0,stmIS,tmpIn,pHIn,fIn,Recovery;
            double[] Ions = GetStreamCompForOutput(GetStreamComposition(streamID));
            tmpIn = WinflowsData.streams[streamID].Temperature;
            pHIn = WinflowsData.streams[streamID].PH;
            Recovery = 0;
            if (FlowsheetData.isSingleStage)
                Recovery = Convert.ToUInt16(WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);
            else if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
            {
                if ( (streamID < 16) || (streamID == 47))
                    Recovery = Convert.ToUInt16(WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);
                else
                    Recovery = Convert.ToUInt16(WinflowsData.FlowSpecification.Rows[0]["Recovery2"]);
            }
            else if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
                if ((streamID < 16) || (streamID == 47))
                    Recovery = Convert.ToUInt16(WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);
                else if (streamID < 25 && streamID > 15)
                    Recovery = Convert.ToUInt16(WinflowsData.FlowSpecification.Rows[0]["Recovery2"]);
                else if (streamID == 48)
                    Recovery = Convert.ToUInt16(WinflowsData.FlowSpecification.Rows[0]["Recovery2"]);
                else
                    Recovery = Convert.ToUInt16(WinflowsData.FlowSpecification.Rows[0]["Recovery3"]);
            }
            fIn = WinflowsData.streams[streamID].Flow;
            stmIS = CalculateStreamIS(streamID);
            pulCCPPSat = (float)0;
            pulCCPPSat = pulCCPPSat.ToString() == float.NaN.ToString() ? 0 : pulCCPPSat;
            return pulCCPPSat;
        }

        /// <summary>
        /// Calculate stream Osmotic Pressure
        /// </summary>
        /// <param name="stream">StreamNo</param>
        /// <returns>OP in the selected pressure unit</returns>
        public static float GetStreamOsmoticPressure(int streamID)
        {
            float pulOsmoticPressure = 0;

            double[] ions = new double[StreamsHelper.STRM_CONCENTRATE];
            Array.Copy(WinflowsData.streams[streamID].Ions, ions, StreamsHelper.STRM_CONCENTRATE);
            // Passes a fresh zero-filled pair array of MasterData.maxIonPair entries with the flag
            // false.
            pulOsmoticPressure = (float)Chemistry.OsmoticPressureFromPairs(ions, new double[MasterData.maxIonPair], GetStreamTemperature(streamID), GetStreampH(streamID), false);
            // Converts the result into the pressure unit currently selected in UnitHelper.PresUnit
            // before the NaN check, so the value changes with that setting.
            pulOsmoticPressure = (Utilities.GetValue(UnitHelper.ToExtPres(pulOsmoticPressure, UnitHelper.PresUnit)));
            pulOsmoticPressure = pulOsmoticPressure.ToString() == float.NaN.ToString() ? 0 : pulOsmoticPressure;
            return pulOsmoticPressure;
        }

        /// <summary>
        /// Calculate Conductivity for a stream
        /// </summary>
        /// <param name="stream">StreamNo</param>
        /// <returns>conductivity value</returns>
        public static float GetStreamConductivity( int streamID)
        {
            float pulConductivity = 0;
            double[] pulPairs = new double[MasterData.maxIonPair];
            double[] ions = new double[StreamsHelper.STRM_CONCENTRATE];

            Array.Copy(WinflowsData.streams[streamID].Ions, ions, StreamsHelper.STRM_CONCENTRATE);
            // FromMolalToPairs runs on the ion copy before MakePairs fills pulPairs by reference.
            // The conductivity call then gets both, with the flag true.
            Chemistry.FromMolalToPairs(ions);
            Chemistry.MakePairs(ref pulPairs);
            pulConductivity = (float)Chemistry.CalculateConductivityFromPairs(ions, pulPairs, GetStreamTemperature(streamID),GetStreampH(streamID), true);
            pulConductivity = pulConductivity.ToString() == float.NaN.ToString() ? 0 : pulConductivity;
            return pulConductivity;
        }

        /// <summary>
        /// Get Stream Flow Rate
        /// </summary>
        /// <param name="stream">streamNo </param>
        /// <returns>flow rate</returns>
        public static float GetStreamFlow( int streamID)
        {
            float flow = 0;

            // Out-of-range IDs return 0 instead of throwing; the other simple getters and setters
            // below index the array directly.
            if (streamID < 0 || streamID >= StreamsHelper.MAX_INTERNAL_STREAMS) return flow;
            flow = WinflowsData.streams[streamID].Flow;
            return flow;
        }

        /// <summary>
        /// Gets stream pH
        /// </summary>
        /// <param name="stream">StreamNo</param>
        /// <returns>PH value </returns>
        public static float GetStreampH( int streamID)
        {
            float pp = 0;
            pp = WinflowsData.streams[streamID].PH;
            return pp;
        }

        /// <summary>
        /// Get stream pressure value
        /// </summary>
        /// <param name="stream">StreamNo</param>
        /// <returns>Pressure value</returns>
        public static float GetStreamPressure(int streamID)
        {
            float pressure = 0;            
            pressure = WinflowsData.streams[streamID].Pressure;
            return pressure;
        }

        /// <summary>
        /// Get Stream SDI value
        /// </summary>
        /// <param name="stream">streamNO</param>
        /// <returns>SDI value</returns>
        public static float GetStreamSDI( int streamID)
        {
            float SDI = 0;
            SDI = WinflowsData.streams[streamID].SDI;
            return SDI;
        }

        /// <summary>
        /// Calculates TDS for a given Stream
        /// </summary>
        /// <param name="stream">StreamNo</param>
        /// <returns>TDS value</returns>
        public static float GetStreamTDS(int streamID)
        {
            float tds = 0;
            // Any exception while building or reading the table, including the null returned for
            // an out-of-range ID, is reported as TDS 0. CalculateStreamSaturation then treats the
            // stream as empty.
            try
            {
                DataTable compOutput = GetStreamCompositionForOutput(streamID);
                if (compOutput.Rows.Count > 0)
                {
                    tds = Utilities.GetValue(Utilities.CalculateTDS(compOutput, 2));
                }
                return tds;
            }
            catch
            {
                return tds;
            }
        }

        /// <summary>
        ///  Get Stream Temperature
        /// </summary>
        /// <param name="stream">StreamNo</param>
        /// <returns>Stream temperature</returns>
        public static float GetStreamTemperature( int streamID)
        {
            float temp = 0;
            temp = WinflowsData.streams[streamID].Temperature;
            return temp;
        }

        /// <summary>
        /// Get Streamalkalinity
        /// </summary>
        /// <param name="stream">streamNo</param>
        /// <returns>stream alkalinity</returns>
        public static float GetStreamAlkalinity(int streamID)
        {
            float alk = 0;
            double alkCaCO3=0;
            // Narrows the double result to float through Utilities.GetValue; the CaCO3 out value
            // is dropped.
            alk = Utilities.GetValue(GetStreamAlkalinity(streamID, out alkCaCO3));
            return alk;
        }

       /// <summary>
       ///  Returns stream Composition
       /// </summary>
       /// <param name="stream">StreamNo</param>
       /// <returns>stream ions array</returns>
        public static double[] GetStreamComposition(int streamID)
        {
            // Returns null for IDs below 0 or above 63, otherwise a fresh 34-entry copy that
            // callers may change without touching the stream.
            if (streamID < 0 || streamID > StreamsHelper.MAX_INTERNAL_STREAMS) return null;
            double[] pulIons = new double[StreamsHelper.STRM_CONCENTRATE];
            Array.Copy(WinflowsData.streams[streamID].Ions, pulIons, StreamsHelper.STRM_CONCENTRATE);
            return pulIons;
        }

        /// <summary>
        /// Set Stream Flow
        /// </summary>
        /// <param name="stream">streamNo</param>
        /// <param name="value">flow Value</param>
        public static void SetStreamFlow(int streamID, float value)
        {
            // Only flow changes. Values such as TDS or saturation are recomputed from stored data
            // on each call, so nothing else here needs updating.
            WinflowsData.streams[streamID].Flow = value;
        }       

        /// <summary>
        /// Set Stream Pressure
        /// </summary>
        /// <param name="stream">streamNo</param>
        /// <param name="value">pressureValue</param>
        public static void SetStreamPressure(int streamID, float value)
        {
            WinflowsData.streams[streamID].Pressure = value;
        }

        /// <summary>
        /// Sets ions for the given stream from Datatable
        /// </summary>
        /// <param name="streamID"></param>
        /// <param name="dtComposition"></param>
        public static void SetStreamComposition(int streamID, double[] dtComposition)
        {
            // Writes element by element into the stream's existing Ions array. The source must
            // hold at least 34 entries; extra entries are ignored.
            for (int i = 0; i < StreamsHelper.STRM_CONCENTRATE; i++)
            {
                WinflowsData.streams[streamID].Ions[i] = dtComposition[i];
            }
        }
    }
}
