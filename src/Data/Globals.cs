/*
 * Defines three nested value types: a pass record holds an array of stage records, and each stage
 * holds an array of module records plus three double arrays of its own. The constructors build the
 * whole tree at once, so `new ROData(n)` yields n stages, each with 8 modules, and every module
 * and stage gets feed, perm and conc arrays of 34 doubles. Because these are structs that contain
 * arrays, copying one copies only the array references, so the copy and the source share and
 * change the same stage, module and ion arrays.
 */
namespace AppUI.Data
{
	using System;

	#region "Public Declarations"
	public struct ROData
	{
		public int pass;
		public float recovery;
		public float fluxDecline;
		public bool splitSpec;
		public float splitFlow;
		public float splitProduct;
		public string ROMachModel;
		public int numBanks;
		public int feedStreamID;
		public int permStreamID;
		public int concStreamID;
		public float permFlow;
		public float Temperature; // Pass temperature 
		public float feedPress; // Feed pressure 
		public StageData[] stage;

		/// <summary>
		/// numStage sets the stage count. Zero gives an empty stage array, and a negative value
		/// makes the array allocation throw.
		/// </summary>
		public ROData(int numStage)
		{
			pass = 0;
			recovery = 0;
			fluxDecline = 0;
			splitSpec = true;
			splitFlow = 0;
			splitProduct = 0;
			ROMachModel = string.Empty;
			numBanks = 0;
			feedStreamID = 0;
			permStreamID = 0;
			concStreamID = 0;
			permFlow = 0;
			Temperature = 0;
			feedPress = 0;
			stage = new StageData[numStage];
			for (int i = 0; i < stage.Length; i++)
			{
				// The ref local writes the new StageData straight into the array slot rather than
				// into a copy, so every slot ends up holding its own module and ion arrays.
				ref StageData newStage = ref stage[i];
				newStage = new StageData(8);
			}
		}
	}

	public struct StageData
	{
		public int stage;
		public int numVessels;
		public int numElements;
		public int elementID;
		public float age;
		public float boost;
		public float interStageDP;
		public float dp;
		public float backPress;
		public float aValue;
		public float bValue;
		public float feedFlow;
		public float permFlow;
		public float concFlow;
		public float feedPress;
		public float concPress;
		public ModuleData[] module;
		public Double[] feedIons;
		public Double[] concIons;
		public Double[] permIons;

		/// <summary>
		/// numModule sets only the module count. The stage-level ion arrays below are always 34
		/// long, whatever the argument.
		/// </summary>
		public StageData(int numModule)
		{
			stage = 0;
			numVessels = 0;
			numElements = 0;
			elementID = 0;
			age = 0;
			boost = 0;
			interStageDP = 0;
			dp = 0;
			backPress = 0;
			aValue = 0;
			bValue = 0;
			feedFlow = 0;
			permFlow = 0;
			concFlow = 0;
			feedPress = 0;
			concPress = 0;
			module = new ModuleData[numModule];
			for (int i = 0; i < module.Length; i++)
			{
				ref ModuleData newModule = ref module[i];
				newModule = new ModuleData(34);
			}
			// These three arrays belong to the stage and are separate from the per-module arrays
			// of the same names.
			feedIons = new double[34];
			concIons = new double[34];
			permIons = new double[34];
		}
	}

	public struct ModuleData
	{
		public int moduleNum;
		public float beta;
		public float dp;
		public float feedPress;
		public float netPress;
		public double flux;
		public float feedFlow;
		public float permFlow;
		public float permTDS;
		public float concPH;
		public float permPH;
		public float feedPH;
		public float feedAlkalinity;
		public float permAlkalinity;
		public float concAlkalinity;
		public double[] feedIons;
		public double[] permIons;
		public double[] concIons;
		public float splitFlow;

		/// <summary>
		/// numIons sizes all three ion arrays alike, so feedIons[i], permIons[i] and concIons[i]
		/// refer to the same index.
		/// </summary>
		public ModuleData(int numIons)
		{
			moduleNum = 0;
			beta = 0;
			dp = 0;
			feedPress = 0;
			netPress = 0;
			flux = 0;
			feedFlow = 0;
			permFlow = 0;
			permTDS = 0;
			concPH = 0;
			permPH = 0;
			feedPH = 0;
			feedAlkalinity = 0;
			permAlkalinity = 0;
			concAlkalinity = 0;
			feedIons = new double[numIons];
			permIons = new double[numIons];
			concIons = new double[numIons];
			splitFlow = 0;
		}
	}
	#endregion
}
