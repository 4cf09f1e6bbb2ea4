using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AppUI.Data;

namespace AppUI
{
    /// <summary>
    /// Chooses the flowsheet layout and its optional units. OK sets the FlowsheetData flags and
    /// writes them to the FlowSheet row (key 1), which the flowsheet reads when it loads.
    /// </summary>
    public partial class FlowSheetConfiguration : Form
    {
        private int m_ProjectNum;
        private bool m_isNew;
        private bool m_isWizard;

        public FlowSheetConfiguration()
        {
            InitializeComponent();
        }

        public FlowSheetConfiguration(int projectNum, bool isNew, bool isWizard)
        {
            InitializeComponent();
            m_ProjectNum = projectNum;
            m_isNew = isNew;
            m_isWizard = isWizard;
        }

        private void FlowSheetConfiguration_Load(object sender, EventArgs e)
        {
            if (m_isWizard)
            {
                btnOK.Text = "Next >>";
                btnCancel.Text = "<< Back";
                btnExit.Visible = true;
            }

            // The layout goes first: choosing it sets the pumps the way the flowsheet does, and the
            // saved choices below then replace those.
            radSinglePass.Checked = FlowsheetData.isSingleStage;
            radTwoPass.Checked = FlowsheetData.isTwoPass;
            radTwoStage.Checked = FlowsheetData.isTwoStage;
            radThreePass.Checked = FlowsheetData.isThreePass;
            radThreePassInter.Checked = FlowsheetData.isThreePassInter;

            chkFeedPreDose.Checked = FlowsheetData.isFeedPreDose;
            chkFeedAfterDose.Checked = FlowsheetData.isFeedAfterDose;
            chkInterDose.Checked = FlowsheetData.isInterDose;
            chkPreProductDose.Checked = FlowsheetData.isPreProductDose;
            chkProduct1Dose.Checked = FlowsheetData.isProduct1Dose;
            chkProductDose.Checked = FlowsheetData.isProductDose;
            chkFeedStripper.Checked = FlowsheetData.isFeedStripper;
            chkInterStripper.Checked = FlowsheetData.isInterStripper;
            chkPreProductStripper.Checked = FlowsheetData.isPreProductStripper;
            chkProductStripper.Checked = FlowsheetData.isProductStripper;
            chkFeedByPass.Checked = FlowsheetData.isFeedByPass;
            chkPermeateRecycle.Checked = FlowsheetData.isPermeateRecycle;
            chkInterPump.Checked = FlowsheetData.isInterPump;
            chkPreProductPump.Checked = FlowsheetData.isPreProductPump;
            chkCF.Checked = FlowsheetData.isCF;
            chkEDI.Checked = FlowsheetData.isEDI;
            chkArgoFeed.Checked = FlowsheetData.isArgoAnalyzer;
            chkArgoConc.Checked = FlowsheetData.isArgoConc;

            radERI.Checked = FlowsheetData.isERI;
            radTurbo.Checked = FlowsheetData.isTurbo;
            radPelton.Checked = FlowsheetData.isPelton;
            radERDNone.Checked = !(FlowsheetData.isERI || FlowsheetData.isTurbo || FlowsheetData.isPelton);
        }

        /// <summary>
        /// Enables the units a layout has, as the flowsheet does: a single pass has no inter-pass
        /// or pre-product units, only three passes have pre-product units, and permeate recycle is
        /// for a single pass. Multi-pass layouts start with their pumps in place.
        /// </summary>
        private void radLayout_CheckedChanged(object sender, EventArgs e)
        {
            bool multiPass = !radSinglePass.Checked;
            bool threePass = radThreePass.Checked || radThreePassInter.Checked;
            chkInterDose.Enabled = chkInterStripper.Enabled = chkInterPump.Enabled = multiPass;
            chkPreProductDose.Enabled = chkPreProductStripper.Enabled = chkPreProductPump.Enabled = threePass;
            chkPermeateRecycle.Enabled = !multiPass;
            chkInterPump.Checked = multiPass;
            chkPreProductPump.Checked = threePass;
            foreach (CheckBox chk in new CheckBox[] { chkInterDose, chkInterStripper, chkPreProductDose, chkPreProductStripper, chkPermeateRecycle })
            {
                if (!chk.Enabled)
                    chk.Checked = false;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;

            if (radTurbo.Checked)
            {
                // The same rule as the flowsheet's turbocharger menu: its stage is chosen from the
                // stages of the first pass.
                int rows = 0;
                foreach (DataRow drow in WinflowsData.ROElementData.Rows)
                {
                    if (Convert.ToInt32(drow[2]) != 0 && Convert.ToInt32(drow[3]) != 0)
                        rows++;
                }
                if (rows == 0)
                {
                    MessageBox.Show("RO data needs to be entered first", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    DialogResult = DialogResult.None;
                    return;
                }
                if (Globals.TurboOnStage == 0 && new TurboChargerStage().ShowDialog(this) == DialogResult.Cancel)
                {
                    DialogResult = DialogResult.None;
                    return;
                }
            }

            FlowsheetData.isSingleStage = radSinglePass.Checked;
            FlowsheetData.isTwoPass = radTwoPass.Checked;
            FlowsheetData.isTwoStage = radTwoStage.Checked;
            FlowsheetData.isThreePass = radThreePass.Checked;
            FlowsheetData.isThreePassInter = radThreePassInter.Checked;

            FlowsheetData.isFeedPreDose = chkFeedPreDose.Checked;
            FlowsheetData.isFeedAfterDose = chkFeedAfterDose.Checked;
            FlowsheetData.isInterDose = chkInterDose.Checked;
            FlowsheetData.isPreProductDose = chkPreProductDose.Checked;
            FlowsheetData.isProduct1Dose = chkProduct1Dose.Checked;
            FlowsheetData.isProductDose = chkProductDose.Checked;
            FlowsheetData.isFeedStripper = chkFeedStripper.Checked;
            FlowsheetData.isInterStripper = chkInterStripper.Checked;
            FlowsheetData.isPreProductStripper = chkPreProductStripper.Checked;
            FlowsheetData.isProductStripper = chkProductStripper.Checked;
            FlowsheetData.isFeedByPass = chkFeedByPass.Checked;
            FlowsheetData.isPermeateRecycle = chkPermeateRecycle.Checked;
            FlowsheetData.isInterPump = chkInterPump.Checked;
            FlowsheetData.isPreProductPump = chkPreProductPump.Checked;
            FlowsheetData.isCF = chkCF.Checked;
            FlowsheetData.isEDI = chkEDI.Checked;
            FlowsheetData.isArgoAnalyzer = chkArgoFeed.Checked;
            FlowsheetData.isArgoConc = chkArgoConc.Checked;
            FlowsheetData.isERI = radERI.Checked;
            FlowsheetData.isTurbo = radTurbo.Checked;
            FlowsheetData.isPelton = radPelton.Checked;
            Globals.IsTurboCharge = radTurbo.Checked;

            // A stripper the calculation meets needs its row, seeded as the flowsheet's toolbar
            // does: key 1 feed, 2 inter-pass, 3 pre-product, 4 product.
            bool[] strippers = { FlowsheetData.isFeedStripper, FlowsheetData.isInterStripper,
                                 FlowsheetData.isPreProductStripper, FlowsheetData.isProductStripper };
            for (int type = 1; type <= 4; type++)
            {
                if (strippers[type - 1] && WinflowsData.Stripping.Rows.Find(type) == null)
                    WinflowsData.Stripping.Rows.Add(new object[] { type, false, 0, false, 0, false, 0 });
            }

            if (WinflowsData.FlowSheet.Rows.Count == 0)
            {
                WinflowsData.FlowSheet.Rows.Add(new object[] { 1, false, false, false, false, false, false,
                                                               false,false,false,false,false,false,false,false,false,
                                                               false,false,false,false,false,false,false,false,false,false,
                                                               false,false,false,false,false,false
                                                               });
            }
            DataRow drFlowSheet = WinflowsData.FlowSheet.Rows.Find(1);
            drFlowSheet["issinglestage"] = FlowsheetData.isSingleStage;
            drFlowSheet["isTwoPass"] = FlowsheetData.isTwoPass;
            drFlowSheet["isTwoStage"] = FlowsheetData.isTwoStage;
            drFlowSheet["isThreePass"] = FlowsheetData.isThreePass;
            drFlowSheet["isThreePassInter"] = FlowsheetData.isThreePassInter;
            drFlowSheet["isFeedPreDose"] = FlowsheetData.isFeedPreDose;
            drFlowSheet["isFeedAfterDose"] = FlowsheetData.isFeedAfterDose;
            drFlowSheet["isInterDose"] = FlowsheetData.isInterDose;
            drFlowSheet["isPreProductDose"] = FlowsheetData.isPreProductDose;
            drFlowSheet["isProductDose"] = FlowsheetData.isProductDose;
            drFlowSheet["isProduct1Dose"] = FlowsheetData.isProduct1Dose;
            drFlowSheet["isFeedStripper"] = FlowsheetData.isFeedStripper;
            drFlowSheet["isInterStripper"] = FlowsheetData.isInterStripper;
            drFlowSheet["isPreProductStripper"] = FlowsheetData.isPreProductStripper;
            drFlowSheet["isProductStripper"] = FlowsheetData.isProductStripper;
            drFlowSheet["isFeedByPass"] = FlowsheetData.isFeedByPass;
            drFlowSheet["isRecycle"] = FlowsheetData.isRecycle;
            drFlowSheet["isInterPump"] = FlowsheetData.isInterPump;
            drFlowSheet["isPreProductPump"] = FlowsheetData.isPreProductPump;
            drFlowSheet["isEDI"] = FlowsheetData.isEDI;
            drFlowSheet["isFeedOK"] = FlowsheetData.isFeedOK;
            drFlowSheet["isFlowRateOK"] = FlowsheetData.isFlowRatesOK;
            drFlowSheet["isArrayOK"] = FlowsheetData.isArrayOK;
            drFlowSheet["isArgoFeed"] = FlowsheetData.isArgoAnalyzer;
            drFlowSheet["isArgoConc"] = FlowsheetData.isArgoConc;
            drFlowSheet["isERI"] = FlowsheetData.isERI;
            drFlowSheet["isTurbo"] = FlowsheetData.isTurbo;
            drFlowSheet["TurboStage"] = FlowsheetData.isTurbo ? Globals.TurboOnStage : 0;
            drFlowSheet["isPelton"] = FlowsheetData.isPelton;
            drFlowSheet["isCF"] = FlowsheetData.isCF;
            drFlowSheet["isPermeateRecycle"] = FlowsheetData.isPermeateRecycle;
            drFlowSheet["isDAPC"] = Globals.isDAPC;
            drFlowSheet["IsROPumpSpecified"] = Globals.isPumpDischargePressure;
        }

        private void Form_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Drawing2D.LinearGradientBrush brushformback =
                new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, Width, Height),
                Color.AliceBlue, Color.LightSteelBlue, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(brushformback, 0, 0, this.Width, this.Height);
        }
    }
}
