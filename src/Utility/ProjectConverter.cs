/*
 * Converts one binary project file into the application's XML project format. ReadFile walks the
 * file with a BinaryReader in a fixed field order and stores every value in this instance's
 * private fields. WriteData then copies a subset of those values into the tables of the shared
 * WinflowsData data set. It runs seven writers in a fixed sequence and stops at the first one that
 * fails. RenameFileName picks a .win destination, by default beside the source, saves the whole
 * data set there as XML, then clears and disposes it. Each step relies on state left by the one
 * before it, so the two ConvertProject overloads keep this read, write, save order.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using AppUI.Data;

namespace AppUI.Utility {
	/// <summary>
	/// Only this instance's fields carry values from ReadFile to the writers. ReadFile recreates
	/// the ROData and StreamType objects at its start, so each read replaces whatever an earlier
	/// read stored.
	/// </summary>
	public class ProjectConverter {
		/// <summary>
		/// Since the grid view to list view is changed, this variable has been included
		/// </summary>
		public int projId;
		/// <summary>
		/// To take the copy along with it
		/// </summary>
		public bool strCopy;
		/// <summary>
		/// Set from the first double in the file. ReadVersion rejects any value below 3.1.
		/// </summary>
		private double floatversion;
		/// <summary>
		/// The array sizes match the loop bounds in ReadError (17), ReadProp (12) and ReadPrintFlag
		/// (15). Each flag is true only when its Int16 in the file equals -1. Of these three
		/// arrays, only boolProp is copied into a table, by WritePropData.
		/// </summary>
		private bool[] boolError = new bool[17], boolProp = new bool[12], boolPrintFlag = new bool[15];
		/// <summary>
		/// Four chemical codes, one per slot in the file. ReadDosingChemical stores a code of 6 as
		/// 10, and WriteDosing checks for 10 when it picks between the hardness and pH targets.
		/// </summary>
		private int[] nDosingChemical = new int[4];
		/// <summary>
		/// The first three arrays are indexed in parallel with nDosingChemical, four slots each.
		/// floatCO2Level has three entries, which WriteStripping turns into rows 1, 2 and 4.
		/// </summary>
		private float[] floatTargetPH = new float[4],floatTargetHardness = new float[4], floatChemRequirement = new float[4],
			            floatCO2Level = new float[3];
		/// <summary>
		/// Two arrays, index 0 and 1. ReadFile creates each with ROData(6), ReadArrayData fills six
		/// stages per array, and WriteArrayData writes one ROData row for each.
		/// </summary>
		private AppUI.Data.ROData[] ArrayX = new AppUI.Data.ROData[2];
		/// <summary>
		/// ReadFile creates 27 streams, each with 23 ion slots. Only Streams[0] reaches the output
		/// tables, in WriteStreamData.
		/// </summary>
		private StreamType[] Streams = new StreamType[27];
		/// <summary>
		/// Each string is built from a fixed-width ReadChars block, so it keeps all of those
		/// characters, including any padding in the file.
		/// </summary>
		private string  strFeedWaterType, strProject, strClient, strLocation, strEngineer, strComments, strFeedPump, 
						strInterpassPump, strAnalysisFile;
		/// <summary>
		/// Four unit codes, read as Int16 right after the project strings in ReadProjectData.
		/// </summary>
		private int nPresUnits, nTempUnits, nFlowUnits, nFluxUnits;
		/// <summary>
		/// boolTwoPass and boolTwoStage are true for any nonzero Int16. The four OK/recalc flags
		/// are true only for -1.
		/// </summary>
		private bool boolTwoPass, boolTwoStage, boolFeedOK, boolArrayOK, boolFlowSpecOK, boolNeedRecalc;
		/// <summary>
		/// floatFlowSpec goes to whichever flow column nFlowSpec selects in WriteFlowSpec. The
		/// recycle and bypass values are written through as read.
		/// </summary>
		private float floatDecline, floatFlowSpec, floatRecycleSpec, floatBypassSpec;
		private int nFlowSpec, nRecycleSpec, nBypassSpec, nFeedPump, nInterpassPump;

		/// <summary>
		/// Converts the project which is coded in C++ (extension - wf2) into C# (winflows extension)
		/// </summary>
		/// <param name="fileName">File Name</param>
		/// <returns>Path of the converted file</returns>
		public string ConvertProject(string fileName) {
			// Stays empty unless reading, every table write and saving all succeed, so callers can
			// test for empty.
			string strFileName = string.Empty;			
			// ReadFile returns false only for a version below 3.1. Any other read error, including
			// failure to open the file, surfaces as an exception that this method does not catch.
			if(ReadFile(fileName)) {
				if(WriteData()) {					
					strFileName = RenameFileName(fileName);
					if(strFileName != string.Empty) {
						// Shown only after RenameFileName has written the XML and returned a path.
						// If the user cancels the save dialog, nothing is shown here.
						MessageBox.Show("Project Converted Successfully.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}					
			}			
			return strFileName;
		}

		/// <summary>
		/// Runs the writers in a fixed order and returns false at the first failure, after naming
		/// that section in a message box. Tables written before the failure keep their new rows,
		/// and the later ones keep their old contents.
		/// </summary>
		private bool WriteData() {		
			if(!WriteProjectData()) {
				MessageBox.Show("Error while writing Project Info", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
			if (!WriteStreamData()) {
				MessageBox.Show("Error while writing Stream Data", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
			if (!WriteArrayData()) {
				MessageBox.Show("Error while writing Array Data", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
			if (!WritePropData()) {
				MessageBox.Show("Error while writing Prop Data", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
			if (!WriteDosing()) {
				MessageBox.Show("Error while writing Dosing Data", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
			if (!WriteStripping()) {
				MessageBox.Show("Error while writing Stripping Data", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
			if (!WriteFlowSpec()) {
				MessageBox.Show("Error while writing Flow Specification Data", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}

			return true;
		}

		private bool WriteProjectData() {			
			try {
				// Both tables are cleared so the project ends up with exactly one info row and no
				// attachments. That row carries the project name, the location, three empty
				// columns and the comments; client and engineer are not written.
				WinflowsData.ProjectInfo.Clear();
				WinflowsData.Attachments.Clear();
				WinflowsData.ProjectInfo.Rows.Add(strProject, strLocation,string.Empty,
					string.Empty,string.Empty, strComments);				
				return true;
			}
			catch {
				return false;
			}
		}

		private bool WriteStreamData() {
			// Only the feed stream, Streams[0], is converted. Its analysis, composition and
			// stream-0 values are all rebuilt from scratch.
			float flowDensity = 0, tds = 0;
			double Alk;
			try
			{
				if(WinflowsData.WaterAnalysis.Rows.Count >0)
					WinflowsData.WaterAnalysis.Clear();
				flowDensity = 0;
				tds = 0;

				#region WATER ANALYSIS TABLE
				// Alkalinity is not known yet: it needs the density, the density needs TDS, and
				// TDS needs the composition table filled below. So the row is added with 0 here
				// and patched once Alk has been computed.
				Alk = 0;
				WinflowsData.WaterAnalysis.Rows.Add(Streams[0].floatTemperature,Streams[0].floatPH,Math.Round(Alk,2),0,Streams[0].floatSDI,
					Streams[0].floatFouling,0,Streams[0].floatFlow,Streams[0].floatPressure,0,0,0,0);
				#endregion
				
				#region CALCULATE MOLAL FOR IONS
				if(WinflowsData.WAComposition.Rows.Count > 0)
					WinflowsData.WAComposition.Clear();
				// The composition table is reloaded from the ion library. The loop after it writes
				// floatIons[t] into row t for t below 23, so it relies on the library having at
				// least 23 rows in the same order as the floatIons indices.
				DAL dal = new DAL();
				DataTable dt = dal.GetIonLibrary();
				WinflowsData.WAComposition.Load(dt.CreateDataReader());
				
				//Update the Composition Grid
				for(int t = 0; t < 23; t++)  
					WinflowsData.WAComposition.Rows[t]["mg/l"] = Streams[0].floatIons[t];

				// TDS is summed from the mg/l column just filled, with the same argument 5 that
				// CalcMolalForIons passes on.
				tds = (float)Utilities.CalculateTDS(WinflowsData.WAComposition, 5);
				// The result is the calculated density minus tds/1000, divided by 1000. For
				// example, a calculated density of 998 with tds 500 gives (998 - 0.5) / 1000 =
				// 0.9975, and that value feeds both the alkalinity call and the molal column
				// below.
				flowDensity = Convert.ToSingle(((Chemistry.CalculateDensity(tds,Streams[0].floatTemperature)) - (tds / 1000)) / 1000);
				
				//Calculate Alkalinity
				Alk = Chemistry.TotalAlkalinity(Streams[0].floatIons[21], Streams[0].floatIons[19], Streams[0].floatPH, flowDensity);										   
								
				//Update the water Analysis Grid with Alkalinity
				WinflowsData.WaterAnalysis.Rows[0]["Alkalinity"] = Math.Round(Alk,2);

				// For every composition row, meq/l, ppm as CaCO3 and molal are derived from that
				// row's ionid and mg/l. Molal also uses flowDensity and the ion's molecular
				// weight.
				foreach(DataRow dr in WinflowsData.WAComposition.Rows) {
					dr["meq/l"] = IonHelper.GetIONtoMeqValue(Convert.ToInt32(dr["ionid"]), Utilities.GetValue(dr["mg/l"]));
					dr["ppm as CaCO3"] = IonHelper.GetIONtoCaCO3Value(Convert.ToInt32(dr["ionid"]),Utilities.GetValue( dr["mg/l"]));
					dr["molal"] = IonHelper.GetIONtoMolalValue(Convert.ToInt32(dr["ionid"]),Utilities.GetValue(dr["mg/l"]),flowDensity,IonHelper.GetIonMolWt(Convert.ToInt32(dr["ionid"])));	
				}
				#endregion

				// Runs after the molal column is filled, because Balance recalculates from the
				// whole table and may then zero the rows with IonID 20, 21 and 22.
				Balance(WinflowsData.WAComposition, Streams[0].floatTemperature, Streams[0].floatPH, (float)Alk);

				// The stream array is replaced on every call, which drops any earlier streams. 63
				// slots of 34 ions each are created, but only slot 0 gets values.
				WinflowsData.streams = new AppUI.Data.StreamType[63];
				for (int i = 0; i < 63; i++)
				{
					WinflowsData.streams[i] = new AppUI.Data.StreamType(34);
				}
				WinflowsData.streams[0].Flow = Streams[0].floatFlow;
				WinflowsData.streams[0].PH = Streams[0].floatPH;
				WinflowsData.streams[0].Pressure = Streams[0].floatPressure;
				WinflowsData.streams[0].SDI = Streams[0].floatSDI;
				WinflowsData.streams[0].Temperature = Streams[0].floatTemperature;
				int nIndex = 0;
				// Stream 0's ions are taken row by row from MasterData.IonLibraryMolal, not from
				// WAComposition. Rows after the 34th are still counted but skipped, so the loop
				// never writes past the Ions array.
				foreach (DataRow dr in MasterData.IonLibraryMolal.Rows)
				{
                    if (nIndex < 34)
						WinflowsData.streams[0].Ions[nIndex] = Convert.ToDouble(dr["Molal"]);
					nIndex++;
				}

				return true;
			}
			catch (Exception)
			{
				// Any exception from the DAL, the chemistry helpers or Balance ends here as false.
				// WriteData then reports the stream data error and stops.
				return false;
			}
		}


		/// <summary>
		/// Passes the table, temperature, pH and alkalinity to Utilities.CalculateMolalForIons with
		/// false and 5. Only the pHc output is returned, as a float; osm, alpha and tds are
		/// discarded. Exceptions are rethrown to the caller.
		/// </summary>
		float CalcMolalForIons(DataTable dtWA, float temperature, float pH, float alk)
		{
			double pHc = 0.0, osm = 0.0, alpha = 0.0, tds = 0.0;
			try
			{
				Utilities.CalculateMolalForIons(dtWA, temperature, pH, alk, false, 5, out pHc, out osm, out alpha, out tds);
				return (float)pHc;
			}
			catch (ApplicationException ax)
			{
				throw ax;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Recalculates the table, then checks the rows with IonID 20, 21 and 22. Any of them with
		/// negative mg/l has all four value columns set to 0. bUpdate ends up holding the number of
		/// the last row zeroed, and any nonzero value triggers one warning, not one per row.
		/// </summary>
		private void Balance(DataTable dtWA, float temperature, float pH, float alk)
		{
			int bUpdate = 0;
			try
			{
				CalcMolalForIons(dtWA, temperature, pH, alk);				

				// Each Select assumes a row with this IonID exists. If it does not, indexing [0]
				// throws, the exception is rethrown, and WriteStreamData returns false. For
				// example, an mg/l of -0.4 here makes this row's four columns 0 and sets bUpdate
				// to 1.
				if (Convert.ToDouble(dtWA.Select("IonID = 20")[0]["mg/l"]) < 0)
				{
					dtWA.Select("IonID = 20")[0]["mg/l"] = 0;
					dtWA.Select("IonID = 20")[0]["meq/l"] = 0;
					dtWA.Select("IonID = 20")[0]["ppm as CACO3"] = 0;
					dtWA.Select("IonID = 20")[0]["molal"] = 0;
					bUpdate = 1;
				}
				if (Convert.ToDouble(dtWA.Select("IonID = 21")[0]["mg/l"]) < 0)
				{
					dtWA.Select("IonID = 21")[0]["mg/l"] = 0;
					dtWA.Select("IonID = 21")[0]["meq/l"] = 0;
					dtWA.Select("IonID = 21")[0]["ppm as CACO3"] = 0;
					dtWA.Select("IonID = 21")[0]["molal"] = 0;
					bUpdate = 2;
				}
				if (Convert.ToDouble(dtWA.Select("IonID = 22")[0]["mg/l"]) < 0)
				{
					dtWA.Select("IonID = 22")[0]["mg/l"] = 0;
					dtWA.Select("IonID = 22")[0]["meq/l"] = 0;
					dtWA.Select("IonID = 22")[0]["ppm as CACO3"] = 0;
					dtWA.Select("IonID = 22")[0]["molal"] = 0;
					bUpdate = 3;
				}

				if (bUpdate == 1 || bUpdate == 2 || bUpdate == 3)
					MessageBox.Show("Change Composition/Alkalinity/pH since HCO3, CO3 and CO2 values are negetive.", "Winflows");
			}
			catch (ApplicationException ax)
			{
				throw ax;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Always writes five dosing rows, numbered 1 to 5, while the source arrays hold four
		/// slots. Row 4 (nIndex 3) is a fixed all-zero no-acid row. Row 5 (nIndex 4) is built from
		/// slot 3 through nIndex - 1, so slots 0 to 2 become rows 1 to 3 and slot 3 becomes row 5.
		/// </summary>
		private bool WriteDosing() {
			try {
				if(WinflowsData.Dosing.Rows.Count > 0)
					WinflowsData.Dosing.Clear();
				// Each non-zero row stores a mode in column 3. Mode 2 goes with
				// floatTargetHardness when the chemical code is 10; otherwise mode 1 goes with
				// floatTargetPH. For example, nDosingChemical[3] = 10 with hardness 50 gives row 5
				// = (5, 10, 2, 0, 50, 0, 0, 0, 0).
				for(int nIndex = 0; nIndex <= 4; nIndex++) {
					if(nIndex == 3) { //Option for No Acid Dosing
						WinflowsData.Dosing.Rows.Add(nIndex+1,0,0,0,0,0,0,0,0);
					}
					else
					{						
                        if (nIndex == 4)
						{
							// DoseLocator is reset to a single row holding 32 while row 5 is being
							// built, so it gets one row per call.
							WinflowsData.DoseLocator.Rows.Clear();
							WinflowsData.DoseLocator.Rows.Add(32);
							if (nDosingChemical[nIndex - 1] == 10)
							{
								WinflowsData.Dosing.Rows.Add(nIndex + 1, nDosingChemical[(nIndex - 1)], 2,
									0, floatTargetHardness[(nIndex - 1)], 0, 0, 0, 0);
							}
							else
							{
								WinflowsData.Dosing.Rows.Add(nIndex + 1,nDosingChemical[(nIndex - 1)], 1,
									floatTargetPH[(nIndex - 1)], 0, 0, 0, 0, 0);
							}
						} 
						else
						{
							if (nDosingChemical[nIndex] == 10)
							{
								WinflowsData.Dosing.Rows.Add(nIndex + 1, nDosingChemical[nIndex], 2,
									0,  floatTargetHardness[nIndex], 0, 0, 0, 0);
							}
							else
							{
								WinflowsData.Dosing.Rows.Add(nIndex + 1, nDosingChemical[nIndex], 1,
									floatTargetPH[nIndex],  0, 0, 0, 0, 0);
							}
						}
					}		
				}
				return true;
			}
			catch(Exception) {
				return false;
			}

		}

		/// <summary>
		/// Writes four stripping rows from three CO2 levels. Row 3 is always disabled, and the
		/// third level goes to row 4. A row is enabled only when its level is above zero. For
		/// example, levels {0, 5, 2} give rows (1, false, 0), (2, true, 5), (3, false, 0) and (4,
		/// true, 2).
		/// </summary>
		private bool WriteStripping() {
			try {
				if(WinflowsData.Stripping.Rows.Count > 0) 
					WinflowsData.Stripping.Clear();
				// At nIndex 2 the branch adds two rows, 3 and then 4, so the table ends with four
				// rows in order.
				for(int nIndex = 0; nIndex < 3; nIndex++) {
					if(nIndex != 2) 					
						WinflowsData.Stripping.Rows.Add(nIndex+1,(floatCO2Level[nIndex] > 0),
							floatCO2Level[nIndex],false,0, false, 0);
					else {
						WinflowsData.Stripping.Rows.Add(nIndex+1, false, 0, false, 0, false, 0);
						WinflowsData.Stripping.Rows.Add(4, (floatCO2Level[nIndex] > 0),
							floatCO2Level[nIndex], false, 0, false, 0);
					}
				}
				return true;
			}
			catch(Exception) {
				return false;
			}
		}

		/// <summary>
		/// Adds one ROData row per array, with recovery multiplied by 100 (0.75 becomes 75) and the
		/// feed, permeate and concentrate stream IDs raised by 1. One element row is added per
		/// bank, j from 0 to numBanks - 1, so an array whose numBanks is 0 gets no element rows.
		/// </summary>
		private bool WriteArrayData() {
			int i, j;
			try {
				if(WinflowsData.ROElementData.Rows.Count > 0)
					WinflowsData.ROElementData.Clear();
				if(WinflowsData.ROData.Rows.Count > 0)
					WinflowsData.ROData.Clear();
				for(i = 0; i < 2; i++) {
					WinflowsData.ROData.Rows.Add(i+1, (ArrayX[i].recovery*100), false,
						0, 0, ArrayX[i].numBanks, ArrayX[i].permFlow, ArrayX[i].feedStreamID + 1,
						ArrayX[i].permStreamID+1,ArrayX[i].concStreamID+1);
					for(j = 0; j < ArrayX[i].numBanks; j++) {
						WinflowsData.ROElementData.Rows.Add(i+1, j+1,ArrayX[i].stage[j].numVessels,
							ArrayX[i].stage[j].numElements,ArrayX[i].stage[j].elementID,
							ArrayX[i].stage[j].age,0,0,0,0,ArrayX[i].stage[j].interStageDP,
							ArrayX[i].stage[j].boost, ArrayX[i].stage[j].backPress, 0,0);
					}
				}
				return true;
			}
			catch(Exception) {
				return false;
			}
		}

		/// <summary>
		/// pass is true only when the design is neither two-pass nor two-stage. The columns not
		/// taken from the file are written as false. boolProp entries 4 and 8 are not written.
		/// </summary>
		private bool WritePropData() {
			bool pass;
			try {
				if(WinflowsData.FlowSheet.Rows.Count >0 )
					WinflowsData.FlowSheet.Clear();
				if(boolTwoPass || boolTwoStage) 
					pass = false;
				else
					pass = true;
				WinflowsData.FlowSheet.Rows.Add(1, pass,boolTwoPass,boolTwoStage,false,false,
					boolProp[0],boolProp[1],boolProp[2],false,boolProp[3],boolProp[5],
					boolProp[6],false,boolProp[7],boolProp[9],boolProp[10],
					boolProp[11],false);
				return true;
			}
			catch(Exception) {
				return false;
			}
		}

		/// <summary>
		/// nFlowSpec decides which flow receives floatFlowSpec: 0 sets feed, 1 sets permeate, and
		/// any other value sets concentrate. The other two flows stay 0. For example, nFlowSpec 1
		/// with floatFlowSpec 100 writes flows (0, 100, 0).
		/// </summary>
		private bool WriteFlowSpec() {
			try {
				float feedFlow = 0, permFlow = 0, concFlow = 0, recovery1, recovery2;
				bool bBypassBlend;
				if(WinflowsData.FlowSpecification.Rows.Count > 0)
					WinflowsData.FlowSpecification.Clear();
				feedFlow = 0;permFlow = 0;concFlow = 0;
				if(nFlowSpec == 0)
					feedFlow = floatFlowSpec;
				else if (nFlowSpec == 1)
					permFlow = floatFlowSpec;
				else 
					concFlow = floatFlowSpec;
				// Any nonzero bypass code turns on bypass blending. floatBypassSpec is written in
				// either case.
				if(nBypassSpec == 0)
					bBypassBlend = false;
				else
					bBypassBlend = true;
				// For a two-pass or two-stage design both recoveries come from the arrays, as
				// percentages. A single-array design uses array 0 and a fixed 75 for the second.
				if (boolTwoPass || boolTwoStage)
				{
					recovery1 = ArrayX[0].recovery * 100; recovery2 = ArrayX[1].recovery * 100;
				}
				else 
				{
					recovery1 = ArrayX[0].recovery * 100; recovery2 = 75;
				}
				
				WinflowsData.FlowSpecification.Rows.Add(feedFlow,permFlow,concFlow,nFlowSpec,floatBypassSpec,
					bBypassBlend,floatRecycleSpec,true,recovery1,recovery2,75,0,100,0,100);
				return true;
			}
			catch(Exception) {
				return false;
			}
		}

		/// <summary>
		/// Resets the ROData and StreamType objects, then reads every field in the file's exact
		/// order. Each read moves the stream forward, so adding, removing or reordering any read
		/// shifts every value after it. The reader and stream are closed in finally, on success, on
		/// version rejection and on error alike.
		/// </summary>
		private bool ReadFile(string Filename) {
			ArrayX[0] = new ROData(6);
			ArrayX[1] = new ROData(6);
			for(int nIndex = 0; nIndex <= 26; nIndex++)
				Streams[nIndex] = new StreamType(23);
			// The file is opened before the try block, so a missing or locked file throws its own
			// exception rather than the ApplicationException below.
			FileStream SourceStream = File.OpenRead(Filename);
			BinaryReader br = new BinaryReader(SourceStream);

			try 
			{
				// Returning false here skips every other read. The caller then writes nothing and
				// shows no message.
				if(!ReadVersion(br))
					return false;
				ReadProjectData(br);
				ReadError(br);
				ReadProp(br);
				ReadPrintFlag(br);
				// These two flags accept any nonzero value as true, while the flags read just
				// below need exactly -1.
				boolTwoPass = (br.ReadInt16() == 0? false:true);
				boolTwoStage = (br.ReadInt16() == 0? false:true);
				ReadStreamData(br);
				boolFeedOK = (br.ReadInt16() == -1 ? true: false);
				boolArrayOK = (br.ReadInt16() == -1? true:false);
				boolFlowSpecOK = (br.ReadInt16() == -1? true:false);
				boolNeedRecalc = (br.ReadInt16() == -1? true:false);
				ReadDosingChemical(br);
				ReadTargetPH(br);
				ReadTargetHardness(br);
				ReadChemRequirement(br);
				ReadCO2Level(br);
				ReadArrayData(br);
				// This read replaces the strFeedWaterType already read in ReadProjectData, so the
				// later value is the one kept.
				floatDecline = Convert.ToSingle(br.ReadDouble());
				// ReadChars counts characters and decodes them with the reader's default UTF-8
				// encoding, so a 30-character field is 30 bytes only when its text is single-byte.
				strFeedWaterType = new string(br.ReadChars(30));
				nFlowSpec = br.ReadInt16();
				floatFlowSpec = Convert.ToSingle(br.ReadDouble());
				nRecycleSpec = br.ReadInt16();
				floatRecycleSpec = Convert.ToSingle(br.ReadDouble());
				nBypassSpec = br.ReadInt16();
				floatBypassSpec = Convert.ToSingle(br.ReadDouble());
				nFeedPump = br.ReadInt16();
				nInterpassPump = br.ReadInt16();
				strFeedPump = new string(br.ReadChars(64));
				strInterpassPump = new string(br.ReadChars(64));
				return true;
			}
			catch(Exception ex)
			{
				// Only the message is kept; the original exception type is not. ConvertProject
				// does not catch this.
				throw new ApplicationException(ex.Message);
			}
			finally
			{
				br.Close();
				SourceStream.Close();
			}
		}

		/// <summary>
		/// Reads three doubles and narrows each one to float, in file order.
		/// </summary>
		private void ReadCO2Level(BinaryReader br) {
			for(int nIndex = 0; nIndex < 3; nIndex++)
				floatCO2Level[nIndex] = Convert.ToSingle(br.ReadDouble());
		}

		/// <summary>
		/// Reads four doubles into the four dosing-point slots. This and the next two readers all
		/// run before the CO2 levels.
		/// </summary>
		private void ReadChemRequirement(BinaryReader br) {
			for(int nIndex = 0; nIndex <= 3; nIndex++)
				floatChemRequirement[nIndex] = Convert.ToSingle(br.ReadDouble());			
		}

		private void ReadTargetHardness(BinaryReader br) {
			for(int nIndex = 0; nIndex <= 3; nIndex++)
				floatTargetHardness[nIndex] = Convert.ToSingle(br.ReadDouble());
		}

		private void ReadTargetPH(BinaryReader br) {
			for(int nIndex = 0; nIndex <= 3; nIndex++)
				floatTargetPH[nIndex] = Convert.ToSingle(br.ReadDouble());
		}

		/// <summary>
		/// Reads four Int16 codes. A stored 6 becomes 10, the value WriteDosing checks for.
		/// </summary>
		private void ReadDosingChemical(BinaryReader br) {
			for(int nIndex = 0; nIndex <= 3; nIndex++) {
				nDosingChemical[nIndex] = br.ReadInt16();
				if(nDosingChemical[nIndex] == 6)
					nDosingChemical[nIndex] = 10;
			}
		}

		/// <summary>
		/// Reads 15 Int16 values; each flag is true only when its value equals -1.
		/// </summary>
		private void ReadPrintFlag(BinaryReader br) {
			for(int nIndex = 0; nIndex <= 14; nIndex++) 
				boolPrintFlag[nIndex] = (br.ReadInt16() == -1? true:false);
		}

		private void ReadProp(BinaryReader br) {
			for(int nIndex = 0; nIndex <= 11; nIndex++) 
				boolProp[nIndex] = (br.ReadInt16() == -1? true:false);
		}

		private void  ReadError(BinaryReader br) {
			for(int nIndex = 0; nIndex <= 16; nIndex++)
				boolError[nIndex] = (br.ReadInt16() == -1? true:false);
		}

		/// <summary>
		/// The version is the first double in the file. Exactly 3.1 is accepted and anything lower
		/// is rejected.
		/// </summary>
		private bool ReadVersion(BinaryReader br) {
			this.floatversion = br.ReadDouble();
			if(this.floatversion < 3.1)
				return false;
			return true;
		}

		/// <summary>
		/// Fixed-width character fields of 64, 66, 24, 24, 24, 255 and 30 characters, followed by
		/// four Int16 unit codes. The order has to match the file exactly.
		/// </summary>
		private void ReadProjectData(BinaryReader br) {
			strAnalysisFile = new string(br.ReadChars(64));
			strProject = new string(br.ReadChars(66));
			strClient = new string(br.ReadChars(24));
			strLocation = new string(br.ReadChars(24));
			strEngineer = new string(br.ReadChars(24));
			strComments = new string(br.ReadChars(255));
			strFeedWaterType = new string(br.ReadChars(30));
			nPresUnits = br.ReadInt16();
			nTempUnits = br.ReadInt16();
			nFlowUnits = br.ReadInt16();
			nFluxUnits = br.ReadInt16();
		}

		/// <summary>
		/// For each of the 27 streams: six doubles, then 19 ion doubles placed into non-sequential
		/// floatIons slots, then a 30-character name. Slots 9, 16, 18 and 22 are never set by this
		/// read. Slot 21 and slot 19 are the two values that feed TotalAlkalinity.
		/// </summary>
		private void ReadStreamData(BinaryReader br) {
			for(int nIndex = 0; nIndex <= 26; nIndex++) {
				Streams[nIndex].floatFlow = Convert.ToSingle(br.ReadDouble());
				Streams[nIndex].floatTemperature = Convert.ToSingle(br.ReadDouble());
				Streams[nIndex].floatPressure = Convert.ToSingle(br.ReadDouble());
				Streams[nIndex].floatPH = Convert.ToSingle(br.ReadDouble());
				Streams[nIndex].floatFouling = Convert.ToSingle(br.ReadDouble());
				Streams[nIndex].floatSDI = Convert.ToSingle(br.ReadDouble());
				Streams[nIndex].floatIons[5] = Convert.ToSingle(br.ReadDouble());
				Streams[nIndex].floatIons[0] = Convert.ToSingle(br.ReadDouble());
				Streams[nIndex].floatIons[7] = Convert.ToSingle(br.ReadDouble());
				Streams[nIndex].floatIons[3] = Convert.ToSingle(br.ReadDouble());
				Streams[nIndex].floatIons[1] = Convert.ToSingle(br.ReadDouble());
				Streams[nIndex].floatIons[8] = Convert.ToSingle(br.ReadDouble());
				Streams[nIndex].floatIons[2] = Convert.ToSingle(br.ReadDouble());
				Streams[nIndex].floatIons[4] = Convert.ToSingle(br.ReadDouble());
				Streams[nIndex].floatIons[6] = Convert.ToSingle(br.ReadDouble());
				Streams[nIndex].floatIons[14] = Convert.ToSingle(br.ReadDouble());
				Streams[nIndex].floatIons[11] = Convert.ToSingle(br.ReadDouble());
				Streams[nIndex].floatIons[12] = Convert.ToSingle(br.ReadDouble());
				Streams[nIndex].floatIons[19] = Convert.ToSingle(br.ReadDouble());
				Streams[nIndex].floatIons[13] = Convert.ToSingle(br.ReadDouble());
				Streams[nIndex].floatIons[10] = Convert.ToSingle(br.ReadDouble());
				Streams[nIndex].floatIons[15] = Convert.ToSingle(br.ReadDouble());
				Streams[nIndex].floatIons[17] = Convert.ToSingle(br.ReadDouble());
				Streams[nIndex].floatIons[21] = Convert.ToSingle(br.ReadDouble());
				Streams[nIndex].floatIons[20] = Convert.ToSingle(br.ReadDouble());
				Streams[nIndex].strName = new string(br.ReadChars(30));
			}
		}

		/// <summary>
		/// Reads two arrays. Each has a header, six stages, and for each stage three ion sets in
		/// the same slot order as the streams, an element ID, a block consumed by SkipRead, and
		/// eight modules.
		/// </summary>
		private void ReadArrayData(BinaryReader br) {
			for(int nIndex = 0; nIndex < 2; nIndex++) {
				ArrayX[nIndex].numBanks = br.ReadInt16();
				ArrayX[nIndex].feedStreamID = br.ReadInt16();
				ArrayX[nIndex].permStreamID = br.ReadInt16();
				ArrayX[nIndex].concStreamID = br.ReadInt16();
				ArrayX[nIndex].fluxDecline = Convert.ToSingle(br.ReadDouble());
				// These two doubles are read only to keep the stream position aligned; their
				// values are discarded.
				br.ReadDouble();
				br.ReadDouble();
				ArrayX[nIndex].recovery = Convert.ToSingle(br.ReadDouble());
				ArrayX[nIndex].permFlow = Convert.ToSingle(br.ReadDouble());
				ArrayX[nIndex].feedPress = Convert.ToSingle(br.ReadDouble());
				for(int nStage = 0; nStage < 6; nStage++) {
					ArrayX[nIndex].stage[nStage].numVessels = br.ReadInt16();
					ArrayX[nIndex].stage[nStage].numElements = br.ReadInt16();
					ArrayX[nIndex].stage[nStage].age = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].aValue = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].feedFlow = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].concFlow = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].permFlow = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].feedPress = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].concPress = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].dp = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].backPress = Convert.ToSingle(br.ReadDouble());
					// Three more doubles are discarded to reach the stage's feed ion values.
					br.ReadDouble();
					br.ReadDouble();
					br.ReadDouble();
					ArrayX[nIndex].stage[nStage].feedIons[5] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].feedIons[0] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].feedIons[7] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].feedIons[3] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].feedIons[1] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].feedIons[8] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].feedIons[2] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].feedIons[4] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].feedIons[6] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].feedIons[14] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].feedIons[11] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].feedIons[12] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].feedIons[19] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].feedIons[13] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].feedIons[10] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].feedIons[15] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].feedIons[17] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].feedIons[21] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].feedIons[20] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].concIons[5] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].concIons[0] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].concIons[7] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].concIons[3] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].concIons[1] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].concIons[8] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].concIons[2] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].concIons[4] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].concIons[6] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].concIons[14] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].concIons[11] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].concIons[12] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].concIons[19] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].concIons[13] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].concIons[10] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].concIons[15] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].concIons[17] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].concIons[21] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].concIons[20] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].permIons[5] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].permIons[0] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].permIons[7] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].permIons[3] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].permIons[1] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].permIons[8] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].permIons[2] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].permIons[4] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].permIons[6] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].permIons[14] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].permIons[11] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].permIons[12] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].permIons[19] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].permIons[13] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].permIons[10] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].permIons[15] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].permIons[17] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].permIons[21] = Convert.ToSingle(br.ReadDouble());
					ArrayX[nIndex].stage[nStage].permIons[20] = Convert.ToSingle(br.ReadDouble());
					// The element ID is followed by a fixed block that SkipRead consumes unread,
					// before the module values start.
					ArrayX[nIndex].stage[nStage].elementID = br.ReadInt16();
					SkipRead(br);
					// Each module holds 11 scalar doubles followed by feed, concentrate and
					// permeate ion sets, 19 doubles each.
					for(int nEle = 0; nEle < 8; nEle++) {
						ArrayX[nIndex].stage[nStage].module[nEle].beta = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].dp = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].feedPress = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].netPress = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].flux = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].feedFlow = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].permFlow = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].permTDS = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].feedPH = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].permPH = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].concPH = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].feedIons[5] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].feedIons[0] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].feedIons[7] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].feedIons[3] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].feedIons[1] = Convert.ToSingle(br.ReadDouble());	
						ArrayX[nIndex].stage[nStage].module[nEle].feedIons[8] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].feedIons[2] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].feedIons[4] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].feedIons[6] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].feedIons[14] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].feedIons[11] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].feedIons[12] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].feedIons[19] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].feedIons[13] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].feedIons[10] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].feedIons[15] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].feedIons[17] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].feedIons[21] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].feedIons[20] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].concIons[5] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].concIons[0] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].concIons[7] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].concIons[3] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].concIons[1] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].concIons[8] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].concIons[2] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].concIons[4] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].concIons[6] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].concIons[14] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].concIons[11] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].concIons[12] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].concIons[19] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].concIons[13] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].concIons[10] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].concIons[15] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].concIons[17] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].concIons[21] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].concIons[20] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].permIons[5] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].permIons[0] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].permIons[7] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].permIons[3] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].permIons[1] = Convert.ToSingle(br.ReadDouble());						
						ArrayX[nIndex].stage[nStage].module[nEle].permIons[8] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].permIons[2] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].permIons[4] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].permIons[6] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].permIons[14] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].permIons[11] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].permIons[12] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].permIons[19] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].permIons[13] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].permIons[10] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].permIons[15] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].permIons[17] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].permIons[21] = Convert.ToSingle(br.ReadDouble());
						ArrayX[nIndex].stage[nStage].module[nEle].permIons[20] = Convert.ToSingle(br.ReadDouble());
					}
				}
			}
		}
		
		/// <summary>
		/// Consumes a fixed block without storing anything: four Int16 values, 64 characters and 77
		/// doubles (16 + 24 + 4 + 4 + 24 + 5). With single-byte characters that is 8 + 64 + 616 =
		/// 688 bytes. Changing any count misaligns every read after it.
		/// </summary>
		private void SkipRead(BinaryReader br) {
			br.ReadInt16();
			br.ReadInt16();
			br.ReadInt16();
			br.ReadChars(18);
			br.ReadChars(36);
			br.ReadChars(10);
			br.ReadDouble();
			br.ReadDouble();
			br.ReadDouble();
			br.ReadDouble();
			br.ReadDouble();
			br.ReadDouble();
			br.ReadDouble();
			br.ReadDouble();
			br.ReadDouble();
			br.ReadDouble();
			br.ReadDouble();
			br.ReadDouble();
			br.ReadDouble();
			br.ReadDouble();
			br.ReadDouble();
			br.ReadDouble();
			for(int nIndex = 0; nIndex < 24; nIndex++)
				br.ReadDouble();
			br.ReadDouble(); 
			br.ReadDouble();
			br.ReadDouble();
			br.ReadDouble();
			br.ReadInt16();
			br.ReadDouble();
			br.ReadDouble();
			br.ReadDouble();
			br.ReadDouble();
			for(int nIndex = 0; nIndex < 24; nIndex++)
				br.ReadDouble();
			for(int nIndex = 0; nIndex < 5; nIndex++) 
				br.ReadDouble();
		}

		/// <summary>
		/// Converts the project which is coded in C++ (extension - wf2) into C# (winflows extension)
		/// </summary>
		/// <param name="fileName">File Name</param>
		/// <param name="newFileName">Converted file path</param>
		/// <returns>true/false</returns>
		public bool ConvertProject(string fileName,out string newFileName) {			
			// Follows the same read, write and save sequence as the other overload, but shows no
			// success message. It returns true only when RenameFileName produced a path, and
			// newFileName stays empty otherwise.
			bool projFileConverted = false;
			newFileName = string.Empty;
			if(ReadFile(fileName)) {
				if(WriteData()) {					
					newFileName = RenameFileName(fileName);
					if(newFileName != string.Empty) {
						projFileConverted = true;
					}
				}					
			}			
			return projFileConverted;
		}


		#region Renaming the file name
		/// <summary>
		/// Converted file will have *.win extension and will save the DataSet object in XML format
		/// </summary>
		private string RenameFileName(string SourceFileName) {
			// Swaps the source extension for .win in the same folder, so dir\plant.wf2 becomes
			// dir\plant.win.
			string fileName = string.Empty;
			string destFile = string.Empty;			
			try {
				string pathName = Path.GetDirectoryName(SourceFileName);
				fileName = Path.GetFileNameWithoutExtension(SourceFileName);
				fileName = Path.Combine(pathName, fileName);
				string winFile = Path.ChangeExtension(fileName,"win");				
				destFile = winFile;
				// If that file already exists, Yes deletes it before writing. No opens a save
				// dialog, and cancelling that dialog returns an empty path without writing
				// anything.
				if(File.Exists(destFile)) {
					DialogResult result = MessageBox.Show("File " + destFile + " already exists. Do you want to replace it?", 
						Application.ProductName,System.Windows.Forms.MessageBoxButtons.YesNo);
					if(result == DialogResult.Yes) 
						File.Delete(destFile);
					else {
						SaveFileDialog saveFileDialog1 = new SaveFileDialog();
						saveFileDialog1.AddExtension = true;
						saveFileDialog1.Filter = "Winflows File (*.win)| *.win";
						if(saveFileDialog1.ShowDialog() == DialogResult.OK){
							destFile = saveFileDialog1.FileName;
						}
						else
							return string.Empty;
					}
				}
				// Saves the whole shared data set as XML, then clears and disposes it. The tables
				// filled by WriteData are therefore empty once this returns.
				WinflowsData.WinflowsDataBase.WriteXml(destFile);
				WinflowsData.WinflowsDataBase.Clear();
				WinflowsData.WinflowsDataBase.Dispose();
				return destFile;				
			}
			catch(Exception ex) {
				// Any exception, from deleting, the dialog or WriteXml, is shown to the user and
				// turned into an empty path, which both ConvertProject overloads treat as failure.
				destFile = string.Empty;
				MessageBox.Show(ex.Message.ToString());
				return destFile;
			}
		}
		#endregion
	
	}
}
