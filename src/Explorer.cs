using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AppUI.Data;
using AppUI.Utility;

namespace AppUI
{
    /// <summary>
    /// Shows the last calculation results: the system streams, then per pass its stages and per
    /// stage its elements.
    /// </summary>
    public partial class Explorer : Form
    {
        public Explorer()
        {
            InitializeComponent();
        }

        private void Explorer_Load(object sender, EventArgs e)
        {
            SetResultGlobals();

            // In a two-stage flowsheet each RO unit is a stage, so its banks are listed as banks.
            string passName = FlowsheetData.isTwoStage ? "Stage " : "Pass ";
            string bankName = FlowsheetData.isTwoStage ? "Bank " : "Stage ";
            trvResults.Nodes.Add("System", "System");
            for (int p = 0; p < NumPasses(); p++)
            {
                TreeNode passNode = trvResults.Nodes.Add(p.ToString(), passName + (p + 1));
                for (int s = 0; s < RODataHelper.GetRONumBanks(RODataHelper.roData[p]); s++)
                {
                    passNode.Nodes.Add(p + "," + s, bankName + (s + 1));
                }
            }
            trvResults.ExpandAll();
            trvResults.SelectedNode = trvResults.Nodes[0];
        }

        private static int NumPasses()
        {
            return FlowsheetData.isSingleStage ? 1 : FlowsheetData.isTwoPass || FlowsheetData.isTwoStage ? 2 : 3;
        }

        /// <summary>
        /// Sets the average flux of each pass and the system recovery, which the error checks and
        /// the report read.
        /// </summary>
        internal static void SetResultGlobals()
        {
            Globals.Pass1_Flux = FormatFlux(AverageFlux(0));
            Globals.Pass2_Flux = FormatFlux(AverageFlux(1));
            Globals.Pass3_Flux = FormatFlux(AverageFlux(2));

            // System recovery is product plus the upstream permeate splits over feed, as the
            // flowsheet shows it.
            float feed = StreamsHelper.GetStreamFlow(0);
            float recovery = 0;
            if (feed > 0)
            {
                recovery = (StreamsHelper.GetStreamFlow(33) + StreamsHelper.GetStreamFlow(46) + (FlowsheetData.isSingleStage ? 0 : StreamsHelper.GetStreamFlow(47))) / feed;
            }
            Globals.SystemRecovery = recovery.ToString("P1");
        }

        /// <summary>
        /// Permeate volume of the bank over its membrane area, in the user's flux unit.
        /// </summary>
        private static double AverageFlux(int pass, int firstBank = 0, int lastBank = -1)
        {
            double permFlow = 0, area = 0;
            if (lastBank < 0)
            {
                lastBank = RODataHelper.GetRONumBanks(RODataHelper.roData[pass]) - 1;
            }
            for (int s = firstBank; s <= lastBank; s++)
            {
                permFlow += Volume(RODataHelper.GetROStagePermFlow(RODataHelper.roData[pass], s), RODataHelper.GetROStagePermIons(RODataHelper.roData[pass], s));
                area += RODataHelper.GetROStageVessels(RODataHelper.roData[pass], s) * RODataHelper.GetROStageElements(RODataHelper.roData[pass], s)
                    * Utilities.GetValue(DataHelper.GetElementData(RODataHelper.GetROStageElementID(RODataHelper.roData[pass], s), "Area"));
            }
            if (area == 0)
            {
                return 0;
            }
            return UnitHelper.ToExtFlux(permFlow / area, UnitHelper.FluxUnit);
        }

        private static string FormatFlux(double flux)
        {
            if (UnitHelper.FluxUnit == FluxUnit.GFD || UnitHelper.FluxUnit == FluxUnit.LHM)
                return flux.ToString("0.00");
            return flux.ToString("0.00e00");
        }

        /// <summary>
        /// The arrays carry flows as mass of water; this turns one into a volume flow.
        /// </summary>
        private static double Volume(float flow, double[] ions)
        {
            double weightPercent = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(ions));
            return flow / Chemistry.DensityFromMolal(weightPercent, Globals.Temperature) / (1 - 0.01f * weightPercent);
        }

        private static string Flow(double volume)
        {
            return UnitHelper.ToExtFlow(volume, UnitHelper.FlowUnit).ToString("0.00");
        }

        private static string Pressure(float pressure)
        {
            return UnitHelper.ToExtPres(pressure, UnitHelper.PresUnit).ToString("0.00");
        }

        private static string Tds(double[] ions)
        {
            return Utilities.GetValue(Utilities.CalculateTDS(StreamsHelper.GetStreamCompositionForOutput(ions), 2)).ToString("0.00");
        }

        /// <summary>
        /// One parameter row with a value per column, from stream, stage or element number i.
        /// </summary>
        private static void AddRow(DataTable table, string parameter, Func<int, object> value)
        {
            DataRow row = table.NewRow();
            row[0] = parameter;
            for (int i = 1; i < table.Columns.Count; i++)
            {
                row[i] = value(i - 1);
            }
            table.Rows.Add(row);
        }

        private void trvResults_AfterSelect(object sender, TreeViewEventArgs e)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Parameter");
            string flowUnit = ", " + UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
            string presUnit = ", " + UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
            string fluxUnit = ", " + UnitHelper.GetUnitName(4, UnitHelper.FluxUnit);

            if (e.Node.Name == "System")
            {
                // Raw feed, product and concentrate, which balance the whole flowsheet.
                int[] streams = { 0, 33, 34 };
                table.Columns.Add("Feed");
                table.Columns.Add("Product");
                table.Columns.Add("Concentrate");
                // The saturation list is read by position, as the stream data dialog reads it: 0
                // BaSO4, 1 CaF2, 2 SiO2, 3 SrSO4, 4 CaSO4, 6 Langelier, 7 Stiff-Davis, 8 struvite, 10
                // osmotic pressure, 11 conductivity.
                ArrayList[] sat = new ArrayList[3];
                for (int i = 0; i < 3; i++)
                {
                    sat[i] = StreamsHelper.CalculateStreamSaturation(streams[i]);
                }
                AddRow(table, "Flow" + flowUnit, i => Flow(StreamsHelper.GetStreamFlow(streams[i])));
                AddRow(table, "Pressure" + presUnit, i => Pressure(StreamsHelper.GetStreamPressure(streams[i])));
                AddRow(table, "Temperature, " + UnitHelper.GetUnitName(1, UnitHelper.TempUnit), i => UnitHelper.ToExtTemp(StreamsHelper.GetStreamTemperature(streams[i]), UnitHelper.TempUnit).ToString("0.00"));
                AddRow(table, "TDS, mg/l", i => StreamsHelper.GetStreamTDS(streams[i]).ToString("0.00"));
                AddRow(table, "pH", i => StreamsHelper.GetStreampH(streams[i]).ToString("0.00"));
                AddRow(table, "Alkalinity, ppm CaCO3", i => StreamsHelper.GetStreamAlkalinity(streams[i]).ToString("0.00"));
                string[] salts = { "BaSO4", "CaF2", "SiO2", "SrSO4", "CaSO4" };
                for (int j = 0; j < salts.Length; j++)
                {
                    AddRow(table, salts[j] + " Saturation", i => Utilities.GetValue(sat[i][j]).ToString("0%"));
                }
                AddRow(table, "Struvite Saturation", i => Utilities.GetValue(sat[i][8]).ToString("0%"));
                AddRow(table, "Langelier Index", i => Utilities.GetValue(sat[i][6]).ToString("0.00"));
                AddRow(table, "Stiff-Davis Index", i => Utilities.GetValue(sat[i][7]).ToString("0.00"));
                AddRow(table, "Osmotic Pressure" + presUnit, i => Utilities.GetValue(sat[i][10]).ToString("0.00"));
                AddRow(table, "Conductivity at 25C, µS/cm", i => sat[i][11]);
                lblSummary.Text = "System recovery: " + Globals.SystemRecovery;
            }
            else if (e.Node.Level == 0)
            {
                int p = Convert.ToInt32(e.Node.Name);
                ROData ro = RODataHelper.roData[p];
                for (int s = 1; s <= RODataHelper.GetRONumBanks(ro); s++)
                {
                    table.Columns.Add((FlowsheetData.isTwoStage ? "Bank " : "Stage ") + s);
                }
                AddRow(table, "Vessels", s => RODataHelper.GetROStageVessels(ro, s));
                AddRow(table, "Elements per Vessel", s => RODataHelper.GetROStageElements(ro, s));
                AddRow(table, "Element", s => ArrayCalculation.elementInfo[MasterData.FindElement(RODataHelper.GetROStageElementID(ro, s))].model);
                AddRow(table, "Feed Flow" + flowUnit, s => Flow(Volume(RODataHelper.GetROStageFeedFlow(ro, s), RODataHelper.GetROStageFeedIons(ro, s))));
                AddRow(table, "Permeate Flow" + flowUnit, s => Flow(Volume(RODataHelper.GetROStagePermFlow(ro, s), RODataHelper.GetROStagePermIons(ro, s))));
                AddRow(table, "Concentrate Flow" + flowUnit, s => Flow(Volume(RODataHelper.GetROStageConcFlow(ro, s), RODataHelper.GetROStageConcIons(ro, s))));
                AddRow(table, "Feed Pressure" + presUnit, s => Pressure(RODataHelper.GetROStageFeedPress(ro, s)));
                AddRow(table, "Concentrate Pressure" + presUnit, s => Pressure(RODataHelper.GetROStageConcPress(ro, s)));
                AddRow(table, "Pressure Drop" + presUnit, s => Pressure(RODataHelper.GetROStageDP(ro, s)));
                AddRow(table, "Permeate TDS, mg/l", s => Tds(RODataHelper.GetROStagePermIons(ro, s)));
                AddRow(table, "Average Flux" + fluxUnit, s => FormatFlux(AverageFlux(p, s, s)));
                lblSummary.Text = "Recovery: " + RODataHelper.GetRORecovery(ro).ToString("0.0") + " %    Temperature: " + UnitHelper.ToExtTemp(StreamsHelper.GetStreamTemperature(0) + RODataHelper.GetROTemp(ro), UnitHelper.TempUnit).ToString("0.0")
                    + " " + UnitHelper.GetUnitName(1, UnitHelper.TempUnit) + "    Fouling: " + RODataHelper.GetROFouling(ro).ToString("0.00") + "    Average Flux: " + FormatFlux(AverageFlux(p)) + " " + UnitHelper.GetUnitName(4, UnitHelper.FluxUnit);
            }
            else
            {
                string[] key = e.Node.Name.Split(',');
                ROData ro = RODataHelper.roData[Convert.ToInt32(key[0])];
                int s = Convert.ToInt32(key[1]);
                for (int m = 1; m <= RODataHelper.GetROStageElements(ro, s); m++)
                {
                    table.Columns.Add("Element " + m);
                }
                // Element flows are per vessel. The permeate is nearly pure water, so its flow and
                // flux are turned into volume by its density alone.
                Func<int, double> permDensity = m => Chemistry.DensityFromMolal(Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModulePermIons(ro, s, m))), Globals.Temperature);
                AddRow(table, "Feed Flow" + flowUnit, m => Flow(Volume(RODataHelper.GetROModuleFeedFlow(ro, s, m), RODataHelper.GetROModuleFeedIons(ro, s, m))));
                AddRow(table, "Permeate Flow" + flowUnit, m => Flow(RODataHelper.GetROModulePermFlow(ro, s, m) / permDensity(m)));
                AddRow(table, "Feed Pressure" + presUnit, m => Pressure(RODataHelper.GetROModuleFeedPress(ro, s, m)));
                AddRow(table, "Net Pressure" + presUnit, m => Pressure(RODataHelper.GetROModuleNetPress(ro, s, m)));
                AddRow(table, "Pressure Drop" + presUnit, m => Pressure(RODataHelper.GetROModuleDP(ro, s, m)));
                AddRow(table, "Recovery, %", m => (RODataHelper.GetROModulePermFlow(ro, s, m) / RODataHelper.GetROModuleFeedFlow(ro, s, m) * 100).ToString("0.00"));
                AddRow(table, "Beta", m => RODataHelper.GetROModuleBeta(ro, s, m).ToString("0.00"));
                AddRow(table, "Flux" + fluxUnit, m => FormatFlux(UnitHelper.ToExtFlux(RODataHelper.GetROModuleFlux(ro, s, m) / permDensity(m), UnitHelper.FluxUnit)));
                AddRow(table, "Permeate TDS, mg/l", m => RODataHelper.GetROModulePermTDS(ro, s, m).ToString("0.00"));
                AddRow(table, "Feed pH", m => RODataHelper.GetROModuleFeedPH(ro, s, m).ToString("0.00"));
                AddRow(table, "Permeate pH", m => RODataHelper.GetROModulePermPH(ro, s, m).ToString("0.00"));
                AddRow(table, "Concentrate pH", m => RODataHelper.GetROModuleConcPH(ro, s, m).ToString("0.00"));
                AddRow(table, "Feed Alkalinity, ppm CaCO3", m => RODataHelper.GetROModuleFeedAlkalinity(ro, s, m).ToString("0.00"));
                AddRow(table, "Permeate Alkalinity, ppm CaCO3", m => RODataHelper.GetROModulePermAlkalinity(ro, s, m).ToString("0.00"));
                AddRow(table, "Concentrate Alkalinity, ppm CaCO3", m => RODataHelper.GetROModuleConcAlkalinity(ro, s, m).ToString("0.00"));
                lblSummary.Text = RODataHelper.GetROStageVessels(ro, s) + " vessels, element values per vessel";
            }

            dgrdResults.DataSource = table;
            dgrdResults.Columns[0].Width = 220;
            dgrdResults.Columns[0].DefaultCellStyle.BackColor = Color.AliceBlue;
            foreach (DataGridViewColumn column in dgrdResults.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                if (column.Index > 0)
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
        }

        private void Explorer_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Drawing2D.LinearGradientBrush brushformback =
                new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, Width, Height),
                Color.AliceBlue, Color.LightSteelBlue, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(brushformback, 0, 0, this.Width, this.Height);
        }
    }
}
