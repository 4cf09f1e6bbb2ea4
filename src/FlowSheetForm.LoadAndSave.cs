/*
 * Loads a saved design into the flow sheet form, sets up its controls, saves the design and clears
 * shared state when the form closes. On load, the form reads the XML file into the shared dataset,
 * copies option flags from FlowsheetData into the toolbar buttons, and shows or hides the diagram
 * buttons to match. It then accepts all changes, builds the stream array and seeds the feed stream
 * from stored data. Change notification passes from OnDataChange through
 * FlowSheetForm_OnDataChanged to FlowSheetForm_recalcNeed, which enables menus according to
 * Globals.isRecalcNeeded. Closing compares HasChanges before and after a save to tell whether the
 * save went through.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;

using Microsoft.Win32;

using AppUI.Data;
using AppUI.Utility;

namespace AppUI
{
    public partial class FlowSheetForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on its UI thread for dialogs such as
        /// SaveFileDialog.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.Run(new FlowSheetForm());
        }

        private void OnDataChange()
        {
            // Raises l, to which the Load handler attaches FlowSheetForm_OnDataChanged.
            l();
        }

        private void OnRecalcNeed()
        {
            // Raises m, to which the Load handler attaches FlowSheetForm_recalcNeed.
            m();
        }

        private void FlowsheetForm_Load(object sender, System.EventArgs e)
        {
            Size size = SystemInformation.PrimaryMonitorSize;

            // At a primary monitor size of 800 by 600 only a warning is shown, and loading still
            // goes on.
            if (size.Width == 800) {
                if (SystemInformation.PrimaryMonitorSize.Height == 600) {
                    MessageBox.Show(this, "Winflows is not compatible with your current display resolution.", Application.ProductName, MessageBoxButtons.OK);
                }
            }

            // Held true while the controls are filled and set back to false near the end of this
            // handler.
            isLoading = true;

            Globals.isRecalcNeeded = true;
            Globals.IsTurboCharge = false;

            // The handlers are attached here, so OnDataChange and OnRecalcNeed only reach them
            // after the form has loaded.
            l += new DataChanged(FlowSheetForm_OnDataChanged);
            m += new RecalcNeeded(FlowSheetForm_recalcNeed);

            if (m_isNew == false) {
                this.Text = Path.GetFileName(m_FileName);
                if (File.Exists(m_FileName)) {
                    try {
                        // The dataset is cleared first so that rows from an earlier design are not
                        // merged with the file being read.
                        WinflowsData.WinflowsDataBase.Clear();
                        WinflowsData.WinflowsDataBase.ReadXml(m_FileName);
						// A file with no project row gets one, named after the file without its
						// extension.
						if (WinflowsData.ProjectInfo.Rows.Count == 0)
							WinflowsData.ProjectInfo.Rows.Add(Path.GetFileNameWithoutExtension(m_FileName), "", "", "", "", "");
                    }
                    catch (Exception) {
                        // If the file cannot be read, the form opens with an empty dataset and no
                        // message is shown.
                        WinflowsData.WinflowsDataBase.Clear();
                    }
                }
            }
            else {
                this.Text = "Untitled";
            }

            // FlowsheetData must be set from the loaded data before its flags are read into the
            // toolbar buttons below.
            FlowsheetData.SetFlowSheet();

            viewToolStripMenuItem.Enabled = false;

            tabControl1.SelectedIndex = 1;

            singlePassTSButton.Checked = FlowsheetData.isSingleStage;
            twoPassTSButton.Checked = FlowsheetData.isTwoPass;
            twoStageTSButton.Checked = FlowsheetData.isTwoStage;

            threePassTSButton.Checked = FlowsheetData.isThreePass;
            threePassInterTSButton.Checked = FlowsheetData.isThreePassInter;

            feedPreDoseToolStripButton.Checked = FlowsheetData.isFeedPreDose;
            feedAfterDoseToolStripButton.Checked = FlowsheetData.isFeedAfterDose;
            interpassDosingTSButton.Checked = FlowsheetData.isInterDose;
            preProductDoseToolStripButton.Checked = FlowsheetData.isPreProductDose;
            productDoseToolStripButton.Checked = FlowsheetData.isProductDose;
            product_1DoseToolStripButton.Checked = FlowsheetData.isProduct1Dose;

            argoAnalyzerToolStripButton.Checked = FlowsheetData.isArgoAnalyzer;
            argoConcToolStripButton.Checked = FlowsheetData.isArgoConc;
            feedStripperToolStripButton.Checked = FlowsheetData.isFeedStripper;
            productStripperToolStripButton.Checked = FlowsheetData.isProductStripper;
            interPassStripperTSButton.Checked = FlowsheetData.isInterStripper;
            preProductStripperToolStripButton.Checked = FlowsheetData.isPreProductStripper;

            toolStripButton15.Checked = FlowsheetData.isFeedByPass;
            interpassPumpTSButton.Checked = FlowsheetData.isInterPump;
            preProductPumpTSButton.Checked = FlowsheetData.isPreProductPump;

            EDITSButton.Checked = FlowsheetData.isEDI;
            CFTSButton.Checked = FlowsheetData.isCF;

            ERITSButton.Checked = FlowsheetData.isERI;
            // These two buttons can stay checked only if they were already checked and the
            // flowsheet also has the option, so loading never turns them on.
            TurboTSButton.Checked = TurboTSButton.Checked && FlowsheetData.isTurbo;
            PeltonTSButton.Checked = PeltonTSButton.Checked && FlowsheetData.isPelton;

            // Each diagram button follows the check state of its toolbar button set just above.
            txtFeedByPass.Visible = toolStripButton15.Checked;
            btnFeedStripper.Visible = feedStripperToolStripButton.Checked;

            lblChemPD.Visible = btnFeedPreDose.Visible = feedPreDoseToolStripButton.Checked;
            lblChemAD.Visible = btnFeedAfterDose.Visible = feedAfterDoseToolStripButton.Checked;

            btnProductStripper.Visible = productStripperToolStripButton.Checked;
            lblChemP.Visible = btnProductDose.Visible = productDoseToolStripButton.Checked;
            lblChemP1.Visible = btnProduct1Dose.Visible = product_1DoseToolStripButton.Checked;

            lblChemIP.Visible = btnInterpassDosing.Visible = interpassDosingTSButton.Checked;
            btnInterPassStripper.Visible = interPassStripperTSButton.Checked;

            // The second RO stage shows for any two-stage, two-pass or three-pass layout, and the
            // third only for the two three-pass layouts.
            btnRO2.Visible = twoStageTSButton.Checked || twoPassTSButton.Checked || threePassTSButton.Checked || threePassInterTSButton.Checked;
            btnInterpassPump.Visible = interpassPumpTSButton.Checked;

            btnRO3.Visible = threePassTSButton.Checked || threePassInterTSButton.Checked;

            lblChemPP.Visible = btnPreProductDosing.Visible = preProductDoseToolStripButton.Checked;
            btnPreProductStripper.Visible = preProductStripperToolStripButton.Checked;
            btnProductPump.Visible = preProductPumpTSButton.Checked;

            lblFeedAS.Visible = btnArgoAnalyzer.Visible = argoAnalyzerToolStripButton.Checked;
            lblConcAS.Visible = btnArgoConc.Visible = argoConcToolStripButton.Checked;

            btnEDI.Visible = EDITSButton.Checked;
            btnERI.Visible = ERITSButton.Checked;

            btnTurbo.Visible = TurboTSButton.Checked;
            btnPelton.Visible = PeltonTSButton.Checked;

            SetFlowSheetControls();

            // An empty FlowSpecification table gets one row of default values, so later code
            // always has a row to read.
            if (WinflowsData.FlowSpecification.Rows.Count == 0)
                WinflowsData.FlowSpecification.Rows.Add(0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100);
            SetRecycleLabels();

            UpdateFlowRates();
            DisplayChemicalName();

            m_isFlowSheetStateChanged = false;
            OnDataChange();
            WindowState = FormWindowState.Maximized;
            MaximizeBox = false;
            // Accepting changes here means the edits made during loading do not count as unsaved
            // changes when the form closes.
            WinflowsData.WinflowsDataBase.AcceptChanges();

            isLoading = false;
            isChanged = false;

            m_isFlowSheetStateChanged = false;

            Globals.streams.Clear();

            DataRow[] foundRow = WinflowsData.ROElementData.Select("ElementID <> 0");
            // The break means the warning is shown once, for the first element ID missing from
            // MasterData, and not once for each.
            foreach (DataRow rows in foundRow)
            {
                if (Convert.ToInt32(rows["ElementID"]) != 0 && MasterData.Elements.Rows.Find(rows["ElementID"]) == null)
                {
                    MessageBox.Show(this, "One or more elements not found in the Element database. Load additional Elements through Options.", "Winflows");
                    break;
                }
            }

            // There are 63 streams, each made with 34 ion slots, and index 0 holds the feed.
            WinflowsData.streams = new AppUI.Data.StreamType[63];
            for (int i = 0; i < 63; i++)
            {
                WinflowsData.streams[i] = new AppUI.Data.StreamType(34);
            }

            DataRow feedRow = WinflowsData.WinflowsDataBase.Streams.FindByStreamID(1);
            if (feedRow != null)
            {
                // Ion slot j reads the composition row with IonID j + 1, so slot 0 takes ion 1 and
                // slot 33 takes ion 34.
                for (int j = 0; j < 34; j++)
                {
                    WinflowsData.streams[0].Ions[j] = WinflowsData.WinflowsDataBase.StreamsComposition.FindByStreamIDIonID(1, j + 1).molal;
                }
                WinflowsData.streams[0].Temperature = Utilities.GetValue(feedRow["Temperature"]);
                WinflowsData.streams[0].SDI = Utilities.GetValue(feedRow["SDI"]);
                WinflowsData.streams[0].Pressure = Utilities.GetValue(feedRow["Pressure"]);
                WinflowsData.streams[0].PH = Utilities.GetValue(feedRow["PH"]);
                WinflowsData.streams[0].Alkalinity = Utilities.GetValue(feedRow["Alkalinity"]);
                WinflowsData.streams[0].Flow = Utilities.GetValue(feedRow["Flow"]);
            }

            Globals.TempFlowSpec = new DataTable();
            Globals.TempROElement = new DataTable();
            Globals.TempROData = new DataTable();

            // Copy gives separate tables that hold the data as loaded, so later edits to the live
            // tables do not change these snapshots.
            Globals.TempFlowSpec = WinflowsData.FlowSpecification.Copy();
            Globals.TempROElement = WinflowsData.ROElementData.Copy();
            Globals.TempROData = WinflowsData.ROData.Copy();
            // If any of the three boxes is empty, all three are set to "0", so the conversions
            // below read 0 and not an empty string.
            if (txtFeedFlow.Text == String.Empty || txtProduct.Text == String.Empty || txtConcentrate.Text == String.Empty)
            {
                txtFeedFlow.Text = "0";
                txtProduct.Text = "0";
                txtConcentrate.Text = "0";
            }
            Globals.FeedOptedFlow = Convert.ToDouble(txtFeedFlow.Text);
            Globals.ProdOptedFlow = Convert.ToDouble(txtProduct.Text);
            Globals.ConcOptedFlow = Convert.ToDouble(txtConcentrate.Text);
        }

        private bool FlowSheetForm_recalcNeed()
        {
            // While a recalculation is pending, unit operation reports stay enabled only if a
            // turbo calculation exists, and the parent's capex/opex item is disabled.
            if (Globals.isRecalcNeeded)
            {
                unitOpReportsToolStripMenuItem.Enabled = false;
                if (Globals.IsTurboCalculated)
                {
                    unitOpReportsToolStripMenuItem.Enabled = true;
                }
                (((((this.MdiParent as MDIParentForm).Controls["menuStrip1"] as MenuStrip).Items["optionsToolStripMenuItem"]) as ToolStripMenuItem).DropDownItems["capexOpexToolStripMenuItem"]).Enabled = false;
            }
            else
            {
                // Once no recalculation is pending, the view menu, the reports and capex/opex are
                // all enabled.
                viewToolStripMenuItem.Enabled = true;
                unitOpReportsToolStripMenuItem.Enabled = true;
                (((((this.MdiParent as MDIParentForm).Controls["menuStrip1"] as MenuStrip).Items["optionsToolStripMenuItem"]) as ToolStripMenuItem).DropDownItems["capexOpexToolStripMenuItem"]).Enabled = true;
            }
            return Globals.isRecalcNeeded;
        }

        private Boolean FlowSheetForm_OnDataChanged()
        {
            // This only ever sets the recalculation flag; it is never cleared here.
            if (m_isFlowSheetStateChanged)
            {
                Globals.isRecalcNeeded = true;
            }
            // The menu state is refreshed on every data change, whether or not the flowsheet state
            // changed.
            OnRecalcNeed();
            return m_isFlowSheetStateChanged;
        }

        private void splitter2_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {

        }

        private void SaveAsExistingProgram()
        {
            SaveFileDialog sfd = new SaveFileDialog();
            string filename = string.Empty;

            sfd.AddExtension = true;
            sfd.Filter = "WinFlows Files (*.win)| *.win";

            try
            {
                // The dialog is filled in with the current file name, or left blank for an
                // untitled design.
                if (m_FileName != null && m_FileName != string.Empty)
                    filename = Path.GetFileName(m_FileName);

                sfd.OverwritePrompt = true;
                sfd.FileName = filename;

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // The project name is kept in step with the chosen file name, so Save As also
                    // renames the project.
                    m_FileName = sfd.FileName;
                    if (WinflowsData.ProjectInfo.Rows.Count == 0)
                        WinflowsData.ProjectInfo.Rows.Add(Path.GetFileNameWithoutExtension(m_FileName), "", "", "", "", "");
                    else {
                        string projectName = "";
                        projectName = Path.GetFileNameWithoutExtension(m_FileName);
                        WinflowsData.ProjectInfo.Rows[0]["ProjectName"] = projectName;
                    }
                }
                else return;

                // The flowsheet state is written into the dataset before the XML is written, so
                // the file includes it.
                UpdateFlowsheetState();

                m_isFlowSheetStateChanged = false;
                OnDataChange();

                WinflowsData.WinflowsDataBase.WriteXml(m_FileName);
                // AcceptChanges runs only after WriteXml succeeds, so a failed write leaves
                // HasChanges true, which FormClosing uses to detect the failure.
                WinflowsData.WinflowsDataBase.AcceptChanges();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Project could not be saved: " + ex.Message, "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        private void FlowSheetForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pending flowsheet state is written into the dataset first, so HasChanges takes it
            // into account.
            if (m_isFlowSheetStateChanged)
                UpdateFlowsheetState();

            if (WinflowsData.WinflowsDataBase.HasChanges() || m_isFlowSheetStateChanged || isChanged)
            {
                DialogResult dr = MessageBox.Show("Do you want to save the design?", Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (dr == DialogResult.Yes)
                    SaveAsExistingProgram();
                if (dr == DialogResult.Cancel || (dr == DialogResult.Yes && (WinflowsData.WinflowsDataBase.HasChanges() || m_isFlowSheetStateChanged)))
                {
                    // Cancel, or a save that was cancelled or failed, keeps the form open and skips
                    // all the cleanup below; choosing No falls through and discards the design.
                    e.Cancel = true;
                    return;
                }
            }

            // This cleanup resets shared static data, so a form opened next starts from an empty
            // design.
            Array.Clear(RODataHelper.roData, 0, RODataHelper.roData.Length);
            WinflowsData.WinflowsDataBase.Clear();
            FlowsheetData.ResetFlowSheet();
            Globals.Temperature = 25;

            Globals.streams.Clear();

            // detach Unit Operation Reports child form to avoid app crash; Mono closes an MDI
            // child twice on exit and throws when a strip with nothing merged is reverted
            if (childToolstrip.Items.Count > 0)
                ToolStripManager.RevertMerge(childToolstrip);

            WinflowsData.streams = null;

            this.Text = "";
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The changed flag is cleared after SaveDiagram returns, and the change notification
            // then refreshes the menu state.
            SaveDiagram();
            m_isFlowSheetStateChanged = false;
            OnDataChange();
        }
    }
}
