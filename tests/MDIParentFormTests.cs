/*
 * End-to-end tests of the main window, plus helpers that other test classes import with using
 * static. Start resets the design and shows the window; Field reads private controls by
 * reflection; Use and Calculate handle dialogs from Application.Idle while a command blocks; Close
 * discards pending changes so that closing asks nothing. The round-trip test enters a two-pass
 * design through the dialogs, saves it, reopens it from the recent-files menu and expects the same
 * product TDS. Other tests cover a corrupt file, a converted .osm project, help and about, and the
 * embedded resources.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using AppUI.Utility;
using Xunit;
using static Dialogs;

public class MDIParentFormTests
{
	internal static T Field<T>(object o, string name) =>
		(T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

	/// <summary>The main window as Splash.Main runs it: with no argument, or with the project file to open.</summary>
	internal static MDIParentForm Start(string file = null)
	{
		// Resets the shared design first, because every window reads the global tables.
		Designs.New();
		MDIParentForm main = file == null ? new MDIParentForm() : new MDIParentForm(file);
		main.Show();
		// Lets pending messages run so the window's startup work is done before callers read
		// ActiveMdiChild.
		Application.DoEvents();
		return main;
	}

	/// <summary>
	/// The cast throws if the active child is not a flowsheet.
	/// </summary>
	internal static FlowSheetForm Flowsheet(MDIParentForm main) => (FlowSheetForm)main.ActiveMdiChild;

	/// <summary>Closes the main window, leaving the open design unsaved.</summary>
	internal static void Close(MDIParentForm main)
	{
		foreach (Form child in main.MdiChildren)
			child.GetType().GetField("m_isFlowSheetStateChanged", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(child, false);
		WinflowsData.WinflowsDataBase.AcceptChanges();
		main.Close();
		main.Dispose();
	}

	[Fact]
	public void StartShowsANewFlowsheetInTheMainWindow()
	{
		MDIParentForm main = Start();
		Assert.Equal("Untitled", Flowsheet(main).Text);
		Assert.True(FlowsheetData.isSingleStage);
		MenuStrip menu = Field<MenuStrip>(main, "menuStrip1");
		Assert.NotNull(menu.Items["flowsheetToolStripMenuItem1"]);
		Assert.False(Field<ToolStripMenuItem>(main, "capexOpexToolStripMenuItem").Enabled);
		Close(main);
	}

	/// <summary>Gives a command and, once the dialog it opens shows, fills it in as a user would.</summary>
	internal static void Use<T>(Action command, Action<T> fill) where T : Form
	{
		// done makes the fill run only once: Idle keeps firing while the dialog stays open and
		// after it closes.
		bool done = false;
		EventHandler idle = (s, e) =>
		{
			// The Visible check skips forms of type T that exist but are not shown yet.
			T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
			if (dialog == null || done) return;
			done = true;
			fill(dialog);
		};
		Application.Idle += idle;
		// The command blocks while its dialog runs, so the handler is removed only after that
		// dialog closes; if no dialog of type T appears, fill never runs.
		command();
		Application.Idle -= idle;
	}

	/// <summary>The flowsheet's Calculate: the Simulator, its warnings and the results, which are closed.</summary>
	internal static float Calculate(FlowSheetForm flowsheet)
	{
		EventHandler idle = (s, e) =>
		{
			// Every visible warnings or results window is closed on idle, so the Calculate command
			// can return; the handler stays on for the whole command and catches each window in
			// turn.
			Form shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => (f is CalcErrors || f is Explorer) && f.Visible);
			if (shown != null) shown.Close();
		};
		Application.Idle += idle;
		Field<ToolStripMenuItem>(flowsheet, "calculateToolStripMenuItem").PerformClick();
		Application.Idle -= idle;
		// Stream 33's TDS is the product TDS that the flowsheet shows in lblPermeateTDS.
		return StreamsHelper.GetStreamTDS(33);
	}

	[Fact]
	public void ADesignEnteredThroughTheDialogsReopensFromTheRecentFilesWithTheSameResults()
	{
		string file = Path.Combine(Path.GetTempPath(), "WinflowsTest.win");
		// Removes a file left by an earlier run; File.Delete does nothing when the file is absent.
		File.Delete(file);
		MDIParentForm main = Start(file);
		FlowSheetForm flowsheet = Flowsheet(main);
		Field<ToolStripButton>(flowsheet, "twoPassTSButton").PerformClick();
		Use<WaterAnalysisForm>(Field<Button>(flowsheet, "btnWaterAnalysis").PerformClick, form =>
		{
			Find<ComboBox>(form, "cmbIonLibrary").Text = "Brackish Water";
			Find<ComboBox>(form, "cmbFeedSource").SelectedValue = 2;
			Find<Button>(form, "btnOK").PerformClick();
		});
		// The label is read only after the panel repaints.
		Field<Panel>(flowsheet, "MainPanel").Refresh();
		Assert.Equal(StreamsHelper.GetStreamTDS(0).ToString("0.00"), Field<Label>(flowsheet, "lblFeedTDS").Text);
		Use<FlowRates>(Field<Button>(flowsheet, "btnFeed").PerformClick, form =>
		{
			Find<TextBox>(form, "textProduct").Text = "220";
			Find<Button>(form, "btnOK").PerformClick();
		});
		Use<ROElementData>(Field<Button>(flowsheet, "btnRO1").PerformClick, form =>
		{
			// The first tab gets two stages, and the second tab, selected next, gets two more,
			// each stage with the same three values.
			Stages(form, "8", "6", "AG-400", "4", "6", "AG-400");
			Find<TabControl>(form, "tabPasses").SelectedIndex = 1;
			Stages(form, "4", "6", "AG-400", "2", "6", "AG-400");
			Find<Button>(form, "btnOK").PerformClick();
		});
		float productTds = Calculate(flowsheet);
		Field<Panel>(flowsheet, "MainPanel").Refresh();
		Assert.Equal(productTds.ToString("0.00"), Field<Label>(flowsheet, "lblPermeateTDS").Text);
		// The product flow text is kept to compare with the reopened design.
		string product = Field<TextBox>(flowsheet, "txtProduct").Text;
		Field<ToolStripMenuItem>(flowsheet, "saveToolStripMenuItem").PerformClick();
		Close(main);

		MRUManager mru = new MRUManager();
		// A separate manager on the application's registry key adds the saved file, so it heads
		// the Recent menu of the next window.
		mru.Initialize(null, new ToolStripMenuItem(), @"Software\PELMEVEL\Winflows");
		mru.Add(file);
		main = Start();
		// Item 0 is the newest entry, the file just added.
		Field<ToolStripMenuItem>(main, "Recenttoolstripmenuitem").DropDownItems[0].PerformClick();
		flowsheet = Flowsheet(main);
		Assert.Equal("WinflowsTest.win", flowsheet.Text);
		Assert.True(Field<ToolStripButton>(flowsheet, "twoPassTSButton").Checked);
		// The 220 entered in FlowRates survives within 0.01 in the display unit.
		Assert.InRange(double.Parse(product), 219.99, 220.01);
		Assert.Equal(product, Field<TextBox>(flowsheet, "txtProduct").Text);
		Assert.InRange(productTds, 1f, 100f);
		// Recalculating the reopened design has to give the same product TDS to 2 decimal places.
		Assert.Equal(productTds, Calculate(flowsheet), 2);
		Close(main);
		// Takes the file off the recent list so that later runs do not find it first.
		mru.Remove(file);
	}

	[Fact]
	public void ACorruptFileOpensAsAnEmptyDesign()
	{
		string file = Path.Combine(Path.GetTempPath(), "WinflowsCorrupt.win");
		// Content that is not a design still opens a window titled with the file's name, with a
		// single-stage layout and no RO data.
		File.WriteAllText(file, "not a design");
		MDIParentForm main = Start(file);
		Assert.Equal("WinflowsCorrupt.win", Flowsheet(main).Text);
		Assert.True(FlowsheetData.isSingleStage);
		Assert.Equal(0, WinflowsData.ROData.Rows.Count);
		Close(main);
	}

	[Fact]
	public void AnOsmProjectOpensAsItsConvertedDesignAndCalculates()
	{
		string folder = Path.Combine(Path.GetTempPath(), "WinflowsOsm"), file = Path.Combine(folder, "plant.osm");
		Directory.CreateDirectory(folder);
		File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "plant.osm"), file, true);
		// Deleting the .win beside the copied .osm makes opening it convert again; the result
		// opens as plant.win.
		File.Delete(Path.ChangeExtension(file, "win"));
		MRUManager mru = new MRUManager();
		mru.Initialize(null, new ToolStripMenuItem(), @"Software\PELMEVEL\Winflows");
		mru.Add(file);
		MDIParentForm main = Start();
		// Called before the click, so message boxes shown while the project opens are closed.
		CloseMessageBoxes();
		Field<ToolStripMenuItem>(main, "Recenttoolstripmenuitem").DropDownItems[0].PerformClick();
		FlowSheetForm flowsheet = Flowsheet(main);
		Assert.Equal("plant.win", flowsheet.Text);
		Assert.StartsWith("F-Osm Test Plant", WinflowsData.ProjectInfo.Rows[0]["ProjectName"].ToString());
		float feedTds = 0;
		Use<WaterAnalysisForm>(Field<Button>(flowsheet, "btnWaterAnalysis").PerformClick, form =>
		{
			feedTds = float.Parse(Find<TextBox>(form, "lblTDS").Text);
			Find<Button>(form, "btnOK").PerformClick();
		});
		// The converted feed analysis must come to between 2280 and 2300 mg/l TDS.
		Assert.InRange(feedTds, 2280f, 2300f);
		// Each dialog is confirmed without changes, so the converted values are accepted as they
		// stand.
		Use<FlowRates>(Field<Button>(flowsheet, "btnFeed").PerformClick, form => Find<Button>(form, "btnOK").PerformClick());
		Use<ROElementData>(Field<Button>(flowsheet, "btnRO1").PerformClick, form => Find<Button>(form, "btnOK").PerformClick());
		Assert.InRange(Calculate(flowsheet), 1f, 200f);
		double feed = double.Parse(Field<TextBox>(flowsheet, "txtFeedFlow").Text), product = double.Parse(Field<TextBox>(flowsheet, "txtProduct").Text);
		Assert.InRange(product, 99.9, 100.1);
		Assert.InRange(feed, 133.2, 133.4);
		// Feed equals product plus concentrate to one decimal place.
		Assert.Equal(feed, product + double.Parse(Field<TextBox>(flowsheet, "txtConcentrate").Text), 1);
		Close(main);
		mru.Remove(file);
		Directory.Delete(folder, true);
	}

	[Fact]
	public void HelpOpensItsFilesAndAboutShowsTheVersions()
	{
		string bin = Path.Combine(Path.GetTempPath(), "WinflowsTestBin"), opened = Path.Combine(bin, "opened");
		Directory.CreateDirectory(bin);
		// A script named xdg-open, put first on PATH and made executable, appends each path it is
		// asked to open to a file, one per line, instead of launching a viewer.
		File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> " + opened + "\n");
		File.Delete(opened);
		System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
		Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
		MDIParentForm main = Start();
		Field<ToolStripMenuItem>(main, "helpToolStripMenuItem1").PerformClick();
		Field<ToolStripMenuItem>(main, "rODesignGuidelinesToolStripMenuItem").PerformClick();
		// The opener runs as a separate process, so this waits up to about 10 s (100 × 100 ms) for
		// both lines to appear.
		for (int i = 0; i < 100 && (!File.Exists(opened) || File.ReadAllLines(opened).Length < 2); i++)
			Thread.Sleep(100);
		string help = Path.Combine(Directory.GetParent(Application.StartupPath).FullName, "Help");
		// Sorted, because the two opener processes may append in either order.
		Assert.Equal(new[] { Path.Combine(help, "RO design help.htm"), Path.Combine(help, "Winflows Help.pdf") }, File.ReadAllLines(opened).OrderBy(f => f));
		string built = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Help");
		// The help files must also exist beside the parent of the test's base directory.
		Assert.True(File.Exists(Path.Combine(built, "Winflows Help.pdf")) && File.Exists(Path.Combine(built, "RO design help.htm")));

		string about = null;
		// The About box blocks the click, so a UI-thread timer polling every 200 ms reads both
		// labels and closes the box, which lets the click return.
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
		timer.Tick += (s, e) =>
		{
			Form box = Application.OpenForms.OfType<AboutUs>().FirstOrDefault();
			if (box == null) return;
			timer.Stop();
			about = Field<Label>(box, "lblVersion").Text + "|" + Field<Label>(box, "lblDBVersion").Text;
			box.Close();
		};
		timer.Start();
		Field<ToolStripMenuItem>(main, "aboutToolStripMenuItem").PerformClick();
		string version = typeof(MDIParentForm).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
		// The version label comes from the assembly's informational version, and the database
		// version is expected to be 1.00.
		Assert.Equal("Version: " + version + "|Database Version: 1.00", about);
		Close(main);
	}

	[Fact]
	public void EveryResourceTheCodeAsksForIsThere()
	{
		// Reads every Bitmap and Icon property of the resources class; a null value means a
		// resource the code asks for is missing.
		foreach (PropertyInfo p in typeof(AppUI.Properties.Resources).GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
			.Where(p => p.PropertyType == typeof(Bitmap) || p.PropertyType == typeof(Icon)))
			Assert.NotNull(p.GetValue(null));
	}
}
