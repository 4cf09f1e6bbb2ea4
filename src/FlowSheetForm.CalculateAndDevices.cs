/*
 * Runs the flowsheet calculation and manages the optional devices: EDI, the two Argo analyzers,
 * the ERI work or pressure exchanger, the turbocharger, the Pelton wheel and CF. It also saves
 * flow text-box edits into the shared WinflowsData and FlowsheetData state. Each toggle handler
 * serves a toolbar button and its matching menu item. The control that raised the event copies its
 * checked state to its twin. The handler then sets a FlowsheetData flag, shows or hides the device
 * button on the panel, and clears the device's tables when the flag ends false. Calculation
 * validates the FlowsheetData flags before it opens the Simulator and then the Explorer dialog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AppUI.Utility;
using AppUI.Data;

namespace AppUI
{
    public partial class FlowSheetForm : Form
    {
        #region Private Methods

        #region Stream calculations

        /// <summary>
        /// Puts the normal image back when the mouse is released over the feed stripper button.
        /// </summary>
        private void btnFeedStripper_MouseUp(object sender, MouseEventArgs e)
        {
            (sender as Button).Image = Properties.Resources.co2stripper1;
        }


        #endregion

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Checks run in a fixed order: feed, flow rates, RO array flag, then CheckROData. The
        /// first check that fails shows a message and returns, so the simulator never starts with
        /// incomplete input.
        /// </summary>
        private void calculateToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (!FlowsheetData.isFeedOK)
            {
                MessageBox.Show("Feed not specified properly.");
                return;
            }

            if (!FlowsheetData.isFlowRatesOK)
            {
                MessageBox.Show("Flow Rates not specified properly.");
                return;
            }
            if (Globals.isPumpDischargePressure)
            {
                DataRow dataRow1 = WinflowsData.Pump.Rows.Find(1);
                var PairVal = new double[ArrayCalculation.MAX_PAIRS];

                Chemistry.OsmoticPressureFromPairs(WinflowsData.streams[0].Ions, PairVal, WinflowsData.streams[0].Temperature,
                                                 WinflowsData.streams[0].PH, false);
            }

            if (!FlowsheetData.isArrayOK)
            {
                MessageBox.Show("RO Data not specified properly.");
                return;
            }

            if (!CheckROData())
            {
                MessageBox.Show("RO Data not specified properly.");
                return;
            }

            // isCalcsRunning stays true only while the modal Simulator dialog is open. Once it
            // closes, the recalculation flag is cleared and the CapEx/OpEx menu item is enabled.
            // Reaching that item needs this form to be an MDI child of MDIParentForm, with the
            // menu items named exactly as written.
            isCalcsRunning = true;
            Simulator simulatorForm = new Simulator();
            simulatorForm.ShowDialog();
            Globals.isRecalcNeeded = false;
            ((((this.MdiParent as MDIParentForm).Controls["menuStrip1"] as MenuStrip).Items["optionsToolStripMenuItem"] as ToolStripMenuItem).DropDownItems["capexOpexToolStripMenuItem"] as ToolStripMenuItem).Enabled = true;
            isCalcsRunning = false;
            //Display Message
            if (FlowsheetData.isERI && Globals.IsInletPressNotMatch)
            {
                string massage1 = Globals.PEX_PressureBar_B.ToString("0.000");
                // This shows only when an ERD is active and the calculation has set
                // IsInletPressNotMatch. The flag is then reset so the notice does not repeat on
                // the next run unless it is set again.
                MessageBox.Show("A higher than specified feed pressure is required for ERD. \nSo this has been applied to the ERD and high pressure pump inlet. ", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Globals.IsInletPressNotMatch = false;
            }

            // A discharge pressure of zero skips this check. For example, discharge 10 with inlet
            // 12 warns, but discharge 0 never does. It is a notice only: results already computed
            // are kept.
            if (Globals.PumpDischargePressure>0 && Globals.PumpInletPressure > Globals.PumpDischargePressure)
             {
                MessageBox.Show("Feed inlet pressure should not be greater than pump discharge pressure.\nPlease check the pump specifications.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


            

            // Explorer opens after the simulation. When it closes, OnRecalcNeed is raised and the
            // system recovery text box is shown, filled from Globals.SystemRecovery.
            Explorer exp = new Explorer();
            exp.ShowDialog();
            this.OnRecalcNeed();

            lblSysRecovery.Visible = true;
            txtSysRecovery.Visible = true;
            txtSysRecovery.Text = Globals.SystemRecovery;
            Globals.IsEDICalculated = true;
        }

        /// <summary>
        /// Opens the project information dialog for the current project number.
        /// </summary>
        private void projectInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProjectInfo projectInfo = new ProjectInfo(m_projectNumber, false, false);
           
			projectInfo.ShowDialog();
        }

        /// <summary>
        /// Rebuilds the flowsheet controls and repaints the panel after the configuration dialog
        /// closes, whatever result the dialog returns.
        /// </summary>
        private void flowsheetToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            FlowSheetConfiguration flowSheetConfig = new FlowSheetConfiguration(m_projectNumber, false, false);
            flowSheetConfig.ShowDialog();
			
            SetFlowSheetControls();
            MainPanel.Refresh();
        }


        /// <summary>
        /// Shows the pressed image while the mouse button is held on the pre-dose button.
        /// </summary>
        private void btnFeedPreDose_MouseDown(object sender, MouseEventArgs e)
        {
            (sender as Button).Image = Properties.Resources.scalerDown;
        }

        /// <summary>
        /// Restores the normal pre-dose image on release.
        /// </summary>
        private void btnFeedPreDose_MouseUp(object sender, MouseEventArgs e)
        {
            (sender as Button).Image = Properties.Resources.scaler;
        }
        #endregion


        private void FlowSheetForm_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// The sender's type tells whether the menu item or the toolbar button changed. The other
        /// control is set to match, so both always show the same state.
        /// </summary>
        private void argoAnalyzerToolStripButton_CheckedChanged(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(ToolStripMenuItem))
            {
                argoAnalyzerToolStripButton.Checked = (sender as ToolStripMenuItem).Checked;
            }
            else
            {
                argoAnalyzerToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;
            }

            // The label, the panel button and the FlowsheetData flag all follow the toolbar
            // button. Unchecking clears the stored Argo data for this position, selected by
            // argument 1.
            lblFeedAS.Visible = btnArgoAnalyzer.Visible = argoAnalyzerToolStripButton.Checked;

            FlowsheetData.isArgoAnalyzer = argoAnalyzerToolStripButton.Checked;

            if (!FlowsheetData.isArgoAnalyzer)
            {
                ClearArgoInfo(1);
            }

            this.Refresh();
        }

        /// <summary>
        /// Same pattern as the feed-side analyzer, but for the concentrate position, which
        /// ClearArgoInfo selects with argument 2.
        /// </summary>
        private void argoConcToolStripButton_CheckedChanged(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(ToolStripMenuItem))
            {
                argoConcToolStripButton.Checked = (sender as ToolStripMenuItem).Checked;
            }
            else
            {
                argoConcToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;
            }

            lblConcAS.Visible = btnArgoConc.Visible = argoConcToolStripButton.Checked;

            FlowsheetData.isArgoConc = argoConcToolStripButton.Checked;

            if (!FlowsheetData.isArgoConc)
            {
                ClearArgoInfo(2);
            }

            this.Refresh();
        }

        /// <summary>
        /// Synchronises the EDI menu item and toolbar button. The flowsheet is marked changed
        /// before the EDI flag is updated.
        /// </summary>
        private void EDITSButton_CheckedChanged(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(ToolStripMenuItem))
            {
                EDITSButton.Checked = (sender as ToolStripMenuItem).Checked;
            }
            else
            {
                eDIToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;
            }

            m_isFlowSheetStateChanged = true;
            this.OnDataChange();

            FlowsheetData.isEDI = EDITSButton.Checked;
            // Only the toolbar path runs the locator dialog and positions the button. The menu
            // path goes straight to the clearing step below.
            if (sender.GetType() == typeof(ToolStripButton))
            {
                // The location dialog opens only when EDI is switched on outside of loading.
                // Cancel turns the EDI flag off and leaves without touching the tables.
                if (FlowsheetData.isEDI && !isLoading)
                {
                    EDILocator ediLocator = new EDILocator();
                    DialogResult result = ediLocator.ShowDialog();
                    if (result == DialogResult.Cancel)
                    {
                        FlowsheetData.isEDI = false;
                        return;
                    }

                   
               }

               

                // With no locator row stored, EDI is turned off and its button hidden.
                if (WinflowsData.EDILocator.Rows.Count == 0)
                {
                    FlowsheetData.isEDI = false;
                    btnEDI.Visible = false;
                    return;
                }
                else
                {
                    // The first cell of the first locator row sets the button's vertical position.
                    // 32 lines it up with the product stripper, 46 places it at 42 pixels, and any
                    // other value places it at 96.
                    int num = Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]);
                    if (num == 32)
                        btnEDI.Top = btnProductStripper.Top;
                    else if (num == 46)
                        btnEDI.Top = 42;
                    else
                        btnEDI.Top = 96;
                   
                   // Horizontal placement follows the configuration: 6 pixels right of the product
                   // dose button for single stage and three-pass layouts, 16 pixels for two-pass
                   // or two-stage. Any other configuration leaves Left unchanged.
                   if (FlowsheetData.isSingleStage)
                    {
                        btnEDI.Left = btnProductDose.Right + 6;
                    }                   
                    else if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
                    {
                        btnEDI.Left = btnProductDose.Right + 16;
                    }
                    else if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                    {
                        btnEDI.Left = btnProductDose.Right + 6;
                    }

                }
                btnEDI.Visible = EDITSButton.Checked;
            }

            // Whenever EDI ends switched off, the EDI and EDILocator tables are emptied. The early
            // returns above skip this step.
            if (!FlowsheetData.isEDI)
            {
                WinflowsData.EDI.Rows.Clear();
                WinflowsData.EDILocator.Rows.Clear();
            }
            this.Refresh();
        }

        private void btnEDI_Click(object sender, EventArgs e)
        {
            // Opens the EDI form with 1 when the sender is btnEDI and 2 for any other button. The
            // flowsheet is marked changed only when the form returns OK.
            int buttonSelected = (sender as Button).Name == this.btnEDI.Name ? 1 : 2;
            EDI ediForm = new EDI(m_projectNumber, m_isNew, false, buttonSelected);
            if (ediForm.ShowDialog() == DialogResult.OK)
            {
                m_isFlowSheetStateChanged = true;
                this.OnDataChange();
            }
        }

        private void btnArgoAnalyzer_Click(object sender, EventArgs e)
        {
            // The analyzer form is blocked while results are stale, so it never shows values from
            // an outdated calculation.
            if (Globals.isRecalcNeeded)
            {
                MessageBox.Show("Data Changed! Recalculation Needed.", "Winflows");
                return;
            }

            int buttonSelected = (sender as Button).Name == this.btnArgoAnalyzer.Name ? 1 : 2;
            ArgoAnalyzer argoForm = new ArgoAnalyzer(m_projectNumber, m_isNew, false, buttonSelected);
            argoForm.ShowDialog();
            // Chemical names on the flowsheet are redrawn after the analyzer form closes, since
            // the form may have changed them.
            this.DisplayChemicalName();
            MainPanel.Refresh();
        }

        /// <summary>
        /// Runs the same three flag checks as the calculation, but without CheckROData and without
        /// running the simulator. It shows Explorer with this form as owner.
        /// </summary>
        private void explorerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!FlowsheetData.isFeedOK)
            {
                MessageBox.Show("Feed not specified properly.");
                return;
            }

            if (!FlowsheetData.isFlowRatesOK)
            {
                MessageBox.Show("Flow Rates not specified properly.");
                return;
            }

            if (!FlowsheetData.isArrayOK)
            {
                MessageBox.Show("RO Data not specified properly.");
                return;
            }

            
            Explorer exp = new Explorer();
            exp.ShowDialog(this);
        }

        /// <summary>
        /// Synchronises the ERI toolbar button and the work exchanger menu item, then copies the
        /// state into FlowsheetData.isERI.
        /// </summary>
        private void ERITSButton_CheckedChanged(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(ToolStripMenuItem))
            {
                ERITSButton.Checked = (sender as ToolStripMenuItem).Checked;
            }
            else
            {
                workExchangerToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;
            }
            FlowsheetData.isERI = ERITSButton.Checked;
            if (sender.GetType() == typeof(ToolStripButton))
            {
                // Switching ERI on from the toolbar outside of loading asks for the device
                // location. A first locator cell of 1 labels the button "WeX", and any other value
                // labels it "PeX".
                if (FlowsheetData.isERI && !isLoading)
                {
                    ERDLocator erdLocator = new ERDLocator();
                    DialogResult result = erdLocator.ShowDialog();
                    if (result == DialogResult.Cancel)
                    {
                        FlowsheetData.isERI = false;
                        return;
                    }
                    else if (Convert.ToInt32(WinflowsData.ERDLocator.Rows[0][0]) == 1)
                        btnERI.Text = "WeX";
                    else
                        btnERI.Text = "PeX";
                }
                // With no locator row stored, ERI is turned off and its button hidden.
                if (WinflowsData.ERDLocator.Rows.Count == 0)
                {
                    FlowsheetData.isERI = false;
                    btnERI.Visible = false;
                    return;
                }
                else
                    btnERI.Visible = ERITSButton.Checked;
            }

            // Checking ERI unchecks the turbocharger and Pelton wheel and hides their buttons. It
            // also zeroes the Recycle flow in the first FlowSpecification row and hides the
            // recycle entry, so recycle and an ERD are never active together.
            if (ERITSButton.Checked)
            {
                TurboTSButton.Checked = false;
                PeltonTSButton.Checked = false;
                btnTurbo.Visible = false;
                btnPelton.Visible = false;
                if (WinflowsData.FlowSpecification.Rows.Count > 0)
                {
                    WinflowsData.FlowSpecification.Rows[0]["Recycle"] = 0;
                }

                lblRecycle1Flow.Visible = false;
                txtRecycle.Visible = false;
                pictureBox2.Visible = btnERI.Visible;
                // The label is set again from the locator table here, so the menu path also gets
                // the correct "WeX" or "PeX" text.
                if (WinflowsData.ERDLocator.Rows.Count > 0)
                {
                    if (Utilities.GetValue(WinflowsData.ERDLocator.Rows[0][0]) == 1)
                    {
                        btnERI.Text = "WeX";
                        btnERI.Visible = true;
                    }
                    else
                    {
                        btnERI.Text = "PeX";
                        btnERI.Visible = true;
                    }
                }
            }
            // Turning ERI off clears the locator and work exchanger tables, resets IsFileExists
            // and hides the ERD picture.
            if (!FlowsheetData.isERI)
            {
                Globals.IsFileExists = false;
                WinflowsData.ERDLocator.Rows.Clear();
                WinflowsData.WorkExchanger.Rows.Clear();
                pictureBox2.Visible = false;
            }
            MainPanel.Refresh();
        }

        private void TurboTSButton_CheckedChanged(object sender, EventArgs e)
        {
            // From the menu, the turbocharger can be enabled only when ROElementData has at least
            // one row with nonzero values in both columns 2 and 3. For example, rows (1,0) and
            // (2,7) give a count of 1, so it is allowed.
            if (sender.GetType() == typeof(ToolStripMenuItem))
            {
                int rows = 0;
                if (WinflowsData.ROElementData.Rows.Count > 0)
                {
                    foreach (DataRow drow in WinflowsData.ROElementData.Rows)
                    {
                        if (Convert.ToInt32(drow[2]) != 0 && Convert.ToInt32(drow[3]) != 0)
                        {
                            rows++;
                        }
                    }
                }
                if (rows > 0)
                {
                    TurboTSButton.Checked = (sender as ToolStripMenuItem).Checked;

                }
                else
                {
                    // IsMsgDone keeps the warning from appearing more than once while the box is
                    // forced back to unchecked.
                    if (IsMsgDone == false)
                    {
                        IsMsgDone = true;
                        MessageBox.Show("RO data needs to be entered first", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    TurboTSButton.Checked = false;
                    return;
                }
            }
            else
            {
                pressureExchangerToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;
            }
            // Every toggle resets IsUserInputEfficiency and copies the checked state into both
            // turbo flags.
            FlowsheetData.isTurbo = TurboTSButton.Checked;
            Globals.IsUserInputEfficiency = false;
            Globals.IsTurboCharge = TurboTSButton.Checked;
            if (sender.GetType() == typeof(ToolStripButton))
            {
                // The stage dialog appears only when no stage has been chosen yet (TurboOnStage is
                // 0). Cancel reverts both flags and the button and leaves before the exclusivity
                // step.
                if (FlowsheetData.isTurbo && Globals.TurboOnStage == 0 && !isLoading)
                {
                    {
                        TurboChargerStage turboStage = new TurboChargerStage();
                        if (turboStage.ShowDialog() == DialogResult.Cancel)
                        {
                            FlowsheetData.isTurbo = false;
                            TurboTSButton.Checked = false;
                            Globals.IsTurboCharge = false;
                            return;
                        }
                    }
                }
                btnTurbo.Visible = TurboTSButton.Checked;
                MainPanel.Refresh();
            }

            // Checking the turbocharger unchecks ERI and Pelton, hides their buttons, zeroes the
            // Recycle flow and hides the recycle entry, the same way the ERI handler does.
            if (TurboTSButton.Checked)
            {
                ERITSButton.Checked = false;
                PeltonTSButton.Checked = false;
                btnERI.Visible = false;
                btnPelton.Visible = false;
                if (WinflowsData.FlowSpecification.Rows.Count > 0)
                {
                    WinflowsData.FlowSpecification.Rows[0]["Recycle"] = 0;
                }

                lblRecycle1Flow.Visible = false;
                txtRecycle.Visible = false;
            }
            // Turning it off clears the pressure exchanger table and resets TurboOnStage to 0, so
            // the next time it is switched on the stage is asked for again.
            if (!FlowsheetData.isTurbo)
            {
                Globals.IsFileExists = false;
                WinflowsData.PressureExchanger.Rows.Clear();
                Globals.TurboOnStage = 0;
            }
        }

        /// <summary>
        /// The Pelton wheel has no locator dialog. Its button visibility and flag simply follow the
        /// toolbar button.
        /// </summary>
        private void PeltonTSButton_CheckedChanged(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(ToolStripMenuItem))
            {
                PeltonTSButton.Checked = (sender as ToolStripMenuItem).Checked;
            }
            else
            {
                peltonWheelToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;
            }

            btnPelton.Visible = PeltonTSButton.Checked;
            FlowsheetData.isPelton = PeltonTSButton.Checked;
            // Checking Pelton unchecks ERI and the turbocharger, zeroes the Recycle flow and hides
            // the recycle entry.
            if (PeltonTSButton.Checked)
            {
                ERITSButton.Checked = false;
                TurboTSButton.Checked = false;
                btnERI.Visible = false;
                btnTurbo.Visible = false;
                if (WinflowsData.FlowSpecification.Rows.Count > 0)
                {
                    WinflowsData.FlowSpecification.Rows[0]["Recycle"] = 0;
                }

                lblRecycle1Flow.Visible = false;
                txtRecycle.Visible = false;

            }
            // Turning it off empties the PeltonWheel table and resets IsFileExists.
            if (!FlowsheetData.isPelton)
            {
                WinflowsData.PeltonWheel.Rows.Clear();
                Globals.IsFileExists = false;
            }
            MainPanel.Refresh();
        }

        /// <summary>
        /// Marks the flowsheet changed when the Pelton dialog returns Cancel.
        /// </summary>
        private void btnPelton_Click(object sender, EventArgs e)
        {
            Pelton peltonForm = new Pelton();
            if (peltonForm.ShowDialog() == DialogResult.Cancel)
            {
                m_isFlowSheetStateChanged = true;
                this.OnDataChange();
            }
        }

        /// <summary>
        /// Marks the flowsheet changed when the ERI dialog returns Cancel.
        /// </summary>
        private void btnERI_Click(object sender, EventArgs e)
        {
            ERI eriForm = new ERI();
            if (eriForm.ShowDialog() == DialogResult.Cancel)
            {
                m_isFlowSheetStateChanged = true;
                this.OnDataChange();
            }
        }

        /// <summary>
        /// Marks the flowsheet changed when the turbo dialog returns Cancel.
        /// </summary>
        private void btnTurbo_Click(object sender, EventArgs e)
        {
            Turbo form = new Turbo();
            if (form.ShowDialog() == DialogResult.Cancel)
            {
                m_isFlowSheetStateChanged = true;
                this.OnDataChange();
            }

        }

        /// <summary>
        /// Synchronises the CF controls. Turning CF off empties the CF table.
        /// </summary>
        private void CFTSButton_CheckedChanged(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(ToolStripMenuItem))
            {
                CFTSButton.Checked = (sender as ToolStripMenuItem).Checked;
            }
            else
            {
                cfToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;
            }

            btnCF.Visible = CFTSButton.Checked;
            FlowsheetData.isCF = CFTSButton.Checked;

            if (!FlowsheetData.isCF)
            {
                WinflowsData.CF.Rows.Clear();
            }
            this.Refresh();
        }

        private void btnCF_Click(object sender, EventArgs e)
        {
            // The CF form opens only while Globals.IsCFOk holds. Otherwise the user is asked to
            // recalculate.
            if (!Globals.IsCFOk)
            {
                MessageBox.Show("Data Changed! Recalculation Needed.", "Winflows");
                return;
            }

            CFForm tff = new CFForm();
            tff.ShowDialog();
        }


        /// <summary>
        /// Runs the same input checks as the calculation, then marks a recalculation as needed
        /// before the step-up function form opens.
        /// </summary>
        private void graphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!FlowsheetData.isFeedOK)
            {
                MessageBox.Show("Feed not specified properly.");
                return;
            }

            if (!FlowsheetData.isFlowRatesOK)
            {
                MessageBox.Show("Flow Rates not specified properly.");
                return;
            }

            if (!FlowsheetData.isArrayOK)
            {
                MessageBox.Show("RO Data not specified properly.");
                return;
            }

            Globals.isRecalcNeeded = true;
            StepupFunction form = new StepupFunction();
            form.ShowDialog();
        }

        private void txtProduct_Leave(object sender, EventArgs e)
        {
            DataRow dRow;
            // With an empty FlowSpecification, a default row is added so that row 0 always exists.
            // The 15 values follow the table's column order.
            if (WinflowsData.FlowSpecification.Rows.Count == 0)
                WinflowsData.FlowSpecification.Rows.Add(new object[] { 0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100 });

            // The stored value changes only when the entered product flow differs from the last
            // one saved. Re-entering 100 when 100 is stored does nothing.
            if (Globals.ProdOptedFlow != Utilities.GetValue(txtProduct.Text))
            {
                dRow = WinflowsData.FlowSpecification.Rows[0];
                // The entered value is converted from the current display unit into internal flow
                // units. Setting Flow Spec to 0 makes product the specified flow.
                dRow["Product"] = UnitHelper.ToIntFlow(Utilities.GetValue(txtProduct.Text), UnitHelper.FlowUnit);
                dRow["Flow Spec"] = 0;
                this.btnFeed.Focus();
                MainPanel.Refresh();
                Globals.ProdOptedFlow = Utilities.GetValue(txtProduct.Text);
            }

        }

        private void txtConcentrate_Leave(object sender, EventArgs e)
        {
            DataRow dRow;
            if (WinflowsData.FlowSpecification.Rows.Count == 0)
                WinflowsData.FlowSpecification.Rows.Add(new object[] { 0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100 });
            // Same pattern as the product box. Flow Spec 2 makes concentrate the specified flow.
            if (Globals.ConcOptedFlow != Utilities.GetValue(txtConcentrate.Text))
            {
                dRow = WinflowsData.FlowSpecification.Rows[0];
                dRow["Concentrate"] = UnitHelper.ToIntFlow(Utilities.GetValue(txtConcentrate.Text), UnitHelper.FlowUnit);
                dRow["Flow Spec"] = 2;
                this.btnFeed.Focus();
                MainPanel.Refresh();
                Globals.ConcOptedFlow = Utilities.GetValue(txtConcentrate.Text);
            }
        }

        private void txtFeedByPass_Leave(object sender, EventArgs e)
        {
            DataRow dRow;
            if (WinflowsData.FlowSpecification.Rows.Count == 0)
                WinflowsData.FlowSpecification.Rows.Add(new object[] { 0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100 });
            // Bypass is written on every leave, with no comparison against the previous value. It
            // is stored as an absolute flow rather than a percent.
            dRow = WinflowsData.FlowSpecification.Rows[0];
            dRow["bypass"] = UnitHelper.ToIntFlow(Utilities.GetValue(txtFeedByPass.Text), UnitHelper.FlowUnit);
            dRow["isByPassPercent"] = false;
            // Feed bypass counts as present only when the stored value is above zero. Recycle
            // labels are then refreshed to match.
            FlowsheetData.isFeedByPass = Utilities.GetValue(dRow["byPass"]) > 0;
            SetRecycleLabels();
            this.btnFeed.Focus();
            MainPanel.Refresh();
        }

        /// <summary>
        /// Repaints the panel after recovery text is edited.
        /// </summary>
        private void txtRecovery1_Leave(object sender, EventArgs e)
        {
            MainPanel.Refresh();
        }

        private void txtRecovery2_Leave(object sender, EventArgs e)
        {
            MainPanel.Refresh();
        }

        private void txtRecovery3_Leave(object sender, EventArgs e)
        {
            MainPanel.Refresh();
        }

        /// <summary>
        /// Starts the system calculator by its process name.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("calc");
        }
    }
}
