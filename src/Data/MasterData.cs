/*
 * Loads the reference data for the RO calculations from the DAL once, in the static constructor,
 * and keeps it in public static DataTables, counters and numeric arrays that other code reads
 * directly. The order of the constructor matters. The ion tables are read and counted first so
 * that maxIonPair is known before the B-value arrays are sized. ElementTypes and IPBValue must be
 * loaded before InitBValues, and Ions and IonLibraryMolal before InitActivityCoeffConsts. Element
 * rows are copied into ArrayCalculation.elementInfo and RO machine rows into ROMachData, so later
 * lookups use arrays rather than tables. LoadElementData and LoadROMachineData are public and
 * rebuild those arrays when called again.
 */
namespace AppUI.Data
{
	using System;
    using System.Windows.Forms;
	using System.Data;

    internal static class MasterData 
    {        
        /// <summary>
        /// Holds the rows for the category last passed to LoadElementData, keyed by nElementNumber,
        /// and is replaced on each reload.
        /// </summary>
        public static DataTable Elements;
        public static DataTable ElementTypes;
        /// <summary>
        /// Keyed by IonID. InitActivityCoeffConsts reads the fifth column of each row, in table
        /// order, into OutputIonsMass.
        /// </summary>
        public static DataTable Ions;
        public static DataTable IonLibraryMolal;
        public static DataTable IPDiffusion;
        /// <summary>
        /// Keyed on membrane type plus value-type label. InitBValues copies it into the BValue_
        /// arrays and then disposes the table.
        /// </summary>
        public static DataTable IPBValue;
        public static DataTable CatIons;
        public static DataTable AnIons;
        public static DataTable NeutralIonsH;
        public static DataTable NeutralIonsOH;
        public static DataTable Chemicals;
        public static DataTable WorkExchModels;
        public static DataTable ROMachine;
        /// <summary>
        /// Holds one entry per ROMachine row, in table order. It stays null if GetROMachineData
        /// returns null.
        /// </summary>
        public static ROMachineMaster[] ROMachData;

        /// <summary>
        /// Set to the ROMachine row count before any entry is built, so it can exceed the number of
        /// filled entries if converting a row throws.
        /// </summary>
        public static int TotalROMachine = 0;

        /// <summary>
        /// neutralH and neutralOH count only rows whose Formulae is 0, while InitNeutralionsH and
        /// InitNeutralionsOH copy every row of their tables.
        /// </summary>
        public static int neutralH = 0;
        public static int neutralOH = 0;
        /// <summary>
        /// catIons and anIons are row counts minus one, because row 0 is a placeholder. The Cations
        /// and Anions loops therefore run from 0 up to these values inclusive.
        /// </summary>
        public static int catIons = 0;
        public static int anIons = 0;
        /// <summary>
        /// The number of ion-pair columns in each B-value row: every cation-anion combination plus
        /// the neutral pairs. For example, 9 cations, 15 anions, 4 neutral H rows and 3 neutral OH
        /// rows give 9*15+4+3 = 142.
        /// </summary>
        public static int maxIonPair = 0;

        // hard code for "normalized flow" and "normalized recovery" data        
        public static DataTable FeedSource = new DataTable("FeedSource");
        /// <summary>
        /// Each BValue_ array is indexed [membrane type, ion pair]. The first dimension is sized by
        /// the ElementTypes row count and the second by maxIonPair.
        /// </summary>
        public static double[,] BValue_BRatio;
        public static double[,] BValue_Low_IS_Const;
        public static double[,] BValue_B_IS_Expo;
        public static double[,] BValue_TCFB_U;
        public static double[,] BValue_IS_Break;

        /// <summary>
        /// These fixed sizes are capacity limits: 34 principal species with 9 properties each, at
        /// most 16 anion rows and 10 cation rows including row 0, at most 21 neutral H rows and 10
        /// neutral OH rows, and up to 23 ion masses. A larger table would run past these bounds
        /// during initialization.
        /// </summary>
        public static double[,] PrincipalSpecies = new double[34, 9];
        public static double[,] Anions = new double[16, 4];
        public static double[,] Cations = new double[10, 4];
        public static double[,] NeutralionsOH = new double[10, 4];
        public static double[,] NeutralionsH = new double[21, 4];        
        public static float[] OutputIonsMass = new float[23];
        /// <summary>
        /// The full row count of Elements, including rows that the nElementNumber &gt; 0 filter
        /// drops. FindElement scans this many slots.
        /// </summary>
        public static int TotalElements = 0;

        /// <summary>
        /// Runs once, before the first use of any member. Each table gets its primary key right
        /// after loading so that Rows.Find works in the Init methods below. If anything here
        /// throws, .NET reports a TypeInitializationException on every later access to the class.
        /// </summary>
        static MasterData()
        {
            DAL dal = new DAL();
            // for speciation
            Ions = dal.GetIonLibrary();
            Ions.PrimaryKey = new DataColumn[] { Ions.Columns["IonID"] };

            IonLibraryMolal = dal.GetIonLibraryMolal();
            IonLibraryMolal.PrimaryKey = new DataColumn[] { IonLibraryMolal.Columns["IonID"] };
                       
            ElementTypes = dal.GetMembraneTypes();
            ElementTypes.PrimaryKey = new DataColumn[] { ElementTypes.Columns["nType"] };

            IPDiffusion = dal.GetIPDiffusion();
            IPDiffusion.PrimaryKey = new DataColumn[] { IPDiffusion.Columns["sConstants"] };

            IPBValue = dal.GetIPBValue();
            // The composite key lets InitBValues fetch one row per membrane type and value-type
            // label with Rows.Find.
            IPBValue.PrimaryKey = new DataColumn[] { IPBValue.Columns["nmembtype"], IPBValue.Columns["svalType"] };
             
            CatIons = dal.GetCatIon();
            CatIons.PrimaryKey = new DataColumn[] { CatIons.Columns["BaseIonID"] };
            // The remaining rows are indexed from 1 by their ID column, as InitCations reads them.
            catIons = CatIons.Rows.Count - 1;  // Exclude the first row

            AnIons = dal.GetAnIon();
            AnIons.PrimaryKey = new DataColumn[] { AnIons.Columns["BaseIonID"] };
            anIons = AnIons.Rows.Count - 1;  // Exclude the first row
            
            NeutralIonsH = dal.GetNeutralIonH();
            NeutralIonsH.PrimaryKey = new DataColumn[] { NeutralIonsH.Columns["BaseIonID"] };
            // Only rows with Formulae = 0 count toward neutralH, which feeds maxIonPair.
            DataRow[] allNeuH = NeutralIonsH.Select("Formulae = 0");
            neutralH = allNeuH.Length;

            NeutralIonsOH = dal.GetNeutralIonOH();
            NeutralIonsOH.PrimaryKey = new DataColumn[] { NeutralIonsOH.Columns["BaseIonID"] };
            DataRow[] allNeuOH = NeutralIonsOH.Select("Formulae = 0");
            neutralOH = allNeuOH.Length;
          
            // Must be computed before InitBValues, which uses it as the second array dimension and
            // as the number of columns to read from each IPBValue row.
            maxIonPair = catIons * anIons + neutralH + neutralOH;

            // Loads elements for the current global category. A later call with another category
            // replaces the element array.
            LoadElementData(Globals.Catgegory);

            Chemicals = dal.GetDosingChemcicals();
            Chemicals.PrimaryKey = new DataColumn[] { Chemicals.Columns["ChemicalID"] };

            WorkExchModels = dal.GetWorkExchModels();
            WorkExchModels.PrimaryKey = new DataColumn[] { WorkExchModels.Columns["WorkExchModelID"] };

            // InitFeedSource builds its table from literals and needs nothing loaded above. The
            // calls after it read the tables and count fields set earlier in this constructor.
            InitFeedSource();
            InitBValues();
            InitActivityCoeffConsts();
            InitAnions();      
            InitCations();
            InitNeutralionsH();
            InitNeutralionsOH();
            LoadROMachineData();
        }

        /// <summary>
        /// Reads the elements for the given category, keys them by nElementNumber, and rebuilds
        /// ArrayCalculation.elementInfo from scratch. An index obtained from FindElement before a
        /// reload may point at a different element afterwards.
        /// </summary>
        public static void LoadElementData(int category)
        {
            DAL dal = new DAL();
            Elements = dal.GetElements(category);
            Elements.PrimaryKey = new DataColumn[] { Elements.Columns["nElementNumber"] };

            //Exlude the first row that has blank element info from the database
            DataRow[] rows = Elements.Select("nElementNumber > 0", "nElementNumber asc");
            // The array is sized by all rows rather than by the filtered rows, so it has one slot
            // more than the number of filled entries for each row the filter removes.
            TotalElements = Elements.Rows.Count;
            ArrayCalculation.elementInfo = new ElementMaster[TotalElements];

            // idx follows the ascending nElementNumber order returned by Select, so elementInfo is
            // sorted by element number whatever the table order.
            int idx = 0;
            foreach (DataRow row in rows)
            {
                ArrayCalculation.elementInfo[idx] = new ElementMaster();
                ArrayCalculation.elementInfo[idx].A_PCoef = Utility.Utilities.GetValue(row["A_PCoef"]);
                ArrayCalculation.elementInfo[idx].aPCoefBreak = Utility.Utilities.GetValue(row["aPCoefBreak"]);
                ArrayCalculation.elementInfo[idx].Area = Utility.Utilities.GetValue(row["Area"]);
                ArrayCalculation.elementInfo[idx].AValue = Utility.Utilities.GetValue(row["AValue"]);
                ArrayCalculation.elementInfo[idx].BValue = Utility.Utilities.GetValue(row["BValue"]);
                ArrayCalculation.elementInfo[idx].CompactionSlope = Utility.Utilities.GetValue(row["Compaction"]);
                ArrayCalculation.elementInfo[idx].CrossSectionalArea = Utility.Utilities.GetValue(row["CSAFeedFlow"]);
                ArrayCalculation.elementInfo[idx].Diameter = Utility.Utilities.GetValue(row["HydDia"]);
                ArrayCalculation.elementInfo[idx].DPCoefficient = Utility.Utilities.GetValue(row["DPCoef"]);
                // The element number and model go through Convert directly, while the numeric
                // properties go through Utilities.GetValue.
                ArrayCalculation.elementInfo[idx].elementNumber = Convert.ToInt32(row["nElementNumber"]);
                ArrayCalculation.elementInfo[idx].ReDPExp = Utility.Utilities.GetValue(row["ReDPExp"]);
                ArrayCalculation.elementInfo[idx].SherwoodA = Utility.Utilities.GetValue(row["Sherwood_A"]);
                ArrayCalculation.elementInfo[idx].SherwoodB = Utility.Utilities.GetValue(row["Sherwood_B"]);
                ArrayCalculation.elementInfo[idx].StandardIS = Utility.Utilities.GetValue(row["dummy(2)"]);
                ArrayCalculation.elementInfo[idx].TempeCoefAbove25 = Utility.Utilities.GetValue(row["TempCoefAbove25"]);
                ArrayCalculation.elementInfo[idx].TempeCoefBelow25 = Utility.Utilities.GetValue(row["TempCoefBelow25"]);
                ArrayCalculation.elementInfo[idx].Type = (int)Utility.Utilities.GetValue(row["nType"]);
                ArrayCalculation.elementInfo[idx].elementLength = Utility.Utilities.GetValue(row["floatElementLength"]);
                ArrayCalculation.elementInfo[idx].maxDP = Utility.Utilities.GetValue(row["MaxDP"]);
                ArrayCalculation.elementInfo[idx].maxPressure = Utility.Utilities.GetValue(row["MaxPress"]);
                ArrayCalculation.elementInfo[idx].maxTemperature = Utility.Utilities.GetValue(row["MaxTemperature"]);
                ArrayCalculation.elementInfo[idx].maxVesselDP = Utility.Utilities.GetValue(row["MaxVesselDP"]);
                ArrayCalculation.elementInfo[idx].model = Convert.ToString(row["strModel"]);
                ArrayCalculation.elementInfo[idx].NANO_0 = Utility.Utilities.GetValue(row["Nano(0)"]);
                idx++;
            }
        }

        /// <summary>
        /// Replaces ROMachine and rebuilds ROMachData in row order. If the DAL returns null, the
        /// method returns before touching TotalROMachine or ROMachData, so their earlier values
        /// remain.
        /// </summary>
        public static void LoadROMachineData()
        {
            DAL dal = new DAL();
            ROMachine = dal.GetROMachineData();

            if (ROMachine == null)
                return;

            // Select with no filter returns every row.
            DataRow[] rows = ROMachine.Select();
            TotalROMachine = ROMachine.Rows.Count;

            ROMachData = new ROMachineMaster[TotalROMachine];
            int index = 0;
            // An exception while converting any row ends the loop. Entries already built are kept,
            // later slots stay null, and the caller is not told.
            try
            {
                foreach (DataRow row in rows)
                {
                    ROMachData[index] = new ROMachineMaster();
                    ROMachData[index].MachineModel = Convert.ToString(row["ROMachineModel"]);
                    ROMachData[index].ApproxPremFlow = Utility.Utilities.GetValue(row["ApproxPermeateflow"]);
                    ROMachData[index].CartrigeFilterModel = Convert.ToString(row["Cartrige_Filter(Model)"]);

                    // Counts such as element, housing and pass numbers go through
                    // Utilities.Validate, flow values through GetValue, and text fields through
                    // Convert.ToString.
                    ROMachData[index].ElementNumber = Utility.Utilities.Validate(row["ElementNumber"]);
                    ROMachData[index].CF_Id = Utility.Utilities.Validate(row["CF_ID"]);
                    ROMachData[index].CartrigeFilterNumber = Utility.Utilities.Validate(row["Cartrige_Filter(Number)"]);
                    ROMachData[index].NumberPasses = Utility.Utilities.Validate(row["Number_Passes"]);

                    ROMachData[index].Pass1HousingStage1 = Utility.Utilities.Validate(row["Pass1_Housing_stg1"]);
                    ROMachData[index].Pass1HousingStage2 = Utility.Utilities.Validate(row["Pass1_Housing_stg2"]);
                    ROMachData[index].Pass1HousingStage3 = Utility.Utilities.Validate(row["Pass1_Housing_stg3"]);

                    ROMachData[index].Pass1ElementStage1 = Utility.Utilities.Validate(row["Pass1_Elemnts_stg1"]);
                    ROMachData[index].Pass1ElementStage2 = Utility.Utilities.Validate(row["Pass1_Elemnts_stg2"]);
                    ROMachData[index].Pass1ElementStage3 = Utility.Utilities.Validate(row["Pass1_Elemnts_stg3"]);

                    ROMachData[index].Pass1ElementModel = Convert.ToString(row["Pass1_Element_model"]);
                    ROMachData[index].RecirculationflowRate = Utility.Utilities.GetValue(row["Pass1_RecirculationflowRate(gpm)"]);
                    
                    ROMachData[index].Pass2HousingStage1 = Utility.Utilities.Validate(row["Pass2_Housing_stg1"]);
                    ROMachData[index].Pass2HousingStage2 = Utility.Utilities.Validate(row["Pass2_Housing_stg2"]);
                    ROMachData[index].Pass2HousingStage3 = Utility.Utilities.Validate(row["Pass2_Housing_stg3"]);

                    ROMachData[index].Pass2ElementStage1 =  Utility.Utilities.Validate(row["Pass2_Elemnts_stg1"]);
                    ROMachData[index].Pass2ElementStage2 =  Utility.Utilities.Validate(row["Pass2_Elemnts_stg2"]);
                    ROMachData[index].Pass2ElementStage3 =  Utility.Utilities.Validate(row["Pass2_Elemnts_stg3"]);

                    ROMachData[index].Pass2ElementModel = Convert.ToString(row["Pass2_Element_model"]);

                    ROMachData[index].RecirculateConcRO2toRO1 = Utility.Utilities.GetValue(row["Recirculate_ConcRO2toRO1"]);
                    ROMachData[index].ERD_PX = Convert.ToString(row["ERD_PX"]);
                    ROMachData[index].ERD_WE = Convert.ToString(row["ERD_WE"]);
                    ROMachData[index].ERD_Turbo_Charger = Convert.ToString(row["ERD_Turbo_Charger"]);
                    index++;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Initialize feedsource data table
        /// </summary>
        private static void InitFeedSource()
        {
            // Columns are added only when the table has none. The rows below are appended on every
            // call.
            if (FeedSource.Columns.Count == 0)
            {
                FeedSource.Columns.Add("ID", typeof(int));
                FeedSource.Columns.Add("Name", typeof(string));
                FeedSource.Columns.Add("A", typeof(float));
                FeedSource.Columns.Add("B", typeof(float));
                FeedSource.Columns.Add("MaxSDI", typeof(float));

                FeedSource.Columns.Add("MaxPermFlux", typeof(float));
                FeedSource.Columns.Add("LeadFluxMax", typeof(float));
                FeedSource.Columns.Add("RecovertAt18", typeof(float));
                FeedSource.Columns.Add("RecoveryAt12", typeof(float));
                FeedSource.Columns.Add("MaxFeedFlow16", typeof(float));

                FeedSource.Columns.Add("MaxFeedFlow8", typeof(float));
                FeedSource.Columns.Add("MaxFeedFlow4", typeof(float));
                FeedSource.Columns.Add("MaxFeedFlow2.5", typeof(float));
                FeedSource.Columns.Add("MinConcFlow16", typeof(float));
                FeedSource.Columns.Add("MinConcFlow8", typeof(float));
                FeedSource.Columns.Add("MinConcFlow4", typeof(float));
                FeedSource.Columns.Add("MinConcFlow2.5", typeof(float));
            }

            // Rows.Add maps values by column position: ID, Name, A, B, MaxSDI, then the flux,
            // recovery, max feed flow and min concentrate flow columns in the order they were
            // added above. Integer literals are stored in the float columns.
            FeedSource.Rows.Add(1, "RO Permeate", 2, 2, 1, 24f, 30f, 35f, 35f, 300f, 75.0f, 16.0f, 6f, 32f, 8.0f, 2f, 0.6f);
            FeedSource.Rows.Add(2, "Brackish Wellwater", 5, 3, 3, 18f, 26f, 15f, 22f, 300f, 75.0f, 16.0f, 6f, 32f, 8.0f, 2f, 0.6f);
            FeedSource.Rows.Add(3, "Brackish Surfacewater (MF/UF)", 5, 3, 3, 18f, 24f, 15f, 20f, 260f, 65.0f, 14f, 5.0f, 40f, 10f, 2f, 0.6f);
            FeedSource.Rows.Add(4, "Brackish Surfacewater (Conventional)", 5, 7, 5, 14f, 20f, 15f, 20.0f, 240f, 60.0f, 13f, 4.0f, 40f, 10f, 2f, 0.6f);

            FeedSource.Rows.Add(5, "Sea Wellwater", 5, 4, 3, 12f, 25f, 15f, 20f, 300f, 75.0f, 16.0f, 6.0f, 40.0f, 10f, 2f, 0.6f);
            FeedSource.Rows.Add(6, "Surface Seawater (MF/UF)", 5, 5, 3, 12f, 25f, 15f, 20f, 260f, 65.0f, 14f, 5.0f, 40f, 10f, 2f, 0.6f);
            FeedSource.Rows.Add(7, "Surface Seawater (Conventional)", 7, 7, 5, 10f, 18f, 15f, 20f, 240f, 60.0f, 13f, 4f, 40f, 10f, 2f, 0.6f);

            FeedSource.Rows.Add(8, "Tertiary Treated Wastewater (MF/UF)", 10, 10, 3, 12f, 18f, 15f, 20f, 220.0f, 55.0f, 12f, 4f, 40f, 10f, 2f, 0.6f);
            FeedSource.Rows.Add(9, "Tertiary Treated Wastewater (Conventional)", 15, 15, 5, 10f, 16f, 15f, 20f, 200f, 50.0f, 11.0f, 4f, 40f, 10f, 2f, 0.6f);
            FeedSource.Rows.Add(10, "MBR Permeate", 5, 5, 2, 14, 20, 15, 20, 260, 65.0f, 14f, 5.0f, 40f, 10f, 2f, 0.6f);
            

            // A null passed for a value column is stored as DBNull. The HERO rows therefore leave
            // MaxSDI, the four MaxFeedFlow columns and MinConcFlow2.5 empty, and readers must
            // check for DBNull.
            FeedSource.Rows.Add(11, "HERO (City/Well)", 3, 3, null, 30, 32, 40, 40, null, null, null, null, 56, 14, 4, null);
            FeedSource.Rows.Add(12, "HERO Wastewater", 5, 5, null, 25, 28, 33, 33, null, null, null, null, 80, 20, 5, null);

            FeedSource.Rows.Add(13, "HERO 2nd Pass", 2, 2, null, 35, 40, 50, 50, null, null, null, null, 40, 10, 2, null);

            // User Defined
            FeedSource.Rows.Add(14, "User Defined", 0, 0);

            // Add primary key so we can do search for rows
            FeedSource.PrimaryKey = new DataColumn[] { FeedSource.Columns["ID"] }; 
        }

        /// <summary>
        /// Initialize BValue data table
        /// </summary>
        private static void InitBValues()
        {
            // For B Values
            int nMembraneType = ElementTypes.Rows.Count;
            // The arrays are sized from the ElementTypes row count, and the loop looks up IPBValue
            // rows by membrane type 0 to count-1.
            BValue_B_IS_Expo = new double[nMembraneType, maxIonPair];
            BValue_BRatio = new double[nMembraneType, maxIonPair];
            BValue_Low_IS_Const = new double[nMembraneType, maxIonPair];
            BValue_TCFB_U = new double[nMembraneType, maxIonPair];
            BValue_IS_Break = new double[nMembraneType, maxIonPair];
           
            for (int index1 = 0; index1 < nMembraneType; index1++)
            {
                // Find returns null when a (type, label) pair is absent, so each membrane type
                // needs a row for all five labels before the copy loop reads them.
                DataRow row1 = IPBValue.Rows.Find(new object[] { index1, "B IS expo" });
                DataRow row2 = IPBValue.Rows.Find(new object[] { index1, "TCFB U" });
                DataRow row3 = IPBValue.Rows.Find(new object[] { index1, "Low IS C" });
                DataRow row4 = IPBValue.Rows.Find(new object[] { index1, "B Ratio" });
                DataRow row5 = IPBValue.Rows.Find(new object[] { index1, "IS break" });

                for (int index2 = 0; index2 < maxIonPair; index2++)  
                {                 
                    // Ion-pair values start at column 3 of each IPBValue row. Pair index 0 reads
                    // column 3, and pair maxIonPair-1 reads column maxIonPair+2.
                    BValue_B_IS_Expo[index1, index2] = Utility.Utilities.GetValue(row1[index2 + 3]);
                    BValue_BRatio[index1, index2] = Utility.Utilities.GetValue(row4[index2 + 3]);
                    BValue_Low_IS_Const[index1, index2] = Utility.Utilities.GetValue(row3[index2 + 3]);
                    BValue_TCFB_U[index1, index2] = Utility.Utilities.GetValue(row2[index2 + 3]);
                    BValue_IS_Break[index1, index2] = Utility.Utilities.GetValue(row5[index2 + 3]);
                }
            }

            // After the copy, the table is disposed, and later code reads B values only through
            // the arrays.
            IPBValue.Dispose();
        }

        /// <summary>
        /// Find element index based on its element number
        /// </summary>
        public static int FindElement(int elementNumber)
        {
            // A linear scan over elementInfo that returns the array position of the matching
            // element number, or -1 when none of the scanned entries matches.
            for (int idx = 0; idx < TotalElements; idx++)
            {
                if (ArrayCalculation.elementInfo[idx].elementNumber == elementNumber)
                    return idx;
            }
            return -1;
        }

        private static void InitActivityCoeffConsts()
        {
            // Ion rows fill OutputIonsMass in table order from the column at index 4, so the Ions
            // table must have no more than 23 rows.
            int IonIndex = 0;

            foreach (DataRow ion in Ions.Rows)
            {
                OutputIonsMass[IonIndex] = Utility.Utilities.GetValue(ion[4]);
                IonIndex++;
            }

            #region Initialize Principal Species at 25 deg C, 1 atm
            for (int i = 0; i < 34; i++)
            {
                // IonLibraryMolal must contain IonID 1 to 34. Row i of PrincipalSpecies holds the
                // species with IonID i+1; for example, row 0 holds IonID 1.
                DataRow tmpRow = IonLibraryMolal.Rows.Find(i + 1);
                PrincipalSpecies[i, 0] = Convert.ToInt32(tmpRow["ionid"]);
                PrincipalSpecies[i, 1] = Convert.ToInt32(tmpRow["charge"]);
                PrincipalSpecies[i, 2] = Utility.Utilities.GetValue(tmpRow["BaseMass"]);
                PrincipalSpecies[i, 3] = Utility.Utilities.GetValue(tmpRow["KSP"]);
                PrincipalSpecies[i, 4] = Utility.Utilities.GetValue(tmpRow["K0"]);
                PrincipalSpecies[i, 5] = Utility.Utilities.GetValue(tmpRow["ActivityCoef"]);
                PrincipalSpecies[i, 6] = Utility.Utilities.GetValue(tmpRow["Bi0"]);
                PrincipalSpecies[i, 7] = Utility.Utilities.GetValue(tmpRow["Bi1"]);
                PrincipalSpecies[i, 8] = Utility.Utilities.GetValue(tmpRow["Ci"]);
            }
            #endregion
        }

        private static void InitAnions()
        {
            // Row 0 is a placeholder whose ion ID is forced to 0, but its Formulae and BaseIonID
            // are still read from the table row with ID 0, so that row must exist. Column 1 starts
            // at 0 for every row, and each column repeats the Select for the same ID.
            for (int i = 0; i <= anIons; i++)
            {
                if (i == 0) Anions[i, 0] = 0.0; else Anions[i, 0] = Convert.ToInt32(AnIons.Select("ID = " + i)[0]["IonID"]);
                Anions[i, 1] = 0.0;
                Anions[i, 2] = Convert.ToInt32(AnIons.Select("ID = " + i)[0]["Formulae"]);
                Anions[i, 3] = Convert.ToInt32(AnIons.Select("ID = " + i)[0]["BaseIonID"]);
            }
        }

        private static void InitCations()
        {
            // catIons is total number -1, we include "0" here, therefore, it is <= catIons
            for (int i = 0; i <= catIons; i++)
            {
                // Uses the same layout as Anions. For i = 0 the ion ID column is 0.0, and i runs
                // up to catIons, which covers every row when the IDs run from 0 to count-1.
                if (i == 0) Cations[i, 0] = 0.0; else Cations[i, 0] = Convert.ToInt32(CatIons.Select("ID = " + i)[0]["IonID"]);
                Cations[i, 1] = 0.0;
                Cations[i, 2] = Convert.ToInt32(CatIons.Select("ID = " + i)[0]["Formulae"]);
                Cations[i, 3] = Convert.ToInt32(CatIons.Select("ID = " + i)[0]["BaseIonID"]);
            }
        }

        private static void InitNeutralionsH()
        {
            // IDs in this table start at 1, so array row i comes from the table row with ID i+1.
            // The IDs must run from 1 to Rows.Count without gaps, or Select returns an empty array
            // and indexing it throws.
            for (int i = 0; i < NeutralIonsH.Rows.Count; i++)
            {
                NeutralionsH[i, 0] = Convert.ToInt32(NeutralIonsH.Select("ID = " + (i + 1).ToString())[0]["IonID"]);
                NeutralionsH[i, 1] = 0.0;
                NeutralionsH[i, 2] = Convert.ToInt32(NeutralIonsH.Select("ID = " + (i + 1).ToString())[0]["Formulae"]);
                NeutralionsH[i, 3] = Convert.ToInt32(NeutralIonsH.Select("ID = " + (i + 1).ToString())[0]["BaseIonID"]);
            }
        }

        private static void InitNeutralionsOH()
        {
            // Uses the same mapping as NeutralionsH. The NeutralionsOH array holds at most 10
            // rows, so this table must not have more.
            for (int i = 0; i < NeutralIonsOH.Rows.Count; i++)
            {
                NeutralionsOH[i, 0] = Convert.ToInt32(NeutralIonsOH.Select("ID = " + (i + 1).ToString())[0]["IonID"]);
                NeutralionsOH[i, 1] = 0.0;
                NeutralionsOH[i, 2] = Convert.ToInt32(NeutralIonsOH.Select("ID = " + (i + 1).ToString())[0]["Formulae"]);
                NeutralionsOH[i, 3] = Convert.ToInt32(NeutralIonsOH.Select("ID = " + (i + 1).ToString())[0]["BaseIonID"]);
            }
        }
    }
}
