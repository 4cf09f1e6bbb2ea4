/*
 * Shares application-wide mutable state and a few calculation helpers through the static Globals
 * class. Other code sets and reads its flags, chemistry strings, temperatures, tolerances and
 * recoveries directly, and nothing resets them except an explicit assignment. The helpers compute
 * per-pass recovery percentages into Globals fields and convert temperature differences between
 * the internal and external units using UnitHelper. TurboChargerStage is a dialog: on load it
 * enables as many placement options as WinflowsData.ROElementData has qualifying rows, and it
 * preselects the stage stored in FlowSheet row 0. On OK it writes the chosen stage into both
 * Globals.TurboOnStage and that row.
 */
namespace AppUI
{
	#region Namespaces
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Data;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using System.Drawing;

	using AppUI.Data;
	using AppUI.Utility;

	#endregion

	/// <summary>
	/// Every field is public static, so all forms share a single copy for the whole life of the
	/// process.
	/// </summary>
	internal static class Globals
	{
		public static bool isRecalcNeeded = true;
		public static bool isERINeedsRecalc = false;
		public static bool isTurboNeedsRecalc = false;
		public static bool isRecalcGraphNeeded = true;
		public static bool boolBadCalc = false;
		public static float Temperature = 25.0f;
		public static int TotalPasses = 0;

		public static string FeedPreChem = "None";
		public static string FeedAfterChem = "None";
		public static string InterPassChem = "None";
		public static string PreProdChem = "None";
		public static string ProdChem = "None";
		public static string Prod1Chem = "None";
		public static string FeedAS = "Untreated";
		public static string ConcAS = "Untreated";

		public static bool ShowObsoleteElements = true;
		public static int Catgegory = 0;
		public static bool isDAPC = true;
		public static bool isPass1MultiElement = false;
		public static bool isPass2MultiElement = false;
		public static bool isPass3MultiElement = false;
		public static bool isCombineStages = false;
		public static DataTable TempROElement;
		public static DataTable TempROData;
		public static DataTable TempFlowSpec;

		//Non-persist fields for Pass1

		public static bool isPumpDischargePressure = false;
		/// <summary>
		/// An ArrayList stores untyped objects, so readers must cast each item they take out.
		/// </summary>
		public static ArrayList streams = new ArrayList();

		public static int MaxElementCounter = 50;
		public static float MaxVariation = 0.002f;
		public static float PermIonPairTolerance = 0.03f;
		public static float RecycleTolerance = 0.01f;
		public static string User = "";
		public static string DecimalChar = ".";
		public static float ZeroValue = 0.0f;

		public static string Pass1_Flux = "";
		public static string Pass2_Flux = "";
		public static string Pass3_Flux = "";
		public static string SystemRecovery = "";
		public static int SelWaterIndex = 0;
		public static string strElementType = string.Empty;

		public static string Pass1ROMachMod = string.Empty;
		public static string Pass2ROMachMod = string.Empty;
		public static bool IsTurboCharge = false;
		public static bool IsWEX = false;
		public static bool IsPEX = false;
		public static double FeedOptedFlow = 0.0;
		public static double ProdOptedFlow = 0.0;
		public static double ConcOptedFlow = 0.0;
		public static int SelectedElement = 0;
		public static float f_LSI = 0.0f;
		public static float f_SDI = 0.0f;
		public static float TDS = 0.0f;
		public static bool IonExchangSoftnerExist = false;
		/// <summary>
		/// CalculateArrayRecovery1 fills these per-pass results as percentages, not fractions.
		/// </summary>
		public static double ArrayRecovery1 = 0.0f;
		public static double ArrayRecovery2 = 0.0f;
		public static double ArrayRecovery3 = 0.0f;
		/// <summary>
		/// TurboChargerStage sets this to a value from 1 to 6 and mirrors it into the "TurboStage"
		/// column of FlowSheet row 0. The default 0 matches no radio button.
		/// </summary>
		public static int TurboOnStage = 0;
		public static bool IsTurboCalculated = false;
		public static bool IsEDICalculated = false;
		public static bool IsUserInputEfficiency = false;

		public static int SelectedArgoID = 0;
		public static bool IsPassTemperature = false;

		//pressure exchanger		
		public static bool IsPeltonCalculated = false;
		public static bool IsPexWexCalculated = false;
		public static bool IsFileExists = false;
		/// <summary>
		/// ToIntTempDiff uses this as the base temperature, converted through UnitHelper.ToIntTemp
		/// before the difference is added.
		/// </summary>
		public static float FeedTemp = 0.0f;
		public static float RO1Temp = 0.0f;
		public static float RO2Temp = 0.0f;
		public static float RO3Temp = 0.0f;
		public static bool IsOSMfile = false;
		public static bool IsOSMFileOK = false;
		public static bool TempTurboCharge = false;
		public static bool TempERI = false;
		/// <summary>
		/// When FlowsheetData.isPermeateRecycle is set, this amount is added to both the numerator
		/// and the denominator of the pass-1 recovery.
		/// </summary>
		public static double dblPermeateRecycle = 0.0;
		public static bool IsAutoDesignCalculated = false;
		public static bool IsProjectNew = false;
		public static bool IsWizardTemp = false;
		public static bool IsElementAgeEdited = false;
		public static bool IsInletPressNotMatch = false;
		#region Non-persist fields for Pass1

		//pressure exchanger
		public static double PEX_PressureBar_B = 0.0;
		public static double BoosterPressIncrease = 0.0;
		public static double BoosterEfficiency = 0.0;
		public static double TurboInletPressure = 0.0;

		public static float[] CFflowRates = null;
		public static bool IsCFOk = false;
		#endregion
		public static int streamID = 0;
		public static int ArgoChangedRecovery = 0;

		//ERI
		public static double TurboBoostPressure = 0.0;
		public static double PumpDischargePressure = 0.0;
		public static double PumpInletPressure = 0.0;
		public static double InitialSolutionDensity_Kgm3 = 0.0;
		public static bool IsSolutionDensityCalculated = false;

		/// <summary>
		/// Recovery is (permeate + split permeate) / (feed + recycle) × 100. For example, 75 + 5
		/// over 100 + 0 gives 80. For pass 1 with permeate recycle of 10, the formula becomes (75 +
		/// 5 + 10) / (100 + 0 + 10) × 100 ≈ 81.8. Any sPass other than 1, 2 or 3 leaves all three
		/// fields unchanged. A zero denominator produces Infinity or NaN in double arithmetic
		/// rather than an exception.
		/// </summary>
		public static void CalculateArrayRecovery1(double TotPermFlow, double FeedFlow, double RecycleFlow, double splitPermFlow, int sPass)
		{
			if(sPass == 1)
			{
				Globals.ArrayRecovery1 = (TotPermFlow + splitPermFlow) / (FeedFlow + RecycleFlow) * 100;
				// The recycle branch recomputes and overwrites the plain value from the line
				// above.
				if(FlowsheetData.isPermeateRecycle)
				{
					Globals.ArrayRecovery1 = (TotPermFlow + splitPermFlow + dblPermeateRecycle) / (FeedFlow + RecycleFlow + dblPermeateRecycle) * 100;
				}
			}
			else if(sPass == 2)
			{
				Globals.ArrayRecovery2 = (TotPermFlow + splitPermFlow) / (FeedFlow + RecycleFlow) * 100;
			}
			else if(sPass == 3)
			{
				Globals.ArrayRecovery3 = (TotPermFlow + splitPermFlow) / (FeedFlow + RecycleFlow) * 100;
			}
		}


		/// <summary>
		/// Scales the old recovery by the ratio of total to raw flow. For example, 50 × (1 + 20 /
		/// 100) = 60. An F_raw of 0 gives Infinity or NaN.
		/// </summary>
		public static double CalculateOSMRecovery(double Recovery_old, double F_raw, double F_recirc)
		{
			double OSM_Recovery;
			OSM_Recovery = (Recovery_old * (1 + F_recirc / F_raw));

			return OSM_Recovery;
		}

		/// <summary>
		/// The input is a difference, so only the scale changes and no 32-degree offset is applied.
		/// If the internal unit name is not "C", a difference of 10 becomes 18.
		/// </summary>
		public static float ToExtTempDiff(float InternalTempDiff)
		{
			float f_DT_ExtUnit = 0.0f;
			
			string TempUnit = UnitHelper.GetUnitName((int)enumMeasureSystem.INTERNAL, UnitHelper.TempUnit);
			if(TempUnit == "C")
			{
				f_DT_ExtUnit = InternalTempDiff;
			}
			else
			{
				f_DT_ExtUnit = 1.8f * InternalTempDiff;
			}
			return f_DT_ExtUnit;
		}

		/// <summary>
		/// Returns an absolute internal temperature equal to FeedTemp plus the difference, and
		/// passes back the converted difference alone through DeltaT_IntUnit. For example, under
		/// the non-"C" branch the input "9" gives a DeltaT of 5, and the result is internal
		/// FeedTemp + 5.
		/// </summary>
		public static float ToIntTempDiff(string ExternalTempDiff, ref float DeltaT_IntUnit)
		{
			float IntTemperature = 0.0f;
			// An empty input is treated as "0", so the call falls through to the
			// feed-temperature-only branch below.
			if(ExternalTempDiff == string.Empty)
			{
				ExternalTempDiff = string.Format("{0}", 0);
				IntTemperature = 0.0f;
			}

			string TempUnit = UnitHelper.GetUnitName((int)enumMeasureSystem.INTERNAL, UnitHelper.TempUnit);
            if(TempUnit == "C")
            {
                DeltaT_IntUnit = Utilities.GetValue(ExternalTempDiff);
            }
            else
            {
                DeltaT_IntUnit = (Utilities.GetValue(ExternalTempDiff)) / (1.8f);
            }
				// Only the exact string "0" takes this path. Any other text adds DeltaT_IntUnit.
				if(ExternalTempDiff == "0")
				{
					IntTemperature = Utilities.GetValue((object)UnitHelper.ToIntTemp(FeedTemp,UnitHelper.TempUnit));
				}
				else
				{
					IntTemperature = Utilities.GetValue((object)UnitHelper.ToIntTemp(FeedTemp, UnitHelper.TempUnit)) + DeltaT_IntUnit;
				}

			return IntTemperature;
		}

	}
	#region TURBO CHARGER
	/// <summary>
	/// Summary description for TurboChargerPlace.
	/// </summary>
	public class TurboChargerStage : System.Windows.Forms.Form
	{
		#region "Variables"

		System.ComponentModel.IContainer components=null;
		private System.Windows.Forms.GroupBox gbPlaceTC;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.RadioButton OptStage1;
		private System.Windows.Forms.RadioButton OptBeforeStage2;
		private System.Windows.Forms.RadioButton OptBeforeStage6;
		private System.Windows.Forms.RadioButton OptBeforeStage5;
		private System.Windows.Forms.RadioButton OptBeforeStage4;
		private System.Windows.Forms.RadioButton OptBeforeStage3;
		#endregion

		#region "Constructor And Destructor"
		public TurboChargerStage()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#endregion

		#region "Event Handled"
		/// <summary>
		/// Counts rows whose column 0 equals 1 and whose columns 2 and 3 are both nonzero. A count
		/// from 1 to 6 enables exactly that many options, in order. A count of 0 or above 6 leaves
		/// the enabled states set by the designer unchanged.
		/// </summary>
		private void TurboChargerPlace_Load(object sender, System.EventArgs e)
		{
			if(WinflowsData.ROElementData.Rows.Count>0)
			{
				int IsPassAvail=0;
				foreach(DataRow aRow in WinflowsData.ROElementData.Rows)
				{
					if(Convert.ToInt32(aRow[0])==1 && Convert.ToInt32(aRow[2])!=0 && Convert.ToInt32(aRow[3])!=0)
					{
						IsPassAvail=IsPassAvail+1;
					}
				}
				if(IsPassAvail==1)
				{
					OptStage1.Enabled=true;
					OptBeforeStage2.Enabled=false;
					OptBeforeStage3.Enabled=false;
					OptBeforeStage4.Enabled=false;
					OptBeforeStage5.Enabled=false;
					OptBeforeStage6.Enabled=false;
				}
				else if(IsPassAvail==2)
				{
					OptStage1.Enabled=true;
					OptBeforeStage2.Enabled=true;
					OptBeforeStage3.Enabled=false;
					OptBeforeStage4.Enabled=false;
					OptBeforeStage5.Enabled=false;
					OptBeforeStage6.Enabled=false;
						
				}
				else if(IsPassAvail==3)
				{
					OptStage1.Enabled=true;
					OptBeforeStage2.Enabled=true;
					OptBeforeStage3.Enabled=true;
					OptBeforeStage4.Enabled=false;	
					OptBeforeStage5.Enabled=false;
					OptBeforeStage6.Enabled=false;

				}
				else if(IsPassAvail==4)
				{
					OptStage1.Enabled=true;
					OptBeforeStage2.Enabled=true;
					OptBeforeStage3.Enabled=true;
					OptBeforeStage4.Enabled=true;
					OptBeforeStage5.Enabled=false;
					OptBeforeStage6.Enabled=false;

				}
				else if(IsPassAvail==5)
				{
					OptStage1.Enabled=true;
					OptBeforeStage2.Enabled=true;
					OptBeforeStage3.Enabled=true;
					OptBeforeStage4.Enabled=true;
					OptBeforeStage5.Enabled=true;
					OptBeforeStage6.Enabled=false;
				}
				else if(IsPassAvail==6)
				{
					OptStage1.Enabled=true;
					OptBeforeStage2.Enabled=true;
					OptBeforeStage3.Enabled=true;
					OptBeforeStage4.Enabled=true;
					OptBeforeStage5.Enabled=true;
					OptBeforeStage6.Enabled=true;
				}
				// Preselection happens only inside the ROElementData check, so with no element
				// rows nothing is checked. A DBNull in TurboStage keeps the current
				// Globals.TurboOnStage, and values outside 1 to 6 check no button.
				if(WinflowsData.FlowSheet.Rows.Count > 0)
				{
					if(WinflowsData.FlowSheet.Rows[0]["TurboStage"] != System.DBNull.Value)
						Globals.TurboOnStage = Convert.ToInt32(WinflowsData.FlowSheet.Rows[0]["TurboStage"]);
					switch(Globals.TurboOnStage)
					{
						case 1: OptStage1.Checked = true;
							break;
						case 2: OptBeforeStage2.Checked = true;
							break;
						case 3: OptBeforeStage3.Checked = true;
							break;
						case 4: OptBeforeStage4.Checked = true;
							break;
						case 5: OptBeforeStage5.Checked = true;
							break;
						case 6: OptBeforeStage6.Checked = true;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Repaints the whole client area with a vertical AliceBlue-to-LightSteelBlue gradient on
		/// every Paint event.
		/// </summary>
		private void Form_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Rectangle(0, 0, Width, Height), Color.AliceBlue, Color.LightSteelBlue, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
			e.Graphics.FillRectangle(brush, 0, 0, Width, Height);
		}

		/// <summary>
		/// The if-chain maps the checked button to 1 to 6. If none is checked, the previous
		/// TurboOnStage is kept. Because btnOK's DialogResult is OK, the form closes after this
		/// handler runs.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if(this.OptStage1.Checked == true)
				Globals.TurboOnStage = 1;
			else if(this.OptBeforeStage2.Checked == true)
				Globals.TurboOnStage =2;
			else if(this.OptBeforeStage3.Checked == true)
				Globals.TurboOnStage = 3;
			else if(this.OptBeforeStage4.Checked == true)
				Globals.TurboOnStage = 4;
			else if(this.OptBeforeStage5.Checked == true)
				Globals.TurboOnStage = 5;
			else if(this.OptBeforeStage6.Checked == true)
				Globals.TurboOnStage = 6;
			
			// Clearing this flag marks the turbo results as stale for the new placement.
			Globals.IsTurboCalculated = false;
			if(WinflowsData.FlowSheet.Rows.Count > 0)
				WinflowsData.FlowSheet.Rows[0]["TurboStage"] = Globals.TurboOnStage;
		}

		#endregion

		#region "Methods"
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only on an explicit Dispose, not during
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Wires the Load and Paint handlers and the OK click here. Cancel has no handler and only
		/// returns DialogResult.Cancel, so it writes nothing.
		/// </summary>
		private void InitializeComponent()
		{
            this.gbPlaceTC = new System.Windows.Forms.GroupBox();
            this.OptBeforeStage6 = new System.Windows.Forms.RadioButton();
            this.OptBeforeStage5 = new System.Windows.Forms.RadioButton();
            this.OptBeforeStage4 = new System.Windows.Forms.RadioButton();
            this.OptBeforeStage3 = new System.Windows.Forms.RadioButton();
            this.OptBeforeStage2 = new System.Windows.Forms.RadioButton();
            this.OptStage1 = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.gbPlaceTC.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbPlaceTC
            // 
            this.gbPlaceTC.Controls.Add(this.OptBeforeStage6);
            this.gbPlaceTC.Controls.Add(this.OptBeforeStage5);
            this.gbPlaceTC.Controls.Add(this.OptBeforeStage4);
            this.gbPlaceTC.Controls.Add(this.OptBeforeStage3);
            this.gbPlaceTC.Controls.Add(this.OptBeforeStage2);
            this.gbPlaceTC.Controls.Add(this.OptStage1);
            this.gbPlaceTC.Location = new System.Drawing.Point(12, 12);
            this.gbPlaceTC.Name = "gbPlaceTC";
            this.gbPlaceTC.Size = new System.Drawing.Size(222, 200);
            this.gbPlaceTC.TabIndex = 0;
            this.gbPlaceTC.TabStop = false;
            this.gbPlaceTC.Text = "Turbo Charge Placement";
            // 
            // OptBeforeStage6
            // 
            this.OptBeforeStage6.AutoSize = true;
            this.OptBeforeStage6.Location = new System.Drawing.Point(34, 160);
            this.OptBeforeStage6.Name = "OptBeforeStage6";
            this.OptBeforeStage6.Size = new System.Drawing.Size(117, 20);
            this.OptBeforeStage6.TabIndex = 5;
            this.OptBeforeStage6.TabStop = true;
            this.OptBeforeStage6.Text = "Before 6th Stage";
            this.OptBeforeStage6.UseVisualStyleBackColor = true;
            // 
            // OptBeforeStage5
            // 
            this.OptBeforeStage5.AutoSize = true;
            this.OptBeforeStage5.Location = new System.Drawing.Point(34, 134);
            this.OptBeforeStage5.Name = "OptBeforeStage5";
            this.OptBeforeStage5.Size = new System.Drawing.Size(117, 20);
            this.OptBeforeStage5.TabIndex = 4;
            this.OptBeforeStage5.TabStop = true;
            this.OptBeforeStage5.Text = "Before 5th Stage";
            this.OptBeforeStage5.UseVisualStyleBackColor = true;
            // 
            // OptBeforeStage4
            // 
            this.OptBeforeStage4.AutoSize = true;
            this.OptBeforeStage4.Location = new System.Drawing.Point(34, 108);
            this.OptBeforeStage4.Name = "OptBeforeStage4";
            this.OptBeforeStage4.Size = new System.Drawing.Size(117, 20);
            this.OptBeforeStage4.TabIndex = 3;
            this.OptBeforeStage4.TabStop = true;
            this.OptBeforeStage4.Text = "Before 4th Stage";
            this.OptBeforeStage4.UseVisualStyleBackColor = true;
            // 
            // OptBeforeStage3
            // 
            this.OptBeforeStage3.AutoSize = true;
            this.OptBeforeStage3.Location = new System.Drawing.Point(34, 82);
            this.OptBeforeStage3.Name = "OptBeforeStage3";
            this.OptBeforeStage3.Size = new System.Drawing.Size(118, 20);
            this.OptBeforeStage3.TabIndex = 2;
            this.OptBeforeStage3.TabStop = true;
            this.OptBeforeStage3.Text = "Before 3rd Stage";
            this.OptBeforeStage3.UseVisualStyleBackColor = true;
            // 
            // OptBeforeStage2
            // 
            this.OptBeforeStage2.AutoSize = true;
            this.OptBeforeStage2.Location = new System.Drawing.Point(34, 56);
            this.OptBeforeStage2.Name = "OptBeforeStage2";
            this.OptBeforeStage2.Size = new System.Drawing.Size(121, 20);
            this.OptBeforeStage2.TabIndex = 1;
            this.OptBeforeStage2.TabStop = true;
            this.OptBeforeStage2.Text = "Before 2nd Stage";
            this.OptBeforeStage2.UseVisualStyleBackColor = true;
            // 
            // OptStage1
            // 
            this.OptStage1.AutoSize = true;
            this.OptStage1.Location = new System.Drawing.Point(34, 30);
            this.OptStage1.Name = "OptStage1";
            this.OptStage1.Size = new System.Drawing.Size(128, 20);
            this.OptStage1.TabIndex = 0;
            this.OptStage1.TabStop = true;
            this.OptStage1.Text = "In front of 1st stage";
            this.OptStage1.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.SteelBlue;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(54, 219);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.SteelBlue;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(147, 219);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 28);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // TurboChargerStage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(246, 252);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gbPlaceTC);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TurboChargerStage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TurboChargerPlace";
            this.Load += new System.EventHandler(this.TurboChargerPlace_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form_Paint);
            this.gbPlaceTC.ResumeLayout(false);
            this.gbPlaceTC.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		#endregion

	}
	#endregion

}
