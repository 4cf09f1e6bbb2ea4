using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AppUI.Data;

namespace AppUI
{
    /// <summary>
    /// Runs the calculation of the current flowsheet with a progress bar, then verifies the
    /// design. Flagged errors are shown in the errors window before the dialog closes.
    /// </summary>
    public partial class Simulator : Form
    {
        public Simulator()
        {
            InitializeComponent();
        }

        private void Simulator_Load(object sender, EventArgs e)
        {
            ErrorHelper.ClearAllErrors();
            bgwCalculation.RunWorkerAsync();
        }

        private void bgwCalculation_DoWork(object sender, DoWorkEventArgs e)
        {
            Calculate(sender as BackgroundWorker);
        }

        /// <summary>
        /// Runs the calculation that fits the flowsheet's layout.
        /// </summary>
        internal static void Calculate(BackgroundWorker worker)
        {
            if (FlowsheetData.isSingleStage)
                Calculation.CalculateSingleStage(worker);
            else if (FlowsheetData.isTwoStage)
                Calculation.CalculateTwoStage(worker);
            else if (FlowsheetData.isTwoPass)
                Calculation.CalculateTwoPass(worker);
            else if (FlowsheetData.isThreePass)
                Calculation.CalculateThreePassFeed(worker);
            else if (FlowsheetData.isThreePassInter)
                Calculation.CalculateThreePassInter(worker);
        }

        private void bgwCalculation_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The array calculation reports steps up to about 120.
            pbCalculation.Value = Math.Min(e.ProgressPercentage, pbCalculation.Maximum);
        }

        private void bgwCalculation_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, "Winflows");
                ErrorHelper.SetError(ErrorHelper.ERROR_FATAL);
                Globals.boolBadCalc = true;
            }
            else
            {
                // VerifyProcess checks the average flux of each pass, so it is set first.
                Explorer.SetResultGlobals();
                ErrorHelper.VerifyProcess();
            }

            if (ErrorHelper.TestError(ErrorHelper.ERROR_MASTER))
            {
                CalcErrors calcErrors = new CalcErrors();
                calcErrors.ShowDialog(this);
            }
            this.DialogResult = Globals.boolBadCalc ? DialogResult.Abort : DialogResult.OK;
        }

        private void Simulator_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Drawing2D.LinearGradientBrush brushformback =
                new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, Width, Height),
                Color.AliceBlue, Color.LightSteelBlue, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(brushformback, 0, 0, this.Width, this.Height);
        }
    }
}
