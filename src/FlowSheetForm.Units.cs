/*
 * Event handlers for the flowsheet form's toolbar buttons, menu items and diagram buttons, which
 * turn optional units (strippers, dosing points, pumps, feed bypass) on and off, switch the pass
 * layout, and open the editing dialog for each unit. Most toggle handlers copy the clicked
 * control's Checked state to its twin menu item or toolbar button, store the result in a
 * FlowsheetData flag, and update or seed the matching rows in WinflowsData. Each change that
 * alters the design sets m_isFlowSheetStateChanged, calls OnDataChange, and then shows or hides
 * the diagram control and redraws MainPanel or the form. The toolbar button's Checked value is the
 * one every handler reads afterwards.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Reflection;
using System.Diagnostics;
using System.Resources;
using AppUI.Utility;
using AppUI.Data;

namespace AppUI
{
	public partial class FlowSheetForm : System.Windows.Forms.Form
	{

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// The menu item and the toolbar button share this handler. The exact sender type decides
        /// which way the Checked state is copied, so both controls end up showing the same state
        /// before the flag is read from the button.
        /// </summary>
        private void toolStripButton15_CheckedChanged(object sender, EventArgs e)
        {
            if( sender.GetType() == typeof(ToolStripMenuItem))
                this.toolStripButton15.Checked = (sender as ToolStripMenuItem).Checked;
            else
                this.feedBypassToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;

            // The flag is read from the toolbar button rather than from the sender, so a click on
            // either control gives the same result once the copy above has run.
            FlowsheetData.isFeedByPass = this.toolStripButton15.Checked;

            // Switching bypass off zeroes the stored bypass amount in the first flow-spec row, so
            // a hidden value is not carried into the calculation. An empty FlowSpecification
            // table has no row to reset and is skipped.
            if (!FlowsheetData.isFeedByPass && WinflowsData.FlowSpecification.Rows.Count > 0)
            {
                WinflowsData.FlowSpecification.Rows[0]["ByPass"] = 0;
            }
            // The text box and its label show only while bypass is on. Setting them after the data
            // update means a redraw never shows an input box for a value that has just been
            // zeroed.
            m_isFlowSheetStateChanged = true;
            this.txtFeedByPass.Visible = this.toolStripButton15.Checked;
            label13.Visible = this.toolStripButton15.Checked;
            this.Refresh();
        }

        private void btnFeed_Click(object sender, System.EventArgs e)
        {
            // The flow-rate dialog edits the shared data directly. The change flag is set only
            // when the dialog returns OK.
            FlowRates flows = new FlowRates();
            DialogResult result = flows.ShowDialog();
            if (result == DialogResult.OK)
            {
                m_isFlowSheetStateChanged = true;
                OnDataChange();
            }
            // The recycle labels and the panel are refreshed whatever the dialog returns, so the
            // diagram is redrawn even after Cancel.
            SetRecycleLabels();
            MainPanel.Refresh();
        }

		private void btnWaterAnalysis_Click(object sender, System.EventArgs e)
		{
			// The project number and the new-project flag come from the form's own state.
			WaterAnalysisForm swa = new WaterAnalysisForm(m_projectNumber, m_isNew, false);
			DialogResult result = swa.ShowDialog();
			if(result == DialogResult.OK)
			{
				m_isFlowSheetStateChanged = true;
				OnDataChange();
			}
		}


		private void btnFeedStripper_Click(object sender, System.EventArgs e)
		{
            string passType = "";
            int pass = 0;
            // The Name property is read through reflection, so this handler can serve any sender
            // that has a Name. The four stripper buttons map to indexes 0 to 3, and an unknown
            // name keeps index 0, the feed stripper.
            string senderType = sender.GetType().GetProperty("Name").GetValue(sender, null).ToString();
            switch (senderType)
            {
                case "btnFeedStripper":
                    pass = 0;
                    break;
                case "btnInterPassStripper":
                    pass = 1;
                    break;
                case "btnPreProductStripper":
                    pass = 2;
                    break;
                case "btnProductStripper":
                    pass = 3;
                    break;
                default:
                    break;
            }

            // The layout string is taken from whichever of the four layout buttons is checked,
            // tested in this order. If none of them is checked, passType stays an empty string and
            // the dialog receives it unchanged.
            if(this.singlePassTSButton.Checked)
                passType = "SinglePass";
            else if(this.twoPassTSButton.Checked)
                passType = "TwoPass";
            else if(this.twoStageTSButton.Checked)
                passType = "TwoStage";
            else if (this.threePassTSButton.Checked)
                passType = "ThreePass";
            
            // The first argument is the constant 1, not the project number. The pass index chosen
            // above tells the dialog which stripper position to edit.
            Stripper swa = new Stripper(1, passType, pass);
            DialogResult result = swa.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                m_isFlowSheetStateChanged = true;
                OnDataChange();
            }
		}


		/// <summary>
		/// Each of the four layout handlers sets exactly one layout flag and clears the others,
		/// including isThreePassInter, so the layout flags stay mutually exclusive.
		/// </summary>
		private void singlePassTSButton_Click(object sender, System.EventArgs e)
		{
			FlowsheetData.isSingleStage= true;
			FlowsheetData.isTwoPass= false;
			FlowsheetData.isThreePass= false;
			FlowsheetData.isTwoStage= false;
            FlowsheetData.isThreePassInter = false;
			SetFlowSheetControls();
			// A single pass has no second or third RO pass, so the RO data for passes 2 and 3 is
			// cleared. Otherwise stale element data would stay in the tables.
			ClearROInfo(2);
			ClearROInfo(3);
			m_isFlowSheetStateChanged = true;
			OnDataChange();
			MainPanel.Refresh();
		}

		private void twoPassTSButton_Click(object sender, System.EventArgs e)
		{
			FlowsheetData.isTwoPass= true;
			FlowsheetData.isSingleStage= false;
			FlowsheetData.isThreePass= false;
			FlowsheetData.isTwoStage= false;
            FlowsheetData.isThreePassInter = false;
			SetFlowSheetControls();
			// Two passes keep pass 2 but drop pass 3. The pump discharge pressure flag is also
			// reset for this layout.
			ClearROInfo(3);
			Globals.isPumpDischargePressure = false;
			m_isFlowSheetStateChanged = true;
			OnDataChange();
			MainPanel.Refresh();
		}

		private void twoStageTSButton_Click(object sender, System.EventArgs e)
		{
			FlowsheetData.isTwoStage= true;
			FlowsheetData.isTwoPass= false;
			FlowsheetData.isSingleStage= false;
			FlowsheetData.isThreePass= false;
            FlowsheetData.isThreePassInter = false;
			SetFlowSheetControls();
			// The two-stage layout keeps stage 2 data and clears only pass 3. Unlike the two-pass
			// handler, it leaves Globals.isPumpDischargePressure as it is.
			ClearROInfo(3);
			m_isFlowSheetStateChanged = true;
			OnDataChange();
			MainPanel.Refresh();
		}

        private void threePassTSButton_Click(object sender, System.EventArgs e)
		{
            // The same handler serves both three-pass variants. The sender's name picks the
            // interpass variant, whether the click came from threePassInterToolStripMenuItem or
            // threePassInterTSButton, and the choice is kept in the isToolStrip field.
            if (sender.GetType() == typeof(ToolStripMenuItem))
            {
                if ((sender as ToolStripMenuItem).Name == "threePassInterToolStripMenuItem")
                    isToolStrip = true;
                else
                    isToolStrip = false;
            }
            else
            {
                if ((sender as ToolStripButton).Name == "threePassInterTSButton")
                    isToolStrip = true;
                else
                    isToolStrip = false;
            }

            // Only one of isThreePass and isThreePassInter is set. Any other three-pass button or
            // menu item selects the plain three-pass layout.
            if (!isToolStrip)
            {
                FlowsheetData.isThreePass = true;
                FlowsheetData.isThreePassInter = false;
            }
            else
            {
                FlowsheetData.isThreePass = false;
                FlowsheetData.isThreePassInter = true;
            }
			FlowsheetData.isTwoPass= false;
			FlowsheetData.isSingleStage= false;
			FlowsheetData.isTwoStage= false;
			// No RO data is cleared here, because three passes can use every pass. The pump
			// discharge pressure flag is reset, as in the two-pass handler.
			Globals.isPumpDischargePressure = false;
			SetFlowSheetControls();
			m_isFlowSheetStateChanged = true;
			OnDataChange();
			MainPanel.Refresh();
		}

		private void btnRO1_Click(object sender, System.EventArgs e)
		{
			try
			{
				int pass = 0;
                // The RO buttons map to pass indexes 0 to 2, and an unknown name falls back to 0.
                string senderType = sender.GetType().GetProperty("Name").GetValue(sender, null).ToString();
                switch (senderType)
                {
                    case "btnRO1":
                        pass = 0;
                        break;
                    case "btnRO2":
                        pass = 1;
                        break;
                    case "btnRO3":
                        pass = 2;
                        break;
                    default:
                        break;
                }

				// The dialog takes the layout as a number read from the FlowsheetData flags rather
				// than from the buttons. Single pass gives 1, two pass gives 2 and two stage gives
				// 3. Anything else, including both three-pass variants, gives 4.
				int passType = 1;	
				if(FlowsheetData.isSingleStage)
                    passType =1;
                else if(FlowsheetData.isTwoPass)
                    passType = 2;
				else if(FlowsheetData.isTwoStage)
					passType = 3;
				else
					passType =4;


				ROElementData roElement = new ROElementData(m_projectNumber, m_isNew, false, passType, pass);
				
				DialogResult result = roElement.ShowDialog(this);

				if( result == DialogResult.OK )
				{
					m_isFlowSheetStateChanged = true ;
					OnDataChange() ;
					// The combine-stages menu item is synced to Globals.isCombineStages once the
					// element dialog has closed with OK.
					combineStagesToolStripMenuItem.Checked = Globals.isCombineStages;
				}
			}
			catch(Exception)
			{
                
			}
		}

		private void btnFeedPreDose_Click(object sender, System.EventArgs e)
		{
            string passType = "";
            int point = 0;
            // The six dosing buttons map to points 0 to 5, in the order feed pre, feed after,
            // interpass, pre-product, product 1 and product. An unrecognised name keeps point 0.
            string senderType = sender.GetType().GetProperty("Name").GetValue(sender, null).ToString();
            switch (senderType)
            {
                case "btnFeedPreDose":
                    point = 0;
                    break;
                case "btnFeedAfterDose":
                    point = 1;
                    break;
                case "btnInterpassDosing":
                    point = 2;
                    break;
                case "btnPreProductDosing":
                    point = 3;
                    break;
                case "btnProduct1Dose":
                    point = 4;
                    break;
                case "btnProductDose":
                    point = 5;
                    break;
                default:
                    break;
            }
    
            if (this.singlePassTSButton.Checked)
                passType = "SinglePass";
            else if (this.twoPassTSButton.Checked)
                passType = "TwoPass";
            else if (this.twoStageTSButton.Checked)
                passType = "TwoStage";
            else if (this.threePassTSButton.Checked)
                passType = "ThreePass";

            Dosing dosing = new Dosing(1, passType, point);
            DialogResult result = dosing.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                m_isFlowSheetStateChanged = true;
                OnDataChange();
            }
            // The chemical name labels are refreshed whatever the dialog result, so the diagram
            // always shows the names currently stored.
            DisplayChemicalName();
            MainPanel.Refresh();
		}

		private void btnProductStripper_Click(object sender, System.EventArgs e)
		{
			// This handler uses the three-argument Stripper constructor with the project number,
			// unlike btnFeedStripper_Click, which passes a pass index.
			Stripper stripp = new Stripper(m_projectNumber, m_isNew, false);
			DialogResult result = stripp.ShowDialog(this);
			if(result == DialogResult.OK)
			{
				m_isFlowSheetStateChanged = true;
				OnDataChange();
			}
		}

		/// <summary>
		/// The pumps map to indexes 0 to 2. The layout string follows the same four-button test as
		/// the stripper and dosing handlers.
		/// </summary>
		private void btnPump_Click(object sender, System.EventArgs e)
		{
            string passType = "";
            int pump = 0;
            string senderType = sender.GetType().GetProperty("Name").GetValue(sender, null).ToString();
            switch (senderType)
            {
                case "btnPump":
                    pump = 0;
                    break;
                case "btnInterpassPump":
                    pump = 1;
                    break;
                case "btnProductPump":
                    pump = 2;
                    break;
                default:
                    break;
            }
            if (this.singlePassTSButton.Checked)
                passType = "SinglePass";
            else if (this.twoPassTSButton.Checked)
                passType = "TwoPass";
            else if (this.twoStageTSButton.Checked)
                passType = "TwoStage";
            else if (this.threePassTSButton.Checked)
                passType = "ThreePass";

            PumpSpecification pumpSpec = new PumpSpecification(1, passType, pump);
            // The dialog result is ignored, so this handler never sets the change flag or calls
            // OnDataChange.
            pumpSpec.ShowDialog(this);
		}
	
		private void toolStripButton4_Click(object sender, System.EventArgs e)
		{
			// Starts the system calculator as a separate process and does not wait for it.
			// toolStripButton8_Click does the same.
			Process calcprocess = new Process();
			calcprocess.StartInfo.FileName = "calc.exe";
			calcprocess.Start();
		}

        private void twoPassTSButton_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void interpassPumpTSButton_CheckedChanged(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(ToolStripMenuItem))
                this.interpassPumpTSButton.Checked = (sender as ToolStripMenuItem).Checked;
            else
                this.interpumpTSMenuItem1.Checked = (sender as ToolStripButton).Checked;

            FlowsheetData.isInterPump = this.interpassPumpTSButton.Checked;

            // Both branches zero the back pressure of every ROElementData row whose Pass is 1,
            // provided ROData has a row keyed 1. The branch chosen by the pump flag and the layout
            // does not change what is written.
            if(FlowsheetData.isInterPump && (FlowsheetData.isTwoPass||FlowsheetData.isThreePass||FlowsheetData.isThreePassInter))
            {
                DataRow roDataRow = WinflowsData.ROData.Rows.Find(1); 
                
                if (roDataRow != null)
                {
                    // The filter string is built by concatenation, so "Pass = " + 1 becomes the
                    // DataTable expression "Pass = 1".
                    foreach (DataRow ro in WinflowsData.ROElementData.Select("Pass = " + 1))
                    {
                        ro["BackPressure"] = 0;
                    }
                }
            }
            else
            {
                DataRow roDataRow = WinflowsData.ROData.Rows.Find(1); 
                if (roDataRow != null)
                {
                    foreach (DataRow ro in WinflowsData.ROElementData.Select("Pass = " + 1))
                    {
                        ro["BackPressure"] = 0;
                    }
                }
            }
            m_isFlowSheetStateChanged = true;
            OnDataChange();
            // The interpass pump button on the diagram follows the toolbar state.
            this.btnInterpassPump.Visible = this.interpassPumpTSButton.Checked;
            MainPanel.Refresh();
        }

        private void preProductPumpTSButton_CheckedChanged(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(ToolStripMenuItem))
                this.preProductPumpTSButton.Checked = (sender as ToolStripMenuItem).Checked;
            else
                this.preProductPumpToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;

            FlowsheetData.isPreProductPump = this.preProductPumpTSButton.Checked;
            
            // Back pressures are reset only when the pre-product pump is switched on in a
            // three-pass layout. The rows touched are the pass-2 element rows, and only when
            // ROData holds key 2. Switching the pump off leaves the stored values as they are.
            if (FlowsheetData.isPreProductPump)
            {
                if(FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                {
                    DataRow roDataRow = WinflowsData.ROData.Rows.Find(2); 
                    
                    if (roDataRow != null)
                    {
                        foreach (DataRow ro in WinflowsData.ROElementData.Select("Pass = " + 2))
                        {
                            // A row already marked Deleted has no current values to write, so it
                            // is skipped rather than assigned.
                            if (ro.RowState != DataRowState.Deleted)
                                ro["BackPressure"] = 0;
                        }
                    }
                }
            }
            m_isFlowSheetStateChanged = true;
            OnDataChange();
            this.btnProductPump.Visible = this.preProductPumpTSButton.Checked;
            MainPanel.Refresh();
        }

         	private void feedStripperToolStripButton_Click(object sender, System.EventArgs e)
		{
             if (sender.GetType() == typeof(ToolStripMenuItem))
                this.feedStripperToolStripButton.Checked = (sender as ToolStripMenuItem).Checked;
            else
                this.co2StripperFeedToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;
            
            // Stripper rows are keyed 1 to 4: feed, interpass, pre-product and product. That order
            // differs from the 0 to 3 pass index used by btnFeedStripper_Click.
            FlowsheetData.isFeedStripper = this.feedStripperToolStripButton.Checked;
			m_isFlowSheetStateChanged = true;
			if(!FlowsheetData.isFeedStripper)
			{
				ClearStripperInfo(1);
			}
			else
			{
				// When the stripper is switched on and no Stripping row exists for key 1, a row of
				// default values is added after clearing any leftover stripper data. An existing
				// row is kept, so its settings survive an off-then-on toggle only if
				// ClearStripperInfo left it in place.
				if(WinflowsData.Stripping.Rows.Find(1) == null)
				{
					ClearStripperInfo(1);
					object[] temp = {1,false, 0, false, 0, false, 0};
					WinflowsData.Stripping.Rows.Add(temp);
				}
				// AcceptChanges commits every pending change in the whole data set, not only the
				// new stripper row. All rows become Unchanged after this call.
				WinflowsData.WinflowsDataBase.AcceptChanges();
			}
			OnDataChange();
            this.btnFeedStripper.Visible = this.feedStripperToolStripButton.Checked;
			this.Refresh();
		}

		private void interPassStripperTSButton_CheckedChanged(object sender, System.EventArgs e)
		{
            if (sender.GetType() == typeof(ToolStripMenuItem))
                this.interPassStripperTSButton.Checked = (sender as ToolStripMenuItem).Checked;
            else
                this.cO2StripperInterToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;

			FlowsheetData.isInterStripper = this.interPassStripperTSButton.Checked;
			m_isFlowSheetStateChanged = true;
			OnDataChange();
			if(!FlowsheetData.isInterStripper)
				ClearStripperInfo(2);
			else
			{
				if(WinflowsData.Stripping.Rows.Find(2) == null)
				{
					ClearStripperInfo(2);
					object[] temp = {2,false, 0, false, 0, false, 0};
					WinflowsData.Stripping.Rows.Add(temp);
				}
				WinflowsData.WinflowsDataBase.AcceptChanges();
			}
			
			// Where the interpass stripper button sits depends on the layout. In two stage its
			// bottom edge lines up with the top of txtRecycle. In two pass it moves to the fixed
			// Top of 178. Other layouts keep its current position.
			if(this.twoStageTSButton.Checked)
			{
				this.btnInterPassStripper.Top = this.txtRecycle.Top - this.btnInterPassStripper.Height;
			}
			if(this.twoPassTSButton.Checked)
			{
				this.btnInterPassStripper.Top = 178;
			}

			this.btnInterPassStripper.Visible = this.interPassStripperTSButton.Checked;
			
			MainPanel.Refresh();
		}

		private void preProductStripperToolStripButton_CheckedChanged(object sender, System.EventArgs e)
		{
            if (sender.GetType() == typeof(ToolStripMenuItem))
                this.preProductStripperToolStripButton.Checked = (sender as ToolStripMenuItem).Checked;
            else
                this.cO2StripperPreProductToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;
			// Unlike the feed and interpass handlers, the change flag and OnDataChange come after
			// the table update here.
			FlowsheetData.isPreProductStripper = this.preProductStripperToolStripButton.Checked;
			if(!FlowsheetData.isPreProductStripper)
				ClearStripperInfo(3);
			else
			{
				if(WinflowsData.Stripping.Rows.Find(3) == null)
				{
					ClearStripperInfo(3);
					object[] temp = {3,false, 0, false, 0, false, 0};
					WinflowsData.Stripping.Rows.Add(temp);
				}
				WinflowsData.WinflowsDataBase.AcceptChanges();
			}
			m_isFlowSheetStateChanged = true;
			OnDataChange();
            this.btnPreProductStripper.Visible = this.preProductStripperToolStripButton.Checked;
			MainPanel.Refresh();
		}

		private void productStripperToolStripButton_CheckedChanged(object sender, System.EventArgs e)
		{
            if (sender.GetType() == typeof(ToolStripMenuItem))
                this.productStripperToolStripButton.Checked = (sender as ToolStripMenuItem).Checked;
            else
                this.cO2StripperProductToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;

			FlowsheetData.isProductStripper = this.productStripperToolStripButton.Checked;
			m_isFlowSheetStateChanged = true;
			OnDataChange();
			if(!FlowsheetData.isProductStripper)
				ClearStripperInfo(4);
			else
			{
				// This is the same seeding rule as the other stripper handlers, with key 4 for the
				// product stripper.
				if(WinflowsData.Stripping.Rows.Find(4) == null)
				{
					ClearStripperInfo(4);
					object[] temp = {4,false, 0, false, 0, false, 0};
					WinflowsData.Stripping.Rows.Add(temp);
				}
				WinflowsData.WinflowsDataBase.AcceptChanges();
			}

            this.btnProductStripper.Visible = this.productStripperToolStripButton.Checked;
			this.Refresh();
		}

		private void feedPreDoseToolStripButton_CheckedChanged(object sender, System.EventArgs e)
		{
            if (sender.GetType() == typeof(ToolStripMenuItem))
                this.feedPreDoseToolStripButton.Checked = (sender as ToolStripMenuItem).Checked;
            else
                this.feedPreDosingToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;

			FlowsheetData.isFeedPreDose = this.feedPreDoseToolStripButton.Checked;
			m_isFlowSheetStateChanged = true;
			OnDataChange();
			// The chemical label is centred over its button using integer halves. For a button at
			// Left 100 with Width 40 and a label of Width 60, this gives 100 + 20 - 30 = 90.
			this.lblChemPD.Left = btnFeedPreDose.Left + btnFeedPreDose.Width/2 - this.lblChemPD.Width/2;
			// The chained assignment gives the label and the button the same visibility from the
			// toolbar state.
			lblChemPD.Visible = btnFeedPreDose.Visible =  this.feedPreDoseToolStripButton.Checked;
			if(!FlowsheetData.isFeedPreDose)
			{
				// Switching the dose off resets the stored chemical name to "None" and clears
				// dosing record 1. The record numbers run from 1 (feed pre-dose) to 6 (product 1).
				Globals.FeedPreChem = "None";
				ClearChemicalInfo(1); 
			}
            DisplayChemicalName();
			MainPanel.Refresh();
		}

		private void feedAfterDoseToolStripButton_Click(object sender, System.EventArgs e)
		{
            if (sender.GetType() == typeof(ToolStripMenuItem))
                this.feedAfterDoseToolStripButton.Checked = (sender as ToolStripMenuItem).Checked;
            else
                this.feedAfterDosigingToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;

			FlowsheetData.isFeedAfterDose = this.feedAfterDoseToolStripButton.Checked;
			m_isFlowSheetStateChanged = true;
			OnDataChange();
			this.lblChemAD.Left = btnFeedAfterDose.Left + btnFeedAfterDose.Width/2 - this.lblChemAD.Width/2;
			lblChemAD.Visible = btnFeedAfterDose.Visible =  this.feedAfterDoseToolStripButton.Checked;
			if(!FlowsheetData.isFeedAfterDose)
			{
				Globals.FeedAfterChem = "None";
				ClearChemicalInfo(2); 
			}
			else
				WinflowsData.WinflowsDataBase.AcceptChanges();
            DisplayChemicalName();
			MainPanel.Refresh();
		}

		private void interpassDosingTSButton_CheckedChanged(object sender, System.EventArgs e)
		{
            if (sender.GetType() == typeof(ToolStripMenuItem))
                this.interpassDosingTSButton.Checked = (sender as ToolStripMenuItem).Checked;
            else
                this.interDosingToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;

			FlowsheetData.isInterDose = this.interpassDosingTSButton.Checked;
			m_isFlowSheetStateChanged = true;
			OnDataChange();
			this.lblChemIP.Left = btnInterpassDosing.Left + btnInterpassDosing.Width/2 - this.lblChemIP.Width/2;
			lblChemIP.Visible = btnInterpassDosing.Visible =  this.interpassDosingTSButton.Checked;
			if(!FlowsheetData.isInterDose)
			{
				Globals.InterPassChem = "None";
				ClearChemicalInfo(3); 
			}
			else
				WinflowsData.WinflowsDataBase.AcceptChanges();
            DisplayChemicalName();
			MainPanel.Refresh();
		}

		private void preProductDoseToolStripButton_CheckedChanged(object sender, System.EventArgs e)
		{
            if (sender.GetType() == typeof(ToolStripMenuItem))
                this.preProductDoseToolStripButton.Checked = (sender as ToolStripMenuItem).Checked;
            else
                this.preProductDosingToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;

			FlowsheetData.isPreProductDose= this.preProductDoseToolStripButton.Checked;
			m_isFlowSheetStateChanged = true;
			OnDataChange();
			this.lblChemPP.Left = btnPreProductDosing.Left + btnPreProductDosing.Width/2 - this.lblChemPP.Width/2;
			lblChemPP.Visible = btnPreProductDosing.Visible =  this.preProductDoseToolStripButton.Checked;
			if(!FlowsheetData.isPreProductDose)
			{
				Globals.PreProdChem = "None";
				ClearChemicalInfo(4); 
			}
			else
				WinflowsData.WinflowsDataBase.AcceptChanges();
            DisplayChemicalName();
			MainPanel.Refresh();
		}

		private void productDoseToolStripButton_CheckedChanged(object sender, System.EventArgs e)
		{
            if (sender.GetType() == typeof(ToolStripMenuItem))
                this.productDoseToolStripButton.Checked = (sender as ToolStripMenuItem).Checked;
            else
                this.productDosingToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;
			FlowsheetData.isProductDose = this.productDoseToolStripButton.Checked;
			m_isFlowSheetStateChanged = true;
			OnDataChange();
			// The locator dialog and the repositioning run only when the sender is the toolbar
			// button. A click on the menu item skips this block, so FlowsheetData.Product keeps
			// whatever value it last had.
			if(sender.GetType() == typeof(ToolStripButton))
			{
				FlowsheetData.Product = 2;
				// The locator dialog is skipped while isLoading is set, so a saved project can
				// restore the toggle without prompting. Cancel clears the flag and returns before
				// any positioning or cleanup.
				if(FlowsheetData.isProductDose && !isLoading)
				{
					DoseLocator DelLoc = new DoseLocator();
					if(DelLoc.ShowDialog() == DialogResult.Cancel)
					{
						FlowsheetData.isProductDose = false;
						return;
					}
				}

				// With no DoseLocator rows, no product dose location is recorded, so the dose is
				// turned off and its controls are hidden.
				if(WinflowsData.DoseLocator.Rows.Count == 0)
				{
					FlowsheetData.isProductDose = false;
					lblChemP.Visible = btnProductDose.Visible = false; 
					return;
				}

				DataRow dl = WinflowsData.DoseLocator.Rows.Find(FlowsheetData.Product);
				if(dl != null)
				{
					// The button's vertical position is picked from the first column of the
					// locator row. A value of 32 gives Top 85, and any other value, or a missing
					// row, gives Top 12.
					if(Convert.ToInt32(dl[0]) == 32)
						this.btnProductDose.Top = 85;
					else
						this.btnProductDose.Top = 12;
				}
				else
					this.btnProductDose.Top = 12;
					

				// The chemical label sits 13 pixels above the button and is centred on it in the
				// same way as the other dosing labels.
				this.lblChemP.Top = btnProductDose.Top - 13;
				this.lblChemP.Left = btnProductDose.Left + btnProductDose.Width/2 - this.lblChemP.Width/2;
				lblChemP.Visible = btnProductDose.Visible =  this.productDoseToolStripButton.Checked;
			}
			if(!FlowsheetData.isProductDose)
			{
				Globals.ProdChem = "None";
				ClearChemicalInfo(5); 
				DataRow dl = WinflowsData.DoseLocator.Rows.Find(FlowsheetData.Product);

                // The locator row keyed by FlowsheetData.Product is removed only if its second
                // column is 2, which ties it to this product dose. The product 1 handler removes
                // only rows whose second column is 1.
                if (dl != null && Convert.ToInt32(dl[1]) == 2)
				{
					WinflowsData.DoseLocator.Rows.Remove(WinflowsData.DoseLocator.Rows.Find(FlowsheetData.Product));
					FlowsheetData.isProductDose = false;
					lblChemP.Visible = btnProductDose.Visible = false; 
				}
			}
			else
				WinflowsData.WinflowsDataBase.AcceptChanges();

            DisplayChemicalName();
			MainPanel.Refresh();
		}

		private void product_1DoseToolStripButton_CheckedChanged(object sender, System.EventArgs e)
		{
            if (sender.GetType() == typeof(ToolStripMenuItem))
                this.product_1DoseToolStripButton.Checked = (sender as ToolStripMenuItem).Checked;
            else
                this.product_1DosingToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;

			FlowsheetData.isProduct1Dose = this.product_1DoseToolStripButton.Checked;
			m_isFlowSheetStateChanged = true;
			OnDataChange();
			if(sender.GetType() == typeof(ToolStripButton))
			{
				// Product 1 uses locator key 1, where the product dose uses key 2. The rest of
				// this handler repeats the product dose logic with its own flag, controls and
				// chemical record 6.
				FlowsheetData.Product = 1;
				if(FlowsheetData.isProduct1Dose && !isLoading)
				{
					DoseLocator DelLoc = new DoseLocator();
					if(DelLoc.ShowDialog() == DialogResult.Cancel)
					{
						FlowsheetData.isProduct1Dose = false;
						return;
					}
				}

				if(WinflowsData.DoseLocator.Rows.Count == 0)
				{
					FlowsheetData.isProduct1Dose = false;
					lblChemP1.Visible = btnProduct1Dose.Visible = false; 
					return;
				}

				DataRow dl = WinflowsData.DoseLocator.Rows.Find(FlowsheetData.Product);
				if(dl != null)
				{
					if(Convert.ToInt32(dl[0]) == 32)
						this.btnProduct1Dose.Top = 85;
					else
						this.btnProduct1Dose.Top = 12;
				}
				else
					this.btnProduct1Dose.Top = 12;
					

				this.lblChemP1.Top = btnProduct1Dose.Top - 13;
				this.lblChemP1.Left = btnProduct1Dose.Left + btnProduct1Dose.Width/2 - this.lblChemP1.Width/2;
				lblChemP1.Visible = btnProduct1Dose.Visible =  this.product_1DoseToolStripButton.Checked;
			}
			if(!FlowsheetData.isProduct1Dose)
			{
				Globals.Prod1Chem = "None";
				ClearChemicalInfo(6); 
				DataRow dl = WinflowsData.DoseLocator.Rows.Find(FlowsheetData.Product); 

				if(dl != null && Convert.ToInt32(dl[1]) == 1)
				{
					WinflowsData.DoseLocator.Rows.Remove(WinflowsData.DoseLocator.Rows.Find(FlowsheetData.Product));
					FlowsheetData.isProduct1Dose = false;
					lblChemP1.Visible = btnProduct1Dose.Visible = false; 
				}
			}
			else
				WinflowsData.WinflowsDataBase.AcceptChanges();
            DisplayChemicalName();
			MainPanel.Refresh();
		}

		private void singlePassTSButton_CheckStateChanged(object sender, System.EventArgs e)
		{
			// In the single-pass layout, the product and concentrate boxes are right-aligned to
			// btnRO2. For example, with btnRO2.Right at 300 and a box Width of 80, Left becomes
			// 220. Labels sit 5 pixels to the right of their boxes, and the recovery controls
			// share the product box's left edge.
			if(this.singlePassTSButton.Checked)
			{
				this.txtProduct.Left = this.btnRO2.Right - this.txtProduct.Width;
				this.txtConcentrate.Left = this.btnRO2.Right - this.txtConcentrate.Width;
				this.label5.Left = txtConcentrate.Right + 5 ;
				this.label6.Left = txtProduct.Right + 5 ;
				this.btnProductDose.Left = this.btnProductStripper.Right + 5; 
				// The product 1 dose button sits 48 pixels left of the product stripper's right
				// edge, and the product dose button 5 pixels past it.
				this.btnProduct1Dose.Left = this.btnProductStripper.Right - 48; 
				this.lblSysRecovery.Left = this.txtProduct.Left ;
				this.nudSysRecovery.Left = this.txtProduct.Left ;
				this.txtSysRecovery.Left = this.txtProduct.Left ;
			}
		}

		/// <summary>
		/// Swapping the image on press and release gives the RO button a pressed look. The cast
		/// assumes the sender is a Button.
		/// </summary>
		private void btnRO1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			(sender as Button).Image = Properties.Resources.rodownnew1;
		}

		private void btnRO1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			(sender as Button).Image = Properties.Resources.roUpnew1;
		}

		private void toolStripButton8_Click(object sender, System.EventArgs e)
		{
			Process calcprocess = new Process();
			calcprocess.StartInfo.FileName = "calc.exe";
			calcprocess.Start();
		}

		private void textBox3_Leave(object sender, System.EventArgs e)
		{
			// Row 0 of FlowSpecification must exist before the feed value can be written. An empty
			// table first gets a row of defaults.
			if(WinflowsData.FlowSpecification.Rows.Count == 0)
			{
				object[] newRow = {0, 0, 0, 0, 0, false, 0,true, 75,75,75,0,100,0,100};
				WinflowsData.FlowSpecification.Rows.Add(newRow);
			}
			// The row is written only when the entered value differs from the cached
			// Globals.FeedOptedFlow, so leaving the box without an edit does nothing.
			if(Globals.FeedOptedFlow != Utilities.GetValue(this.txtFeedFlow.Text))
			{
				DataRow drNewRow = WinflowsData.FlowSpecification.Rows[0];
				// The entered flow is converted from the current display unit into the stored unit
				// before it is saved. Flow Spec is set to 1 alongside it.
				drNewRow["Feed"] = UnitHelper.ToIntFlow(Utilities.GetValue(this.txtFeedFlow.Text),UnitHelper.FlowUnit);
				drNewRow["Flow Spec"] = 1;
				// Focus moves to the feed button before the redraw. The cache is updated last, so
				// the next comparison uses the value just written.
				this.btnFeed.Focus();
				MainPanel.Refresh();
				Globals.FeedOptedFlow = Utilities.GetValue(this.txtFeedFlow.Text);
			}
		}

		/// <summary>
		/// Shows the pressed image for the stripper button. The cast assumes the sender is a
		/// Button.
		/// </summary>
		private void btnFeedStripper_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			(sender as Button).Image = Properties.Resources.co2stripperDown1 ;
		}
    }
}
