/*
 * Edits the chemical dosing settings for up to six injection points of a flowsheet, each on its
 * own tab with a chemical list, four mutually exclusive target options and one value box per
 * option. On load the tabs are pruned to the flowsheet layout, each chemical list is bound to the
 * master chemical table, and any saved rows of the shared WinflowsData.Dosing table are pushed
 * back into the controls. Choosing a chemical decides which target options may be picked, picking
 * an option enables its box, and leaving a box checks its range. OK turns the selections into
 * FlowsheetData dosing flags, requires an option for every dosed point, rewrites all six Dosing
 * rows and publishes the chosen chemical names to Globals. Cancel and closing may clear the flag
 * of the point on the selected tab. WinflowsData, FlowsheetData, MasterData and Globals are all
 * reached as static members, so what one step writes is what the next step reads, and the order of
 * the steps matters.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AppUI.Data;
using AppUI.Utility;
using System.Collections.Generic;

namespace AppUI
{
    public partial class Dosing : Form
    {
        // flow -------------------------drData.FluidID--------
        // PreFeed------------------------1------------------
        // AfterFeed----------------------2------------------
        // InterPass----------------------3-------------------
        // PreProduct---------------------4------------------
        // Product------------------------5------------------
        // Product1-----------------------6-------------------
        private enum Design : int
        {
            /// <summary>
            /// Each value is the key of one Dosing row: OK writes it as the first value of a row,
            /// and Load, ClearUnusedData, DisplayChemicalName and ExitWithNoDosing find rows by the
            /// same numbers, 1 to 6. Product (5) belongs to the tab titled Product 2, and Product1
            /// (6) belongs to the tab titled Product 1.
            /// </summary>
            PreFeed = 1,
            AfterFeed = 2,
            InterPass = 3,
            PreProduct = 4,
            Product = 5,
            Product1 = 6
        }
        private int m_ProjectNumber = 0;
        private bool m_isNew = false;
        /// <summary>
        /// When true, Load relabels the buttons for a wizard step and works out the start tab and
        /// the tab layout from FlowsheetData.
        /// </summary>
        private bool m_isWizard = false;
        /// <summary>
        /// Index of the tab to show first, 0 to 5 in designer tab order. It is set by the layout
        /// constructor or, in wizard mode, by Load.
        /// </summary>
        private int m_PageIndex = 0;
        /// <summary>
        /// Per-tab option codes built by OK: 0 none, 1 target pH, 2 hardness leakage, 3 alkalinity,
        /// 4 LSI. dosingOption5 holds the Product (key 5) tab and dosingOption6 the Product1 (key
        /// 6) tab. They keep their values after OK, so ExitWithNoDosing can consult them when the
        /// Dosing table is empty.
        /// </summary>
        private int dosingOption1 = 0;
        private int dosingOption2 = 0;
        private int dosingOption3 = 0;
        private int dosingOption4 = 0;
        private int dosingOption5 = 0;
        private int dosingOption6 = 0;

        /// <summary>
        /// Builds the form with all six tabs and page index 0.
        /// </summary>
        public Dosing()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wizard entry point. It only stores the arguments; tab pruning and the start tab are
        /// worked out later in Load when isWizard is true.
        /// </summary>
        public Dosing(int projectNum, bool isNew, bool isWizard)
        {
            InitializeComponent();
            m_ProjectNumber = projectNum;
            m_isNew = isNew;
            m_isWizard = isWizard;
        }

        /// <summary>
        /// Prunes the tabs for the given layout name right away and records which tab Load should
        /// select. Outside wizard mode, FlowsheetData is not consulted for either choice.
        /// </summary>
        public Dosing(int projectNum, string typeOfDg, int pageIndex)
        {
            InitializeComponent();
            m_PageIndex = pageIndex;
            // Strings are matched exactly; any other value leaves all six tabs with their designer
            // titles. TabPages["InterstageDosing"] looks the page up by its Name, so that lookup
            // only finds a page that is still in the collection.
            switch (typeOfDg)
            {
                // A single pass has neither an interstage point nor a pre-product point, so both
                // tabs are removed.
                case "SinglePass":
                    tabControl1.TabPages.Remove(PreProductDosing);
                    tabControl1.TabPages.Remove(InterstageDosing);
                    break;
                case "TwoPass":
                    tabControl1.TabPages.Remove(PreProductDosing);
                    tabControl1.TabPages["InterstageDosing"].Text = "InterPass";
                    break;
                // Two stages keep the Interstage title; only the pre-product tab is removed.
                case "TwoStage":
                    tabControl1.TabPages.Remove(PreProductDosing);
                    break;
                case "ThreePass":
                    tabControl1.TabPages["InterstageDosing"].Text = "InterPass";
                    break;
                // An empty layout name is handled like ThreePass: all tabs stay and the interstage
                // tab is retitled.
                case "":
                    tabControl1.TabPages["InterstageDosing"].Text = "InterPass";
                    break;
            }
        }

        /// <summary>
        /// The order of the steps here matters: wizard layout first, then tab selection, then
        /// FillCombo, and only then the saved values. Binding and selecting chemicals fire handlers
        /// that reset the radio buttons and boxes, so restoring earlier would be undone.
        /// </summary>
        private void ScalingStripping_Load(object sender, System.EventArgs e)
        {
            if (m_isWizard)
            {
                // In wizard mode OK and Cancel act as next and back. btnExit, which the designer
                // gives DialogResult.Abort, becomes visible.
                btnOK.Text = "Next>>";
                btnCancel.Text = "<<Back";
                btnExit.Visible = true;


                // The first dosed point in tab order wins. For example, with only isInterDose and
                // isProductDose set, the page index becomes 2. If no flag is set, the index keeps
                // its earlier value.
                if (FlowsheetData.isFeedPreDose)
                {
                    m_PageIndex = 0;
                }
                else if (FlowsheetData.isFeedAfterDose)
                {
                    m_PageIndex = 1;
                }
                else if (FlowsheetData.isInterDose)
                {
                    m_PageIndex = 2;
                }
                else if (FlowsheetData.isPreProductDose)
                {
                    m_PageIndex = 3;
                }
                else if (FlowsheetData.isProduct1Dose)
                {
                    // Product1 (index 4) is tested before Product (index 5), matching the order of
                    // the tabs.
                    m_PageIndex = 4;
                }
                else if (FlowsheetData.isProductDose)
                {
                    m_PageIndex = 5;
                }

                // Stays empty when none of the layout flags below holds. The empty case then keeps
                // all tabs and retitles the interstage tab.
                string typeofdg = "";

                if (FlowsheetData.isSingleStage)
                {
                    typeofdg = "SinglePass";
                }
                else if (FlowsheetData.isTwoPass)
                {
                    typeofdg = "TwoPass";
                }
                else if (FlowsheetData.isTwoStage)
                {
                    typeofdg = "TwoStage";
                }
                else if (FlowsheetData.isTwoPass)
                {
                    typeofdg = "ThreePass";
                }

                // Same pruning as the layout constructor, but driven by FlowsheetData.
                switch (typeofdg)
                {
                    case "SinglePass":
                        tabControl1.TabPages.Remove(PreProductDosing);
                        tabControl1.TabPages.Remove(InterstageDosing);
                        break;
                    case "TwoPass":
                        tabControl1.TabPages.Remove(PreProductDosing);
                        tabControl1.TabPages["InterstageDosing"].Text = "InterPass";
                        break;
                    case "TwoStage":
                        tabControl1.TabPages.Remove(PreProductDosing);
                        break;
                    case "ThreePass":
                        tabControl1.TabPages["InterstageDosing"].Text = "InterPass";
                        break;
                    case "":
                        tabControl1.TabPages["InterstageDosing"].Text = "InterPass";
                        break;
                }
            }

            // Selects the tab by its Name. Index 3 names PreProductDosing, which the SinglePass,
            // TwoPass and TwoStage layouts remove.
            switch (m_PageIndex)
            {
                case 0:
                    tabControl1.SelectedTab = tabControl1.TabPages["PreFeedDosing"];
                    break;
                case 1:
                    tabControl1.SelectedTab = tabControl1.TabPages["AfterFeedDosing"];
                    break;
                case 2:
                    tabControl1.SelectedTab = tabControl1.TabPages["InterstageDosing"];
                    break;
                case 3:
                    tabControl1.SelectedTab = tabControl1.TabPages["PreProductDosing"];
                    break;
                case 4:
                    tabControl1.SelectedTab = tabControl1.TabPages["Product1Dosing"];
                    break;
                case 5:
                    tabControl1.SelectedTab = tabControl1.TabPages["ProductDosing"];
                    break;
            }

            // Must run before the saved values are restored, because SelectedValue can only match
            // a chemical id once the combo has its data source.
            FillCombo();

            // The antiscalant summary comes from the Argo row with key 1 and is shown only on the
            // AfterFeed tab. Both numbers are formatted with two decimals.
            if (WinflowsData.Argo.Rows.Count != 0)
            {
                DataRow drAgro = WinflowsData.Argo.Rows.Find(1);
                if (drAgro != null) lblAntiscalant.Text = "Antiscalant = " + drAgro["AScalantName"].ToString().ToLower() + ", Dosed kg/day = " + Utilities.GetValue(drAgro["BrinePPM"]).ToString("0.00") + ", Brine ppm = " + Utilities.GetValue(drAgro["DosedPPM"]).ToString("0.00");
            }
            // Restores each saved point in three steps. Setting SelectedValue fires the combo
            // handler, which clears the radios and sets the pH box to 7, so the radio is checked
            // afterwards. Checking a radio enables its box, and for hardness the enable handler
            // writes 5, so the stored texts are written last and overwrite both.
            DataRow drDose = WinflowsData.Dosing.Rows.Find(1);
            if (drDose != null)
            {
                cmbPreFeedChem.SelectedValue = drDose["ChemicalID"];
                // DosingOption codes 1 to 4 map to pH, hardness, alkalinity and LSI. A 0 or any
                // other value leaves every radio unchecked.
                if (Convert.ToInt32(drDose["DosingOption"]) == 1)
                    rbPrePH.Checked = true;
                else if (Convert.ToInt32(drDose["DosingOption"]) == 2)
                    rbPreHard.Checked = true;
                else if (Convert.ToInt32(drDose["DosingOption"]) == 3)
                    rbPreAlk.Checked = true;
                else if (Convert.ToInt32(drDose["DosingOption"]) == 4)
                    rbPreLSI.Checked = true;
                // All four stored targets are written back, including those for options that were
                // not chosen; those boxes stay disabled.
                txtPrePh.Text = drDose["TargetPH"].ToString();
                txtPreHard.Text = drDose["TotalHardness"].ToString();
                txtPreAlk.Text = drDose["TargetAlkalinity"].ToString();
                txtPreLSI.Text = drDose["TargetLSI"].ToString();
            }
            drDose = WinflowsData.Dosing.Rows.Find(2);
            if (drDose != null)
            {
                cmbAfterFeedChem.SelectedValue = drDose["ChemicalID"];
                if (Convert.ToInt32(drDose["DosingOption"]) == 1)
                    rbAfterPH.Checked = true;
                else if (Convert.ToInt32(drDose["DosingOption"]) == 2)
                    rbAfterHard.Checked = true;
                else if (Convert.ToInt32(drDose["DosingOption"]) == 3)
                    rbAfterAlk.Checked = true;
                else if (Convert.ToInt32(drDose["DosingOption"]) == 4)
                    rbAfterLSI.Checked = true;
                txtAfterPh.Text = drDose["TargetPH"].ToString();
                txtAfterHard.Text = drDose["TotalHardness"].ToString();
                txtAfterAlk.Text = drDose["TargetAlkalinity"].ToString();
                txtAfterLSI.Text = drDose["TargetLSI"].ToString();
            }
            drDose = WinflowsData.Dosing.Rows.Find(3);
            if (drDose != null)
            {
                cmbInterChem.SelectedValue = drDose["ChemicalID"];
                if (Convert.ToInt32(drDose["DosingOption"]) == 1)
                    rbInterPH.Checked = true;
                else if (Convert.ToInt32(drDose["DosingOption"]) == 2)
                    rbInterHard.Checked = true;
                else if (Convert.ToInt32(drDose["DosingOption"]) == 3)
                    rbInterAlk.Checked = true;
                else if (Convert.ToInt32(drDose["DosingOption"]) == 4)
                    rbInterLSI.Checked = true;
                txtInterPh.Text = drDose["TargetPH"].ToString();
                txtInterHard.Text = drDose["TotalHardness"].ToString();
                txtInterAlk.Text = drDose["TargetAlkalinity"].ToString();
                txtInterLSI.Text = drDose["TargetLSI"].ToString();
            }
            drDose = WinflowsData.Dosing.Rows.Find(4);
            if (drDose != null)
            {
                cmbPreProdChem.SelectedValue = drDose["ChemicalID"];
                if (Convert.ToInt32(drDose["DosingOption"]) == 1)
                    rbPreProdPH.Checked = true;
                else if (Convert.ToInt32(drDose["DosingOption"]) == 2)
                    rbPreProdHard.Checked = true;
                else if (Convert.ToInt32(drDose["DosingOption"]) == 3)
                    rbPreProdAlk.Checked = true;
                else if (Convert.ToInt32(drDose["DosingOption"]) == 4)
                    rbPreProdLSI.Checked = true;
                txtPreProdPh.Text = drDose["TargetPH"].ToString();
                txtPreProdHard.Text = drDose["TotalHardness"].ToString();
                txtPreProdAlk.Text = drDose["TargetAlkalinity"].ToString();
                txtPreProdLSI.Text = drDose["TargetLSI"].ToString();
            }
            // Key 6 fills the Product 1 tab, and key 5 below fills the Product 2 tab.
            drDose = WinflowsData.Dosing.Rows.Find(6);
            if (drDose != null)
            {
                cmbProd1Chem.SelectedValue = drDose["ChemicalID"];
                if (Convert.ToInt32(drDose["DosingOption"]) == 1)
                    rbProd1PH.Checked = true;
                else if (Convert.ToInt32(drDose["DosingOption"]) == 2)
                    rbProd1Hard.Checked = true;
                else if (Convert.ToInt32(drDose["DosingOption"]) == 3)
                    rbProd1Alk.Checked = true;
                else if (Convert.ToInt32(drDose["DosingOption"]) == 4)
                    rbProd1LSI.Checked = true;
                txtProd1PH.Text = drDose["TargetPH"].ToString();
                txtProd1Hard.Text = drDose["TotalHardness"].ToString();
                txtProd1Alk.Text = drDose["TargetAlkalinity"].ToString();

                txtProd1LSI.Text = drDose["TargetLSI"].ToString();
            }
            drDose = WinflowsData.Dosing.Rows.Find(5);
            if (drDose != null)
            {
                cmbProdChem.SelectedValue = drDose["ChemicalID"];
                if (Convert.ToInt32(drDose["DosingOption"]) == 1)
                    rbProdPH.Checked = true;
                else if (Convert.ToInt32(drDose["DosingOption"]) == 2)
                    rbProdHard.Checked = true;
                else if (Convert.ToInt32(drDose["DosingOption"]) == 3)
                    rbProdAlk.Checked = true;
                else if (Convert.ToInt32(drDose["DosingOption"]) == 4)
                    rbProdLSI.Checked = true;
                txtProdPh.Text = drDose["TargetPH"].ToString();
                txtProdHard.Text = drDose["TotalHardness"].ToString();
                txtProdAlk.Text = drDose["TargetAlkalinity"].ToString();

                txtProdLSI.Text = drDose["TargetLSI"].ToString();
            }
            // Reset after the restore, so the flag is false when the dialog opens even if
            // restoring the PreFeed combo to the softener set it. Within this form, only the
            // PreFeed combo handler sets it again.
            Globals.IonExchangSoftnerExist = false;
        }

        /// <summary>
        /// Deletes the Dosing row of each point whose FlowsheetData flag is false. Each Find result
        /// is checked for null, so a point that never had a row is skipped.
        /// </summary>
        private void ClearUnusedData()
        {
            DataRow drDose;
            if (!FlowsheetData.isFeedPreDose)
            {

                drDose = WinflowsData.Dosing.Rows.Find(1);
                if (drDose != null)
                {
                    // Delete marks the row for removal from the table; a row that was added and
                    // never accepted is removed at once.
                    drDose.Delete();
                }
            }
            if (!FlowsheetData.isFeedAfterDose)
            {
                drDose = WinflowsData.Dosing.Rows.Find(2);
                if (drDose != null)
                {
                    drDose.Delete();
                }
            }
            if (!FlowsheetData.isInterDose)
            {
                drDose = WinflowsData.Dosing.Rows.Find(3);
                if (drDose != null)
                {
                    drDose.Delete();
                }
            }
            if (!FlowsheetData.isPreProductDose)
            {
                drDose = WinflowsData.Dosing.Rows.Find(4);
                if (drDose != null)
                {
                    drDose.Delete();
                }
            }
            if (!FlowsheetData.isProductDose)
            {
                drDose = WinflowsData.Dosing.Rows.Find(5);
                if (drDose != null)
                {
                    drDose.Delete();
                }
            }
            if (!FlowsheetData.isProduct1Dose)
            {
                drDose = WinflowsData.Dosing.Rows.Find(6);
                if (drDose != null)
                {
                    drDose.Delete();
                }
            }
        }

        /// <summary>
        /// Binds all six chemical lists to the master chemicals. Each list shows the type column
        /// and uses chemicalid as the value that OK stores and Load restores.
        /// </summary>
        private void FillCombo()
        {
            DAL dalClass = new DAL();
            // The combos bind to a copy rather than to MasterData.Chemicals itself, and all six
            // share this one copy.
            DataTable dsChem = MasterData.Chemicals.Copy();

            // Each combo gets its own BindingContext. With one shared context, six lists bound to
            // the same table would share one current position and change selection together.
            BindingContext myBindingManager = new BindingContext();
            cmbPreFeedChem.BindingContext = myBindingManager;
            cmbPreFeedChem.DisplayMember = "type";
            cmbPreFeedChem.ValueMember = "chemicalid";
            // Setting DataSource can select an item and fire SelectedIndexChanged, so each tab's
            // option controls may be reset here before Load restores them.
            cmbPreFeedChem.DataSource = dsChem;

            myBindingManager = new BindingContext();
            cmbAfterFeedChem.BindingContext = myBindingManager;
            cmbAfterFeedChem.DisplayMember = "type";
            cmbAfterFeedChem.ValueMember = "chemicalid";
            cmbAfterFeedChem.DataSource = dsChem;

            myBindingManager = new BindingContext();
            cmbInterChem.BindingContext = myBindingManager;
            cmbInterChem.DisplayMember = "type";
            cmbInterChem.ValueMember = "chemicalid";
            cmbInterChem.DataSource = dsChem;

            myBindingManager = new BindingContext();
            cmbPreProdChem.BindingContext = myBindingManager;
            cmbPreProdChem.DisplayMember = "type";
            cmbPreProdChem.ValueMember = "chemicalid";
            cmbPreProdChem.DataSource = dsChem;

            myBindingManager = new BindingContext();
            cmbProdChem.BindingContext = myBindingManager;
            cmbProdChem.DisplayMember = "type";
            cmbProdChem.ValueMember = "chemicalid";
            cmbProdChem.DataSource = dsChem;

            myBindingManager = new BindingContext();
            cmbProd1Chem.BindingContext = myBindingManager;
            cmbProd1Chem.DisplayMember = "type";
            cmbProd1Chem.ValueMember = "chemicalid";
            cmbProd1Chem.DataSource = dsChem;
        }

        /// <summary>
        /// Paints a vertical AliceBlue-to-LightSteelBlue gradient over the form's full outer size,
        /// using the same colours as the tab control's gradient in the designer.
        /// </summary>
        private void Form_Paint(object sender, PaintEventArgs e)
        {
            var brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, Width, Height), Color.AliceBlue, Color.LightSteelBlue, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(brush, 0, 0, Width, Height);
        }

        /// <summary>
        /// Resets the PreFeed tab whenever its chemical changes and enables only the options that
        /// suit the chosen chemical; the other five combo handlers apply the same rules to their
        /// tabs. The choice is made on the displayed text, which comes from the type column, so the
        /// names compared below must match that column exactly.
        /// </summary>
        private void cmbPreFeedChem_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // With no selected item, nothing is changed.
            if (cmbPreFeedChem.SelectedItem == null)
                return;
            // Boxes are disabled before their text is set. For the hardness box, the disable fires
            // TxtPreHard_EnabledChanged, which writes 0, and the empty string written next
            // replaces it. The pH box always restarts at 7.
            txtPrePh.Enabled = false;
            txtPrePh.Text = "7";
            txtPreHard.Enabled = false;
            txtPreHard.Text = "";
            txtPreAlk.Enabled = false;
            txtPreAlk.Text = "";
            txtPreLSI.Enabled = false;
            txtPreLSI.Text = "";
            // Unchecking fires the radio handlers, which keep the matching boxes disabled. Nothing
            // stays checked until the user or Load picks an option.
            rbPrePH.Checked = false;
            rbPreHard.Checked = false;
            rbPreAlk.Checked = false;
            rbPreLSI.Checked = false;

            // Only the PreFeed tab maintains this softener flag: it is cleared on every PreFeed
            // change and set below just for the softener.
            Globals.IonExchangSoftnerExist = false;
            // With None every option is disabled, so OK stores option 0 for this point.
            if (cmbPreFeedChem.Text == "None")
            {
                rbPrePH.Enabled = false;
                rbPreHard.Enabled = false;
                rbPreAlk.Enabled = false;
                rbPreLSI.Enabled = false;
                return;
            }
            // A softener can only target a hardness leakage.
            if (cmbPreFeedChem.Text == "Sodium Cycle Softener")
            {
                rbPrePH.Enabled = false;
                rbPreHard.Enabled = true;
                rbPreAlk.Enabled = false;
                rbPreLSI.Enabled = false;
                Globals.IonExchangSoftnerExist = true;
                return;
            }
            // Calcium carbonate allows all four targets.
            if (cmbPreFeedChem.Text == "Calcium Carbonate")
            {
                rbPrePH.Enabled = true;
                rbPreHard.Enabled = true;
                rbPreAlk.Enabled = true;
                rbPreLSI.Enabled = true;
                return;
            }
            // Every other chemical allows a target pH or a target LSI. For example, picking Sodium
            // Hydroxide enables just those two radios.
            rbPrePH.Enabled = true;
            rbPreHard.Enabled = false;
            rbPreAlk.Enabled = false;
            rbPreLSI.Enabled = true;
        }

        /// <summary>
        /// Same rules as the PreFeed handler, applied to the AfterFeed tab, except that the
        /// softener flag in Globals is left alone.
        /// </summary>
        private void cmbAfterFeedChem_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cmbAfterFeedChem.SelectedItem == null)
                return;
            txtAfterPh.Enabled = false;
            txtAfterPh.Text = "7";
            txtAfterHard.Enabled = false;
            txtAfterHard.Text = "";
            txtAfterAlk.Enabled = false;
            txtAfterAlk.Text = "";
            txtAfterLSI.Enabled = false;
            txtAfterLSI.Text = "";
            rbAfterPH.Checked = false;
            rbAfterHard.Checked = false;
            rbAfterAlk.Checked = false;
            rbAfterLSI.Checked = false;

            if (cmbAfterFeedChem.Text == "None")
            {
                rbAfterPH.Enabled = false;
                rbAfterHard.Enabled = false;
                rbAfterAlk.Enabled = false;
                rbAfterLSI.Enabled = false;
                return;
            }
            if (cmbAfterFeedChem.Text == "Sodium Cycle Softener")
            {
                rbAfterPH.Enabled = false;
                rbAfterHard.Enabled = true;
                rbAfterAlk.Enabled = false;
                rbAfterLSI.Enabled = false;
                return;
            }
            if (cmbAfterFeedChem.Text == "Calcium Carbonate")
            {
                rbAfterPH.Enabled = true;
                rbAfterHard.Enabled = true;
                rbAfterAlk.Enabled = true;
                rbAfterLSI.Enabled = true;
                return;
            }
            rbAfterPH.Enabled = true;
            rbAfterHard.Enabled = false;
            rbAfterAlk.Enabled = false;
            rbAfterLSI.Enabled = true;
        }

        /// <summary>
        /// Same rules as the AfterFeed handler, applied to the interstage tab's controls.
        /// </summary>
        private void cmbInterChem_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cmbInterChem.SelectedItem == null)
                return;
            txtInterPh.Enabled = false;
            txtInterPh.Text = "7";
            txtInterHard.Enabled = false;
            txtInterHard.Text = "";
            txtInterAlk.Enabled = false;
            txtInterAlk.Text = "";
            txtInterLSI.Enabled = false;
            txtInterLSI.Text = "";
            rbInterPH.Checked = false;
            rbInterHard.Checked = false;
            rbInterAlk.Checked = false;
            rbInterLSI.Checked = false;

            if (cmbInterChem.Text == "None")
            {
                rbInterPH.Enabled = false;
                rbInterHard.Enabled = false;
                rbInterAlk.Enabled = false;
                rbInterLSI.Enabled = false;
                return;
            }
            if (cmbInterChem.Text == "Sodium Cycle Softener")
            {
                rbInterPH.Enabled = false;
                rbInterHard.Enabled = true;
                rbInterAlk.Enabled = false;
                rbInterLSI.Enabled = false;
                return;
            }
            if (cmbInterChem.Text == "Calcium Carbonate")
            {
                rbInterPH.Enabled = true;
                rbInterHard.Enabled = true;
                rbInterAlk.Enabled = true;
                rbInterLSI.Enabled = true;
                return;
            }
            rbInterPH.Enabled = true;
            rbInterHard.Enabled = false;
            rbInterAlk.Enabled = false;
            rbInterLSI.Enabled = true;
        }

        /// <summary>
        /// Same rules as the AfterFeed handler, applied to the pre-product tab's controls.
        /// </summary>
        private void cmbPreProdChem_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cmbPreProdChem.SelectedItem == null)
                return;
            txtPreProdPh.Enabled = false;
            txtPreProdPh.Text = "7";
            txtPreProdHard.Enabled = false;
            txtPreProdHard.Text = "";
            txtPreProdAlk.Enabled = false;
            txtPreProdAlk.Text = "";
            txtPreProdLSI.Enabled = false;
            txtPreProdLSI.Text = "";
            rbPreProdPH.Checked = false;
            rbPreProdHard.Checked = false;
            rbPreProdAlk.Checked = false;
            rbPreProdLSI.Checked = false;

            if (cmbPreProdChem.Text == "None")
            {
                rbPreProdPH.Enabled = false;
                rbPreProdHard.Enabled = false;
                rbPreProdAlk.Enabled = false;
                rbPreProdLSI.Enabled = false;
                return;
            }
            if (cmbPreProdChem.Text == "Sodium Cycle Softener")
            {
                rbPreProdPH.Enabled = false;
                rbPreProdHard.Enabled = true;
                rbPreProdAlk.Enabled = false;
                rbPreProdLSI.Enabled = false;
                return;
            }
            if (cmbPreProdChem.Text == "Calcium Carbonate")
            {
                rbPreProdPH.Enabled = true;
                rbPreProdHard.Enabled = true;
                rbPreProdAlk.Enabled = true;
                rbPreProdLSI.Enabled = true;
                return;
            }
            rbPreProdPH.Enabled = true;
            rbPreProdHard.Enabled = false;
            rbPreProdAlk.Enabled = false;
            rbPreProdLSI.Enabled = true;
        }

        /// <summary>
        /// Same rules as the AfterFeed handler, applied to the Product 1 tab (key 6).
        /// </summary>
        private void cmbProd1Chem_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cmbProd1Chem.SelectedItem == null)
                return;
            txtProd1PH.Enabled = false;
            txtProd1PH.Text = "7";
            txtProd1Hard.Enabled = false;
            txtProd1Hard.Text = "";
            txtProd1Alk.Enabled = false;
            txtProd1Alk.Text = "";
            txtProd1LSI.Enabled = false;
            txtProd1LSI.Text = "";
            rbProd1PH.Checked = false;
            rbProd1Hard.Checked = false;
            rbProd1Alk.Checked = false;
            rbProd1LSI.Checked = false;

            if (cmbProd1Chem.Text == "None")
            {
                rbProd1PH.Enabled = false;
                rbProd1Hard.Enabled = false;
                rbProd1Alk.Enabled = false;
                rbProd1LSI.Enabled = false;
                return;
            }
            if (cmbProd1Chem.Text == "Sodium Cycle Softener")
            {
                rbProd1PH.Enabled = false;
                rbProd1Hard.Enabled = true;
                rbProd1Alk.Enabled = false;
                rbProd1LSI.Enabled = false;
                return;
            }
            if (cmbProd1Chem.Text == "Calcium Carbonate")
            {
                rbProd1PH.Enabled = true;
                rbProd1Hard.Enabled = true;
                rbProd1Alk.Enabled = true;
                rbProd1LSI.Enabled = true;
                return;
            }
            rbProd1PH.Enabled = true;
            rbProd1Hard.Enabled = false;
            rbProd1Alk.Enabled = false;
            rbProd1LSI.Enabled = true;
        }

        /// <summary>
        /// Same rules as the AfterFeed handler, applied to the Product 2 tab (key 5).
        /// </summary>
        private void cmbProdChem_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cmbProdChem.SelectedItem == null)
                return;
            txtProdPh.Enabled = false;
            txtProdPh.Text = "7";
            txtProdHard.Enabled = false;
            txtProdHard.Text = "";
            txtProdAlk.Enabled = false;
            txtProdAlk.Text = "";
            txtProdLSI.Enabled = false;
            txtProdLSI.Text = "";
            rbProdPH.Checked = false;
            rbProdHard.Checked = false;
            rbProdAlk.Checked = false;
            rbProdLSI.Checked = false;

            if (cmbProdChem.Text == "None")
            {
                rbProdPH.Enabled = false;
                rbProdHard.Enabled = false;
                rbProdAlk.Enabled = false;
                rbProdLSI.Enabled = false;
                return;
            }
            if (cmbProdChem.Text == "Sodium Cycle Softener")
            {
                rbProdPH.Enabled = false;
                rbProdHard.Enabled = true;
                rbProdAlk.Enabled = false;
                rbProdLSI.Enabled = false;
                return;
            }
            if (cmbProdChem.Text == "Calcium Carbonate")
            {
                rbProdPH.Enabled = true;
                rbProdHard.Enabled = true;
                rbProdAlk.Enabled = true;
                rbProdLSI.Enabled = true;
                return;
            }
            rbProdPH.Enabled = true;
            rbProdHard.Enabled = false;
            rbProdAlk.Enabled = false;
            rbProdLSI.Enabled = true;
        }

        /// <summary>
        /// Turns the six tabs into FlowsheetData flags and Dosing rows. The form closes if the
        /// handler ends with DialogResult OK. A validation failure leaves it at None, so the form
        /// stays open and the Dosing table is left as it was.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Codes are rebuilt from the radios on every press, so values from an earlier press do
            // not carry over.
            dosingOption1 = 0;
            dosingOption2 = 0;
            dosingOption3 = 0;
            dosingOption4 = 0;
            dosingOption5 = 0;
            dosingOption6 = 0;

            DialogResult = DialogResult.OK;

            // A point counts as dosed when its chemical id is non-zero. With no selection,
            // SelectedValue is null, which Convert.ToInt32 turns into 0. These flags are written
            // before validation, so they are updated even if a check below stops the save.
            if ((Convert.ToInt32(cmbPreFeedChem.SelectedValue) == 0))
                FlowsheetData.isFeedPreDose = false;
            else
                FlowsheetData.isFeedPreDose = true;

            if ((Convert.ToInt32(cmbAfterFeedChem.SelectedValue) == 0))
                FlowsheetData.isFeedAfterDose = false;
            else
                FlowsheetData.isFeedAfterDose = true;

            if ((Convert.ToInt32(cmbInterChem.SelectedValue) == 0))
                FlowsheetData.isInterDose = false;
            else
                FlowsheetData.isInterDose = true;

            if ((Convert.ToInt32(cmbPreProdChem.SelectedValue) == 0))
                FlowsheetData.isPreProductDose = false;
            else
                FlowsheetData.isPreProductDose = true;

            if ((Convert.ToInt32(cmbProdChem.SelectedValue) == 0))
                FlowsheetData.isProductDose = false;
            else
                FlowsheetData.isProductDose = true;

            if ((Convert.ToInt32(cmbProd1Chem.SelectedValue) == 0))
                FlowsheetData.isProduct1Dose = false;
            else
                FlowsheetData.isProduct1Dose = true;

            // The first checked radio wins. The codes match the ones Load maps back to radios.
            if (rbPrePH.Checked)
            {
                dosingOption1 = 1;
            }
            else if (rbPreHard.Checked)
            {
                dosingOption1 = 2;
            }
            else if (rbPreAlk.Checked)
            {
                dosingOption1 = 3;
            }
            else if (rbPreLSI.Checked)
            {
                dosingOption1 = 4;
            }
            else
            {
                dosingOption1 = 0;
            }

            if (rbAfterPH.Checked)
            {
                dosingOption2 = 1;
            }
            else if (rbAfterHard.Checked)
            {
                dosingOption2 = 2;
            }
            else if (rbAfterAlk.Checked)
            {
                dosingOption2 = 3;
            }
            else if (rbAfterLSI.Checked)
            {
                dosingOption2 = 4;
            }
            else
            {
                dosingOption2 = 0;
            }

            if (rbInterPH.Checked)
            {
                dosingOption3 = 1;
            }
            else if (rbInterHard.Checked)
            {
                dosingOption3 = 2;
            }
            else if (rbInterAlk.Checked)
            {
                dosingOption3 = 3;
            }
            else if (rbInterLSI.Checked)
            {
                dosingOption3 = 4;
            }
            else
            {
                dosingOption3 = 0;
            }

            if (rbPreProdPH.Checked)
            {
                dosingOption4 = 1;
            }
            else if (rbPreProdHard.Checked)
            {
                dosingOption4 = 2;
            }
            else if (rbPreProdAlk.Checked)
            {
                dosingOption4 = 3;
            }
            else if (rbPreProdLSI.Checked)
            {
                dosingOption4 = 4;
            }
            else
            {
                dosingOption4 = 0;
            }

            if (rbProdPH.Checked)
            {
                dosingOption5 = 1;
            }
            else if (rbProdHard.Checked)
            {
                dosingOption5 = 2;
            }
            else if (rbProdAlk.Checked)
            {
                dosingOption5 = 3;
            }
            else if (rbProdLSI.Checked)
            {
                dosingOption5 = 4;
            }
            else
            {
                dosingOption5 = 0;
            }


            if (rbProd1PH.Checked)
            {
                dosingOption6 = 1;
            }
            else if (rbProd1Hard.Checked)
            {
                dosingOption6 = 2;
            }
            else if (rbProd1Alk.Checked)
            {
                dosingOption6 = 3;
            }
            else if (rbProd1LSI.Checked)
            {
                dosingOption6 = 4;
            }
            else
            {
                dosingOption6 = 0;
            }

            // Each dosed point must have an option; undosed points are not checked. The checks run
            // in tab order, Product1 before Product, and stop at the first failure.
            if (FlowsheetData.isFeedPreDose)
            {
                // None is set first so that a return inside the block leaves the form open; it is
                // set back to OK once the check passes.
                DialogResult = DialogResult.None;
                if (dosingOption1 == 0)
                {
                    MessageBox.Show("Please select atleast one Dosing Option", "Dosing",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                DialogResult = DialogResult.OK;
            }
            if (FlowsheetData.isFeedAfterDose)
            {
                DialogResult = DialogResult.None;
                if (dosingOption2 == 0)
                {
                    MessageBox.Show("Please select atleast one Dosing Option", "Dosing",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                DialogResult = DialogResult.OK;
            }
            if (FlowsheetData.isInterDose)
            {
                DialogResult = DialogResult.None;
                if (dosingOption3 == 0)
                {
                    MessageBox.Show("Please select atleast one Dosing Option", "Dosing",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                DialogResult = DialogResult.OK;
            }

            if (FlowsheetData.isPreProductDose)
            {
                DialogResult = DialogResult.None;
                if (dosingOption4 == 0)
                {
                    MessageBox.Show("Please select atleast one Dosing Option", "Dosing",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                DialogResult = DialogResult.OK;
            }

            if (FlowsheetData.isProduct1Dose)
            {
                DialogResult = DialogResult.None;
                if (dosingOption6 == 0)
                {
                    MessageBox.Show("Please select atleast one Dosing Option", "Dosing",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                DialogResult = DialogResult.OK;
            }

            if (FlowsheetData.isProductDose)
            {
                DialogResult = DialogResult.None;
                if (dosingOption5 == 0)
                {
                    MessageBox.Show("Please select atleast one Dosing Option", "Dosing",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                DialogResult = DialogResult.OK;
            }
            // Every save replaces the whole table with six rows, dosed or not, so all six keys can
            // be found right after a save. Each row holds the key, the chemical id and the option
            // code, then the pH, hardness, alkalinity and LSI texts converted by
            // Utilities.GetValue. The texts of disabled boxes are stored too.
            WinflowsData.Dosing.Rows.Clear();
            WinflowsData.Dosing.Rows.Add(Convert.ToInt32(Design.PreFeed), Convert.ToInt32(cmbPreFeedChem.SelectedValue), dosingOption1,
                Utilities.GetValue(txtPrePh.Text), Utilities.GetValue(txtPreHard.Text), Utilities.GetValue(txtPreAlk.Text), Utilities.GetValue(txtPreLSI.Text));
            WinflowsData.Dosing.Rows.Add(Convert.ToInt32(Design.AfterFeed), Convert.ToInt32(cmbAfterFeedChem.SelectedValue), dosingOption2,
                Utilities.GetValue(txtAfterPh.Text), Utilities.GetValue(txtAfterHard.Text), Utilities.GetValue(txtAfterAlk.Text), Utilities.GetValue(txtAfterLSI.Text));
            WinflowsData.Dosing.Rows.Add(Convert.ToInt32(Design.InterPass), Convert.ToInt32(cmbInterChem.SelectedValue), dosingOption3,
                Utilities.GetValue(txtInterPh.Text), Utilities.GetValue(txtInterHard.Text), Utilities.GetValue(txtInterAlk.Text), Utilities.GetValue(txtInterLSI.Text));
            WinflowsData.Dosing.Rows.Add(Convert.ToInt32(Design.PreProduct), Convert.ToInt32(cmbPreProdChem.SelectedValue), dosingOption4,
                Utilities.GetValue(txtPreProdPh.Text), Utilities.GetValue(txtPreProdHard.Text), Utilities.GetValue(txtPreProdAlk.Text), Utilities.GetValue(txtPreProdLSI.Text));
            // Key 5 takes the Product 2 tab controls with dosingOption5; key 6 below takes the
            // Product 1 tab with dosingOption6.
            WinflowsData.Dosing.Rows.Add(Convert.ToInt32(Design.Product), Convert.ToInt32(cmbProdChem.SelectedValue), dosingOption5,
                Utilities.GetValue(txtProdPh.Text), Utilities.GetValue(txtProdHard.Text), Utilities.GetValue(txtProdAlk.Text), Utilities.GetValue(txtProdLSI.Text));
            WinflowsData.Dosing.Rows.Add(Convert.ToInt32(Design.Product1), Convert.ToInt32(cmbProd1Chem.SelectedValue), dosingOption6,
                Utilities.GetValue(txtProd1PH.Text), Utilities.GetValue(txtProd1Hard.Text), Utilities.GetValue(txtProd1Alk.Text), Utilities.GetValue(txtProd1LSI.Text));

            // Runs after the rows are written, so the names it publishes match what was just
            // saved.
            DisplayChemicalName();
        }

        /// <summary>
        /// Publishes the chemical name of each point to Globals by looking its chemical id up in
        /// MasterData.Chemicals. Every name starts as None, so a point with no Dosing row keeps
        /// None.
        /// </summary>
        private void DisplayChemicalName()
        {
            string chemicalName = "None";
            Globals.Prod1Chem = chemicalName;
            Globals.ProdChem = chemicalName;
            Globals.PreProdChem = chemicalName;
            Globals.InterPassChem = chemicalName;
            Globals.FeedAfterChem = chemicalName;
            Globals.FeedPreChem = chemicalName;
            DataRow drDose = WinflowsData.Dosing.Rows.Find(1);
            if (drDose != null)
            {
                // The chemicalid value is found through the master table's primary key, and its
                // ChemicalName column is used, not the type text shown in the combo.
                Globals.FeedPreChem = Convert.ToString(MasterData.Chemicals.Rows.Find(drDose["chemicalid"])["ChemicalName"]);
            }
            drDose = WinflowsData.Dosing.Rows.Find(2);
            if (drDose != null)
            {
                Globals.FeedAfterChem = Convert.ToString(MasterData.Chemicals.Rows.Find(drDose["chemicalid"])["ChemicalName"]);
            }
            drDose = WinflowsData.Dosing.Rows.Find(3);
            if (drDose != null)
            {
                Globals.InterPassChem = Convert.ToString(MasterData.Chemicals.Rows.Find(drDose["chemicalid"])["ChemicalName"]);
            }
            drDose = WinflowsData.Dosing.Rows.Find(4);
            if (drDose != null)
            {
                Globals.PreProdChem = Convert.ToString(MasterData.Chemicals.Rows.Find(drDose["chemicalid"])["ChemicalName"]);
            }
            drDose = WinflowsData.Dosing.Rows.Find(5);
            if (drDose != null)
            {
                // Key 5 fills ProdChem and key 6 fills Prod1Chem, matching the Product 2 and
                // Product 1 tabs.
                Globals.ProdChem = Convert.ToString(MasterData.Chemicals.Rows.Find(drDose["chemicalid"])["ChemicalName"]);
            }
            drDose = WinflowsData.Dosing.Rows.Find(6);
            if (drDose != null)
            {
                Globals.Prod1Chem = Convert.ToString(MasterData.Chemicals.Rows.Find(drDose["chemicalid"])["ChemicalName"]);
            }

        }

        /// <summary>
        /// Shared by all six hardness boxes. Enabling, which happens when the hardness radio is
        /// checked, fills in 5 and moves focus to the box; disabling writes 0. Code that needs a
        /// different text, as Load and the combo handlers do, sets it after the Enabled change.
        /// </summary>
        private void TxtPreHard_EnabledChanged(object sender, System.EventArgs e)
        {
            // EnabledChanged only fires when the value actually flips, so setting a box to its
            // current state does not rewrite its text.
            if ((sender as TextBox).Enabled)
            {
                (sender as TextBox).Text = "5";
                (sender as Control).Select();
            }
            else
                (sender as TextBox).Text = "0";
        }

        /// <summary>
        /// These four handlers are shared by all six tabs. The box they toggle belongs to the same
        /// tab as the sender button, whichever tab is selected at that moment.
        /// </summary>
        private void rbPrePH_CheckedChanged(object sender, System.EventArgs e)
        {
            // When the user moves between radios in one group, this fires twice: once for the
            // radio being cleared and once for the new one. That disables the old box and enables
            // the new one. A sender not in the list does nothing.
            if (sender == rbPrePH)
                txtPrePh.Enabled = (sender as RadioButton).Checked;
            else if (sender == rbAfterPH)
                txtAfterPh.Enabled = (sender as RadioButton).Checked;
            else if (sender == rbInterPH)
                txtInterPh.Enabled = (sender as RadioButton).Checked;
            else if (sender == rbPreProdPH)
                txtPreProdPh.Enabled = (sender as RadioButton).Checked;
            else if (sender == rbProdPH)
                txtProdPh.Enabled = (sender as RadioButton).Checked;
            else if (sender == rbProd1PH)
                txtProd1PH.Enabled = (sender as RadioButton).Checked;
        }

        /// <summary>
        /// Same pattern for the hardness radios. The enable or disable here in turn triggers
        /// TxtPreHard_EnabledChanged, which writes 5 or 0 into the box.
        /// </summary>
        private void rbPreHard_CheckedChanged(object sender, System.EventArgs e)
        {
            if (sender == rbPreHard)
                txtPreHard.Enabled = (sender as RadioButton).Checked;
            else if (sender == rbAfterHard)
                txtAfterHard.Enabled = (sender as RadioButton).Checked;
            else if (sender == rbInterHard)
                txtInterHard.Enabled = (sender as RadioButton).Checked;
            else if (sender == rbPreProdHard)
                txtPreProdHard.Enabled = (sender as RadioButton).Checked;
            else if (sender == rbProdHard)
                txtProdHard.Enabled = (sender as RadioButton).Checked;
            else if (sender == rbProd1Hard)
                txtProd1Hard.Enabled = (sender as RadioButton).Checked;
        }

        /// <summary>
        /// Same pattern for the LSI radios of the six tabs.
        /// </summary>
        private void rbPreLSI_CheckedChanged(object sender, System.EventArgs e)
        {
            if (sender == rbPreLSI)
                txtPreLSI.Enabled = (sender as RadioButton).Checked;
            else if (sender == rbAfterLSI)
                txtAfterLSI.Enabled = (sender as RadioButton).Checked;
            else if (sender == rbInterLSI)
                txtInterLSI.Enabled = (sender as RadioButton).Checked;
            else if (sender == rbPreProdLSI)
                txtPreProdLSI.Enabled = (sender as RadioButton).Checked;
            else if (sender == rbProdLSI)
                txtProdLSI.Enabled = (sender as RadioButton).Checked;
            else if (sender == rbProd1LSI)
                txtProd1LSI.Enabled = (sender as RadioButton).Checked;
        }

        /// <summary>
        /// Same pattern for the alkalinity radios of the six tabs.
        /// </summary>
        private void rbPreAlk_CheckedChanged(object sender, System.EventArgs e)
        {
            if (sender == rbPreAlk)
                txtPreAlk.Enabled = (sender as RadioButton).Checked;
            else if (sender == rbAfterAlk)
                txtAfterAlk.Enabled = (sender as RadioButton).Checked;
            else if (sender == rbInterAlk)
                txtInterAlk.Enabled = (sender as RadioButton).Checked;
            else if (sender == rbPreProdAlk)
                txtPreProdAlk.Enabled = (sender as RadioButton).Checked;
            else if (sender == rbProdAlk)
                txtProdAlk.Enabled = (sender as RadioButton).Checked;
            else if (sender == rbProd1Alk)
                txtProd1Alk.Enabled = (sender as RadioButton).Checked;
        }

        /// <summary>
        /// Shared Leave check for the six pH boxes. A value outside 0 to 14, such as 15, is
        /// reported, the box is cleared, and focus returns to it.
        /// </summary>
        private void txtPrePh_Leave(object sender, System.EventArgs e)
        {
            if (Utilities.GetValue((sender as TextBox).Text) < 0 || Utilities.GetValue((sender as TextBox).Text) > 14)
            {
                MessageBox.Show("pH value must be in the range of 0 - 14", "Range Validation");
                (sender as TextBox).Text = "";
                (sender as TextBox).Focus();
            }
        }

        /// <summary>
        /// Shared Leave check for the LSI boxes, accepting -10 to 10 inclusive; for example, -10.5
        /// is reported and cleared.
        /// </summary>
        private void txtPreLSI_Leave(object sender, System.EventArgs e)
        {
            if (Utilities.GetValue((sender as TextBox).Text) < -10 || Utilities.GetValue((sender as TextBox).Text) > 10)
            {
                MessageBox.Show("LSI value must be in the range of (-10) - 10", "Range Validation");
                (sender as TextBox).Text = "";
                (sender as TextBox).Focus();
            }
        }

        /// <summary>
        /// Key filter for the pH, hardness and alkalinity boxes. It allows digits, backspace
        /// (character 8) and the first character of Globals.DecimalChar, and blocks a second
        /// separator. char.IsNumber also accepts other Unicode numeric characters.
        /// </summary>
        private void txtPrePh_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != 8 && !e.KeyChar.Equals(Globals.DecimalChar.ToCharArray()[0]))
            {
                e.Handled = true;
            }
            // The check looks at the whole current text, so once a separator is present, typing
            // another is rejected even if the selection would replace the existing one.
            if ((sender as TextBox).Text.Contains(Globals.DecimalChar) && e.KeyChar == Globals.DecimalChar.ToCharArray()[0])
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Key filter for the LSI boxes: the same as the pH filter, but a minus sign is also
        /// accepted, at most one per box.
        /// </summary>
        private void txtPreLSI_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != 8 && !e.KeyChar.Equals(Globals.DecimalChar.ToCharArray()[0]) && !e.KeyChar.Equals('-'))
            {
                e.Handled = true;
            }
            if ((sender as TextBox).Text.Contains(Globals.DecimalChar) && e.KeyChar == Globals.DecimalChar.ToCharArray()[0])
            {
                e.Handled = true;
            }
            // Only the presence of a minus sign is checked, not its position, so a minus can be
            // typed after digits, as in 3-.
            if ((sender as TextBox).Text.Contains("-") && e.KeyChar == '-')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Hardness Leave check, accepting 0 to 10000 inclusive.
        /// </summary>
        private void txtPreHard_Leave(object sender, System.EventArgs e)
        {
            if (Utilities.GetValue((sender as TextBox).Text) < 0 || Utilities.GetValue((sender as TextBox).Text) > 10000)
            {
                MessageBox.Show("Hardness value must be in the range of 0 - 10000", "Range Validation");
                (sender as TextBox).Text = "";
                (sender as TextBox).Focus();
            }
        }

        /// <summary>
        /// Alkalinity Leave check, accepting 0 to 100000 inclusive; 100001 is reported and cleared.
        /// </summary>
        private void txtPreAlk_Leave(object sender, System.EventArgs e)
        {
            if (Utilities.GetValue((sender as TextBox).Text) < 0 || Utilities.GetValue((sender as TextBox).Text) > 100000)
            {
                MessageBox.Show("Alkalinity value must be in the range of 0 - 100000", "Range Validation");
                (sender as TextBox).Text = "";
                (sender as TextBox).Focus();
            }
        }

        /// <summary>
        /// btnCancel also carries DialogResult.Cancel, so the form closes afterwards and
        /// Dosing_FormClosing calls ExitWithNoDosing a second time. The second call gives the same
        /// result, since the method only clears flags and reads state it does not change.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.ExitWithNoDosing();
        }
        /// <summary>
        /// Clears the FlowsheetData flag of the point on the selected tab when that point has no
        /// saved option. Other tabs are not touched, and no flag is set true here. The flag is
        /// cleared by a saved row with option 0, by a missing row while other rows exist, or, when
        /// the table is empty, by a zero dosingOption field.
        /// </summary>
        private void ExitWithNoDosing()
        {
            DataRow drDose;
            if (tabControl1.SelectedTab == tabControl1.TabPages["PreFeedDosing"])
            {
                // Example: a wizard user picks a chemical on PreFeed, presses OK without an option
                // and gets the warning, but the flag is already true. If the table is still empty,
                // Cancel finds dosingOption1 is 0 and sets isFeedPreDose back to false.
                if (WinflowsData.Dosing.Rows.Count > 0)
                {
                    drDose = WinflowsData.Dosing.Rows.Find(1);
                    if (drDose != null)
                    {
                        // A saved row with a non-zero option leaves the flag unchanged.
                        if (Convert.ToInt32(drDose["DosingOption"]) == 0)
                            FlowsheetData.isFeedPreDose = false;
                    }
                    else
                        FlowsheetData.isFeedPreDose = false;
                }
                else if (dosingOption1 == 0)
                    FlowsheetData.isFeedPreDose = false;
            }
            else if (tabControl1.SelectedTab == tabControl1.TabPages["AfterFeedDosing"])
            {
                if (WinflowsData.Dosing.Rows.Count > 0)
                {
                    drDose = null;
                    drDose = WinflowsData.Dosing.Rows.Find(2);
                    if (drDose != null)
                    {
                        if (Convert.ToInt32(drDose["DosingOption"]) == 0)
                            FlowsheetData.isFeedAfterDose = false;
                    }
                    else
                        FlowsheetData.isFeedAfterDose = false;
                }
                else if (dosingOption2 == 0)
                    FlowsheetData.isFeedAfterDose = false;
            }
            else if (tabControl1.SelectedTab == tabControl1.TabPages["InterstageDosing"])
            {
                if (WinflowsData.Dosing.Rows.Count > 0)
                {
                    drDose = null;
                    drDose = WinflowsData.Dosing.Rows.Find(3);
                    if (drDose != null)
                    {
                        if (Convert.ToInt32(drDose["DosingOption"]) == 0)
                            FlowsheetData.isInterDose = false;
                    }
                    else
                        FlowsheetData.isInterDose = false;
                }
                else if (dosingOption3 == 0)
                    FlowsheetData.isInterDose = false;
            }
            else if (tabControl1.SelectedTab == tabControl1.TabPages["PreProductDosing"])
            {
                if (WinflowsData.Dosing.Rows.Count > 0)
                {
                    drDose = null;
                    drDose = WinflowsData.Dosing.Rows.Find(4);
                    if (drDose != null)
                    {
                        if (Convert.ToInt32(drDose["DosingOption"]) == 0)
                            FlowsheetData.isPreProductDose = false;
                    }
                    else
                        FlowsheetData.isPreProductDose = false;
                }
                else if (dosingOption4 == 0)
                    FlowsheetData.isPreProductDose = false;
            }
            else if (tabControl1.SelectedTab == tabControl1.TabPages["ProductDosing"])
            {
                if (WinflowsData.Dosing.Rows.Count > 0)
                {
                    drDose = null;
                    drDose = WinflowsData.Dosing.Rows.Find(5);
                    if (drDose != null)
                    {
                        if (Convert.ToInt32(drDose["DosingOption"]) == 0)
                            FlowsheetData.isProductDose = false;
                    }
                    else
                        FlowsheetData.isProductDose = false;
                }
                else if (dosingOption5 == 0)
                    FlowsheetData.isProductDose = false;
            }
            else if (tabControl1.SelectedTab == tabControl1.TabPages["Product1Dosing"])
            {
                if (WinflowsData.Dosing.Rows.Count > 0)
                {
                    drDose = null;
                    drDose = WinflowsData.Dosing.Rows.Find(6);
                    if (drDose != null)
                    {
                        if (Convert.ToInt32(drDose["DosingOption"]) == 0)
                            FlowsheetData.isProduct1Dose = false;
                    }
                    else
                        FlowsheetData.isProduct1Dose = false;
                }
                else if (dosingOption6 == 0)
                    FlowsheetData.isProduct1Dose = false;
            }
        }

        /// <summary>
        /// Runs on every close, including after a successful OK. By then the selected tab's row
        /// holds the option just saved, so a dosed point keeps its flag.
        /// </summary>
        private void Dosing_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.ExitWithNoDosing();
        }
    }
}
