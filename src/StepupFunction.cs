/*
 * Sweeps the first pass recovery from the From box to the To box in Step increments, running the
 * flowsheet calculation synchronously at each value and plotting feed pressure on the left axis
 * and product TDS on the right. The load handler only titles the axes; the click handler writes
 * each step into the flow specification row, calculates, collects points and redraws.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AppUI.Data;
using ZedGraph;

namespace AppUI
{
    /// <summary>
    /// Steps the first pass recovery over a range, calculates the flowsheet at each step and
    /// graphs the feed pressure and the product TDS. The recovery is put back afterwards, but the
    /// streams hold the last step, so the caller marks the results as stale.
    /// </summary>
    public partial class StepupFunction : Form
    {
        public StepupFunction()
        {
            InitializeComponent();
        }

        private void StepupFunction_Load(object sender, EventArgs e)
        {
            GraphPane pane = zgcGraph.GraphPane;
            pane.Title.Text = "Step-up of the 1st Pass Recovery";
            pane.XAxis.Title.Text = "1st Pass Recovery, %";
            pane.YAxis.Title.Text = "Feed Pressure, " + UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
            pane.Y2Axis.Title.Text = "Product TDS, mg/l";
            pane.Y2Axis.IsVisible = true;
        }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            DataRow spec = WinflowsData.FlowSpecification.Rows[0];
            object recovery = spec["Recovery1"];
            PointPairList pressure = new PointPairList();
            PointPairList tds = new PointPairList();
            // This worker is never started; it only carries progress calls from the calculation,
            // and WorkerReportsProgress must be true because ReportProgress throws otherwise.
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;

            this.Cursor = Cursors.WaitCursor;
            // The bounds are inclusive and decimal keeps the steps exact: From 50, To 60, Step 5
            // gives 50, 55 and 60.
            for (decimal step = txtFrom.Value; step <= txtTo.Value; step += txtStep.Value)
            {
                spec["Recovery1"] = step;
                // Errors are cleared at each step so that a fatal flag from an earlier step does
                // not drop the later points.
                ErrorHelper.ClearAllErrors();
                Simulator.Calculate(worker);
                // A step the calculation could not solve gets no point.
                if (ErrorHelper.TestError(ErrorHelper.ERROR_FATAL))
                {
                    continue;
                }
                pressure.Add((double)step, UnitHelper.ToExtPres(RODataHelper.GetROFeedPress(RODataHelper.roData[0]), UnitHelper.PresUnit));
                tds.Add((double)step, StreamsHelper.GetStreamTDS(33));
            }
            spec["Recovery1"] = recovery;
            this.Cursor = Cursors.Default;

            GraphPane pane = zgcGraph.GraphPane;
            // Clearing first makes a second run replace the curves instead of adding to them.
            pane.CurveList.Clear();
            pane.AddCurve("Feed Pressure", pressure, Color.SteelBlue, SymbolType.Circle);
            pane.AddCurve("Product TDS", tds, Color.DarkOrange, SymbolType.Diamond).IsY2Axis = true;
            // AxisChange rescales the axes to the new points, and Invalidate repaints the control.
            zgcGraph.AxisChange();
            zgcGraph.Invalidate();
        }

        private void StepupFunction_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Drawing2D.LinearGradientBrush brushformback =
                new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, Width, Height),
                Color.AliceBlue, Color.LightSteelBlue, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(brushformback, 0, 0, this.Width, this.Height);
        }
    }
}
