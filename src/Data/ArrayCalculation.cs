using System;

namespace AppUI.Data
{
	/// <summary>
	/// Summary description for ArrayCalculation.
	/// </summary>
	internal static class ArrayCalculation
	{
		// should not be greater than 1.0
		private const double MAX_RECOVERY = 0.96;
		// some index constants for the code below to be more readable
		public const short BANK_1 = 0;
		public const short MOD_1 = 0;
		/// <summary>
		/// Read from MasterData.maxIonPair when the type is initialised; it sets the length of
		/// every ion-pair array in ElementCalculation. Convert.ToInt16 throws OverflowException if
		/// the value does not fit in a short.
		/// </summary>
		public readonly static short MAX_PAIRS = Convert.ToInt16(MasterData.maxIonPair);
		public const short MAX_ANION_PAIRS = 9;
		public const short MAX_CATION_PAIRS = 9;
		public const short MAX_MEMBRANETYPES = 3;
		public const short MAX_BANKS = 6;
		/// <summary>
		/// Length of every ion array copied with Array.Copy in this class; the 34-element fields
		/// below and every ion array in the data records must hold at least this many entries.
		/// </summary>
		public const short MAX_IONS = 34;
		
		
		public static bool bIonPairCalc = true;
		/// <summary>
		/// Pressure of the previous trial in CalcArray's secant step. CalcArray assigns it before
		/// it first reads it in each search, so the value left over from an earlier call is never
		/// used.
		/// </summary>
		private static float OldFeedPressure = 0f;
		private static float TotalPermeateBackPress = 0f;
		/// <summary>
		/// Set by AssignArrayData from the feed stream and read by ElementCalculation for the
		/// compaction correction of the A value, so AssignArrayData must run before any element is
		/// calculated.
		/// </summary>
		private static float feedSDI = 0f;		
		/// <summary>
		/// Working arrays for RecycleConvergence: XNew holds the guessed recycle permeate and YNew
		/// the calculated one. XOld, YOld and XGuess keep copies of them after a failed check.
		/// </summary>
		private static double[] YNew = new double[34];
		private static double[] YOld = new double[34];
		private static double[] XGuess = new double[34];
		private static double[] XNew = new double[34];
		private static double[] XOld = new double[34];
		/// <summary>
		/// Totals of the 19 species for the guess and the calculated permeate. RecycleConvergence
		/// replaces them with the arrays returned by StreamsHelper.GetTotalSpecies on each call.
		/// </summary>
		private static double[] XNewTOT = new double[19];
		private static double[] YNewTOT = new double[19];		
		/// <summary>
		/// Both values are reassigned at the start of every RecycleConvergence call, floatTolerance
		/// from Globals.RecycleTolerance, so these initial values are never the ones compared.
		/// </summary>
		private static float floatTolerance = 0.001f;
		private static float floatIgnore = 1E-16f;
		/// <summary>
		/// Recycle iteration count. CalcArray resets it to 1, and each failed RecycleConvergence
		/// check adds one. Once it exceeds nMaxIters (20), RecycleConvergence sets error 2 and
		/// returns true, which ends the recycle loop.
		/// </summary>
		private static int nWegIters = 1;
		private static int nMaxIters = 20;

		public static ROData reportROData;
		/// <summary>
		/// Working copy of the pass being calculated. LoadArray fills it, every calculation method
		/// reads and writes it through RODataHelper, and SAVEARRAY writes it back to
		/// RODataHelper.roData.
		/// </summary>
		static ROData tempROData;

		/// <summary>
		/// Element catalogue indexed by the result of MasterData.FindElement; it must be populated
		/// before CalcArray runs.
		/// </summary>
		public static ElementMaster[] elementInfo;
		/// <summary>
		/// Properties of the element type in the bank currently being calculated. CalcBank fills it
		/// before its element loop, and ElementCalculation and PressureDrop read it.
		/// </summary>
		static ElementMaster tempElementInfo;


		// this function loads feed information into a local data structure for array
		public static void LoadArray(int Pass)
		{
			// this should never change because no stage can have more elements than 6 physically
			tempROData = new ROData(MAX_BANKS);


			// Copies the pass-level values. splitFlow comes along because AssignArrayData adds it
			// to the permeate flow when it forms the starting flux.
			tempROData.concStreamID = RODataHelper.roData[Pass].concStreamID;
			tempROData.feedPress = RODataHelper.roData[Pass].feedPress;
			tempROData.feedStreamID = RODataHelper.roData[Pass].feedStreamID;
			tempROData.fluxDecline = RODataHelper.roData[Pass].fluxDecline;
            tempROData.splitSpec = RODataHelper.roData[Pass].splitSpec;
            tempROData.splitFlow = RODataHelper.roData[Pass].splitFlow;
            tempROData.splitProduct = RODataHelper.roData[Pass].splitProduct;
			tempROData.ROMachModel = RODataHelper.roData[Pass].ROMachModel;
			tempROData.Temperature = RODataHelper.roData[Pass].Temperature;
			tempROData.numBanks = RODataHelper.roData[Pass].numBanks;
			tempROData.permFlow = RODataHelper.roData[Pass].permFlow;
			tempROData.permStreamID = RODataHelper.roData[Pass].permStreamID;
			tempROData.recovery = RODataHelper.roData[Pass].recovery;

			// load all the stage/bank variables
			for (int i = 0; i < RODataHelper.roData[Pass].stage.Length; i++) 
			{
				// The loop runs over every stage slot of the stored record, not only the numBanks
				// in use. tempROData was built with MAX_BANKS (6) slots, so the stored stage array
				// must not be longer than that.
				tempROData.stage[i].age = RODataHelper.roData[Pass].stage[i].age;
				tempROData.stage[i].aValue = RODataHelper.roData[Pass].stage[i].aValue;
				tempROData.stage[i].backPress = RODataHelper.roData[Pass].stage[i].backPress;
				tempROData.stage[i].boost = RODataHelper.roData[Pass].stage[i].boost;
				// part of turbocharger increment scenario graph

                if (FlowsheetData.isTurbo) 
				{
					// On the first pass only, and only when the turbo sits on stage 2 or later,
					// Globals.TurboBoostPressure is added to the boost of the zero-based stage
					// TurboOnStage - 1. For example, TurboOnStage = 3 raises stage[2]. SAVEARRAY
					// does not copy boost back, so the stored value stays unboosted and the
					// addition does not pile up over repeated runs.
					if (Globals.TurboOnStage > 1)
					{
						if (Pass == 0)
						{
						if(i == Globals.TurboOnStage - 1) 
						{ 
						tempROData.stage[i].boost = RODataHelper.roData[Pass].stage[i].boost + Convert.ToSingle(Globals.TurboBoostPressure);
							}
						}
					}
				}
				tempROData.stage[i].concFlow = RODataHelper.roData[Pass].stage[i].concFlow;
				// Copies exactly MAX_IONS entries, so both the source and the target arrays must
				// have at least 34 elements; the same holds for every Array.Copy in this method.
				Array.Copy(RODataHelper.roData[Pass].stage[i].concIons, tempROData.stage[i].concIons, MAX_IONS);
				tempROData.stage[i].concPress = RODataHelper.roData[Pass].stage[i].concPress;
				tempROData.stage[i].interStageDP = RODataHelper.roData[Pass].stage[i].interStageDP;
				tempROData.stage[i].dp = RODataHelper.roData[Pass].stage[i].dp;
				tempROData.stage[i].aValue = RODataHelper.roData[Pass].stage[i].aValue;
				tempROData.stage[i].bValue = RODataHelper.roData[Pass].stage[i].bValue;
				tempROData.stage[i].elementID = RODataHelper.roData[Pass].stage[i].elementID;
				tempROData.stage[i].feedFlow = RODataHelper.roData[Pass].stage[i].feedFlow;
				Array.Copy(RODataHelper.roData[Pass].stage[i].feedIons, tempROData.stage[i].feedIons, MAX_IONS);
				tempROData.stage[i].feedPress = RODataHelper.roData[Pass].stage[i].feedPress;

				// load all the elements within the module (number of vessel) and stages (number of banks)
				for (int j = 0; j < RODataHelper.roData[Pass].stage[i].module.Length; j++) 
				{
					tempROData.stage[i].module[j].beta = RODataHelper.roData[Pass].stage[i].module[j].beta;
					Array.Copy(RODataHelper.roData[Pass].stage[i].module[j].concIons, tempROData.stage[i].module[j].concIons, MAX_IONS);
					tempROData.stage[i].module[j].concPH = RODataHelper.roData[Pass].stage[i].module[j].concPH;
					tempROData.stage[i].module[j].dp = RODataHelper.roData[Pass].stage[i].module[j].dp;
					tempROData.stage[i].module[j].feedFlow = RODataHelper.roData[Pass].stage[i].module[j].feedFlow;
					Array.Copy(RODataHelper.roData[Pass].stage[i].module[j].feedIons, tempROData.stage[i].module[j].feedIons, MAX_IONS);
					tempROData.stage[i].module[j].feedPH = RODataHelper.roData[Pass].stage[i].module[j].feedPH;
					tempROData.stage[i].module[j].feedPress = RODataHelper.roData[Pass].stage[i].module[j].feedPress;
					tempROData.stage[i].module[j].flux = RODataHelper.roData[Pass].stage[i].module[j].flux;
					tempROData.stage[i].module[j].netPress = RODataHelper.roData[Pass].stage[i].module[j].netPress;
					tempROData.stage[i].module[j].permFlow = RODataHelper.roData[Pass].stage[i].module[j].permFlow;
					Array.Copy(RODataHelper.roData[Pass].stage[i].module[j].permIons, tempROData.stage[i].module[j].permIons, MAX_IONS);
					tempROData.stage[i].module[j].permPH = RODataHelper.roData[Pass].stage[i].module[j].permPH;
					tempROData.stage[i].module[j].permTDS = RODataHelper.roData[Pass].stage[i].module[j].permTDS;                    
				}

				
				tempROData.stage[i].numElements = RODataHelper.roData[Pass].stage[i].numElements;
				tempROData.stage[i].numVessels = RODataHelper.roData[Pass].stage[i].numVessels;
				tempROData.stage[i].permFlow = RODataHelper.roData[Pass].stage[i].permFlow;
				Array.Copy(RODataHelper.roData[Pass].stage[i].permIons, tempROData.stage[i].permIons, MAX_IONS);
			}
			
			// Sets the global temperature from the feed stream; every later density, osmotic and
			// A/B-value correction in this class reads Globals.Temperature.
			Globals.Temperature = StreamsHelper.GetStreamTemperature(RODataHelper.GetROFeedStream(tempROData));

			RODataHelper.GetRONumBanks(tempROData);
		}


		// this function assigns calculation results to a local data structure
		public static void AssignArrayData(int pass)
		{
			// Seeds bank 1 element 1 with the feed stream's ions, flow, pH, alkalinity and a
			// starting flux for the whole array. It also refreshes Globals.Temperature and
			// feedSDI, which the element calculation depends on.
			int feedStreamID;									// defines the streamIndex for the RO feed stream
			double[] feedIons = new double[MAX_IONS];	// local variable for processing Feed Ion concentrations
			double[] tempFeedIons = new double[MAX_IONS];

			float flux;	// final flux of whole array
			float feedArea = 0f;	// total membrane area of the array

			feedStreamID = RODataHelper.GetROFeedStream(tempROData);
            Globals.Temperature = StreamsHelper.GetStreamTemperature(feedStreamID);
			// feedIons is a separate array filled value by value from the returned composition,
			// and it is the one handed to the stage and module setters. The returned tempFeedIons
			// is still used below for the mass conversion.
			tempFeedIons = StreamsHelper.GetStreamComposition(feedStreamID);	
			for (int i = 0; i < MAX_IONS; i++) 
			{
				feedIons[i] = tempFeedIons[i];
			}
			
			RODataHelper.SetROStageFeedIons(ref tempROData, RODataHelper.BANK_1, feedIons);
			RODataHelper.SetROModuleFeedIons(ref tempROData, RODataHelper.BANK_1, RODataHelper.ELEMENT_1, feedIons);
            
			float streamFlow = StreamsHelper.GetStreamFlow(feedStreamID);

            // Converts the feed stream flow into the basis used inside the array: flow × density ×
            // (1 − wt%/100). For example, 0.01 with density 1.02 and 3.5 wt% gives 0.01 × 1.02 ×
            // 0.965 = 0.009843. CalcCurrentFlow, UpdateStreamData and the recycle stream undo this
            // by dividing by the density and by (1 − 0.01 × wt%).
            float feedCalcConcSI = Convert.ToSingle(Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(tempFeedIons)));
            double feedmass = Chemistry.DensityFromMolal(feedCalcConcSI, Globals.Temperature);
            streamFlow = streamFlow * Convert.ToSingle(feedmass) * (1 - 0.01f * feedCalcConcSI);
            
			RODataHelper.SetROStageFeedFlow(ref tempROData, RODataHelper.BANK_1, streamFlow);
			// The flow per vessel of the first element is the bank flow divided by bank 1's vessel
			// count, so bank 1 needs at least one vessel.
			RODataHelper.SetROModuleFeedFlow(ref tempROData, RODataHelper.BANK_1, RODataHelper.ELEMENT_1, streamFlow / RODataHelper.GetROStageVessels(tempROData, RODataHelper.BANK_1));
			// Stores the target permeate as converted feed flow × recovery / 100; for example,
			// 0.009843 at 75 % gives 0.00738.
			RODataHelper.SetROPermFlow(ref tempROData, streamFlow * RODataHelper.GetRORecovery(tempROData) / 100);
			// All three pH values of the first element start at the feed pH, so the first
			// ElementCalculation starts its permeate at the feed pH.
			RODataHelper.SetROModuleFeedPH(ref tempROData, RODataHelper.BANK_1, RODataHelper.ELEMENT_1, StreamsHelper.GetStreampH(feedStreamID));
			RODataHelper.SetROModulePermPH(ref tempROData, RODataHelper.BANK_1, RODataHelper.ELEMENT_1, StreamsHelper.GetStreampH(feedStreamID));
			RODataHelper.SetROModuleConcPH(ref tempROData, RODataHelper.BANK_1, RODataHelper.ELEMENT_1, StreamsHelper.GetStreampH(feedStreamID));
            RODataHelper.SetROModuleFeedAlkalinity(ref tempROData, RODataHelper.BANK_1, RODataHelper.ELEMENT_1, StreamsHelper.GetStreamAlkalinity(feedStreamID));
			feedSDI = StreamsHelper.GetStreamSDI(feedStreamID);			

            // Sums the membrane area of all banks: element area × elements per vessel × vessels.
            // For example, 37 m² elements in banks of 6×4 and 6×2 give 888 + 444 = 1332. The
            // result is the divisor of the flux below, so at least one bank must have area.
            for (int stage = 0; stage < RODataHelper.GetRONumBanks(tempROData); stage++)
            {
                feedArea = feedArea + System.Convert.ToSingle(AppUI.Utility.Utilities.GetValue(DataHelper.GetElementData(RODataHelper.GetROStageElementID(tempROData, stage), "Area"))) * (RODataHelper.GetROStageElements(tempROData, stage) * RODataHelper.GetROStageVessels(tempROData, stage));
            }
            double H20MW = 0;
            double hteta = 0;
            
            H20MW = Chemistry.CalculateH2ODensity(Globals.Temperature);
            
            // A quadratic in temperature; at 25 it gives 0.0076 − 0.000605 + 0.00012125 =
            // 0.00711625. Together with the water density it forms avgSolvent, which the flux
            // formula uses as a percentage in (1 − 0.01 × avgSolvent).
            hteta = 0.0076f - 0.0000242f * Globals.Temperature + 0.000000194f * System.Convert.ToSingle(System.Math.Pow(Globals.Temperature, 2));
            
            float avgSolvent = Convert.ToSingle((1000 - H20MW) / (H20MW * hteta));
            
            // LMH = the amount of permeate formed_ permeate flow in m3/sec divided by the effective area
            flux = (StreamsHelper.GetStreamFlow(tempROData.permStreamID) + tempROData.splitFlow) * 1000 * (1 - 0.01f * avgSolvent) / feedArea;

			RODataHelper.SetROModuleFlux(ref tempROData, RODataHelper.BANK_1, RODataHelper.ELEMENT_1, flux);
			
        }


		// this function performs the four point differencing algorithm to calculate the stage
		// element elements contained within the stage
		public static void CalcBank(int pass, int stage, System.ComponentModel.BackgroundWorker worker) 
		{
			// elementIndex must be a valid index into elementInfo; FindElement's result is used
			// without a check.
			short i = 0;
			int elementIndex = MasterData.FindElement(tempROData.stage[stage].elementID);

			// tempElementInfo must be filled before the element loop, because ElementCalculation
			// and PressureDrop read only this copy, never elementInfo.
			tempElementInfo.elementNumber = tempROData.stage[stage].elementID;
			tempElementInfo.A_PCoef = elementInfo[elementIndex].A_PCoef;	
			tempElementInfo.aPCoefBreak = elementInfo[elementIndex].aPCoefBreak;
			tempElementInfo.Area = elementInfo[elementIndex].Area;
			tempElementInfo.AValue = elementInfo[elementIndex].AValue;
			tempElementInfo.BValue = elementInfo[elementIndex].BValue;
			tempElementInfo.CompactionSlope = elementInfo[elementIndex].CompactionSlope;
			tempElementInfo.CrossSectionalArea = elementInfo[elementIndex].CrossSectionalArea;
			tempElementInfo.Diameter = elementInfo[elementIndex].Diameter;
			tempElementInfo.DPCoefficient = elementInfo[elementIndex].DPCoefficient;
			tempElementInfo.ReDPExp = elementInfo[elementIndex].ReDPExp;
			tempElementInfo.SherwoodA = elementInfo[elementIndex].SherwoodA;
			tempElementInfo.SherwoodB = elementInfo[elementIndex].SherwoodB;
			tempElementInfo.StandardIS = elementInfo[elementIndex].StandardIS;
			tempElementInfo.Type = elementInfo[elementIndex].Type;
			tempElementInfo.NANO_0 = elementInfo[elementIndex].NANO_0;

			// Only the temperature coefficient for the current side of 25 is copied, and the other
			// field keeps whatever a previous bank left. ElementCalculation compares
			// Globals.Temperature with 25 the same way, so it reads the field set here as long as
			// the temperature does not change between the two.
			if (Globals.Temperature <= 25)
			{
				tempElementInfo.TempeCoefBelow25 = elementInfo[elementIndex].TempeCoefBelow25;
			} 
			else if (Globals.Temperature > 25) 
			{
				tempElementInfo.TempeCoefAbove25 = elementInfo[elementIndex].TempeCoefAbove25;
			}

			int numElements = RODataHelper.GetROStageElements(tempROData, stage);
			i = 0;
			// Elements must run in order: each ElementCalculation writes the next element's feed
			// flow, pressure, ions, pH and flux guess.
			for (; i < numElements; i++) 
			{
				ElementCalculation(pass, stage, i, worker);
			}
			
			// UpdateStage totals the bank and seeds the next bank's first element, so banks must
			// also be calculated in increasing order.
			UpdateStage(pass, stage);
		}
		

		// this function loops through the four point differencing functions at the stage level
		// causes convergence
		public static void CalcArray(int pass, ref bool boolflagFirstTime, ref float pressure, System.ComponentModel.BackgroundWorker worker)
		{
			// this function just loops through the calcbank function
			int counter = 0;

			float currentPressure = 0f;
			float targetPressure = 0f;
			float feedStreamFlow = 0f;
			float targetFlow = 0f;
			float currentFlow = 0f;
			float oldX = 0f;
			float pressureConvergenceTolerance = 0f;

			string strError1 = null;
			string strError2 = null;

			// Upper bound on trials in the inner pressure search; a NaN pressure forces the
			// counter to 101 so that the loop leaves through the same failure path.
			short maxCounts = 100;
			// Cleared on entry; set to true again by either error exit of the pressure search.
			Globals.boolBadCalc = false;
			
			bool bPermienRecycle = true;

			// Set up the local data structure for calculation
			LoadArray(pass);
			// Progress goes 7, 9, 11, 15, 30, then counter + 18 inside the search loop.
			worker.ReportProgress(7);

			// Load the necessary (feed streams) data for each calculation
			AssignArrayData(pass);
			worker.ReportProgress(9);

			counter = 0;

			// Get the convergence of the vessel flows
			pressureConvergenceTolerance = Globals.MaxVariation;

			// this function will loop through key parts of the code to cause the solution to converge
			int numBanks = RODataHelper.GetRONumBanks(tempROData);

			// Ionic strength of the bank 1 feed, used only for the first-pass guess of the last
			// bank's permeate.
			float is1 = StreamsHelper.CalculateStreamIS(tempROData.stage[0].feedIons);
			double[] permeateIons = new double[MAX_IONS];
            double[] initialConditions = new double[19];
			float concPH = 0f;
			float permeateFlow = 0f;

			// Only the first pass guesses the last bank's permeate. On later passes permeateIons
			// stays all zeros and permeateFlow stays 0, and these are the values used to seed
			// stream 54 on the first recycle iteration.
			if (pass == 0) 
			{				
                float maxArea = 0f;
                float totalArea = 0f;
                for (int iter_stages = 0; iter_stages < numBanks; iter_stages++)
                {
                    int cage_id = tempROData.stage[iter_stages].elementID;
                    float area = elementInfo[MasterData.FindElement(cage_id)].Area;
                    int num_ele = tempROData.stage[iter_stages].numElements;
                    int num_ves = tempROData.stage[iter_stages].numVessels;
                    totalArea += area * num_ele * num_ves;
                    // maxArea ends up as the area of the last bank alone, while totalArea covers
                    // every bank. Both go to GuessPermeateLastStage together with the last bank's
                    // element data.
                    if (iter_stages == numBanks - 1)
                    {
                        maxArea += area * num_ele * num_ves;
                    }
                    
                }
                // Returns guessed permeate pairs and sets permeateFlow through the ref argument.
                // The last bank's element is looked up three times with the same ID.
                double[] permeatePairs = CalcsHelper.GuessPermeateLastStage(is1, tempROData.stage[0].feedIons, tempROData.stage[0].module[0].feedPH, tempROData.recovery, 
                    StreamsHelper.GetStreamFlow(tempROData.permStreamID), maxArea, totalArea, 
                    elementInfo[MasterData.FindElement(tempROData.stage[numBanks - 1].elementID)].BValue,
                    elementInfo[MasterData.FindElement(tempROData.stage[numBanks - 1].elementID)].Type, 
                    MasterData.FindElement(tempROData.stage[numBanks - 1].elementID),
                    tempROData.stage[numBanks - 1].age,
                    tempROData.stage[numBanks - 1].bValue, ref
                    permeateFlow);
				
				// this section applys the permeate pH guess from the lastStagePermeation algorithm
                initialConditions  = Chemistry.DecodePairs(permeatePairs, permeateIons, Globals.Temperature);
				
                // Index 0 of the feed ions is the value ElementCalculation passes to ChargeBalance
                // as hydrogenConc; here it serves the same role for the guessed permeate.
                double tempCationConc = tempROData.stage[0].feedIons[0];
                
                // correct ions for pH using ion balancing method				
				permeateIons = StreamsHelper.ChargeBalance(initialConditions, tempCationConc, is1, out concPH);
			}

			// Resetting to 1 makes the first loop pass use the guess, and makes
			// RecycleConvergence's 20-iteration cap count from this call.
			nWegIters = 1;
			// this section of the code calculates the entire array multiple times until the intermediate 
			// permeate does not change from one pass to the next
				do 
				{
					// With recycle, the first iteration fills stream 54 from the guessed permeate.
					// Later iterations refill it from the last bank's calculated permeate.
					if (nWegIters == 1) 
					{
						if (FlowsheetData.isPermeateRecycle) 
						{
						// set the incoming stream with initial guess for calculations
						WinflowsData.streams[54].Flow = permeateFlow;	
						Array.Copy(permeateIons, WinflowsData.streams[54].Ions, MAX_IONS);
						WinflowsData.streams[54].PH = concPH;
						WinflowsData.streams[54].SDI = 1;
                        WinflowsData.streams[54].Temperature = Globals.Temperature;						
						}
					} 
					else if (FlowsheetData.isPermeateRecycle) 
					{
						//Set the permeate flow concentration molarity from flow and IS from the calculation results.                        
                        float last_CalcConcSI = Convert.ToSingle(Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(tempROData.stage[numBanks - 1].permIons)));
                        double last_mass = Chemistry.DensityFromMolal(last_CalcConcSI, Globals.Temperature);
                        WinflowsData.streams[54].Flow = tempROData.stage[numBanks - 1].permFlow / Convert.ToSingle(last_mass) / (1 - 0.01f * last_CalcConcSI);
						Array.Copy(tempROData.stage[numBanks - 1].permIons, WinflowsData.streams[54].Ions, MAX_IONS);							
						// CalculateActCoefAndKii is called with the permeate's ionic strength just
						// before the pH line reads MasterData.PrincipalSpecies[0,5], and that
						// order is kept everywhere in this class where a pH or hydrogen value is
						// formed.
						AppUI.Utility.Utilities.CalculateActCoefAndKii(StreamsHelper.CalculateStreamIS(tempROData.stage[numBanks - 1].permIons), Globals.Temperature, true);							
						WinflowsData.streams[54].PH = -(float)(Math.Log10(tempROData.stage[numBanks-1].permIons[0] * MasterData.PrincipalSpecies[0,5]));
						WinflowsData.streams[54].SDI = 1;	
						WinflowsData.streams[54].Temperature = Globals.Temperature;
					}
					if (FlowsheetData.isPermeateRecycle) 
					{
						// Runs before AssignArrayData, so any stream MixStream(5, 54, 6) changes
						// is already updated when bank 1 is re-seeded below.
						StreamsHelper.MixStream(5, 54, 6);
					}
					// Set up the local data structure for calculation
					AssignArrayData(pass);

					// if the pressure coming in is a negative value, the code will search for a pressure that will give the correct osmosis pressure ->flow relationship
					if (pressure <= 0) 
					{
						worker.ReportProgress(11);
						feedStreamFlow = StreamsHelper.GetStreamFlow(RODataHelper.GetROFeedStream(tempROData) - 1);
						// For example, a feed flow of 0.01 at 75 % recovery gives a target of
						// 0.0075.
						targetFlow = feedStreamFlow * tempROData.recovery / 100;
						float highPressure = 0f;	// lowest pressure giving too much permeate
						float lowPressure = 0f;		// highest pressure giving too little permeate
						float highFlow = 0f;
						float lowFlow = 0f;
						bool convergenceFlag = false;
						oldX = 0;
						counter = 0;
						int HP = 0;
						int LP = 0;

						for (int iter_stage = 0; iter_stage < numBanks; iter_stage++) 
						{
							TotalPermeateBackPress += RODataHelper.GetROStageBackPress(tempROData, iter_stage);
						}

						worker.ReportProgress(15);
						currentFlow = 0;

						// Calculate the current bank
						for (int iter_stage = 0; iter_stage < numBanks; iter_stage++)
						{
							CalcBank(pass, iter_stage, worker);
						}

						currentFlow = CalcCurrentFlow();
						// Single.Equals, unlike ==, returns true for NaN, so a NaN flow is caught
						// here and treated as zero.
						if (currentFlow.Equals(float.NaN))
						{
							currentFlow = 0;
						}

						currentPressure = RODataHelper.GetROStageFeedPress(tempROData, RODataHelper.BANK_1);

						System.Diagnostics.Trace.WriteLine("Pass\t" + (pass + 1) + "\tFlux Guess : \t" + tempROData.stage[0].module[0].flux + "\tTarget Perm Flow\t" + targetFlow);
						System.Diagnostics.Trace.WriteLine("P1 atm : \t" + currentPressure + "\t\tPerm Flow m3/s : \t" + currentFlow + "\t" + UnitHelper.ToExtFlow(currentFlow, UnitHelper.FlowUnit));
						convergenceFlag = (Math.Abs(targetFlow - currentFlow) / targetFlow) <= pressureConvergenceTolerance;

						// HP = 1 means highPressure/highFlow hold a trial that gave too much
						// permeate; LP = 1 means lowPressure/lowFlow hold one that gave too
						// little. Together they bracket the target.
						if (!convergenceFlag)
						{
							if (currentFlow > targetFlow) 
							{
								highPressure = currentPressure;
								highFlow = currentFlow;
								HP = 1;
							} 
							else if (currentFlow < targetFlow) 
							{
								lowPressure = currentPressure;
								lowFlow = currentFlow;
								LP = 1;
							}
							System.Diagnostics.Trace.WriteLine("High\t" + HP + "\tLow\t" + LP + "\tPHighMin\t" + highPressure + "\tPlowMax\t" + lowPressure + "\tFHighMin\t" + highFlow + "\tFlowMax\t" + lowFlow);
						
							int iElements;
							int iVessels;
							float bankArea;
							float moduleArea;
							double condition = 0;
							double countProcess = 0;
							float totalArea = 0;			

							// Get the GuessDP by weighing average module net pressure
							for (int iter_Cstage = 0; iter_Cstage < numBanks; iter_Cstage++)
							{
								iVessels = RODataHelper.GetROStageVessels(tempROData, iter_Cstage);
								moduleArea = AppUI.Utility.Utilities.GetValue(DataHelper.GetElementData(RODataHelper.GetROStageElementID(tempROData, iter_Cstage), "Area"));
								iElements = RODataHelper.GetROStageElements(tempROData, iter_Cstage) * iVessels;
								bankArea = moduleArea * iElements;
								totalArea = totalArea + bankArea;
								for (int iter_Melements = 0; iter_Melements < RODataHelper.GetROStageElements(tempROData, iter_Cstage); iter_Melements++)
								{
									condition = RODataHelper.GetROModuleNetPress(tempROData, iter_Cstage, iter_Melements);
									countProcess = countProcess + condition * bankArea / RODataHelper.GetROStageElements(tempROData, iter_Cstage);
								}

							}
							countProcess = countProcess / totalArea;

							// Proportional step: new P = P + (target/current − 1) × average net
							// pressure. For example, P = 12, current 0.006, target 0.0075 and an
							// average of 8 give 12 + 0.25 × 8 = 14. An infinite ratio from zero
							// current flow is replaced by 0.
							float deltaPressure = targetFlow / currentFlow;
						
							if (Double.IsInfinity(deltaPressure)) 
							{
								deltaPressure = 0;
							}

							targetPressure = Convert.ToSingle(currentPressure + (deltaPressure - 1) * countProcess);
							
							// A negative proposal is replaced by a 20 % step: up when a too-low
							// trial exists, down otherwise.
							if (targetPressure < 0)	
							{
								if (LP == 1)
								{
									targetPressure = currentPressure * Convert.ToSingle(1.2);
								} 
								else
								{
									targetPressure = currentPressure * Convert.ToSingle(0.8);
								}
							}


							// Keeps the previous point for the secant step, then writes the new
							// pressure into both bank 1 and its first element, since
							// ElementCalculation reads the element value.
							oldX = currentFlow;
							OldFeedPressure = currentPressure;
							currentPressure = targetPressure;
							RODataHelper.SetROStageFeedPress(ref tempROData, RODataHelper.BANK_1, targetPressure);
							RODataHelper.SetROModuleFeedPress(ref tempROData, RODataHelper.BANK_1, RODataHelper.ELEMENT_1, targetPressure);

							currentFlow = 0;
							worker.ReportProgress(30);
							for (int iter_Cstage = 0; iter_Cstage < numBanks; iter_Cstage++)
							{
								CalcBank(pass, iter_Cstage, worker);
							}

							currentFlow = CalcCurrentFlow();
							if (currentFlow.Equals(float.NaN))
							{
								currentFlow = 0;
							}

							convergenceFlag = (Math.Abs(targetFlow - currentFlow) / targetFlow) <= pressureConvergenceTolerance;
							currentPressure = RODataHelper.GetROStageFeedPress(tempROData, RODataHelper.BANK_1);

							System.Diagnostics.Trace.WriteLine("P2 atm : \t" + currentPressure + "\t\tPerm Flow , m3/s : \t" + currentFlow + "\t" + UnitHelper.ToExtFlow(currentFlow, UnitHelper.FlowUnit));
							// Bracket update: highPressure keeps the trial whose flow is above
							// target and closest to it, lowPressure the trial whose flow is below
							// target and closest to it.
							if (!convergenceFlag)
							{
								if (currentFlow > targetFlow) 
								{
									if (HP == 0)
									{
										highPressure = currentPressure;
										highFlow = currentFlow;
										HP = 1;
									} 
									else if (currentFlow < highFlow) 
									{
										highPressure = currentPressure;
										highFlow = currentFlow;
									}
								} 
								else if (currentFlow < targetFlow) 
								{
									if (LP == 0)
									{
										lowPressure = currentPressure;
										lowFlow = currentFlow;
										LP = 1;
									} 
									else if (currentFlow > lowFlow) 
									{
										lowPressure = currentPressure;
										lowFlow = currentFlow;
									}
								}
								// A low bracket above the high bracket means flow did not rise
								// with pressure between them, so the low bracket is dropped and
								// the search falls back to the secant.
								if (lowPressure > highPressure && HP == 1) 
								{
									lowPressure = 0;
									lowFlow = 0;
									LP = 0;
								}
								System.Diagnostics.Trace.WriteLine("High\t" + HP + "\tLow\t" + LP + "\tPHighMin\t" + highPressure + "\tPlowMax\t" + lowPressure + "\tFHighMin\t" + highFlow + "\tFlowMax\t" + lowFlow);
								
								if (HP > 0 && LP > 0) 
								{
									// False position between the brackets: P = Ph + (target −
									// Fh)(Ph − Pl)/(Fh − Fl). For example, Ph = 15, Fh = 0.008, Pl
									// = 13, Fl = 0.007 and target 0.0075 give 15 − 0.0005 × 2 /
									// 0.001 = 14.
									targetPressure = highPressure + (targetFlow - highFlow) * (highPressure - lowPressure) / (highFlow - lowFlow);
								} 
								else 
								{
									// Without both brackets, a secant through the last two trials
									// (OldFeedPressure, oldX) and (currentPressure, currentFlow).
									targetPressure = Convert.ToSingle(currentPressure + (targetFlow - currentFlow) * (currentPressure - OldFeedPressure) / (currentFlow - oldX));
								}
								// A negative or infinite proposal becomes a 20 % step: down when
								// flow is too high, up otherwise.
								if (targetPressure < 0 || Single.IsInfinity(targetPressure)) 
								{
									if (currentFlow > targetFlow) 
									{
										targetPressure = currentPressure * Convert.ToSingle(0.8);
									}
									else
									{
										targetPressure = currentPressure * Convert.ToSingle(1.2);
									}
								}
								oldX = currentFlow;
								OldFeedPressure = currentPressure;
								currentPressure = targetPressure;
								
								// Each pass of this loop runs a full sweep of all banks at
								// targetPressure, then proposes the next pressure the same way as
								// the second trial.
								do 
								{
									worker.ReportProgress(counter + 3 + 15);
									currentFlow = 0;
									RODataHelper.SetROStageFeedPress(ref tempROData, RODataHelper.BANK_1, targetPressure);
									RODataHelper.SetROModuleFeedPress(ref tempROData, RODataHelper.BANK_1, RODataHelper.ELEMENT_1, targetPressure);

									for (int iter_Cstage = 0; iter_Cstage < numBanks; iter_Cstage++)
									{
										CalcBank(pass, iter_Cstage, worker);
									}
									currentFlow = CalcCurrentFlow();
									if (currentFlow.Equals(float.NaN))
									{
										currentFlow = 0;
									}
									currentPressure = RODataHelper.GetROStageFeedPress(tempROData, RODataHelper.BANK_1);
									System.Diagnostics.Trace.WriteLine("P" + (counter + 3) + " atm : \t" + currentPressure + "\t\tPerm Flow m3/s : \t" + currentFlow + "\t" + UnitHelper.ToExtFlow(currentFlow, UnitHelper.FlowUnit));
									convergenceFlag = Math.Abs(targetFlow - currentFlow) / targetFlow <= pressureConvergenceTolerance;
									if (convergenceFlag)
									{										
										break;
									}
									if (currentFlow > targetFlow) 
									{
										if (HP == 0) 
										{
											highPressure = currentPressure;
											highFlow = currentFlow;
											HP = 1;
										} 
										else if (currentFlow < highFlow) 
										{
											highPressure = currentPressure;
											highFlow = currentFlow;
										}
									} 
									else if (currentFlow < targetFlow) 
									{
										if (LP == 0) 
										{
											lowPressure = currentPressure;
											lowFlow = currentFlow;	
											LP = 1;
										}
										else if (currentFlow > lowFlow)
										{
											lowPressure = currentPressure;
											lowFlow = currentFlow;
										}
									}
									if (lowPressure > highPressure && HP == 1) 
									{
										lowPressure = 0;
										lowFlow = 0;
										LP = 0;
									}
									System.Diagnostics.Trace.WriteLine("High\t" + HP + "\tLow\t" + LP + "\tPHighMin\t" + highPressure + "\tPlowMax\t" + lowPressure + "\tFHighMin\t" + highFlow + "\tFlowMax\t" + lowFlow);

									if (HP > 0 && LP > 0) 
									{
										targetPressure = highPressure + (targetFlow - highFlow) * (highPressure - lowPressure) / (highFlow - lowFlow);
									} 
									else 
									{
										targetPressure = Convert.ToSingle(currentPressure + (targetFlow - currentFlow) * (currentPressure - OldFeedPressure) / (currentFlow - oldX));
									}
									// When the proposal is negative, or a trial repeated the last
									// pressure and flow exactly, both brackets are cleared and the
									// search restarts with a 20 % step from the current pressure.
									if (targetPressure < 0 || (targetPressure == currentPressure && currentFlow == oldX))
									{
										lowPressure = 0;
										lowFlow = 0;
										LP = 0;
										HP = 0;	
										highPressure = 0;
										highFlow = 0;
										if (currentFlow > targetFlow) 
										{
											targetPressure = currentPressure * Convert.ToSingle(0.8);
										} 
										else if (currentFlow < targetFlow) 
										{
											targetPressure = currentPressure * Convert.ToSingle(1.2);
										}
									}
									// An infinite proposal, such as from equal bracket flows,
									// falls back to the midpoint of the brackets.
									if (Single.IsInfinity(targetPressure))
									{
										targetPressure = (highPressure + lowPressure) / 2f;
									}
									// A NaN proposal leaves the loop with counter 101, which the
									// check below treats as failure to converge.
									if (Single.IsNaN(targetPressure))
									{
										counter = 101;
										break;
									}
									oldX = currentFlow;
									OldFeedPressure = currentPressure;
									counter++;
								} while (counter <= maxCounts && !convergenceFlag);

								// if the area ratio has been calculated correctly, and the feed pressure varied out, exit the set of loops
								if (counter >= maxCounts) 
								{
									// On failure the user is shown a message, error 1 and
									// boolBadCalc are set, and SAVEARRAY still stores the last
									// trial and updates the streams before the method returns.
									strError1 = "WinFlows is unable to converge to a solution. Try using the Auto Design feature, or try changing the array recoveries and or flow rates. The Explorer will display the last calculation results, which are likely invalid.";
									strError2 = "! - No Solution";
									System.Windows.Forms.MessageBox.Show(strError1, strError2);
									ErrorHelper.SetError(1);
									Globals.boolBadCalc = true;
									SAVEARRAY(pass);
									return;
								}
				

								float tempPressure = 0;
								float negPressure = 0; 

								// Adds up the negative concentrate pressures of all banks; any
								// negative bank means the pressure drop exceeded the available
								// feed pressure.
								for (int iter_stage = 0; iter_stage < numBanks; iter_stage++) 
								{
									tempPressure = RODataHelper.GetROStageConcPress(tempROData, iter_stage);
									if (tempPressure < 0f)
									{
										negPressure = negPressure + tempPressure;
									}		
								}
								if (negPressure < 0f) 
								{
									strError1 = "The Feed flow is too great for the number of vessels in Pass " + (pass + 1) + ".\n The DP exceeds the Feed Pressure necessary to provide the desired permeate flow. \nPlease re-do your Array or use the Auto Design function for assistance.";
									strError2 = "Bad Design or Calculation Error";
									System.Windows.Forms.MessageBox.Show(strError1, strError2);
									ErrorHelper.SetError(1);
									Globals.boolBadCalc = true;
									SAVEARRAY(pass);
									return;
								}
				
							}
						}
					}
					else 
					{
						// this code block executes for a iterative solver
						RODataHelper.SetROFeedPress(ref tempROData, pressure);
						RODataHelper.SetROStageFeedPress(ref tempROData, RODataHelper.BANK_1, pressure);
						RODataHelper.SetROModuleFeedPress(ref tempROData, RODataHelper.BANK_1, RODataHelper.ELEMENT_1, pressure);
						for (int iter_stage = 0; iter_stage < RODataHelper.GetRONumBanks(tempROData); iter_stage++)
						{
							CalcBank(pass, iter_stage, worker);
						}
					}
					if (!FlowsheetData.isPermeateRecycle) 
					{
						// Without recycle, the do-while runs exactly once.
						break; // can't be done convergence if there's no recycle
					}
					//return true when convergence get satisfied
					bPermienRecycle = RecycleConvergence(permeateIons, tempROData.stage[numBanks - 1].permIons);
					
					
				} while (!bPermienRecycle); // do the permeate recycle loop

			// update the overall flow and permeation rates
			currentFlow = CalcCurrentFlow();					
			// SAVEARRAY writes tempROData back and then calls UpdateStreamData, so the streams
			// always reflect the last sweep.
			SAVEARRAY(pass);			
		}

		// check for recycle convergence
		public static bool RecycleConvergence(double[] nGuess, double[] nCalc)
		{
			// Returns true when the guessed and calculated recycle permeates agree, or when the
			// iteration cap has already been passed; in the latter case error 2 is set.
			bool bConvergence;			
			bConvergence = true;
			
			floatIgnore = 1E-16f;			
			floatTolerance = Globals.RecycleTolerance;
			
			if (nWegIters > nMaxIters) 
			{
				ErrorHelper.SetError(2);
				return bConvergence;
			}

			// Only the first MAX_IONS values are compared; both arrays must hold at least that
			// many.
			Array.Copy(nGuess, XNew, MAX_IONS);
			Array.Copy(nCalc, YNew, MAX_IONS);

			XNewTOT = StreamsHelper.GetTotalSpecies(XNew);
			YNewTOT = StreamsHelper.GetTotalSpecies(YNew);

			// Species whose calculated total is 1E-16 or less are skipped. Every other species
			// must satisfy |guess − calc| / calc ≤ tolerance. For example, with a tolerance of
			// 0.01, a guess of 0.0102 against 0.0100 differs by 0.02 and fails.
			for (int i = 0; i < 19; i++) 
			{
				if ((YNewTOT[i] > floatIgnore) && Math.Abs(XNewTOT[i] - YNewTOT[i]) / YNewTOT[i] > floatTolerance) 
				{
					bConvergence = false;
					break;
				}
			}


			if (bConvergence) 
			{
				return bConvergence;
			}

			// On failure the calculated values become the next guess and are written into the
			// caller's array, so the caller's guess is replaced.
			for (int i = 0; i < MAX_IONS; i++) 
			{
				XGuess[i] = YNew[i];
			}
			
			for (int i = 0; i < MAX_IONS; i++) 
			{
				nGuess[i] = XGuess[i];
				XOld[i] = XNew[i];
				YOld[i] = YNew[i];
			}
			bConvergence = false;
 
			// After 20 failed checks the count is 21, and the next call stops the loop through the
			// cap above.
			nWegIters++;

			System.Diagnostics.Trace.WriteLine("Recycle Iteration : " + nWegIters);

			return bConvergence;
		}


		/// <summary>
		/// Returns the total permeate flow of the array in the external flow basis. It mixes the
		/// bank permeates weighted by flow, charge-balances the mixture, and converts the summed
		/// flow by the mixture's density and solute fraction.
		/// </summary>
		private static float CalcCurrentFlow()
		{
			double[] streamIons = new double[34];
			double[] currentTotalSpecies = new double[19];
			double[] averageTotalSpecies = new double[19];
			double[] calcPermeateIons = new double[19];
			
			int numBanks = tempROData.numBanks;

			float permeateFlow = 0f;
			float permeateIS = 0f;
			float permeateAlk = 0f;
			float permeatepHAlk = 0f;
			float totPermeateFlow = 0f;
			double streamAlk = 0;

			for (int stage = 0; stage < numBanks; stage++) 
			{
				int bank = System.Convert.ToInt32(stage);
				// With permeate recycle the last bank is left out, because its permeate feeds the
				// recycle stream rather than the product. Banks with zero permeate flow add
				// nothing.
				if ((bank != numBanks - 1) || !FlowsheetData.isPermeateRecycle)
				{
					Array.Copy(RODataHelper.GetROStagePermIons(tempROData, bank), streamIons, MAX_IONS);
					permeateFlow = RODataHelper.GetROStagePermFlow(tempROData, bank);
                    if (permeateFlow > 0)
                    {
                        // permeatepHAlk accumulates alkalinity × flow, and permeateAlk accumulates
                        // alkalinity × this value × flow. Their ratio is the alkalinity-weighted
                        // mean of the value. For example, equal flows with alkalinities 1 and 3
                        // and values 6 and 7 give (6 + 21) / 4 = 6.75.
                        double permeatePHAlk = -MasterData.PrincipalSpecies[0, 5] * Math.Log10(streamIons[0]);
                        permeateIS += StreamsHelper.CalculateStreamIS(streamIons) * permeateFlow;
                        StreamsHelper.GetStreamAlkalinity(streamIons, out streamAlk);
                        permeatepHAlk += Convert.ToSingle(streamAlk) * permeateFlow;
                        permeateAlk += Convert.ToSingle(streamAlk) * Convert.ToSingle(permeatePHAlk) * permeateFlow;
                        totPermeateFlow += permeateFlow;
                        currentTotalSpecies = StreamsHelper.GetTotalSpecies(streamIons);
                        for (int i = 0; i < 19; i++)
                        {
                            averageTotalSpecies[i] = averageTotalSpecies[i] + currentTotalSpecies[i] * permeateFlow;
                        }
                    }
				}				
			}
			// With no permeate at all, the totals are not divided and stay at zero before the
			// charge balance.
			if (totPermeateFlow > 0)
			{
				for (int i = 0; i < 19; i++)
				{
					averageTotalSpecies[i] = averageTotalSpecies[i] / totPermeateFlow;
				}
				permeateIS = permeateIS / totPermeateFlow;
				permeateAlk = permeateAlk / permeatepHAlk;
			}
			AppUI.Utility.Utilities.CalculateActCoefAndKii(permeateIS, Globals.Temperature, true);
			
			// Turns the weighted mean back into a concentration, h = 10^−(mean + log10 factor),
			// which ChargeBalance takes as its second argument.
			double permeatepH = Math.Pow(10, -(permeateAlk + Math.Log10(MasterData.PrincipalSpecies[0, 5])));
			
			calcPermeateIons = StreamsHelper.ChargeBalance(averageTotalSpecies, permeatepH, permeateIS, out permeateAlk);
			

			double specificWeight = Chemistry.DensityFromMolal(Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(calcPermeateIons)), Globals.Temperature);
			// The same inverse conversion as for stream 54: summed internal flow / density / (1 −
			// ~0.01 × wt%) of the charge-balanced mixture.
			totPermeateFlow = (float)(totPermeateFlow / specificWeight / (1 - 0.00999999977648258 * Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(calcPermeateIons))));             

            return totPermeateFlow;
		}

		/// <summary>
		/// Totals one bank after its elements are done. It sets the bank's permeate and concentrate
		/// flows, concentrate pressure, pressure drop, and permeate and concentrate ions, and seeds
		/// the next bank's first element with the concentrate as its feed.
		/// </summary>
		public static void UpdateStage(int pass, int stage) 
		{
			// after all the elements in a stage are done, tally up the results
			// this routine updates various stage objects in this local data structure

			int i = 0;
			int j = 0;
			float tempNumber = 0f;
			float tempNumber2 = 0f;
			double[] tempIons = new double[MAX_IONS];
			double[] newIons = new double[MAX_IONS];
			int currentBank = 0;
			int numElements = 0;
			int numVessels = 0;
			int numNextVessels = 0;

			// number of banks in array
			currentBank = RODataHelper.GetRONumBanks(tempROData);
			// i is the index of the next bank; the handover steps below run only while i is inside
			// the bank count.
			i = stage + 1;

			// With more than 6 banks, nothing is updated.
			if (currentBank > 6) 
			{ 	
				return;
			}

			numElements = RODataHelper.GetROStageElements(tempROData, stage);
			numVessels = RODataHelper.GetROStageVessels(tempROData, stage);
			if (i <= currentBank - 1)
			{
				numNextVessels = RODataHelper.GetROStageVessels(tempROData, i);
			}

			// add up the permeate streams in the bank
			tempNumber = 0;
			// Bank permeate = sum of element permeate flows per vessel × vessels. For example, 6
			// elements of 0.0001 and 4 vessels give 0.0024.
			for (j = 0; j < numElements; j++) 
			{
				tempNumber = tempNumber + RODataHelper.GetROModulePermFlow(tempROData, stage, j);
			}
			tempNumber = tempNumber * numVessels;

			// set bank permeate outlet flow			
			RODataHelper.SetROStagePermFlow(ref tempROData, stage, tempNumber);

			//set concentrate flow
			tempNumber = RODataHelper.GetROModuleFeedFlow(tempROData, stage, numElements - 1) - RODataHelper.GetROModulePermFlow(tempROData, stage, numElements - 1);
			tempNumber = tempNumber * numVessels;

			float feedFlow = RODataHelper.GetROModuleFeedFlow(tempROData, stage, numElements - 1);
			float DP = RODataHelper.GetROModuleDP(tempROData, stage, numElements - 1);


			RODataHelper.SetROStageConcFlow(ref tempROData, stage, tempNumber);
			

			if (i <= currentBank - 1)
			{
				// The next bank's feed is this concentrate, split over its own vessels. For
				// example, 0.006 over 2 vessels gives 0.003 per vessel for its first element.
				RODataHelper.SetROStageFeedFlow(ref tempROData, i, tempNumber);
				tempNumber2 = tempNumber / numNextVessels;
				RODataHelper.SetROModuleFeedFlow(ref tempROData, i, RODataHelper.ELEMENT_1, tempNumber2);
			}

			// Set concentrate pressure
			tempNumber = RODataHelper.GetROModuleFeedPress(tempROData, stage, numElements - 1);
			tempNumber2 = RODataHelper.GetROModuleDP(tempROData, stage, numElements - 1);
			tempNumber = tempNumber - tempNumber2;
			RODataHelper.SetROStageConcPress(ref tempROData, stage, tempNumber);

			// If checking inter-stage pressurization, calc the next stage feed pressure
			// back pressure set in load atrray
			if (i <= 5) 
			{
				tempNumber = (tempNumber - 0 + RODataHelper.GetROStageIBBoost(tempROData, i) - tempROData.stage[stage].interStageDP);
				RODataHelper.SetROStageFeedPress(ref tempROData, i, tempNumber);
				RODataHelper.SetROModuleFeedPress(ref tempROData, i, RODataHelper.ELEMENT_1, tempNumber);
			}

			// Set stage delta pressure
			tempNumber2 = 0;
			for (j = 0; j < numElements; j++) 
			{
				tempNumber2 = tempNumber2 + RODataHelper.GetROModuleDP(tempROData, stage, j);
			}
			// The stage pressure drop is stored as feed pressure minus concentrate pressure.
			tempNumber = RODataHelper.GetROStageFeedPress(tempROData, stage) - RODataHelper.GetROStageConcPress(tempROData, stage);
			double deltaPressureConvergence = System.Math.Abs(tempNumber2 - tempNumber) / (tempNumber2 + tempNumber);
			RODataHelper.SetROStageDP(ref tempROData, stage, tempNumber);

			// Set Stage permeate ions
			for (int ion = 0; ion < MAX_IONS; ion++) 
			{
				newIons[ion] = 0; // reset the new ion array
			}
			
			// set the permeate ions by calculation
			tempNumber = 0;
			double[] tmpTotSpc = new double[19];
			double[] tmpTotSpc2 = new double[19];
			double tmpIs = 0.0;
			float avgPpH = 0f;
			float avgAlk = 0f;
			float avgPAlk = 0f;
			// Flow-weighted mixing of the element permeates. avgAlk sums ionic strength × flow, so
			// after division it is the flow-weighted ionic strength the two calls below take.
			// avgPpH sums alkalinity × pH × flow and is divided by the alkalinity × flow sum.
			for (j = 0; j < numElements; j++) 
			{
				Array.Copy(RODataHelper.GetROModulePermIons(tempROData, stage, j), tempIons, MAX_IONS);
				tempNumber2 = RODataHelper.GetROModulePermFlow(tempROData, stage, j);
				if (tempNumber2 != 0) 
				{
					avgAlk += Convert.ToSingle(StreamsHelper.CalculateStreamIS(tempIons) * tempNumber2);

					StreamsHelper.GetStreamAlkalinity(tempIons, out tmpIs);
					avgPAlk += Convert.ToSingle(tmpIs)  * tempNumber2;
					avgPpH += Convert.ToSingle(tmpIs) * RODataHelper.GetROModulePermPH(tempROData, stage, j) * tempNumber2;
					tempNumber += tempNumber2;
					tmpTotSpc2 = StreamsHelper.GetTotalSpecies(tempIons);
					for (int k = 0; k < 19; k++) 
					{
						tmpTotSpc[k] = tmpTotSpc[k] + tmpTotSpc2[k] * tempNumber2;
					}	
				}					
			}
			if (tempNumber > 0) 
			{
				for (int k = 0; k < 19; k++)
				{
					tmpTotSpc[k] = tmpTotSpc[k] / tempNumber;
				}

				avgAlk = avgAlk / tempNumber;
				avgPpH = avgPpH / avgPAlk;
                
			} 
            else 
            {
                for (int k = 0; k < 19; k++)
                {
                    tmpTotSpc[k] = 0;
                }
            }
            
			AppUI.Utility.Utilities.CalculateActCoefAndKii(avgAlk, Globals.Temperature, true);
	
			double h = Math.Pow(10, -(avgPpH + Math.Log10(MasterData.PrincipalSpecies[0, 5])));
			// The charge-balanced permeate of the bank; the pH output is only clamped here and is
			// not stored.
			newIons = StreamsHelper.ChargeBalance(tmpTotSpc, h, avgAlk, out avgPpH);
			if (Single.IsNaN(avgPpH) || Single.IsInfinity(avgPpH) || avgPpH < 0) 
			{
				avgPpH = 0;
			}
			if (tempNumber == 0) 
			{
				for (int k = 0; k < 19; k++) 
				{ 
					tmpTotSpc[k] = tmpTotSpc[k] / tempNumber;
				}
			}

			RODataHelper.SetROStagePermIons(ref tempROData, stage, newIons);

			// The bank's concentrate ions are those of its last element.
			Array.Copy(RODataHelper.GetROModuleConcIons(tempROData, stage, numElements - 1), tempIons, MAX_IONS);
			RODataHelper.SetROStageConcIons(ref tempROData, stage, tempIons);

			// set the feed to the next stage
			if (i < currentBank) 
			{
				RODataHelper.SetROStageFeedIons(ref tempROData, i, tempIons);
				RODataHelper.SetROModuleFeedIons(ref tempROData, i, RODataHelper.ELEMENT_1, tempIons);

				tempNumber = RODataHelper.GetROModuleConcPH(tempROData, stage, numElements - 1);
				RODataHelper.SetROModuleFeedPH(ref tempROData, i, RODataHelper.ELEMENT_1, tempNumber);
				RODataHelper.SetROModuleFeedAlkalinity(ref tempROData, i, RODataHelper.ELEMENT_1, RODataHelper.GetROModuleConcAlkalinity(tempROData, stage, numElements - 1));
				RODataHelper.SetROModulePermPH(ref tempROData, i, RODataHelper.ELEMENT_1, RODataHelper.GetROModulePermPH(tempROData, stage, numElements - 1));
				RODataHelper.SetROModuleFlux(ref tempROData, i, RODataHelper.ELEMENT_1, RODataHelper.GetROModuleFlux(tempROData, stage, numElements - 1));
			}
		}

		// this funciton will update all the pertinent stream data
		public static void UpdateStreamData(int pass)
		{
			// Builds the output streams from RODataHelper.roData[pass], not from tempROData, so it
			// only sees results after SAVEARRAY has copied them back. SAVEARRAY calls it for
			// exactly that reason.
			double[] tempIons = new double[MAX_IONS];
			double[] permIons = new double[MAX_IONS];
			double[] splitIons = new double[MAX_IONS];
			int i = 0;			// loop variable
			int j = 0;			// loop variable
			int numBanks = 0;		// number of stages or banks in pass
			int streamInID = 0;	// streamID of feed stream
			int streamPermID = 0;	// streamID of permeate stream
			int streamConcID = 0; // streamID of concentrate stream
			float feedSDI = 0f;
			float concPH = 0f;
			double density = 0;
			float totPermeateFlow = 0f;
			float totSplitFlow = 0f;
			float streamConcFlow = 0f;
			float tempNumber = 0f;
			float tempNumber2 = 0f;
			double streamFlow = 0;

			double[] totPermTotSpc = new double[19];
			double[] precIons = new double[19];
			double[] totConcTotSpc = new double[19];

			double permeateAlk = 0;
			double moduleAlk = 0;
			double splitAlk = 0;
			float permeateIS = 0f;
			float splitIS = 0f;
			float permeatepH = 0f;
			float splitpH = 0f;

			numBanks = RODataHelper.GetRONumBanks(RODataHelper.roData[pass]);
			streamInID = RODataHelper.GetROFeedStream(RODataHelper.roData[pass]);
			streamPermID = RODataHelper.GetROPermStream(RODataHelper.roData[pass]);
			streamConcID = RODataHelper.GetROConcStream(RODataHelper.roData[pass]);

			//Split Flow
			float splitSpec = AppUI.Utility.Utilities.GetValue(RODataHelper.roData[pass].splitFlow);
			// tempsplitFlow is the split amount still to be assigned, in the external flow basis.
			float tempsplitFlow = splitSpec;

			// Clears every module's split share before the allocation, so shares from an earlier
			// run do not remain.
			for (i = 0; i < numBanks; i++)
			{
				for (j = 0; j < RODataHelper.roData[pass].stage[i].module.Length; j++)
				{
					RODataHelper.roData[pass].stage[i].module[j].splitFlow = 0f;
				}
			}

			// Update Substreams for spritting stream
			for ( i = 0 ; i < numBanks ; i++ ) 
			{
                // The split is taken from element permeates in bank and element order. While the
                // remaining amount exceeds an element's permeate (converted to the external basis
                // × vessels), the whole element goes to the split. The next element gets only the
                // remainder, converted back to internal flow per vessel. For example, a split of
                // 0.003 against elements of 0.002 takes the first element whole and 0.001 from the
                // second, then stops.
                int vesele = RODataHelper.roData[pass].stage[i].numElements;
				for ( j = 0 ; j < vesele ; j++)
				{
                    double Conducitvity = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModulePermIons(RODataHelper.roData[pass],i,j)));
                    density = Chemistry.DensityFromMolal(Conducitvity,Globals.Temperature);
					
					float tempFlowpSec = RODataHelper.GetROModulePermFlow(RODataHelper.roData[pass],i,j);										
					float tempMassFlow = 0f;

                    tempMassFlow = tempFlowpSec / Convert.ToSingle(density) / (1 - 0.01f * Convert.ToSingle(Conducitvity));
                    int teVes = RODataHelper.GetROStageVessels(RODataHelper.roData[pass],i);
					tempMassFlow *= teVes;

					// This allocation walks every bank including the last, while the mixing loop
					// below skips the last bank when permeate recycle is on.
					if (tempsplitFlow > tempMassFlow)
					{
						tempsplitFlow = tempsplitFlow - tempMassFlow;
                        RODataHelper.roData[pass].stage[i].module[j].splitFlow = tempFlowpSec;
					}
					else
					{
						if (tempsplitFlow > 0)
						{							
                            RODataHelper.roData[pass].stage[i].module[j].splitFlow = tempsplitFlow / teVes * Convert.ToSingle(density) * (1 - 0.01f * Convert.ToSingle(Conducitvity));
							tempsplitFlow = 0f;
						}
					}
					if (tempsplitFlow == 0)
					{
						break; // break out of for loop because there is nothing "splitted"
					}
				}
				if (tempsplitFlow == 0f)
				{
					break; // eventually there will be nothing splitted anymore
				}

			}

			// mix the module permeates into the product and the split substreams
			for (i = 0 ; i < numBanks ; i++ )
			{
                //Was the last Stage taken into consideration for the avg spec conductivity?
                if (i != numBanks - 1 || FlowsheetData.isPermeateRecycle == false)
                {
                    int eleves = RODataHelper.GetROStageElements(RODataHelper.roData[pass], i);
                    int noV = RODataHelper.roData[pass].stage[i].numVessels;
                    for (j = 0; j < eleves; j++)
                    {
                        // The product share of an element is (permeate − split share) × vessels;
                        // the split share × vessels goes to tempNumber2. Each sum below is
                        // weighted by one or the other.
                        float permFlow_shown = ((float)RODataHelper.roData[pass].stage[i].module[j].permFlow * noV - (float)RODataHelper.roData[pass].stage[i].module[j].splitFlow * noV);
                        float permFlowEle_shown = 0f;
                        if (permFlow_shown > 0)
                        {
                            totPermeateFlow = totPermeateFlow + permFlow_shown;
                        }

						tempNumber2 = RODataHelper.roData[pass].stage[i].module[j].splitFlow * noV;
						totSplitFlow += tempNumber2;

                        Array.Copy(RODataHelper.GetROModulePermIons(RODataHelper.roData[pass], i, j), tempIons, MAX_IONS);
                        precIons = StreamsHelper.GetTotalSpecies(tempIons);
                        for (int iMixIon = 0; iMixIon < 19; iMixIon++)
                        {
                            totConcTotSpc[iMixIon] += precIons[iMixIon] * tempNumber2;
                            if (permFlow_shown > 0)
                            {
                                totPermTotSpc[iMixIon] = totPermTotSpc[iMixIon] + precIons[iMixIon] * permFlow_shown;
                            }
                        }

                        permFlowEle_shown = StreamsHelper.CalculateStreamIS(tempIons);
                        if (permFlow_shown > 0)
                        {
                            permeateIS = permeateIS + permFlowEle_shown * permFlow_shown;
                        }
                        splitIS += permFlowEle_shown * tempNumber2;

                        StreamsHelper.GetStreamAlkalinity(tempIons, out moduleAlk);
						if (permFlow_shown > 0)
						{
                        	permeateAlk = permeateAlk + moduleAlk * permFlow_shown;
						}
						splitAlk += moduleAlk * tempNumber2;

                        if (permFlow_shown > 0)
                        {
							// Here the pH-like value is −log10 of ion 0 without the
							// PrincipalSpecies factor used in CalcCurrentFlow. It is weighted by
							// alkalinity × flow and divided by the alkalinity sum below.
							permeatepH = permeatepH + -(float)Math.Log10(tempIons[0]) * (float)moduleAlk * permFlow_shown;
                        }
                        splitpH += -(float)Math.Log10(tempIons[0]) * (float)moduleAlk * tempNumber2;
                    }
                }
			}
            // A zero product or split total makes these divisions NaN. The branches below handle
            // that: zero split flow zeroes splitIons, zero permeate flow zeroes permIons, and NaN
            // pH values are set to 0.
            for (int k = 0; k < 19; k++)
            {
                totPermTotSpc[k] = totPermTotSpc[k] / totPermeateFlow;
                totConcTotSpc[k] = totConcTotSpc[k] / totSplitFlow;
            }
            permeateIS = permeateIS / totPermeateFlow;
            splitIS = splitIS / totSplitFlow;
            permeatepH = permeatepH / (float)permeateAlk;
            splitpH = splitpH / (float)splitAlk;
            // A negative mean is replaced by 7 before it is turned into the starting hydrogen
            // value for ChargeBalance.
            if (permeatepH < 0)
            {
                permeatepH = 7f;
            }
            if (splitpH < 0)
            {
                splitpH = 7f;
            }

			AppUI.Utility.Utilities.CalculateActCoefAndKii(permeateIS, Globals.Temperature, true);
			
			double h = Math.Pow(10, -(permeatepH + Math.Log10(MasterData.PrincipalSpecies[0, 5])));
			permIons = StreamsHelper.ChargeBalance(totPermTotSpc, h, permeateIS, out permeatepH);
			
			if (Single.IsNaN(permeatepH) || Single.IsInfinity(permeatepH) || permeatepH < 0)
			{
				permeatepH = 0f;
			}

			AppUI.Utility.Utilities.CalculateActCoefAndKii(splitIS, Globals.Temperature, true);
			h = Math.Pow(10, -(splitpH + Math.Log10(MasterData.PrincipalSpecies[0, 5])));
			if (totSplitFlow > 0)
			{
				splitIons = StreamsHelper.ChargeBalance(totConcTotSpc, h, splitIS, out splitpH);
			}
			else
			{
				for (i = 0; i < MAX_IONS; i++)
				{
					splitIons[i] = 0;
				}
			}
			if (Single.IsNaN(splitpH) || Single.IsInfinity(splitpH) || splitpH < 0)
			{
				splitpH = 0f;
			}
			if (totPermeateFlow == 0)
			{
				for (i = 0; i < MAX_IONS; i++)
				{
					permIons[i] = 0;
				}
			}

			density = Chemistry.DensityFromMolal(Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(permIons)), Globals.Temperature);

			// The first pass writes its split to stream 46 and the second to stream 47; no other
			// pass writes a split stream.
			if (pass == 0)
			{
				for (i = 0;i < 34;i++)
				{
					WinflowsData.streams[46].Ions[i] = splitIons[i];
				}
               
				if (totSplitFlow != 0) 
				{
                    double splitWeightPercent = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(splitIons));
                    totSplitFlow = totSplitFlow / Convert.ToSingle(Chemistry.DensityFromMolal(splitWeightPercent, Globals.Temperature)) / (1 - 0.01f * Convert.ToSingle(splitWeightPercent));
				}
					
				StreamsHelper.SetStreamFlow(46, totSplitFlow);
				WinflowsData.streams[46].Temperature = Globals.Temperature;
				WinflowsData.streams[46].PH = splitpH;
                
			} 
			else if (pass == 1) 
			{
				for (i = 0; i < 34; i++) 
				{
					WinflowsData.streams[47].Ions[i] = splitIons[i];
				}

				if (totSplitFlow != 0)
				{
                    double splitWeightPercent = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(splitIons));
                    totSplitFlow = totSplitFlow / Convert.ToSingle(Chemistry.DensityFromMolal(splitWeightPercent, Globals.Temperature)) / (1 - 0.01f * Convert.ToSingle(splitWeightPercent));
				}
				StreamsHelper.SetStreamFlow(47, totSplitFlow);
				WinflowsData.streams[47].Temperature = Globals.Temperature;
				WinflowsData.streams[47].PH = splitpH;
			}

            // Recalculate the flow of permeate recycle stream to be the same as the return from a loop or input to the next pass
			if (FlowsheetData.isPermeateRecycle)
			{
                int recycleBanks = RODataHelper.GetRONumBanks(RODataHelper.roData[0]);
                tempNumber = Convert.ToSingle(Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.roData[0].stage[recycleBanks - 1].permIons)));
                density = Convert.ToSingle(Chemistry.DensityFromMolal(tempNumber, Globals.Temperature));
                WinflowsData.streams[54].Flow = RODataHelper.roData[0].stage[recycleBanks - 1].permFlow / Convert.ToSingle(density) / (1 - 0.01f * tempNumber);
				Globals.dblPermeateRecycle = UnitHelper.ToExtFlow(WinflowsData.streams[54].Flow, UnitHelper.FlowUnit);
				AppUI.Utility.Utilities.CalculateActCoefAndKii(StreamsHelper.CalculateStreamIS(RODataHelper.roData[0].stage[recycleBanks - 1].permIons), Globals.Temperature, true);
                WinflowsData.streams[54].PH = -(float)(Math.Log10(RODataHelper.roData[0].stage[recycleBanks - 1].permIons[0] * MasterData.PrincipalSpecies[0, 5]));
				WinflowsData.streams[54].SDI = 1;
				WinflowsData.streams[54].Temperature = Globals.Temperature;
				Array.Copy(RODataHelper.roData[0].stage[recycleBanks - 1].permIons, WinflowsData.streams[54].Ions, MAX_IONS);
			}

			// set permeate stream
			for (i = 0; i < MAX_IONS; i++) 
			{
				WinflowsData.streams[streamPermID].Ions[i] = permIons[i];
			}

			// With no product permeate, streamFlow stays 0 and the stream flow is written as 0.
			if (totPermeateFlow != 0)
			{
				//Convert flow to flow that can be shown
				double Cond = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(permIons));
                streamFlow = totPermeateFlow / Convert.ToSingle(Chemistry.DensityFromMolal(Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(permIons)), Globals.Temperature)) / (1 - 0.00999999977648258 * Cond);
			}
			WinflowsData.streams[streamPermID].Flow = Convert.ToSingle(streamFlow);
			WinflowsData.streams[streamPermID].PH = permeatepH;
			WinflowsData.streams[streamPermID].Temperature = Globals.Temperature;
			WinflowsData.streams[streamPermID].SDI = 1;
			// The permeate stream pressure is bank 1's back pressure.
			WinflowsData.streams[streamPermID].Pressure = RODataHelper.GetROStageBackPress(RODataHelper.roData[pass], RODataHelper.BANK_1);


			// calc concentrate stream
			j = RODataHelper.GetROStageElements(RODataHelper.roData[pass], numBanks - 1);
			streamConcFlow = RODataHelper.GetROStageConcFlow(RODataHelper.roData[pass], numBanks - 1);
			Array.Copy(RODataHelper.GetROStageConcIons(RODataHelper.roData[pass], numBanks - 1), tempIons, MAX_IONS);
			streamFlow = 0;
            double concWeightPercent = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(tempIons));
            density = Chemistry.DensityFromMolal(concWeightPercent, Globals.Temperature);
			if (streamConcFlow != 0) 
			{				
                streamFlow = streamConcFlow / density / (1 - 0.00999999977648258 * concWeightPercent);
			}
			
			for (int Ion = 0; Ion < MAX_IONS;Ion++) 
			{
				WinflowsData.streams[streamConcID].Ions[Ion] = tempIons[Ion];
			}

			concPH = RODataHelper.GetROModuleConcPH(RODataHelper.roData[pass], numBanks - 1, j - 1);
			WinflowsData.streams[streamConcID].PH = concPH;
			WinflowsData.streams[streamConcID].Temperature = Globals.Temperature;
			feedSDI = StreamsHelper.GetStreamSDI(streamInID);

			WinflowsData.streams[streamConcID].SDI = feedSDI;
			WinflowsData.streams[streamConcID].Flow = Convert.ToSingle(streamFlow);
			// Also writes the solved bank 1 feed pressure onto the feed stream.
			WinflowsData.streams[streamInID].Pressure = RODataHelper.GetROStageFeedPress(RODataHelper.roData[pass], RODataHelper.BANK_1);
			WinflowsData.streams[streamConcID].Pressure = RODataHelper.GetROStageConcPress(RODataHelper.roData[pass], numBanks - 1);
		}

		// this function preserves calculation results so multiple passes can be calculated separately
		public static void SAVEARRAY(int pass)
		{
			// The reverse of LoadArray, plus the module alkalinities, which LoadArray does not
			// copy. Stage boost, interStageDP, bValue and the split settings are not written back
			// and keep their stored values.
			RODataHelper.roData[pass].concStreamID = tempROData.concStreamID;
			RODataHelper.roData[pass].feedPress = tempROData.feedPress;
			RODataHelper.roData[pass].feedStreamID = tempROData.feedStreamID;
			RODataHelper.roData[pass].fluxDecline = tempROData.fluxDecline;
			RODataHelper.roData[pass].numBanks = tempROData.numBanks;
			RODataHelper.roData[pass].permFlow = tempROData.permFlow;
			RODataHelper.roData[pass].permStreamID = tempROData.permStreamID;
			RODataHelper.roData[pass].recovery = tempROData.recovery;

			RODataHelper.roData[pass].Temperature = tempROData.Temperature;
			
			for (int i = 0; i < RODataHelper.roData[pass].stage.Length; i++) 
			{
				RODataHelper.roData[pass].stage[i].age = tempROData.stage[i].age;
				RODataHelper.roData[pass].stage[i].aValue = tempROData.stage[i].aValue;
				RODataHelper.roData[pass].stage[i].backPress = tempROData.stage[i].backPress;
				RODataHelper.roData[pass].stage[i].concFlow = tempROData.stage[i].concFlow;
				Array.Copy(tempROData.stage[i].concIons, RODataHelper.roData[pass].stage[i].concIons, MAX_IONS);
				RODataHelper.roData[pass].stage[i].concPress = tempROData.stage[i].concPress;
				RODataHelper.roData[pass].stage[i].dp = tempROData.stage[i].dp;
				RODataHelper.roData[pass].stage[i].elementID = tempROData.stage[i].elementID;
				RODataHelper.roData[pass].stage[i].feedFlow = tempROData.stage[i].feedFlow;
				Array.Copy(tempROData.stage[i].feedIons, RODataHelper.roData[pass].stage[i].feedIons, MAX_IONS);
				RODataHelper.roData[pass].stage[i].feedPress = tempROData.stage[i].feedPress;
				for (int j = 0; j < RODataHelper.roData[pass].stage[i].module.Length; j++) 
				{
					RODataHelper.roData[pass].stage[i].module[j].beta = tempROData.stage[i].module[j].beta;
					Array.Copy(tempROData.stage[i].module[j].concIons, RODataHelper.roData[pass].stage[i].module[j].concIons, MAX_IONS);
					RODataHelper.roData[pass].stage[i].module[j].concPH = tempROData.stage[i].module[j].concPH;
					RODataHelper.roData[pass].stage[i].module[j].dp = tempROData.stage[i].module[j].dp;
					RODataHelper.roData[pass].stage[i].module[j].feedFlow = tempROData.stage[i].module[j].feedFlow;
					Array.Copy(tempROData.stage[i].module[j].feedIons, RODataHelper.roData[pass].stage[i].module[j].feedIons, MAX_IONS);
					RODataHelper.roData[pass].stage[i].module[j].feedPH = tempROData.stage[i].module[j].feedPH;
					RODataHelper.roData[pass].stage[i].module[j].feedPress = tempROData.stage[i].module[j].feedPress;
					RODataHelper.roData[pass].stage[i].module[j].flux = tempROData.stage[i].module[j].flux;
					RODataHelper.roData[pass].stage[i].module[j].netPress = tempROData.stage[i].module[j].netPress;
					RODataHelper.roData[pass].stage[i].module[j].permFlow = tempROData.stage[i].module[j].permFlow;
					Array.Copy(tempROData.stage[i].module[j].permIons, RODataHelper.roData[pass].stage[i].module[j].permIons, MAX_IONS);
					RODataHelper.roData[pass].stage[i].module[j].permPH = tempROData.stage[i].module[j].permPH;
					RODataHelper.roData[pass].stage[i].module[j].permTDS = tempROData.stage[i].module[j].permTDS;
					RODataHelper.roData[pass].stage[i].module[j].feedAlkalinity = tempROData.stage[i].module[j].feedAlkalinity;
                    RODataHelper.roData[pass].stage[i].module[j].permAlkalinity = tempROData.stage[i].module[j].permAlkalinity;
                    RODataHelper.roData[pass].stage[i].module[j].concAlkalinity = tempROData.stage[i].module[j].concAlkalinity;
				}
				RODataHelper.roData[pass].stage[i].numElements = tempROData.stage[i].numElements;
				RODataHelper.roData[pass].stage[i].numVessels = tempROData.stage[i].numVessels;
				RODataHelper.roData[pass].stage[i].permFlow = tempROData.stage[i].permFlow;
				Array.Copy(tempROData.stage[i].permIons, RODataHelper.roData[pass].stage[i].permIons, MAX_IONS);
			}

			// Must come after the copy, since UpdateStreamData reads only the stored record.
			UpdateStreamData(pass);
		}


		// this is the four point differencing algorithm that determines the flux through an element
		public static void ElementCalculation(int pass, int stage, int element, System.ComponentModel.BackgroundWorker worker)
		{            
			// Solves one element by iterating on its flux. For the current flux guess, an inner
			// loop refines the permeate ion pairs through concentration polarisation until they
			// stop changing. Then a new flux follows from the corrected A value × net driving
			// pressure. The element is accepted when the new flux is within 1 % of the guess;
			// otherwise FluxConvergence proposes the next guess. Results and the next element's
			// feed are written to tempROData.
			System.Diagnostics.Stopwatch moduleCalcTimer = new System.Diagnostics.Stopwatch();
			moduleCalcTimer.Start();
            double diameter = 0, feedFlow = 0, crossArea = 0, viscosity = 0, reynolds = 0, schmidt = 0, sherwood = 0;
            double guessDP = 0, waterFlux = 0, precFlow = 0, concFlow = 0, guessFlux = 0, newFlux = 0;
            double transMbrSurfArea = 0, massTransfer = 0, avgFlow = 0;

			bool convergencePairs = false;
			bool convergenceNewFlux = false;
			bool calcFeedPress = false;

			double feedSpecificWeight = 0;
			double wallIS = 0;

			double[] feedIons = new double[MAX_IONS];
			double[] feedPairs = new double[MAX_PAIRS];
			double[] permIons = new double[MAX_IONS];
			double[] permPairs = new double[MAX_PAIRS];
			double[] newPermPairs = new double[MAX_PAIRS];
			double[] concIons = new double[MAX_IONS];
			double[] concPairs = new double[MAX_PAIRS];
			double[] avgIons = new double[MAX_IONS];
			double[] avgPairs = new double[MAX_PAIRS];
			double[] wallIons = new double[MAX_IONS];
			double[] wallPairs = new double[MAX_PAIRS];

			double tempAValue = 0;
			double tempBValue = 0;
			double tempAValueCorrect = 0;
			double tempBValueCorrect = 0;

			float feedPH = 0;
			float concPH = 0;
			float permPH = 0;
			float avgPH = 0;

			double tempAge = 0;
			int tempCageID = 0;
			double pairBValue = 0;
			double feedPress = 0;
			double netPress = 0;
			double permOsmotic = 0;
			double wallOsmotic = 0;
			double permWeightPercent = 0;
			double systemStanIS = 0;

			double highMinJ = 0, lowMaxJ = 0, highMinY = 0, lowMaxY = 0;
			double oldJ = 0, oldY = 0, olderJ = 0, olderY = 0;
			double permAlk = 0;
			double concAlk = 0;
			double hydrogenConc = 0;
			double ionicStrength = 0;

			Array.Copy(tempROData.stage[stage].module[element].feedIons, feedIons, MAX_IONS);
			feedPH = RODataHelper.GetROModuleFeedPH(tempROData, stage, element);

            // The feed's specific weight is used as the density throughout: in the pressure drop,
            // the water flux and the Schmidt number.
            feedSpecificWeight = Chemistry.DensityFromMolal(Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(feedIons)), Globals.Temperature);
			feedFlow = RODataHelper.GetROModuleFeedFlow(tempROData, stage, element);
			// Called for its side effect of filling feedPairs from the feed ions; its returned
			// osmotic pressure is not used here.
			Chemistry.OsmoticPressureFromPairs(feedIons, feedPairs, Convert.ToDouble(Globals.Temperature), Convert.ToDouble(feedPH), false);
			systemStanIS = Chemistry.IonicStrengthFromPairs(feedPairs);
			feedPress = RODataHelper.GetROModuleFeedPress(tempROData, stage, element);

			tempCageID = RODataHelper.GetROStageElementID(tempROData, stage);
			tempAge = RODataHelper.GetROStageElementAge(tempROData, stage);

			transMbrSurfArea = tempElementInfo.Area;
			diameter = tempElementInfo.Diameter;
			crossArea = tempElementInfo.CrossSectionalArea;

			tempAValue = tempElementInfo.AValue;
			tempBValue = tempElementInfo.BValue;

			tempAValueCorrect = RODataHelper.GetROStageAValue(tempROData, stage);
			tempBValueCorrect = RODataHelper.GetROStageBValue(tempROData, stage);

			// In DAPC mode the A value drops linearly with age; for example, age 3 with 2 % gives
			// × 0.94, and B gets an age factor. Otherwise the stage A and B values are plain
			// multipliers, with 0 meaning 1.
			if (Globals.isDAPC == true) 
			{
				tempAValue = tempAValue * (1 - tempAge * tempAValueCorrect / 100.0);
				tempBValue = tempBValue * CalcsHelper.BValueAgeCorrection(tempAge,tempBValueCorrect);
			} 
			else 
			{
				if (tempAValueCorrect == 0)
				{
					tempAValueCorrect = 1.0;
				}
				if (tempBValueCorrect == 0)
				{
					tempBValueCorrect = 1.0;
				}
				tempAValue = tempAValue * tempAValueCorrect;
				tempBValue = tempBValue * tempBValueCorrect;
			}
			if (Globals.Temperature <= 25)
			{
				tempAValue = tempAValue * CalcsHelper.AValueTemperature(tempElementInfo.TempeCoefBelow25, Globals.Temperature);
			} 
			else if (Globals.Temperature > 25) 
			{
				tempAValue = tempAValue * CalcsHelper.AValueTemperature(tempElementInfo.TempeCoefAbove25, Globals.Temperature);
			}
			// counterLoop counts flux updates; counter counts inner pair iterations for the
			// current flux guess.
			int counterLoop = 0;
			int counter = 0;
			// the feed pressure of the first element is solved when none is given
			if ((stage == 0) && (element == 0) && (counterLoop == 0) && (feedPress == 0)) 
			{
				calcFeedPress = true; 
			}

			double[] decodedIons;
			double diffusivity;
			double correctedAValue;
			double newFeedPress;
			double[] totSpecies;
			double betaAvg = 0;
			double sumWall = 0;
			double sumAvg = 0;

			System.Diagnostics.Trace.WriteLine("\tStage\t" + (stage + 1) + "\tElement\t" + (element + 1));

            // Iterations
			do 
			{
				// Counts every loop pass, including pair iterations that jump back with continue.
				Globals.TotalPasses++;	
				// The guess is read from the module each pass. On later passes it is the value
				// FluxConvergence proposed, which was stored with SetROModuleFlux at the end of
				// the previous pass.
				guessFlux = RODataHelper.GetROModuleFlux(tempROData, stage, element);
				permPH = RODataHelper.GetROModulePermPH(tempROData, stage, element);
				// Starting permeate pairs for the first flux guess: a later element starts from
				// the previous element's permeate; bank 1 element 1 either estimates from the feed
				// pairs or uses its stored permeate; a later bank's first element starts from the
				// previous bank's last permeate. Once the pair loop has run (counter > 0) or the
				// flux has been updated, the newest pairs are used.
				if (counterLoop == 0)
				{
					if (element != RODataHelper.ELEMENT_1) 
					{	// Element > First element	
						if (counter == 0) 
						{
							Array.Copy(tempROData.stage[stage].module[element - 1].permIons, permIons, MAX_IONS);
							permOsmotic = Chemistry.OsmoticPressureFromPairs(permIons, permPairs, Convert.ToDouble(Globals.Temperature), Convert.ToDouble(permPH), false);
						} 
						else 
						{
							Array.Copy(newPermPairs, permPairs, MAX_PAIRS);
							permOsmotic = Chemistry.OsmoticPressureFromPairs(permIons, permPairs, Convert.ToDouble(Globals.Temperature), Convert.ToDouble(feedPH), true);
						}
					}
					else if (stage == RODataHelper.BANK_1) 
					{	// First element in bank 1
						if (counter == 0) 
						{
							if (calcFeedPress) 
							{
								for (int i = 0; i < MAX_PAIRS; i++) 
								{
									double bValueIS = CalcsHelper.BValueISCorrection(tempBValue, systemStanIS, tempElementInfo.StandardIS, tempCageID, tempElementInfo.Type, i);
									double beta = CalcsHelper.BValueTemperature(Globals.Temperature, tempElementInfo.Type, i);
									beta = beta * bValueIS;
									// Solution-diffusion estimate per pair: permeate = feed / (1 +
									// flux / B). For example, a feed pair of 0.1 with flux/B = 99
									// gives 0.001.
									permPairs[i] = feedPairs[i] / (1 + guessFlux / beta);
								}
								if (Single.IsNaN(permPH))	
								{
									permPH = feedPH;
								}
								permOsmotic = Chemistry.OsmoticPressureFromPairs(permIons, permPairs, Convert.ToDouble(Globals.Temperature), Convert.ToDouble(permPH), true);
							} 
							else if (Globals.isPumpDischargePressure)
							{
								for (int i = 0; i < MAX_PAIRS; i++) 
								{
									double bValueIS = CalcsHelper.BValueISCorrection(tempBValue, systemStanIS, tempElementInfo.StandardIS, tempCageID, tempElementInfo.Type, i);
									double beta = CalcsHelper.BValueTemperature(Globals.Temperature, tempElementInfo.Type, i);
									beta = beta * bValueIS;
									permPairs[i] = feedPairs[i] / (1 + guessFlux / beta);
								}
								if (Single.IsNaN(permPH))
								{
									permPH = feedPH;
								}
								permOsmotic = Chemistry.OsmoticPressureFromPairs(permIons, permPairs, Convert.ToDouble(Globals.Temperature), Convert.ToDouble(permPH), true);
							} 
							else 
							{
								Array.Copy(RODataHelper.GetROModulePermIons(tempROData, stage, element), permIons, MAX_IONS);
								permOsmotic = Chemistry.OsmoticPressureFromPairs(permIons, permPairs, Convert.ToDouble(Globals.Temperature), Convert.ToDouble(permPH), false);
							}
						} 
						else 
						{
							Array.Copy(newPermPairs, permPairs, MAX_PAIRS);
							permOsmotic = Chemistry.OsmoticPressureFromPairs(permIons, permPairs, Convert.ToDouble(Globals.Temperature), Convert.ToDouble(feedPH), true);
						}
					} 
					else if (counter == 0) 
					{	// Bank > first
						Array.Copy(RODataHelper.GetROModulePermIons(tempROData, stage - 1, RODataHelper.GetROStageElements(tempROData, stage - 1) - 1), permIons, MAX_IONS);
						permOsmotic = Chemistry.OsmoticPressureFromPairs(permIons, permPairs, Convert.ToDouble(Globals.Temperature), Convert.ToDouble(permPH), false);
					} 
					else 
					{
						Array.Copy(newPermPairs, permPairs, MAX_PAIRS);
						permOsmotic = Chemistry.OsmoticPressureFromPairs(permIons, permPairs, Convert.ToDouble(Globals.Temperature), Convert.ToDouble(feedPH), true);
					}
				} 
				else 
				{
					Array.Copy(newPermPairs, permPairs, newPermPairs.Length);
					permOsmotic = Chemistry.OsmoticPressureFromPairs(permIons, permPairs, Convert.ToDouble(Globals.Temperature), Convert.ToDouble(feedPH), true);
				}
				
				// A negative or NaN permeate osmotic pressure is treated as 0 so it cannot raise
				// the net pressure.
				if (permOsmotic < 0 || Double.IsNaN(permOsmotic)) 
				{	//  this is the osmotic pressure
					permOsmotic = 0;
				}

				// mass balance over the element
				precFlow = guessFlux * transMbrSurfArea;
				concFlow = feedFlow - precFlow;
				avgFlow = (feedFlow + concFlow) / 2;

				for (int i = 0; i < MAX_PAIRS; i++) 
				{
					// Solute balance per pair. A NaN or non-positive result, such as when the
					// concentrate flow is zero or negative, falls back to the feed value.
					concPairs[i] = (feedPairs[i] * feedFlow - permPairs[i] * precFlow) / concFlow;
					if (Double.IsNaN(concPairs[i]) || concPairs[i] <= 0) 
					{
						concPairs[i] = feedPairs[i];
					}
					avgPairs[i] = (feedPairs[i] + concPairs[i]) / 2;
				}
				// The average pairs are decoded to ions, charge-balanced with the feed's index-0
				// ion, and turned back into pairs by OsmoticPressureFromPairs, so the pairs below
				// reflect the balanced average.
				decodedIons = Chemistry.DecodePairs(avgPairs, avgIons, Globals.Temperature);
				hydrogenConc = feedIons[0];
				ionicStrength = Chemistry.IonicStrengthFromPairs(avgPairs);
				avgIons = StreamsHelper.ChargeBalance(decodedIons, hydrogenConc, (float)ionicStrength, out avgPH);
				Chemistry.OsmoticPressureFromPairs(avgIons, avgPairs, Convert.ToDouble(Globals.Temperature), Convert.ToDouble(avgPH), false);
				Chemistry.DensityFromPairs(avgPairs, Globals.Temperature);

				// hydraulics of the feed channel
				viscosity = CalcsHelper.Viscosity((float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(avgPairs)), Globals.Temperature);
				guessDP = PressureDrop(tempCageID, viscosity, feedSpecificWeight, avgFlow);
				waterFlux = precFlow / feedSpecificWeight / (1 - permWeightPercent * 0.01) / transMbrSurfArea;
				reynolds = CalcsHelper.CalcReynold(diameter, avgFlow, crossArea, viscosity);
				diffusivity = CalcsHelper.DiffusivityNumber((float)viscosity, Globals.Temperature);

				wallIS = 0;
				// Despite its name, this ionic strength is built from the average pairs, weighted
				// by drIS_Constant shifted by one index, before this pass's wall pairs exist.
				for (int i = 0; i < MAX_PAIRS; i++)
				{
					wallIS += avgPairs[i] * Chemistry.drIS_Constant[i + 1];
				}

				// concentration polarization and salt passage per ion pair
				convergencePairs = true;
				// Film model per pair: wall = permeate + (average − permeate) × exp(Jw / k). For
				// example, Jw/k = 0.2 gives a factor of 1.2214, so an average of 0.1 and a
				// permeate of 0.001 give a wall value of 0.1219. The new permeate is wall / (1 +
				// flux / B); the pairs converge when every relative change is within
				// Globals.PermIonPairTolerance.
				for (int i = 0; i < MAX_PAIRS; i++)
				{
					schmidt = viscosity / (feedSpecificWeight * diffusivity * Chemistry.drDiffusion[i + 1]);
					sherwood = CalcsHelper.SherwoodNumber(tempElementInfo.SherwoodA, tempElementInfo.SherwoodB, (float)reynolds, (float)schmidt);
					massTransfer = sherwood * diffusivity * Chemistry.drDiffusion[i + 1] / diameter;
					wallPairs[i] = permPairs[i] + (avgPairs[i] - permPairs[i]) * Math.Exp(waterFlux / massTransfer);
					// sumWall and sumAvg add up over every pass of the loop, not only the last;
					// they are used only for the ratio stored as beta.
					sumWall += wallPairs[i];
					sumAvg += avgPairs[i];
					pairBValue = CalcsHelper.BValueTemperature(Globals.Temperature, tempElementInfo.Type, i);
					pairBValue = pairBValue * CalcsHelper.BValueISCorrection(tempBValue, wallIS, tempElementInfo.StandardIS, tempCageID, tempElementInfo.Type, i);
					newPermPairs[i] = wallPairs[i] / (1 + guessFlux / pairBValue);
					concPairs[i] = (feedPairs[i] * feedFlow - newPermPairs[i] * precFlow) / concFlow;
					avgPairs[i] = (feedPairs[i] + concPairs[i]) / 2;
					if (convergencePairs && Math.Abs(permPairs[i] - newPermPairs[i]) / permPairs[i] > Globals.PermIonPairTolerance)
					{
						convergencePairs = false;
					}
				}
				// Unconverged pairs repeat the loop with the same flux guess until
				// Globals.MaxElementCounter passes have run. The counter is then reset, so the
				// next flux guess gets a fresh budget.
				counter++;
				if (!convergencePairs)
				{
					if (counter < Globals.MaxElementCounter)
					{
						continue;
					}
					counter = 0;
				}
				else
				{
					counter = 0;
				}

				permOsmotic = Chemistry.OsmoticPressureFromPairs(permIons, newPermPairs, Convert.ToDouble(Globals.Temperature), Convert.ToDouble(feedPH), true);
				wallOsmotic = Chemistry.OsmoticPressureFromPairs(wallIons, wallPairs, Convert.ToDouble(Globals.Temperature), Convert.ToDouble(feedPH), true);
				correctedAValue = tempAValue;
				newFeedPress = feedPress;

				// solve the feed pressure that gives the guessed flux
				if (element == 0 && stage == 0 && counterLoop == 0 && RODataHelper.GetROModuleFeedPress(tempROData, stage, element) == 0f)
				{
					feedPress = guessFlux / tempAValue + guessDP / 2 + RODataHelper.GetROStageBackPress(tempROData, stage) + wallOsmotic - permOsmotic;
					newFeedPress = feedPress;
					do
					{
						feedPress = newFeedPress;
						correctedAValue = tempAValue;
						correctedAValue *= CalcsHelper.AValueCompaction(tempElementInfo.Type, tempElementInfo.CompactionSlope, (float)tempAge, feedSDI);
						correctedAValue *= CalcsHelper.AValueP(tempElementInfo.A_PCoef, tempElementInfo.aPCoefBreak, tempElementInfo.NANO_0, (float)(feedPress - RODataHelper.GetROStageBackPress(tempROData, stage) - guessDP / 2), Globals.Temperature);
						newFeedPress = guessFlux / correctedAValue + guessDP / 2 + RODataHelper.GetROStageBackPress(tempROData, stage) + wallOsmotic - permOsmotic;
					} while (Math.Abs(feedPress - newFeedPress) / feedPress > 0.01);
					feedPress = newFeedPress;
					RODataHelper.SetROModuleFeedPress(ref tempROData, RODataHelper.BANK_1, RODataHelper.ELEMENT_1, (float)feedPress);
					RODataHelper.SetROStageFeedPress(ref tempROData, RODataHelper.BANK_1, (float)feedPress);
				}

				// Net driving pressure = feed − back pressure − half the channel drop − wall
				// osmotic + permeate osmotic; the new flux below is the corrected A times the same
				// expression.
				netPress = feedPress - RODataHelper.GetROStageBackPress(tempROData, stage) - guessDP / 2 - wallOsmotic + permOsmotic;
				if (!calcFeedPress)
				{
					correctedAValue *= CalcsHelper.AValueCompaction(tempElementInfo.Type, tempElementInfo.CompactionSlope, (float)tempAge, feedSDI);
					correctedAValue *= CalcsHelper.AValueP(tempElementInfo.A_PCoef, tempElementInfo.aPCoefBreak, tempElementInfo.NANO_0, (float)(feedPress - RODataHelper.GetROStageBackPress(tempROData, stage) - guessDP / 2), Globals.Temperature);
					newFlux = correctedAValue * (feedPress - RODataHelper.GetROStageBackPress(tempROData, stage) - guessDP / 2 - wallOsmotic + permOsmotic);
				}
				else
				{
					// When pressure is the unknown, the flux stays at its guess, so the
					// convergence check below passes as soon as the pairs have converged.
					newFlux = guessFlux;
					RODataHelper.SetROModuleFeedPress(ref tempROData, RODataHelper.BANK_1, RODataHelper.ELEMENT_1, (float)feedPress);
					RODataHelper.SetROStageFeedPress(ref tempROData, RODataHelper.BANK_1, (float)feedPress);
				}

				// A flux guess below 0.0002 with no positive net pressure ends the element with
				// zero permeate instead of iterating further.
				if (guessFlux < 0.0002f && netPress <= 0 && !calcFeedPress)
				{
					netPress = 0;
					newFlux = 0;
					precFlow = 0;
					System.Diagnostics.Trace.WriteLine("\tFeedFlow\t" + feedFlow + "\tGuessFlux\t" + guessFlux + "\tCalcFlux:\t" + newFlux + "\tNetPress : \t" + netPress + "\t Pressure Drop: \t" + guessDP);
					System.Diagnostics.Trace.WriteLine("Could not Converge Flux. Moving to next element.");
					break;
				}

				// Relative 1 % test: for example, a guess of 0.00002 accepts a new flux between
				// 0.0000198 and 0.0000202.
				convergenceNewFlux = Math.Abs(newFlux - guessFlux) / guessFlux < 0.01f;

				if (convergenceNewFlux) 
				{
					System.Diagnostics.Trace.WriteLine("\tFeedFlow\t" + feedFlow + "\tGuessFlux\t" + guessFlux + "\tCalcFlux:\t" + newFlux + "\tNetPress : \t" + netPress + "\t Pressure Drop: \t" + guessDP);
					RODataHelper.SetROModuleNetPress(ref tempROData, stage, element, Convert.ToSingle(netPress));
					RODataHelper.SetROModuleFlux(ref tempROData, stage, element, newFlux);
					break;
				}

				if (Double.IsNaN(guessFlux)) 
				{
					System.Diagnostics.Trace.WriteLine("Flux NaN. Moving to next element.");
					netPress = 0;
					newFlux = 0;
					precFlow = 0;
					break;
				}

				// On success, FluxConvergence has replaced newFlux with the next guess, and
				// storing it in the module is how that guess reaches the next pass. On failure,
				// the element is given zero flux and permeate.
				if (FluxConvergence(counterLoop, ref newFlux, ref guessFlux, ref oldJ, ref oldY, ref olderJ, ref olderY, ref highMinJ, ref highMinY, ref lowMaxJ, ref lowMaxY))
				{
					RODataHelper.SetROModuleNetPress(ref tempROData, stage, element, Convert.ToSingle(netPress));
					RODataHelper.SetROModuleFlux(ref tempROData, stage, element, newFlux);
				}
				else
				{
					netPress = 0;
					newFlux = 0;
					precFlow = 0;
					RODataHelper.SetROModulePermFlow(ref tempROData, stage, element, 0f);
					RODataHelper.SetROModuleNetPress(ref tempROData, stage, element, 0f);
					RODataHelper.SetROModuleFlux(ref tempROData, stage, element, 0d);
					System.Diagnostics.Trace.WriteLine("\tFeedFlow\t" + feedFlow + "\tGuessFlux\t" + guessFlux + "\tCalcFlux:\t" + newFlux + "\tNetPress : \t" + netPress + "\t Pressure Drop: \t" + guessDP);
					System.Diagnostics.Trace.WriteLine("could not converge flux continue to next element.");
					break;
				}
				System.Diagnostics.Trace.WriteLine("\tFeedFlow\t" + feedFlow + "\tGuessFlux\t" + guessFlux + "\tCalcFlux:\t" + newFlux + "\tNetPress : \t" + netPress + "\t Pressure Drop: \t" + guessDP);
				counterLoop++;
				// At most 21 flux updates. If the limit is reached, the stored flux is the last
				// proposal rather than a converged value.
				if (counterLoop > 20) 
				{
					break;
				}
			} while (!convergenceNewFlux || !convergencePairs);

			// permeate composition
			totSpecies = new double[19];
			// The permeate is decoded from the final pairs and charge-balanced with the feed's
			// index-0 ion, the same way as the average above.
			totSpecies = Chemistry.DecodePairs(newPermPairs, permIons, Globals.Temperature); 
			ionicStrength = Chemistry.IonicStrengthMolal(permIons);
			hydrogenConc = feedIons[0];	
			permIons = StreamsHelper.ChargeBalance(totSpecies, hydrogenConc, (float)ionicStrength, out permPH);
			// If charge balance fails, the permeate falls back to the previous element's permeate,
			// or to the previous bank's last element on a first element. For element 0 of stage 0
			// it keeps this element's stored permeate and pH.
			if (Single.IsNaN(permPH)) 
			{
				if (element != RODataHelper.ELEMENT_1) 
				{
					Array.Copy(RODataHelper.GetROModulePermIons(tempROData, stage, element - 1), permIons, MAX_IONS);
					permPH = RODataHelper.GetROModulePermPH(tempROData, stage, element - 1);
				} 
				else if (stage != RODataHelper.BANK_1) 
				{			
					Array.Copy(RODataHelper.GetROModulePermIons(tempROData, stage - 1, RODataHelper.GetROStageElements(tempROData, stage - 1) - 1), permIons, MAX_IONS);
					permPH = -(float)Math.Log10(permIons[0]);
				}
				else
				{
					Array.Copy(RODataHelper.GetROModulePermIons(tempROData, stage, element), permIons, MAX_IONS);
					permPH = RODataHelper.GetROModulePermPH(tempROData, stage, element);
				}
			}

			// concentrate composition
			hydrogenConc = ionicStrength = 0; 
			totSpecies = Chemistry.DecodePairs(concPairs, concIons, Globals.Temperature); 
			if (concPH < 2 || Single.IsNaN(concPH))
			{
				concPH = feedPH;
			}

			ionicStrength = Chemistry.IonicStrengthMolal(concIons);
			hydrogenConc = feedIons[0];
			concIons = StreamsHelper.ChargeBalance(totSpecies, hydrogenConc, (float)ionicStrength, out concPH);
			// Any concentrate ion that comes out non-positive or NaN is replaced by the feed's
			// value for that ion.
			for (int i = 0; i < MAX_IONS; i++) 
			{
				if (concIons[i] <= 0 || Double.IsNaN(concIons[i])) 
				{
					concIons[i] = feedIons[i];
				}
			}
			if (Single.IsNaN(concPH) || Single.IsInfinity(concPH))
			{
				concPH = feedPH;
			}

			if ((newFlux <= 0) || (Double.IsNaN(newFlux)))
			{
				netPress = 0;
				precFlow = 0;
			}

			// With no permeate, the element passes its feed straight through as concentrate, and
			// the permeate ions and pH are zero.
			if (precFlow == 0) 
			{
				for (int i = 0; i < MAX_IONS; i++) 
				{
					permIons[i] = 0; 
					concIons[i] = feedIons[i];
				}
				concFlow = feedFlow;
				concPH = feedPH;
				permPH = 0;
			}

			// Only the returned alkalinities are stored; the out values are not used.
			permAlk = StreamsHelper.GetStreamAlkalinity(permIons, out double permAlkEq);
			concAlk = StreamsHelper.GetStreamAlkalinity(concIons, out double concAlkEq);
			if (Double.IsNaN(concFlow)) 
			{
				concFlow = RODataHelper.GetROModuleFeedFlow(tempROData, stage, element);
			}

			if (guessDP < 0 || Double.IsNaN(guessDP))
			{
				guessDP = 0;
			}
			if (netPress < 0 || Double.IsNaN(netPress))
			{
				netPress = 0;
			}
			if (newFlux < 0 || Double.IsNaN(newFlux))
			{
				newFlux = 0;
			}
			if (precFlow < 0 || Double.IsNaN(precFlow))
			{
				precFlow = 0;
			}
			// No permeate is kept when the channel drop exceeds the feed pressure or when the net
			// pressure or flux is not positive.
			if ((guessDP > feedPress)  || (guessDP < 0) || (netPress <= 0) || (newFlux <= 0))
			{
				precFlow = 0;
			}
			// A non-positive concentrate flow is replaced by the feed flow so the next element
			// never gets a zero or negative feed.
			if (concFlow <= 0) 
			{
				concFlow = feedFlow;
			}

			RODataHelper.SetROModuleDP(ref tempROData, stage, element, Convert.ToSingle(guessDP));
			RODataHelper.SetROModuleNetPress(ref tempROData, stage, element, Convert.ToSingle(netPress));
			RODataHelper.SetROModuleFlux(ref tempROData, stage, element, newFlux);
			RODataHelper.SetROModulePermPH(ref tempROData, stage, element, permPH);
			RODataHelper.SetROModuleConcPH(ref tempROData, stage, element, concPH);
			RODataHelper.SetROModuleConcAlkalinity(ref tempROData, stage, element, Convert.ToSingle(concAlk));
			RODataHelper.SetROModulePermAlkalinity(ref tempROData, stage, element, Convert.ToSingle(permAlk));
			RODataHelper.SetROModuleConcIons(ref tempROData, stage, element, concIons);
			RODataHelper.SetROModulePermIons(ref tempROData, stage, element, permIons);
			RODataHelper.SetROModulePermFlow(ref tempROData, stage, element, Convert.ToSingle(precFlow));
            RODataHelper.SetROModulePermTDS(ref tempROData, stage, element, Chemistry.CalculateTDS(permIons));

			if (Double.IsNaN(waterFlux) || waterFlux < 0)
			{
				waterFlux = 0;
			}
			if (Double.IsNaN(massTransfer) || massTransfer < 0)
			{
				massTransfer = 0;
			}
			if (Double.IsNaN(sumWall) || sumWall < 0)
			{
				sumWall = 0;
			}
			if (Double.IsNaN(sumAvg) || sumAvg < 0)
			{
				sumAvg = 0;
			}
			// average concentration polarization of the element
			betaAvg = sumWall / sumAvg;
			if (Double.IsNaN(betaAvg))
			{
				betaAvg = 0;
			}
			double BetaAvg = betaAvg;
			if (Double.IsNaN(BetaAvg))
			{
				BetaAvg = 0;
			}

			RODataHelper.SetROModuleBeta(ref tempROData, stage, element, Convert.ToSingle(BetaAvg));
			
			// Every element except the last hands on: its flux as the next guess, its concentrate
			// as the next feed (ions, pH, alkalinity, flow per vessel), its permeate pH, and its
			// feed pressure minus its drop. For example, 14 − 0.3 = 13.7.
			if (element + 1 < RODataHelper.GetROStageElements(tempROData, stage)) 
			{
				// quite a few more data points being copied around
				RODataHelper.SetROModuleFlux(ref tempROData, stage, element + 1, newFlux);
				RODataHelper.SetROModuleFeedPH(ref tempROData, stage, element + 1, concPH);
				RODataHelper.SetROModulePermPH(ref tempROData, stage, element + 1, permPH);
				RODataHelper.SetROModuleFeedIons(ref tempROData, stage, element + 1, concIons);
				RODataHelper.SetROModuleFeedPress(ref tempROData, stage, element + 1, Convert.ToSingle(feedPress - guessDP));
				RODataHelper.SetROModuleFeedAlkalinity(ref tempROData, stage, element + 1, Convert.ToSingle(concAlk));
				RODataHelper.SetROModuleFeedFlow(ref tempROData, stage, element + 1, Convert.ToSingle(concFlow));
			}
			moduleCalcTimer.Stop();
			System.Diagnostics.Trace.WriteLine("Element " + (element + 1) + " : " + moduleCalcTimer.ElapsedMilliseconds);
		}

		/// <summary>
		/// Pressure drop = DPCoefficient × (μ / μ standard)^n × (ρ standard / ρ) × flow^(2 − n),
		/// with n = ReDPExp, converted by UnitHelper.ToIntPres. For example, n = 0.25 at standard
		/// viscosity and density with a flow of 0.003 gives the coefficient × 0.003^1.75 ≈
		/// coefficient × 3.84E-5. Both coefficients come from tempElementInfo, so CalcBank must
		/// have set it.
		/// </summary>
		private static double PressureDrop(int elementID, double viscosity, double density, double massFlow) 
		{
			double dpCoefficient = 0;
			double reynoldsExponent = 0;
			double pressureDrop = 0;
			double standardDensity = 997;
			double standardViscosity = 0.000893;

			dpCoefficient = tempElementInfo.DPCoefficient;
			reynoldsExponent = tempElementInfo.ReDPExp;

			pressureDrop = dpCoefficient * Math.Pow((viscosity / standardViscosity), reynoldsExponent) * (standardDensity / density) * Math.Pow(massFlow, (2 - reynoldsExponent));
			pressureDrop = UnitHelper.ToIntPres(pressureDrop, 1);		
			return pressureDrop;
		}

        //PFCF:Flux Convergence
		private static bool FluxConvergence(int counter, ref double currentFlux, ref double oldFlux, ref double oldJ, ref double oldY, ref double olderJ, ref double olderY, ref double fluxJ1HighMin, ref double fluxYHighMin, ref double fluxJ1LowMax, ref double fluxYLowMax)
		{
            // Seeks the flux at which the calculated flux equals the guess. oldFlux is the guess J
            // and currentFlux the result Y. A line fitted through points (J, Y) has slope d, and
            // its fixed point is (Y − d·J) / (1 − d), which replaces currentFlux. Returning false
            // tells the caller to give up on the element.
            double deltaFlux = 0;//　１回前と２回前の変化量

			// A non-positive result halves the guess on the first call, and otherwise goes halfway
			// back toward the previous guess; for example, 0.00002 becomes 0.00001. It gives up
			// when the guess does not change or is already below 0.0002.
			if (currentFlux <= 0) 
			{	// calc flow <= 0, flux depends on counter
				if (counter == 0) 
				{	
					currentFlux = oldFlux / 2.0;
				} 
				else 
				{
					currentFlux = oldJ + (oldFlux - oldJ) / 2;
				}
				if (currentFlux == oldFlux) 
				{
					return false;
				}
				if (oldFlux < 0.0002f) 
				{
					return false;
				}
				return true;
			}

			// On the first call the result itself is the next guess, because currentFlux is left
			// unchanged. The call only records the point, and a result below the guess marks the
			// guess as too high (HighMin), otherwise as too low (LowMax).
			if (counter == 0) 
			{	// counter = 0
				if (currentFlux < oldFlux) 
				{
					fluxJ1HighMin = oldFlux;	//  petit = P1
					fluxYHighMin = currentFlux;	//  petit = Y
				} 
				else 
				{
					fluxJ1LowMax = oldFlux;		//  grand = P1
					fluxYLowMax = currentFlux;	//  grand = Y
				}
				oldJ = oldFlux;
				oldY = currentFlux;
			}

			//  Start
			if (counter == 1) 
			{
				if (currentFlux < oldFlux) 
				{
					// If large change in flux then
					// small horizontal axis point, horizontal axis of the flux target makes large changes
					if (oldFlux < fluxJ1HighMin) 
					{
						fluxJ1HighMin = oldFlux;
						fluxYHighMin = currentFlux;
					}
				} 
				else if (oldFlux > fluxJ1LowMax) 
				{
					fluxJ1LowMax = oldFlux;
					fluxYLowMax = currentFlux;
				}
				if (oldFlux == oldJ) 
				{
					deltaFlux = 0.00001;
				}
				else
				{
					deltaFlux = (currentFlux - oldY) / (oldFlux - oldJ);//　最新値（第n回目）から１回前（第n-1回目）の値の変化量。
				}
				olderJ = oldJ;				//　１回前の値から
				oldJ = oldFlux;				//　最新の値になる。
				olderY = oldY;				//　　　　〃
				oldY = currentFlux;			//　　　　〃

				currentFlux = (currentFlux - deltaFlux * oldFlux) / (1 - deltaFlux);
			}

			// From the third call, the fit uses the two bracketing points when both are set (a
			// guess that was too high and one that was too low). Otherwise it uses the previous
			// and current points, since the history was shifted just before.
			if (counter > 1) 
			{	//  2回以上目
				olderY = oldY;	//　最新値を1回前の値として
				olderJ = oldJ;
				oldY = currentFlux;//　currentFluxを最新値とする。
				oldJ = oldFlux;

				if (currentFlux < oldFlux) 
				{
						if (oldFlux < fluxJ1HighMin) 
						{
							fluxJ1HighMin = oldFlux;
							fluxYHighMin = currentFlux;
						}
				} 
				else if (oldFlux > fluxJ1LowMax) 
				{
					fluxJ1LowMax = oldFlux;
					fluxYLowMax  = currentFlux;
				}
				if ((fluxJ1HighMin > 0.0) && (fluxJ1LowMax > 0.0)) 
				{
					deltaFlux = (fluxYHighMin - fluxYLowMax) / (fluxJ1HighMin - fluxJ1LowMax);
					currentFlux = (fluxYHighMin - deltaFlux * fluxJ1HighMin) / (1 - deltaFlux);
				} 
				else 
				{
					deltaFlux = (olderY - oldY) / (olderJ - oldJ);
					currentFlux = (olderY - deltaFlux * olderJ) / (1 - deltaFlux);
				}
			}
			return true;

		}
	}
}
