/*
 * Handles the flowsheet form's menu commands and the Enter, Escape and key filtering for the flow
 * and recovery text boxes. On Enter, the key handler picks a branch by the sender's Name and
 * checks the range of the typed value in internal flow units. It then writes the value into the
 * first row of WinflowsData.FlowSpecification, sets FlowsheetData.isFlowRatesOK and
 * m_isFlowSheetStateChanged, calls OnDataChange and repaints MainPanel. The menu handlers open
 * dialogs, export a scaled snapshot of MainPanel to an Excel report, or save the whole data set as
 * XML through a Save As dialog.
 */
using System;
using System.Data;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using AppUI.Data;
using AppUI.Utility;
using System.Drawing.Drawing2D;

namespace AppUI
{
    public partial class FlowSheetForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Key filter and commit handler shared by the flow and recovery text boxes. Enter (13)
        /// commits the value for whichever box raised the event, and Escape (27) rolls the text
        /// back to its last undo point.
        /// </summary>
        private void txtFeedByPass_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Allow only numeric key presses and backspace.
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != (Char)8 && e.KeyChar != Globals.DecimalChar.ToCharArray()[0])
            {
                // Any key other than a digit, backspace (8) or the first character of
                // Globals.DecimalChar is swallowed so it never reaches the text. Escape and Enter
                // are swallowed here too, but the checks below still act on them.
                e.Handled = true;
            }
            //if decimal point was entered within control another one is ignored
            if (((TextBox)sender).Text.Contains(Globals.DecimalChar) && e.KeyChar == Globals.DecimalChar.ToCharArray()[0])
            {
                // A second decimal separator is refused, so "1.5" can't become "1.5.".
                e.Handled = true;
            }
            //press on escape restores previous value
            if (e.KeyChar == (Char)27)
            {
                ((TextBox)sender).Undo();
                ((TextBox)sender).ClearUndo();
                // Moving focus to MainPanel takes the caret out of the box after the undo.
                MainPanel.Select();
            }
            if (e.KeyChar == (Char)13)
            {
                //Flow settings
                if (((TextBox)sender).Name == "txtFeedFlow")
                {
                    // Every branch returns early without an error when there is no
                    // FlowSpecification row, because all values are written to Rows[0].
                    if (WinflowsData.FlowSpecification.Rows.Count == 0)
                        return;
                    //Range Validation
                    double minValue = 0;
                    double maxValue = 12.61787;
                    string units = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
                    // The typed value is converted to internal units before rounding, so the
                    // limits above are internal-unit values. The error text converts them back
                    // with ToExtFlow for display.
                    double val1 = Math.Round(UnitHelper.ToIntFlow(Utilities.GetValue(txtFeedFlow.Text), UnitHelper.FlowUnit), 5);
                    if (val1 < minValue || val1 > maxValue)
                    {
                        System.Windows.Forms.MessageBox.Show("Feed Flow must be in the range " + UnitHelper.ToExtFlow(minValue, UnitHelper.FlowUnit) + units + " - " + Math.Round(UnitHelper.ToExtFlow(maxValue, UnitHelper.FlowUnit), 0) + units + ".", "Range Validation");
                        // Feed flow rolls back with Undo on failure, while the other flow boxes
                        // reset their text to 0.00.
                        txtFeedFlow.Undo();
                        txtFeedFlow.Focus();
                        return;
                    }
                    DataRow row = WinflowsData.FlowSpecification.Rows[0];
                    if (row != null)
                    {
                        // Setting Flow Spec to 1 and zeroing Product and Concentrate leaves Feed
                        // as the only nonzero flow in the row. The product branch uses 0 and the
                        // concentrate branch uses 2.
                        row["Flow Spec"] = 1;
                        // The stored value is the unrounded conversion, not val1, so it keeps full
                        // precision.
                        row["Feed"] = UnitHelper.ToIntFlow(Utilities.GetValue(txtFeedFlow.Text), UnitHelper.FlowUnit);
                        row["Product"] = 0;
                        row["Concentrate"] = 0;
                        FlowsheetData.isFlowRatesOK = true;
                        m_isFlowSheetStateChanged = true;
                        // OnDataChange runs after m_isFlowSheetStateChanged is set so it sees the
                        // new state.
                        OnDataChange();
                    }
                    MainPanel.Refresh();
                    return;
                }

                if (((TextBox)sender).Name == "txtFeedByPass")
                {
                    if (WinflowsData.FlowSpecification.Rows.Count == 0)
                        return;
                    //Range Validation
                    double minValue = 0;
                    double maxValue = 6.3089;
                    string units = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
                    // Bypass is rounded to 4 decimals before the range check, where feed flow is
                    // rounded to 5.
                    double val1 = Math.Round(UnitHelper.ToIntFlow(Utilities.GetValue(txtFeedByPass.Text), UnitHelper.FlowUnit), 4);
                    if (val1 < minValue || val1 > maxValue)
                    {
                        System.Windows.Forms.MessageBox.Show("Feed Bypass Flow must be in the range " + UnitHelper.ToExtFlow(minValue, UnitHelper.FlowUnit) + units + " - " + Math.Round(UnitHelper.ToExtFlow(maxValue, UnitHelper.FlowUnit), 2) + units + ".", "Range Validation");
                        // An out-of-range bypass is replaced by 0.00 in the box, but the row keeps
                        // its previous ByPass value.
                        txtFeedByPass.Text = string.Format("{0:0.00}", 0d);
                        txtFeedByPass.Focus();
                        return;
                    }
                    DataRow row = WinflowsData.FlowSpecification.Rows[0];
                    if (row != null)
                    {
                        // Clearing isByPassPercent means ByPass now holds a converted flow value,
                        // not a percentage.
                        row["isByPassPercent"] = false;
                        row["ByPass"] = UnitHelper.ToIntFlow(Utilities.GetValue(txtFeedByPass.Text), UnitHelper.FlowUnit);
                        FlowsheetData.isFlowRatesOK = true;
                        m_isFlowSheetStateChanged = true;
                        OnDataChange();
                    }
                    MainPanel.Refresh();
                    return;
                }
                //Recoveries settings
                if (((TextBox)sender).Name == "txtRecovery1")
                {
                    // The recovery branches compare the raw number with 0–99 and do no unit
                    // conversion. For example, 99.5 fails and the box is reset to "75" without
                    // touching the row.
                    if (WinflowsData.FlowSpecification.Rows.Count == 0)
                        return;
                    //ranged validation
                    if (Utilities.GetValue(txtRecovery1.Text) < 0.0f || Utilities.GetValue(txtRecovery1.Text) > 99f)
                    {
                        // A rejected value leaves Recovery1 in the row unchanged.
                        System.Windows.Forms.MessageBox.Show("Recovery value must be in the range of 0 - 99", "Range Validation");
                        txtRecovery1.Text = "75";
                        txtRecovery1.Focus();
                        return;
                    }
                    // The row count is checked again before Rows[0] is read.
                    if (WinflowsData.FlowSpecification.Rows.Count == 0)
                        return;
                    //isModifiedRecovery
                    if (Utilities.GetValue(((TextBox)sender).Text) != Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recovery1"]))
                    {
                        // The change flag and OnDataChange fire only when the typed recovery
                        // differs from the stored one. Pressing Enter on an unchanged value does
                        // not mark the flowsheet as modified.
                        m_isFlowSheetStateChanged = true;
                        OnDataChange();
                    }
                    // The value is written and isFlowRatesOK is set whether or not it changed.
                    WinflowsData.FlowSpecification.Rows[0]["Recovery1"] = Utilities.GetValue(txtRecovery1.Text);
                    FlowsheetData.isFlowRatesOK = true;
                    MainPanel.Refresh();
                    return;
                }

                if (((TextBox)sender).Name == "txtRecovery2")
                {
                    if (WinflowsData.FlowSpecification.Rows.Count == 0)
                        return;
                    //ranged validation
                    if (Utilities.GetValue(txtRecovery2.Text) < 0.0f || Utilities.GetValue(txtRecovery2.Text) > 99f)
                    {
                        System.Windows.Forms.MessageBox.Show("Recovery value must be in the range of 0 - 99", "Range Validation");
                        txtRecovery2.Text = "75";
                        txtRecovery2.Focus();
                        return;
                    }
                    if (WinflowsData.FlowSpecification.Rows.Count == 0)
                        return; 	
                    //isModifiedRecovery
                    if (Utilities.GetValue(((TextBox)sender).Text) != Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recovery2"]))
                    {
                        m_isFlowSheetStateChanged = true;
                        OnDataChange();
                    }
                    WinflowsData.FlowSpecification.Rows[0]["Recovery2"] = Utilities.GetValue(txtRecovery2.Text);
                    FlowsheetData.isFlowRatesOK = true;
                    MainPanel.Refresh();
                    return;
                }
                if (((TextBox)sender).Name == "txtRecovery3")
                {
                    if (WinflowsData.FlowSpecification.Rows.Count == 0)
                        return;
                    //ranged validation
                    if (Utilities.GetValue(txtRecovery3.Text) < 0.0f || Utilities.GetValue(txtRecovery3.Text) > 99f)
                    {
                        System.Windows.Forms.MessageBox.Show("Recovery value must be in the range of 0 - 99", "Range Validation");
                        txtRecovery3.Text = "75";
                        txtRecovery3.Focus();
                        return;
                    }
                    
                    // Here the stored Recovery3 is read for the comparison before the second
                    // row-count check below.
                    if (Utilities.GetValue(((TextBox)sender).Text) != Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recovery3"]))
                    {
                        m_isFlowSheetStateChanged = true;
                        OnDataChange();
                    }
                    if (WinflowsData.FlowSpecification.Rows.Count == 0)
                        return;
                    WinflowsData.FlowSpecification.Rows[0]["Recovery3"] = Utilities.GetValue(txtRecovery3.Text);
                    FlowsheetData.isFlowRatesOK = true;
                    MainPanel.Refresh();
                    return;
                }
                //Product settings
                if (((TextBox)sender).Name == "txtProduct")
                {
                    if (WinflowsData.FlowSpecification.Rows.Count == 0)
                        return;
                    //Range Validation
                    double minValue = 0;
                    double maxValue = 6.3089;
                    string units = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
                    // The product check converts only the typed text, without the stream term
                    // added when storing.
                    double val1 = Math.Round(UnitHelper.ToIntFlow(Utilities.GetValue(txtProduct.Text), UnitHelper.FlowUnit), 4);
                    if (val1 < minValue || val1 > maxValue)
                    {
                        System.Windows.Forms.MessageBox.Show("Product Flow must be in the range " + UnitHelper.ToExtFlow(minValue, UnitHelper.FlowUnit) + units + " - " + Math.Round(UnitHelper.ToExtFlow(maxValue, UnitHelper.FlowUnit), 2) + units + ".", "Range Validation");
                        txtProduct.Text = string.Format("{0:0.00}", 0);
                        txtProduct.Focus();
                        return;
                    }

                    if (WinflowsData.FlowSpecification.Rows.Count == 0)
                        return;
                    // dValueNew1 and dValueOld1 are computed but not used later in this branch.
                    double dValueNew1 = UnitHelper.ToIntFlow(Utilities.GetValue(((TextBox)sender).Text), UnitHelper.FlowUnit);
                    double dValueOld1 = Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Product"]);
                    DataRow row = WinflowsData.FlowSpecification.Rows[0];
                    if (row != null)
                    {
                        // Flow Spec 0 with Feed and Concentrate zeroed leaves Product as the only
                        // nonzero flow.
                        row["Flow Spec"] = 0;
                        row["Feed"] = 0;
                        // The stored product is the typed value plus the flow StreamsHelper
                        // returns for stream 46, converted together. For example, typing 10 when
                        // that stream reports 2 stores ToIntFlow(12). The range check above tested
                        // only ToIntFlow(10).
                        row["Product"] = UnitHelper.ToIntFlow(Utilities.GetValue(txtProduct.Text) + StreamsHelper.GetStreamFlow(46), UnitHelper.FlowUnit);
                        row["Concentrate"] = 0;
                        FlowsheetData.isFlowRatesOK = true;
                        m_isFlowSheetStateChanged = true;
                        OnDataChange();
                    }
                    MainPanel.Refresh();
                    return;
                }
                //Concentrate settings
                if (((TextBox)sender).Name == "txtConcentrate")
                {
                    if (WinflowsData.FlowSpecification.Rows.Count == 0)
                        return;
                    //Range Validation
                    double minValue = 0;
                    double maxValue = 6.3089;
                    string units = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
                    // This reads the sender's text, which in this branch is txtConcentrate.
                    double val1 = Math.Round(UnitHelper.ToIntFlow(Utilities.GetValue(((TextBox)sender).Text), UnitHelper.FlowUnit), 4);
                    if (val1 < minValue || val1 > maxValue)
                    {
                        System.Windows.Forms.MessageBox.Show("Concentrate Flow must be in the range " + UnitHelper.ToExtFlow(minValue, UnitHelper.FlowUnit) + units + " - " + Math.Round(UnitHelper.ToExtFlow(maxValue, UnitHelper.FlowUnit), 2) + units + ".", "Range Validation");
                        txtConcentrate.Text = string.Format("{0:0.00}", 0);
                        txtConcentrate.Focus();
                        return;
                    }
                    if (WinflowsData.FlowSpecification.Rows.Count == 0)
                        return;
                    double dValueNew = UnitHelper.ToIntFlow(Utilities.GetValue(((TextBox)sender).Text), UnitHelper.FlowUnit);
                    double dValueOld = Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Concentrate"]);
                    DataRow row = WinflowsData.FlowSpecification.Rows[0];
                    if (row != null)
                    {
                        // Flow Spec 2 with Feed and Product zeroed leaves Concentrate as the only
                        // nonzero flow.
                        row["Flow Spec"] = 2;
                        row["Feed"] = 0;
                        row["Product"] = 0;
                        row["Concentrate"] = UnitHelper.ToIntFlow(Utilities.GetValue(txtConcentrate.Text), UnitHelper.FlowUnit);
                        FlowsheetData.isFlowRatesOK = true;
                        m_isFlowSheetStateChanged = true;
                        OnDataChange();
                    }
                    // The concentrate branch ends the method by falling through instead of
                    // returning.
                    MainPanel.Refresh();
                }
            }
        }

		private void FlowSheetForm_Resize(object sender, System.EventArgs e)
		{
			
		}

		private void errorToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            // Opens the calculation error list as a modal dialog.
            CalcErrors ownForm = new CalcErrors();
            ownForm.ShowDialog();
		}

		private void streamDataToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Opens the stream data view as a modal dialog.
			StreamsData ownForm = new StreamsData();
			ownForm.ShowDialog();
		}

		private void FlowSheetForm_ResizeEnd(object sender, System.EventArgs e)
		{
			// After any user resize the form is maximized again and its maximize box is turned
			// off, so it stays full size inside the MDI parent.
			this.WindowState = FormWindowState.Maximized;
			this.MaximizeBox = false;
			// This needs MdiParent to be set, so the form must be opened as an MDI child.
			this.MdiParent.Select();

		}

		/// <summary>
		/// Exports a 60% scaled picture of the flowsheet panel to an Excel report, unless an ERI or
		/// turbo configuration still needs recalculation.
		/// </summary>
		private void resultsToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			if (FlowsheetData.isERI && Globals.isERINeedsRecalc)
			{
				MessageBox.Show("Input data has been changed, please perform RO calculation !", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			// The turbo check blocks only when the turbo is on stage 2 or later.
			if (FlowsheetData.isTurbo && Globals.TurboOnStage > 1 && Globals.isTurboNeedsRecalc)
			{
				MessageBox.Show("Input data has been changed, please perform RO calculation !", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			// The bitmap is the panel's full size, and DrawToBitmap fills it from ClientRectangle.
			Bitmap pb = new Bitmap(MainPanel.Width, MainPanel.Height);
			
			// The controls that are visible before the capture are recorded so they can be set
			// visible again afterwards.
			ArrayList fcs = new ArrayList();
			foreach(Control control in MainPanel.Controls)
			{
				if(control.Visible)
				{
					fcs.Add(control);
				}
			}

			MainPanel.DrawToBitmap(pb,MainPanel.ClientRectangle);
			// restores all visible panes
			foreach (Control control in fcs)
			{
				control.Visible = true;
			}
		
		
			// GetHbitmap makes a GDI bitmap from pb and FromHbitmap wraps it in a new Image, which
			// is disposed at the end.
			Image img = Image.FromHbitmap(pb.GetHbitmap());
			// Integer math multiplies before dividing. For example, a 1000×700 panel becomes
			// 600×420, and a width of 999 gives 59940/100 = 599.
			int nWidth = img.Width * 60/100;
			int nHeight = img.Height * 60/100;

			Bitmap b = new Bitmap(nWidth, nHeight);
			Graphics gr = Graphics.FromImage(b);

			// Bicubic interpolation is set before DrawImage so the downscale uses it. The Graphics
			// is disposed before b is handed on.
			gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
			gr.DrawImage(img, 0, 0, nWidth, nHeight);
			gr.Dispose();
			
			ExcelReport reportToExcel = new ExcelReport();
			// StartPoint has to finish using b before this method goes on, because b is disposed
			// right after it returns.
			reportToExcel.StartPoint(b);
			
			b.Dispose();
			img.Dispose();
			pb.Dispose();
		}

		/// <summary>
		/// Saves the whole data set to a .win XML file the user picks. A file name already open is
		/// offered as the default.
		/// </summary>
		private void saveAsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog sfd = new SaveFileDialog();
			string fileName = string.Empty;
			sfd.AddExtension  = true;
			sfd.Filter        = "WinFlows Files (*.win)| *.win";

			try
			{
				//Set the filename
				if (m_FileName != null && m_FileName != string.Empty)
				{
					// Only the name part of the current path is suggested, so the dialog opens in
					// its own default folder.
					fileName = Path.GetFileName(m_FileName);
				}

				//Set the parameters and Show SaveAs Dialog
				sfd.OverwritePrompt = true;
				sfd.FileName       = fileName;
				if (sfd.ShowDialog() == DialogResult.OK)
				{
					m_FileName = sfd.FileName;
					//Add project info

					if (WinflowsData.ProjectInfo.Rows.Count == 0)
					{
						// The first save of a project with no ProjectInfo row adds one whose
						// project name is the file name without extension, followed by five empty
						// fields.
						WinflowsData.ProjectInfo.Rows.Add(new object[] {			
                                                Path.GetFileNameWithoutExtension(m_FileName),
                                                "",
                                                "", "", "", ""});
					}
					else
					{
						//if empty
						string Test = "";
						Test = Path.GetFileNameWithoutExtension(m_FileName);
						if(WinflowsData.ProjectInfo.Rows[0]["ProjectName"].ToString() == System.String.Empty)
						{
							// An existing project name is kept, and only an empty name takes the
							// file name.
							WinflowsData.ProjectInfo.Rows[0]["ProjectName"] = Test;
						}

					}
				
				}
				else
				{
					// Cancel returns before anything is written, but the finally block still sets
					// the title from m_FileName.
					return;
				}

				//Save Current state
				UpdateFlowsheetState();
				// The modified flag is cleared before writing, and the catch block sets it again
				// if writing throws.
				m_isFlowSheetStateChanged = false;
				OnDataChange();
				WinflowsData.WinflowsDataBase.WriteXml(m_FileName);
				// AcceptChanges runs only after WriteXml succeeds, so a failed save keeps the
				// pending row changes.
				WinflowsData.WinflowsDataBase.AcceptChanges();
			}
			catch(Exception ex)
			{
				// If the save fails, the flowsheet is marked modified again so it still shows as
				// unsaved.
				m_isFlowSheetStateChanged = true;
				OnDataChange();
				MessageBox.Show("Project could not be saved: " + ex.Message, "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// The title is set whether the save succeeded, failed or was cancelled. After a
				// failure it shows the new name chosen in the dialog.
				this.Text = Path.GetFileName(m_FileName);
			}
		}

		private void reportOptionsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Opens the options form with page argument 5, modal to this form.
			OptionsForm optionsForm = new OptionsForm(5);
			optionsForm.ShowDialog(this);
		}

		private void toolStripMenuItem1_CheckedChanged(object sender, System.EventArgs e)
		{

		}

		private void toolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			// Opens the stream mixing dialog modally.
			MixStreams Mix = new MixStreams();
			Mix.ShowDialog();
		}

		private void combineStagesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Copies the menu item's Checked state to Globals.isCombineStages. This relies on the
			// item toggling its own check before the click handler reads it.
			Globals.isCombineStages = combineStagesToolStripMenuItem.Checked;
		}

		private void designGuidelinesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Hides all three recovery labels and text boxes. Nothing here shows them again.
		/// </summary>
		private void DisabledRecovery()
		{
			lblRecovery1.Visible = false;
			lblRecovery2.Visible = false;
			lblRecovery3.Visible = false;
			txtRecovery1.Visible = false;
			txtRecovery2.Visible = false;
			txtRecovery3.Visible = false;
		}
	}
}
