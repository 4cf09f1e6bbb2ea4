/*
 * Drives the program's guided design paths from start to finish: the wizard and auto-design
 * commands of the main window, and the expert routine they call. Run hooks Application.Idle so
 * that, while a menu command's modal dialogs hold the message loop, each newly shown dialog is
 * either closed or handed the next page action; Next, Back and Feed are such actions. The tests
 * then check the order of the dialogs and the calculated design in the shared static project data,
 * so each one begins with Start or Designs.New.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using AppUI.Utility;
using Xunit;
using static MDIParentFormTests;
using static Dialogs;

public class DesignAssistantTests
{
	/// <summary>
	/// Gives a command of the main window and fills the dialogs it opens, in turn, with the pages'
	/// entries; the calculation's errors window is closed, the results too. Gives back the dialogs
	/// shown.
	/// </summary>
	static List<Type> Run(ToolStripMenuItem command, params Action<Form>[] pages)
	{
		// Types of the dialogs filled or closed, in the order they were shown; CalcErrors is never
		// added.
		List<Type> shown = new List<Type>();
		// Each form object is handled once, so a page seen again is counted only when the program
		// opens it as a new form.
		HashSet<Form> seen = new HashSet<Form>();
		int page = 0;
		// Fires whenever the current modal loop goes idle, after a dialog has been shown; it
		// handles at most one new dialog per idle.
		EventHandler idle = (s, e) =>
		{
			Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal && !seen.Contains(f));
			if (dialog == null) return;
			seen.Add(dialog);
			if (dialog is CalcErrors) { dialog.Close(); return; }
			shown.Add(dialog.GetType());
			// Explorer and message boxes are closed and Simulator is left alone. Every other
			// dialog takes the next page action, so the actions must match those dialogs in number
			// and order, or the index runs past the array.
			if (dialog is Explorer || dialog.GetType().Name.Contains("MessageBox")) dialog.Close();
			else if (!(dialog is Simulator)) pages[page++](dialog);
		};
		Application.Idle += idle;
		// PerformClick returns only after the command's dialogs have closed. Removing the handler
		// in finally keeps it from firing in later tests, even when a page throws.
		try { command.PerformClick(); }
		finally { Application.Idle -= idle; }
		return shown;
	}

	/// <summary>
	/// The auto-design page moves on with btnNext, every other page with btnOK.
	/// </summary>
	static void Next(Form page) => Find<Button>(page, page is ExpertDesign ? "btnNext" : "btnOK").PerformClick();

	static void Back(Form page) => Find<Button>(page, "btnCancel").PerformClick();

	static void Feed(Form page)
	{
		Find<ComboBox>(page, "cmbIonLibrary").Text = "Brackish Water";
		// Selects the feed source with key 2, the row whose MaxPermFlux the auto-design test takes
		// as its flux limit.
		Find<ComboBox>(page, "cmbFeedSource").SelectedValue = 2;
		Next(page);
	}

	[Fact]
	public void TheWizardEndsInAFlowsheetWithItsDesignThatCalculates()
	{
		MDIParentForm main = Start();
		// Six actions for six dialogs. The last one fills pass 1's two stages, switches to the
		// second tab and fills pass 2's stages before moving on.
		List<Type> shown = Run(Field<ToolStripMenuItem>(main, "wizardTSMenuItem"),
			page => { Find<TextBox>(page, "txtProjectName").Text = "Wizard"; Next(page); },
			page => { Find<RadioButton>(page, "radTwoPass").Checked = true; Next(page); },
			Feed,
			page => { Find<TextBox>(page, "textProduct").Text = "220"; Next(page); },
			Next,
			page => { Stages(page, "8", "6", "AG-400", "4", "6", "AG-400"); Find<TabControl>(page, "tabPasses").SelectedIndex = 1; Stages(page, "4", "6", "AG-400", "2", "6", "AG-400"); Next(page); });
		Assert.Equal(new[] { typeof(ProjectInfo), typeof(FlowSheetConfiguration), typeof(WaterAnalysisForm), typeof(FlowRates), typeof(Dosing), typeof(ROElementData) }, shown);
		// Lets the flowsheet window the wizard opened be created before it is looked up.
		Application.DoEvents();
		FlowSheetForm flowsheet = Flowsheet(main);
		Assert.True(Field<ToolStripButton>(flowsheet, "twoPassTSButton").Checked && Field<Button>(flowsheet, "btnRO2").Visible);

		// No page actions are given, so only dialogs that Run closes or skips may appear during
		// the calculation.
		Run(Field<ToolStripMenuItem>(flowsheet, "calculateToolStripMenuItem"));
		// Stream flows are in m³/s. The 220 entered comes out near 50 m³/h, as 220 US gpm would
		// (about 49.97 m³/h).
		Assert.InRange(StreamsHelper.GetStreamFlow(33) * 3600f, 49.7f, 50.2f);
		Assert.Equal("Wizard", WinflowsData.ProjectInfo.Rows[0]["ProjectName"]);
		Close(main);
	}

	[Fact]
	public void BackReturnsToThePreviousPageWithItsValues()
	{
		MDIParentForm main = Start();
		bool twoStage = false;
		string name = null;
		List<Type> shown = Run(Field<ToolStripMenuItem>(main, "wizardTSMenuItem"),
			page => { Find<TextBox>(page, "txtProjectName").Text = "Back"; Next(page); },
			page => { Find<RadioButton>(page, "radTwoStage").Checked = true; Next(page); },
			Back,
			page => { twoStage = Find<RadioButton>(page, "radTwoStage").Checked; Back(page); },
			page => { name = Find<TextBox>(page, "txtProjectName").Text; Find<Button>(page, "btnExit").PerformClick(); });
		// Back on WaterAnalysisForm returns to FlowSheetConfiguration, and Back there returns to
		// ProjectInfo; each return is a new form, so it is counted again.
		Assert.Equal(new[] { typeof(ProjectInfo), typeof(FlowSheetConfiguration), typeof(WaterAnalysisForm), typeof(FlowSheetConfiguration), typeof(ProjectInfo) }, shown);
		Assert.True(twoStage);
		Assert.Equal("Back", name);
		Close(main);
	}

	[Fact]
	public void AutoDesignOfABrackishFeedIsCalculatedWithinTheDesignGuidelines()
	{
		MDIParentForm main = Start();
		List<Type> shown = Run(Field<ToolStripMenuItem>(main, "autoDesignToolStripMenuItem"),
			page => { Find<TextBox>(page, "txtProjectName").Text = "Auto"; Next(page); },
			Feed,
			page => { Find<NumericUpDown>(page, "nudRecovery").Value = 75; Find<TextBox>(page, "txtPermFlow").Text = "220"; Next(page); },
			Next);
		// Simulator and Explorer follow the four filled pages: the first is left to run, and the
		// second is closed.
		Assert.Equal(new[] { typeof(ProjectInfo), typeof(WaterAnalysisForm), typeof(ExpertDesign), typeof(ROElementData), typeof(Simulator), typeof(Explorer) }, shown);

		// ROElementData is keyed by pass and stage, so {1, 1} is the first stage of pass 1.
		Assert.Equal("AG-400", MasterData.Elements.Rows.Find(WinflowsData.ROElementData.Rows.Find(new object[] { 1, 1 })["ElementID"])["strModel"]);
		// Product (stream 33) over feed (stream 0) is the recovery; for the 75 % entered, the
		// range allows 74.5 to 75.5 %.
		Assert.InRange(StreamsHelper.GetStreamFlow(33) / StreamsHelper.GetStreamFlow(0), 0.745f, 0.755f);
		// The limit is the chosen feed source's MaxPermFlux, read in flux unit 1, while the
		// design's flux is in the user's unit. Both go through ToIntFlux so they are compared in
		// the internal unit.
		Assert.InRange(UnitHelper.ToIntFlux(Utilities.GetValue(Globals.Pass1_Flux), UnitHelper.FluxUnit), 0, UnitHelper.ToIntFlux(Utilities.GetValue(MasterData.FeedSource.Rows.Find(2)["MaxPermFlux"]), 1));
		foreach (short guideline in new[] { ErrorHelper.ERROR_HI_AVEG_PERM_FLUX_RO1, ErrorHelper.ERROR_HI_PERM_FLUX,
			ErrorHelper.ERROR_HI_RECOVERY_AT_18_GFD, ErrorHelper.ERROR_HI_RECOVERY_AT_12_GFD, ErrorHelper.ERROR_HI_RECOVERY_BET_12_18_GFD })
			Assert.False(ErrorHelper.TestError(guideline));
		Assert.True(Field<ToolStripMenuItem>(main, "capexOpexToolStripMenuItem").Enabled);
		Close(main);
	}

	[Fact]
	public void AutoDesignStaysOnItsPageWhenItsEntriesAreRefused()
	{
		Designs.New();
		Designs.Feed(Designs.BrackishWater);
		// A recovery the page cannot show is offered as 50 %.
		WinflowsData.FlowSpecification.Rows[0]["Recovery1"] = 90;
		ExpertDesign form = Open(new ExpertDesign());
		Assert.Equal(50, Find<NumericUpDown>(form, "nudRecovery").Value);
		Find<TextBox>(form, "txtPermFlow").Text = "0";
		// Started before the click, because the message box blocks inside Next. It closes the
		// first message box and records its caption.
		List<string> shown = CloseMessageBoxes();
		Next(form);
		Assert.Equal(new[] { "Winflows Auto Design" }, shown);
		// A refused entry leaves DialogResult at None, so the page stays open.
		Assert.Equal(DialogResult.None, form.DialogResult);
		form.Close();
	}

	/// <summary>The expert's array for 50 m³/h of product from a water profile: its element model and average flux (gfd).</summary>
	static string Expert(int water, double recovery, out double flux)
	{
		Designs.New();
		Designs.Feed(water);
		WinflowsData.Dosing.Rows.Add(1, 0, 0, 0);
		// The product of 50 m³/h is passed in m³/s, and the test requires a return of -1.
		Assert.Equal(-1, ExpertHelper.ExpertAsst(ExpertHelper.nSYSTYPE_UserRecov, recovery, 0, 50 / 3600.0, false, -1, 0, 1));
		double area = 0;
		DataRow element = null;
		// Only stages up to the pass's NumBanks count, so rows beyond the chosen number of stages
		// add no area.
		foreach (DataRow stage in WinflowsData.ROElementData.Select("Pass = 1 and Stage <= " + WinflowsData.ROData.Rows.Find(1)["NumBanks"]))
		{
			element = MasterData.Elements.Rows.Find(stage["ElementID"]);
			// A stage's area is vessels × elements per vessel × area per element; for example, 8
			// vessels of 6 elements give 48 element areas.
			area += Convert.ToInt32(stage["Vessel"]) * Convert.ToInt32(stage["Element"]) * Utilities.GetValue(element["Area"]);
		}
		// Average flux is product flow over total area, converted from the internal unit to unit 1
		// (gfd, as the summary says).
		flux = UnitHelper.ToExtFlux(50 / 3600.0 / area, 1);
		// Returns the model of the last stage counted.
		return element["strModel"].ToString();
	}

	[Fact]
	public void TheExpertTakesSeawaterElementsAtALowerFluxForASaltyConcentrate()
	{
		Assert.Equal("AG-400", Expert(Designs.BrackishWater, 75, out double _));
		Assert.Equal("AD-400", Expert(Designs.BrackishWater, 92, out double _));
		// At SDI 3 or less the expert aims at 18 gfd, 3 less for a concentrate above 25000 mg/l.
		Assert.Equal("AD-400", Expert(Designs.SeaWater, 45, out double flux));
		// 18 gfd less 3 is 15, which lies inside the 12 to 16 range.
		Assert.InRange(flux, 12, 16);
	}

	[Fact]
	public void ASmallFlowRunsTheArrayAtHalfRecoveryWithARecycle()
	{
		Designs.New();
		Designs.Feed(Designs.BrackishWater);
		WinflowsData.Dosing.Rows.Add(1, 0, 0, 0);
		// Asks for 1 m³/h of product, far below the 50 m³/h of the other expert runs.
		ExpertHelper.ExpertAsst(ExpertHelper.nSYSTYPE_UserRecov, 75, 0, 1 / 3600.0, false, -1, 0, 1);
		Assert.True(FlowsheetData.isRecycle);
		// Pass 1 recovery ends at 50 % although 75 % was asked.
		Assert.Equal(50, Convert.ToDouble(WinflowsData.ROData.Rows.Find(1)["Recovery"]));
	}
}
