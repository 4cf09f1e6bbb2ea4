/*
 * Opens the flowsheet in an MDI parent built by the shared helpers, then switches its layouts,
 * calls its private Leave handlers by reflection and closes it under scripted dialogs. It checks
 * the static design data and what the form paints. Draw and Drawn turn painting into a few sampled
 * pixels near the unit buttons.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AppUI;
using AppUI.Data;
using Xunit;
using static MDIParentFormTests;

public class FlowSheetFormTests
{
	/// <summary>
	/// True if any pixel from x-2 to x+2 on row y has a summed RGB distance under 90 from color.
	/// Against Blue (0,0,255), a pixel (30,30,230) scores 85 and matches. All five pixels must lie
	/// inside the bitmap, or GetPixel throws.
	/// </summary>
	static bool Drawn(Bitmap b, int x, int y, Color color)
	{
		for (int dx = -2; dx <= 2; dx++)
		{
			Color c = b.GetPixel(x + dx, y);
			if (System.Math.Abs(c.R - color.R) + System.Math.Abs(c.G - color.G) + System.Math.Abs(c.B - color.B) < 90)
				return true;
		}
		return false;
	}

	static Bitmap Draw(Panel panel)
	{
		Bitmap b = new Bitmap(panel.Width, panel.Height);
		panel.DrawToBitmap(b, new Rectangle(0, 0, panel.Width, panel.Height));
		return b;
	}

	[Fact]
	public void EachLayoutShowsItsUnitsAndDrawsTheirStreams()
	{
		MDIParentForm main = Start();
		FlowSheetForm flowsheet = Flowsheet(main);
		Panel panel = Field<Panel>(flowsheet, "MainPanel");
		Button ro2 = Field<Button>(flowsheet, "btnRO2"), ro3 = Field<Button>(flowsheet, "btnRO3");
		// Taken once, so later checks assume the buttons keep their places across layouts.
		int ro2x = ro2.Left + ro2.Width / 2, ro3x = ro3.Left + ro3.Width / 2;

		Field<ToolStripButton>(flowsheet, "threePassTSButton").PerformClick();
		Bitmap b = Draw(panel);
		Assert.True(FlowsheetData.isThreePass && ro2.Visible && ro3.Visible);
		Assert.True(Drawn(b, ro3x, ro3.Top - 40, Color.Blue) && Drawn(b, ro3x, ro3.Bottom + 60, Color.Firebrick));

		Field<ToolStripButton>(flowsheet, "twoStageTSButton").PerformClick();
		b = Draw(panel);
		Assert.True(FlowsheetData.isTwoStage && ro2.Visible && !ro3.Visible);
		Assert.True(Drawn(b, ro2x, ro2.Top - 40, Color.Blue) && !Drawn(b, ro3x, ro3.Top - 40, Color.Blue));

		Field<ToolStripButton>(flowsheet, "singlePassTSButton").PerformClick();
		b = Draw(panel);
		Assert.True(FlowsheetData.isSingleStage && !ro2.Visible && !ro3.Visible);
		Assert.False(Drawn(b, ro2x, ro2.Top - 40, Color.Blue));
		Close(main);
	}

	[Fact]
	public void AFlowBoxLeftEmptyHoldsNoFlow()
	{
		MDIParentForm main = Start();
		FlowSheetForm flowsheet = Flowsheet(main);
		// Each entry gives a text box, its private Leave handler and the FlowSpecification column
		// it writes.
		foreach (string[] box in new[] { new[] { "txtFeedFlow", "textBox3_Leave", "Feed" },
			new[] { "txtProduct", "txtProduct_Leave", "Product" }, new[] { "txtConcentrate", "txtConcentrate_Leave", "Concentrate" } })
		{
			TextBox text = Field<TextBox>(flowsheet, box[0]);
			MethodInfo leave = typeof(FlowSheetForm).GetMethod(box[1], BindingFlags.NonPublic | BindingFlags.Instance);
			// Entering 100 first keeps a column that was already zero from passing the test.
			text.Text = "100";
			leave.Invoke(flowsheet, new object[] { text, EventArgs.Empty });
			text.Text = "";
			leave.Invoke(flowsheet, new object[] { text, EventArgs.Empty });
			Assert.Equal(0, (float)WinflowsData.FlowSpecification.Rows[0][box[2]]);
		}
		Close(main);
	}

	[Fact]
	public void AnArrowEndsInAHeadAndNamesItsStream()
	{
		Bitmap b = new Bitmap(200, 100);
		using (Graphics g = Graphics.FromImage(b))
		{
			g.Clear(Color.White);
			new FreeArrow(new PointF(20, 50), new PointF(180, 50), Color.Blue, true).PaintArrow(g);
			new FreeArrow(new PointF(20, 90), new PointF(180, 90), Color.Firebrick, true, false, "Concentrate").PaintArrow(g);
		}
		// Blue shows three pixels above the line near the tip but not midway, so only the head is
		// that wide; the Concentrate arrow shows nothing there.
		Assert.True(Drawn(b, 174, 47, Color.Blue) && !Drawn(b, 100, 47, Color.Blue));
		Assert.False(Drawn(b, 174, 87, Color.Firebrick));
		// Dark pixels (green under 200) in the band above the second arrow count as its label
		// text.
		int ink = 0;
		for (int x = 20; x < 100; x++)
			for (int y = 70; y < 87; y++)
				if (b.GetPixel(x, y).G < 200)
					ink++;
		Assert.True(ink > 20);
	}

	[Fact]
	public void ClosingKeepsTheDesignWhenItsSaveIsCancelled()
	{
		MDIParentForm main = Start();
		FlowSheetForm flowsheet = Flowsheet(main);
		WinflowsData.ProjectInfo.Rows.Add("Kept", "", "", "", "", "");
		// Yes to saving the design, then Cancel in the save dialog.
		string answer = "Yes";
		// Close blocks in each modal dialog's message loop, where this timer still ticks. Each
		// tick clicks at most one button, Yes and then Cancel, and then clears answer.
		Timer timer = new Timer { Interval = 100 };
		timer.Tick += (s, e) =>
		{
			foreach (Form dialog in Application.OpenForms)
				foreach (Button button in dialog.Controls.OfType<Button>())
					if (dialog.Visible && dialog.Modal && button.Text.Replace("&", "") == answer)
					{
						answer = answer == "Yes" ? "Cancel" : null;
						button.PerformClick();
						return;
					}
		};
		timer.Start();
		flowsheet.Close();
		timer.Dispose();
		// A null answer means both dialogs came up, and an undisposed form means the close was
		// abandoned.
		Assert.Null(answer);
		Assert.False(flowsheet.IsDisposed);
		Assert.Equal("Kept", WinflowsData.ProjectInfo.Rows[0]["ProjectName"]);
		Close(main);
	}
}
