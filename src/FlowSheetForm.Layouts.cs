/*
 * Lays out the flowsheet window for the configuration held in FlowsheetData, checks that the RO
 * data is complete, and writes the project dataset to a file. SetFlowSheetControls picks one of
 * four layouts from the FlowsheetData flags and moves, shows or hides the diagram controls. It
 * then writes the chosen layout back into the flags, menu items and toolbar buttons so all three
 * agree, and reads the ROData rows keyed 1 and 2 to show split markers. CheckROData walks ROData
 * and ROElementData for as many RO units as the layout uses. SaveDiagram asks for a file name when
 * none is set, fills in the project name and serializes WinflowsData.WinflowsDataBase to XML.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using AppUI.Data;
using AppUI.Utility;


namespace AppUI
{
    public partial class FlowSheetForm : Form
    {
        #region Flowsheet Functions
        /// <summary>
        /// Only the first matching layout flag is acted on, in the order single stage, two pass,
        /// two stage, three pass. If none is set, no layout branch runs, but the cartridge filter,
        /// chemical and recycle labels, pump text, split markers and picture box below are still
        /// updated. Positions are absolute pixel offsets, and several controls are placed from
        /// another control's edges, so within a branch those anchor controls must be moved before
        /// the controls that follow them.
        /// </summary>
        private void SetFlowSheetControls()
        {
            #region Single Stage Flowsheet
            // Single stage shows one RO unit. The second and third units, the interpass and
            // pre-product equipment, and their recovery and flow labels are hidden below.
            if (FlowsheetData.isSingleStage)
            {
                btnFeed.Left = 132;
                txtFeedFlow.Left = 110;
                label7.Left = 185;

                txtFeedByPass.Left = 75;
                label13.Left = 95;

                txtRecycle.Left = 213;
                lblRecycle1Flow.Left = 266;

                btnFeedPreDose.Left = 184;
                btnArgoAnalyzer.Left = 210;
                btnArgoConc.Left = 450;
                btnFeedAfterDose.Left = 255;
                btnCF.Left = 274;
                btnFeedStripper.Left = 226;
                btnPump.Left = 315;
                btnRO1.Left = 372;
                lblRecovery1.Left = 438;
                txtRecovery1.Left = 441;
                lblArrRecovery1.Left = 438;
                txtArrRecovery1.Left = 441;

                btnInterPassStripper.Left = 480;
                btnInterpassPump.Left = 553;
                btnInterpassDosing.Left = 597;

                // The turbo, Pelton and ERI buttons all get the same x position, 5 px right of the
                // pump's left edge, so they share one spot on the diagram.
                btnTurbo.Left = btnPump.Left + 5;
                btnPelton.Left = btnPump.Left + 5;
                btnERI.Left = btnPump.Left + 5;

                // Product stripper and dose follow the RO1 button. With btnRO1 at 372 and, for
                // example, 60 px wide, its Right is 432 and the stripper starts at 437. The dose
                // button then starts 5 px past the stripper's right edge.
                btnProductStripper.Left = btnRO1.Right + 5;
                btnProductDose.Left = btnProductStripper.Right + 5;

                // btnProduct1Dose overlaps the stripper, starting 48 px left of its right edge;
                // every layout positions it the same way.
                btnProduct1Dose.Left = btnProductStripper.Right - 48;

                // btnRO2 is hidden in this layout and its Left is not set in this branch, so it
                // keeps its last position. Its right edge still decides where the product and
                // concentrate boxes end, and the system recovery controls line up with txtProduct.
                txtProduct.Left = btnRO2.Right - txtProduct.Width;
                txtConcentrate.Left = btnRO2.Right - txtConcentrate.Width;
                label5.Left = txtConcentrate.Right + 5;
                label6.Left = txtProduct.Right + 5;
                lblSysRecovery.Left = txtProduct.Left;
                nudSysRecovery.Left = txtProduct.Left;
                txtSysRecovery.Left = txtProduct.Left;

                lblRO1FeedFlow.Left = btnPump.Left -10;
                // The permeate flow label starts just past the middle of the RO1 button. With a 60
                // px button: 372 + 60 / 2 + 2 = 404, using integer division.
                lblRO1PermFlow.Left = btnRO1.Left + btnRO1.Width / 2 + 2;
                btnEDI.Left = btnProductDose.Right + 10;

                interDosingToolStripMenuItem.Text = "Interpass Dosing";
                interDosingToolStripMenuItem.ToolTipText = "Interpass Dosing";
                interpassDosingTSButton.ToolTipText = "Interpass Dosing";

                cO2StripperInterToolStripMenuItem.Text = "Interpass Stripper";
                cO2StripperInterToolStripMenuItem.ToolTipText = "Interpass Stripper";
                interPassStripperTSButton.ToolTipText = "Interpass Stripper";

                // This later assignment replaces the one above, so the RO1 feed flow label ends up
                // flush with the pump's left edge.
                lblRO1FeedFlow.Left = btnPump.Left;
                btnRO2.Visible = false;
                btnRO3.Visible = false;
                btnInterpassDosing.Visible = false;
                btnInterpassPump.Visible = false;
                btnInterPassStripper.Visible = false;
                btnPreProductDosing.Visible = false;
                btnPreProductStripper.Visible = false;
                btnProductPump.Visible = false;
                lblRecovery2.Visible = false;
                lblRecovery3.Visible = false;
                txtRecovery2.Visible = false;
                txtRecovery3.Visible = false;
                // The EDI button appears only while the EDI toolbar button is checked.
                btnEDI.Visible = EDITSButton.Checked;
                lblRO2FeedFlow.Visible = false;
                lblRO2PermFlow.Visible = false;
                lblRO3FeedFlow.Visible = false;
                lblRO3PermFlow.Visible = false;

                // label3 is placed from the hidden txtRecovery2 and is then hidden. The second
                // pair of assignments below is the one that takes effect, so label2 ends up 2 px
                // right of txtArrRecovery1.
                label2.Left = txtRecovery1.Right + 2;
                label3.Left = txtRecovery2.Right + 2;
                label3.Visible = false;
                label4.Visible = false;

                lblArrRecovery2.Visible = false;
                lblArrRecovery3.Visible = false;
                txtArrRecovery2.Visible = false;
                txtArrRecovery3.Visible = false;

                label2.Left = txtArrRecovery1.Right + 2;
                label3.Left = txtArrRecovery2.Right + 2;

                // Each chained assignment is evaluated right to left, so the flag, the menu item
                // and the toolbar button all receive the same value. After these lines,
                // isSingleStage is the only layout flag that is true.
                FlowsheetData.isSingleStage = singlePassToolStripMenuItem.Checked = singlePassTSButton.Checked = true;
                FlowsheetData.isTwoPass = twoPassToolStripMenuItem.Checked = twoPassTSButton.Checked = false;
                FlowsheetData.isTwoStage = twoStageToolStripMenuItem.Checked = twoStageTSButton.Checked = false;
                FlowsheetData.isThreePass = threePassToolStripMenuItem.Checked = threePassTSButton.Checked = false;
                FlowsheetData.isThreePassInter = threePassInterToolStripMenuItem.Checked = threePassInterTSButton.Checked = false;

                // Every interpass and pre-product option is cleared here, and below its menu item
                // and button are disabled. The user cannot turn these options back on until
                // another layout enables them.
                FlowsheetData.isInterDose = interDosingToolStripMenuItem.Checked = interpassDosingTSButton.Checked = false;
                FlowsheetData.isInterStripper = cO2StripperInterToolStripMenuItem.Checked = interPassStripperTSButton.Checked = false;
                FlowsheetData.isInterPump = pumpingToolStripMenuItem.Checked = interpassPumpTSButton.Checked = false;
                FlowsheetData.isPreProductDose = preProductDosingToolStripMenuItem.Checked = preProductDoseToolStripButton.Checked = false;
                FlowsheetData.isPreProductStripper = cO2StripperPreProductToolStripMenuItem.Checked = preProductStripperToolStripButton.Checked = false;
                FlowsheetData.isPreProductPump = preProductPumpToolStripMenuItem.Checked = preProductPumpTSButton.Checked = false;

                interDosingToolStripMenuItem.Enabled = interpassDosingTSButton.Enabled = false;
                preProductDosingToolStripMenuItem.Enabled = preProductDoseToolStripButton.Enabled = false;
                cO2StripperInterToolStripMenuItem.Enabled = interPassStripperTSButton.Enabled = false;
                cO2StripperPreProductToolStripMenuItem.Enabled = preProductStripperToolStripButton.Enabled = false;
                interpumpTSMenuItem1.Enabled = interpassPumpTSButton.Enabled = false;
                preProductPumpToolStripMenuItem.Enabled = preProductPumpTSButton.Enabled = false;
                // Called last, after this layout's flags and menu states are settled; the other
                // branches end the same way.
                DisabledRecovery();
            }
            #endregion
            #region Two Pass Flowsheet
            else if (FlowsheetData.isTwoPass)
            {
                // Two pass adds a second RO unit at 632, with its recovery boxes at 698 and 701.
                // The first unit keeps the single-stage positions.
                btnFeed.Left = 132;
                txtFeedFlow.Left = 110;
                label7.Left = 185;

                txtFeedByPass.Left = 75;
                label13.Left = 95;

                txtRecycle.Left = 213;
                lblRecycle1Flow.Left = 266;

                btnFeedPreDose.Left = 184;
                btnArgoAnalyzer.Left = 210;
                btnArgoConc.Left = 450;
                btnFeedAfterDose.Left = 255;
                btnCF.Left = 274;
                btnFeedStripper.Left = 226;
                btnPump.Left = 315;
                btnRO1.Left = 372;
                lblRecovery1.Left = 438;
                txtRecovery1.Left = 441;
                lblArrRecovery1.Left = 438;
                txtArrRecovery1.Left = 441;

                // The interpass stripper gets a fixed Left of 415 and, below, a fixed Top of 178.
                // Two stage uses the same Left but places the stripper directly on top of
                // txtRecycle.
                btnInterPassStripper.Left = 415;
                btnInterpassPump.Left = 553;
                btnInterpassDosing.Left = 597;
                btnRO2.Left = 632;
                lblRecovery2.Left = 698;
                txtRecovery2.Left = 701;
                lblArrRecovery2.Left = 698;
                txtArrRecovery2.Left = 701;


                btnTurbo.Left = btnPump.Left + 5;
                btnPelton.Left = btnPump.Left + 5;
                btnERI.Left = btnPump.Left + 5;

                // lblRecycle2Flow and lblRecycle3Flow share one position, 10 px left of the
                // interpass pump.
                lblRecycle2Flow.Left = btnInterpassPump.Left - 10;
                lblRecycle3Flow.Left = btnInterpassPump.Left - 10;

                // With two or more RO units, the outlet boxes and their labels move to fixed
                // positions at 901 and 976 instead of following an RO button.
                txtProduct.Left = 901;
                txtConcentrate.Left = 901;
                label5.Left = 976;
                label6.Left = 976;
                lblSysRecovery.Left = txtProduct.Left;
                nudSysRecovery.Left = txtProduct.Left; 
                txtSysRecovery.Left = txtProduct.Left; 

                // The product stripper starts 10 px past the middle of RO2. With a 60 px RO2 at
                // 632, that is 632 + 30 + 10 = 672.
                btnProductStripper.Left = btnRO2.Left + btnRO2.Width / 2 +10;
                btnProductDose.Left = btnProductStripper.Right + 5;
                btnProduct1Dose.Left = btnProductStripper.Right - 48;
                btnInterPassStripper.Top = 178;

                lblRO1FeedFlow.Left = btnPump.Left - 10;
                lblRO1PermFlow.Left = btnRO1.Left + btnRO1.Width / 2+2;
                lblRO2FeedFlow.Left = btnInterpassPump.Left - 10;
                lblRO2PermFlow.Left = btnRO2.Left + btnRO2.Width / 2 + 2;
                btnEDI.Left = btnProductDose.Right + 10;

                interDosingToolStripMenuItem.Text = "Interpass Dosing";
                interDosingToolStripMenuItem.ToolTipText = "Interpass Dosing";
                interpassDosingTSButton.ToolTipText = "Interpass Dosing";

                cO2StripperInterToolStripMenuItem.Text = "Interpass Stripper";
                cO2StripperInterToolStripMenuItem.ToolTipText = "Interpass Stripper";
                interPassStripperTSButton.ToolTipText = "Interpass Stripper";

                // These replace the -10 offsets set above, so both feed flow labels end up flush
                // with their pumps.
                lblRO1FeedFlow.Left = btnPump.Left;
                lblRO2FeedFlow.Left = btnInterpassPump.Left;

                btnRO2.Visible = true;
                btnRO3.Visible = false;

                btnPreProductDosing.Visible = false;
                btnPreProductStripper.Visible = false;
                btnProductPump.Visible = false;

                lblRecovery2.Visible = true;
                txtRecovery2.Visible = true;
                lblRecovery3.Visible = false;
                txtRecovery3.Visible = false;

                lblRO2FeedFlow.Visible = true;
                lblRO2PermFlow.Visible = true;
                lblRO3FeedFlow.Visible = false;
                lblRO3PermFlow.Visible = false;

                btnEDI.Visible = EDITSButton.Checked;

                label2.Left = txtRecovery1.Right + 2;
                label3.Left = txtRecovery2.Right + 2;

                label2.Left = txtArrRecovery1.Right + 2;
                label3.Left = txtArrRecovery2.Right + 2;

                lblArrRecovery2.Visible = true;
                txtArrRecovery2.Visible = true;
                lblArrRecovery3.Visible = false;
                txtArrRecovery3.Visible = false;


                label3.Visible = true;
                label4.Visible = false;

                // isTwoPass is the only layout flag left true, and the pre-product options are
                // cleared. isInterDose and isInterStripper are not assigned in this branch, so
                // they keep the values they had before the switch.
                FlowsheetData.isThreePassInter = threePassInterToolStripMenuItem.Checked = threePassInterTSButton.Checked = false;
                FlowsheetData.isThreePass = threePassToolStripMenuItem.Checked = threePassTSButton.Checked = false;
                FlowsheetData.isTwoPass = twoPassToolStripMenuItem.Checked = twoPassTSButton.Checked = true;
                FlowsheetData.isSingleStage = singlePassToolStripMenuItem.Checked = singlePassTSButton.Checked = false;
                FlowsheetData.isTwoStage = twoStageToolStripMenuItem.Checked = twoStageTSButton.Checked = false;
                FlowsheetData.isPreProductDose = preProductDosingToolStripMenuItem.Checked = preProductDoseToolStripButton.Checked = false;
                FlowsheetData.isPreProductStripper = cO2StripperPreProductToolStripMenuItem.Checked = preProductStripperToolStripButton.Checked = false;
                FlowsheetData.isPreProductPump = preProductPumpToolStripMenuItem.Checked = preProductPumpTSButton.Checked = false;

                interDosingToolStripMenuItem.Enabled = interpassDosingTSButton.Enabled = true;
                preProductDosingToolStripMenuItem.Enabled = preProductDoseToolStripButton.Enabled = false;
                cO2StripperInterToolStripMenuItem.Enabled = interPassStripperTSButton.Enabled = true;
                cO2StripperPreProductToolStripMenuItem.Enabled = preProductStripperToolStripButton.Enabled = false;
                interpumpTSMenuItem1.Enabled = interpassPumpTSButton.Enabled = true;
                // The interpass pump is both enabled and switched on whenever this layout is
                // applied. An earlier choice to turn it off does not survive a re-layout.
                FlowsheetData.isInterPump = interpumpTSMenuItem1.Checked = interpassPumpTSButton.Checked = true;
                preProductPumpToolStripMenuItem.Enabled = preProductPumpTSButton.Enabled = false;
                // Only this branch enables EDI; the other branches leave its Enabled state as it
                // was.
                eDIToolStripMenuItem.Enabled = EDITSButton.Enabled = true;

                // Two pass, two stage and three pass clear the permeate recycle flag; the
                // single-stage branch leaves it unchanged.
                FlowsheetData.isPermeateRecycle = false;
                DisabledRecovery();
            }
            #endregion
            #region Two Stage Flowsheet
            else if (FlowsheetData.isTwoStage)
            {
                // Two stage uses the two-pass positions. It differs only in the stripper's Top and
                // in the "Interstage" menu and tooltip texts.
                btnFeed.Left = 132;
                txtFeedFlow.Left = 110;
                label7.Left = 185;

                txtFeedByPass.Left = 75;
                label13.Left = 95;

                txtRecycle.Left = 213;
                lblRecycle1Flow.Left = 266;

                btnFeedPreDose.Left = 184;
                btnArgoAnalyzer.Left = 210;
                btnArgoConc.Left = 450;
                btnFeedAfterDose.Left = 255;
                btnCF.Left = 274;
                btnFeedStripper.Left = 226;
                btnPump.Left = 315;
                btnRO1.Left = 372;
                lblRecovery1.Left = 438;
                txtRecovery1.Left = 441;
                lblArrRecovery1.Left = 438;
                txtArrRecovery1.Left = 441;

                btnInterPassStripper.Left = 415;
                btnInterpassPump.Left = 553;
                btnInterpassDosing.Left = 597;
                btnRO2.Left = 632;
                lblRecovery2.Left = 698;
                txtRecovery2.Left = 701;
                lblArrRecovery2.Left = 698;
                txtArrRecovery2.Left = 701;

                btnTurbo.Left = btnPump.Left + 5;
                btnPelton.Left = btnPump.Left + 5;
                btnERI.Left = btnPump.Left + 5;

                txtProduct.Left = 901;
                txtConcentrate.Left = 901;
                label5.Left = 976;
                label6.Left = 976;

                lblSysRecovery.Left = txtProduct.Left;
                nudSysRecovery.Left = txtProduct.Left; 
                txtSysRecovery.Left = txtProduct.Left; 

                btnProductStripper.Left = btnRO2.Left + btnRO2.Width / 2 + 10;
                btnProductDose.Left = btnProductStripper.Right + 5;
                btnProduct1Dose.Left = btnProductStripper.Right - 48;
                // The stripper's bottom edge sits on txtRecycle's top edge. For example, with
                // txtRecycle.Top at 200 and a 25 px tall button, Top becomes 175.
                btnInterPassStripper.Top = txtRecycle.Top - btnInterPassStripper.Height;

                lblRO1FeedFlow.Left = btnPump.Left - 10;
                lblRO1PermFlow.Left = btnRO1.Left + btnRO1.Width / 2 + 2;
                lblRO2FeedFlow.Left = btnInterpassPump.Left - 10;
                lblRO2PermFlow.Left = btnRO2.Left + btnRO2.Width / 2 + 2;
                btnEDI.Left = btnProductDose.Right + 10;

                // The interpass menu items and buttons are relabelled for two stage. The pump's
                // text is set after the branches, from isTwoStage.
                interDosingToolStripMenuItem.Text = "Interstage Dosing";
                interDosingToolStripMenuItem.ToolTipText = "Interstage Dosing";
                interpassDosingTSButton.ToolTipText = "Interstage Dosing";

                cO2StripperInterToolStripMenuItem.Text = "Interstage Stripper";
                cO2StripperInterToolStripMenuItem.ToolTipText = "Interstage Stripper";
                interPassStripperTSButton.ToolTipText = "Interstage Stripper";

                btnRO2.Visible = true;
                btnRO3.Visible = false;

                btnPreProductDosing.Visible = false;
                btnPreProductStripper.Visible = false;
                btnProductPump.Visible = false;

                lblRecovery2.Visible = true;
                lblRecovery3.Visible = false;
                txtRecovery2.Visible = true;
                txtRecovery3.Visible = false;

                btnEDI.Visible = EDITSButton.Checked;

                label2.Left = txtRecovery1.Right + 2;
                label3.Left = txtRecovery2.Right + 2;
                label2.Left = txtArrRecovery1.Right + 2;
                label3.Left = txtArrRecovery2.Right + 2;

                lblArrRecovery2.Visible = true;
                lblArrRecovery3.Visible = false;
                txtArrRecovery2.Visible = true;
                txtArrRecovery3.Visible = false;

                label3.Visible = true;
                label4.Visible = false;

                lblRO1FeedFlow.Left = btnPump.Left;
                lblRO2FeedFlow.Left = btnInterpassPump.Left;
                lblRO2FeedFlow.Visible = true;
                lblRO2PermFlow.Visible = true;
                lblRO3FeedFlow.Visible = false;
                lblRO3PermFlow.Visible = false;

                FlowsheetData.isThreePassInter = threePassInterToolStripMenuItem.Checked = threePassInterTSButton.Checked = false;
                FlowsheetData.isThreePass = threePassToolStripMenuItem.Checked = threePassTSButton.Checked = false;
                FlowsheetData.isTwoPass = twoPassToolStripMenuItem.Checked = twoPassTSButton.Checked = false;
                FlowsheetData.isSingleStage = singlePassToolStripMenuItem.Checked = singlePassTSButton.Checked = false;
                FlowsheetData.isTwoStage = twoStageToolStripMenuItem.Checked = twoStageTSButton.Checked = true;
                FlowsheetData.isPreProductDose = preProductDosingToolStripMenuItem.Checked = preProductDoseToolStripButton.Checked = false;
                FlowsheetData.isPreProductStripper = cO2StripperPreProductToolStripMenuItem.Checked = preProductStripperToolStripButton.Checked = false;
                FlowsheetData.isPreProductPump = preProductPumpToolStripMenuItem.Checked = preProductPumpTSButton.Checked = false;

                interDosingToolStripMenuItem.Enabled = interpassDosingTSButton.Enabled = true;
                preProductDosingToolStripMenuItem.Enabled = preProductDoseToolStripButton.Enabled = false;
                cO2StripperInterToolStripMenuItem.Enabled = interPassStripperTSButton.Enabled = true;
                cO2StripperPreProductToolStripMenuItem.Enabled = preProductStripperToolStripButton.Enabled = false;
                interpumpTSMenuItem1.Enabled = interpassPumpTSButton.Enabled = true;
                FlowsheetData.isInterPump = interpumpTSMenuItem1.Checked = interpassPumpTSButton.Checked = true;
                preProductPumpToolStripMenuItem.Enabled = preProductPumpTSButton.Enabled = false;

                FlowsheetData.isPermeateRecycle = false;
                DisabledRecovery();
            }
            #endregion
            #region Three Pass Flowsheet
            else if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
                // Three pass needs room for a third RO unit, so the controls shift left of their
                // two-pass positions. For example, btnFeed moves from 132 to 105, btnRO1 from 372
                // to 330 and btnRO2 from 632 to 560.
                btnFeed.Left = 105;
                txtFeedFlow.Left = 85;
                label7.Left = 158;

                txtFeedByPass.Left = 50;
                label13.Left = 70;

                txtRecycle.Left = 180;
                lblRecycle1Flow.Left = 233;

                btnFeedPreDose.Left = 156;
                btnArgoAnalyzer.Left = 180;
                btnArgoConc.Left = 415;
                btnFeedAfterDose.Left = 225;
                btnCF.Left = 244;
                btnFeedStripper.Left = 195;
                btnPump.Left = 280;
                btnRO1.Left = 330;
                lblRecovery1.Left = 396;
                txtRecovery1.Left = 399;
                lblArrRecovery1.Left = 396;
                txtArrRecovery1.Left = 399;


                btnInterPassStripper.Left = 372;
                btnInterpassPump.Left = 505;
                btnInterpassDosing.Left = 535;
                btnRO2.Left = 560;
                lblRecovery2.Left = 626;
                txtRecovery2.Left = 629;
                lblArrRecovery2.Left = 626;
                txtArrRecovery2.Left = 629;

                btnPreProductStripper.Left = 602;
                // The product pump is anchored to txtRecovery2. With txtRecovery2 at 629 and, say,
                // 40 px wide, its Right is 669 and the pump lands at 719.
                btnProductPump.Left = txtRecovery2.Right + 50;
                btnPreProductDosing.Left = 765;


                btnTurbo.Left = btnPump.Left + 5;
                btnPelton.Left = btnPump.Left + 5;
                btnERI.Left = btnPump.Left + 5;

                // lblRecycle4Flow and lblRecycle5Flow share a position 10 px left of the product
                // pump, mirroring the pair at the interpass pump.
                lblRecycle2Flow.Left = btnInterpassPump.Left - 10;
                lblRecycle3Flow.Left = btnInterpassPump.Left - 10;
                lblRecycle4Flow.Left = btnProductPump.Left - 10;
                lblRecycle5Flow.Left = btnProductPump.Left - 10;

                txtProduct.Left = 901;
                txtConcentrate.Left = 901;
                label5.Left = 976;
                label6.Left = 976;
                // Unlike the other layouts, the system recovery controls here get their own fixed
                // offsets instead of following txtProduct.
                lblSysRecovery.Left = 947;
                nudSysRecovery.Left = 951; 
                txtSysRecovery.Left = 951; 

                // No code in this method moves btnRO3, so the product stripper follows wherever
                // btnRO3 already stands, starting 5 px past its middle.
                btnProductStripper.Left = btnRO3.Left + btnRO3.Width / 2 + 5;
                btnProductDose.Left = btnProductStripper.Right + 5;
                btnProduct1Dose.Left = btnProductStripper.Right - 48;
                btnInterPassStripper.Top = 178;

                lblRO1FeedFlow.Left = btnPump.Left - 10;
                lblRO1PermFlow.Left = btnRO1.Left + btnRO1.Width / 2+2;
                lblRO2FeedFlow.Left = btnInterpassPump.Left - 10;
                lblRO2PermFlow.Left = btnRO2.Left + btnRO2.Width / 2+2;
                lblRO3FeedFlow.Left = btnProductPump.Left - 10;
                lblRO3PermFlow.Left = btnRO3.Left + btnRO3.Width / 2 + 2;
                // EDI sits 7 px past the product dose here, compared with 10 px in the other
                // layouts.
                btnEDI.Left = btnProductDose.Right + 7;

                interDosingToolStripMenuItem.Text = "Interpass Dosing";
                interDosingToolStripMenuItem.ToolTipText = "Interpass Dosing";
                interpassDosingTSButton.ToolTipText = "Interpass Dosing";

                cO2StripperInterToolStripMenuItem.Text = "Interpass Stripper";
                cO2StripperInterToolStripMenuItem.ToolTipText = "Interpass Stripper";
                interPassStripperTSButton.ToolTipText = "Interpass Stripper";

                lblRO1FeedFlow.Left = btnPump.Left;
                lblRO2FeedFlow.Left = btnInterpassPump.Left;
                lblRO3FeedFlow.Left = btnProductPump.Left;

                // All three RO units and their recovery and flow labels are shown. This branch
                // does not set the visibility of the pre-product buttons.
                btnRO2.Visible = true;
                btnRO3.Visible = true;

                txtRecovery2.Visible = true;
                txtRecovery3.Visible = true;

                lblRecovery2.Visible = true;
                lblRecovery3.Visible = true;
                txtRecovery2.Visible = true;
                txtRecovery3.Visible = true;

                lblRO2FeedFlow.Visible = true;
                lblRO2PermFlow.Visible = true;
                lblRO3FeedFlow.Visible = true;
                lblRO3PermFlow.Visible = true;

                btnEDI.Visible = EDITSButton.Checked;

                label2.Left = txtRecovery1.Right + 2;
                label3.Left = txtRecovery2.Right + 2;
                label4.Left = txtRecovery3.Right + 2;

                label2.Left = txtArrRecovery1.Right + 2;
                label3.Left = txtArrRecovery2.Right + 2;
                label4.Left = txtArrRecovery3.Right + 2;

                lblArrRecovery2.Visible = true;
                lblArrRecovery3.Visible = true;
                txtArrRecovery2.Visible = true;
                txtArrRecovery3.Visible = true;

                label3.Visible = true;
                label4.Visible = true;

                FlowsheetData.isSingleStage = singlePassToolStripMenuItem.Checked = singlePassTSButton.Checked = false;
                FlowsheetData.isTwoPass = twoPassToolStripMenuItem.Checked = twoPassTSButton.Checked = false;
                FlowsheetData.isTwoStage = twoStageTSButton.Checked = twoStageToolStripMenuItem.Checked = false;

                // Both three-pass variants share this branch, and isToolStrip alone decides which
                // one is recorded. True selects the inter variant and false selects the plain one,
                // whichever flag led into the branch.
                if (isToolStrip)
                {
                    FlowsheetData.isThreePass = threePassToolStripMenuItem.Checked = threePassTSButton.Checked = false;
                    FlowsheetData.isThreePassInter = threePassInterToolStripMenuItem.Checked = threePassInterTSButton.Checked = true;
                }
                else
                {
                    FlowsheetData.isThreePass = threePassToolStripMenuItem.Checked = threePassTSButton.Checked = true;
                    FlowsheetData.isThreePassInter = threePassInterToolStripMenuItem.Checked = threePassInterTSButton.Checked = false;
                }

                // Every interpass and pre-product option becomes available, and both pumps are
                // switched on. The dosing and stripper flags keep their earlier values.
                interDosingToolStripMenuItem.Enabled = interpassDosingTSButton.Enabled = true;
                preProductDosingToolStripMenuItem.Enabled = preProductDoseToolStripButton.Enabled = true;
                cO2StripperInterToolStripMenuItem.Enabled = interPassStripperTSButton.Enabled = true;
                cO2StripperPreProductToolStripMenuItem.Enabled = preProductStripperToolStripButton.Enabled = true;
                interpumpTSMenuItem1.Enabled = interpassPumpTSButton.Enabled = true;
                preProductPumpToolStripMenuItem.Enabled = preProductPumpTSButton.Enabled = true;
                FlowsheetData.isInterPump = interpumpTSMenuItem1.Checked = interpassPumpTSButton.Checked = true;
                FlowsheetData.isPreProductPump = preProductPumpToolStripMenuItem.Checked = preProductPumpTSButton.Checked = true;
                FlowsheetData.isPermeateRecycle = false;
                DisabledRecovery();
            }
            #endregion

            // The cartridge filter's handler shows or removes the unit the data chose (Flowsheet
            // Configuration, the wizard). Not in SetToolBar: the handler hides the unit before it
            // sets isCF, and under Mono that repaints at once.
            CFTSButton.Checked = FlowsheetData.isCF;
            // These run after every position and layout flag above has been set.
            AlignChemLabels();
            SetRecycleLabels();
            // The branches set the dosing and stripper texts but not the pump's. The pump text is
            // chosen here from the final layout flag, and reads "Interstage" only for two stage.
            interpassPumpTSButton.ToolTipText =
                FlowsheetData.isTwoStage ? "Interstage Pump" : "Interpass Pump";
            interpumpTSMenuItem1.Text = FlowsheetData.isTwoStage ? "Interstage Pump" : "Interpass Pump";

            DataRow dr;
            // If ROData is empty, the split markers keep their previous visibility. Rows.Find
            // requires ROData to have a primary key and looks rows up by its value, so 1 and 2
            // address the rows keyed 1 and 2.
            if (WinflowsData.ROData.Rows.Count > 0)
            {
                dr = WinflowsData.ROData.Rows.Find(1);

                #region SplitRO
                if (dr != null)
                {
                    // label8 and label11 mark a positive SplitFlow or SplitProduct on the row
                    // keyed 1. If that row is missing, both are hidden.
                    if (Utilities.GetValue(dr["SplitFlow"]) > 0)
                        label8.Visible = true;
                    else
                        label8.Visible = false;

                    if (Utilities.GetValue(dr["SplitProduct"]) > 0)
                        label11.Visible = true;
                    else
                        label11.Visible = false;
                }
                else
                {
                    label8.Visible = false;
                    label11.Visible = false;
                }

                // The row keyed 2 is read only for layouts with a second RO unit; in single stage
                // its markers are always hidden. No marker is driven from a third row.
                if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                {
                    dr = WinflowsData.ROData.Rows.Find(2);

                    if (dr != null)
                    {
                        if (Utilities.GetValue(dr["SplitFlow"]) > 0)
                            label9.Visible = true;
                        else
                            label9.Visible = false;

                        if (Utilities.GetValue(dr["SplitProduct"]) > 0)
                            label12.Visible = true;
                        else
                            label12.Visible = false;
                    }
                    else
                    {
                        label9.Visible = false;
                        label12.Visible = false;
                    }
                }
                else
                {
                    label9.Visible = false;
                    label12.Visible = false;
                }
                #endregion
            }

            // pictureBox2 starts 12 px left of the pump's right edge, so it follows the pump in
            // every layout.
            pictureBox2.Left = btnPump.Right - 12;
        }

        /// <summary>
        /// Returns true only if each RO unit the layout uses has an ROData row with a non-zero
        /// NumBanks. For every bank from 1 to NumBanks, there must also be an ROElementData row
        /// keyed (unit, bank) whose Vessel, Element and ElementID are all non-zero. For example, a
        /// two-pass layout with NumBanks 2 on unit 2 but no (2, 2) row returns false.
        /// </summary>
        private bool CheckROData()
        {
            bool isROValid = true;
            // The unit count follows the flags, and later checks win: a three-pass flag gives 3
            // even if a two-unit flag is also set.
            int num = 1;
            if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
                num = 2;
            if (FlowsheetData.isThreePassInter || FlowsheetData.isThreePass)
                num = 3;
            for (int i = 1; i <= num; i++)
            {
                DataRow dr = WinflowsData.ROData.Rows.Find(i);
                if (dr == null)
                {
                    isROValid = false;
                    break;
                }

                // Convert.ToInt32 throws on a DBNull or non-numeric NumBanks rather than returning
                // false. A count of zero banks counts as incomplete.
                int numBanks = Convert.ToInt32(dr["NumBanks"]);
                if (numBanks == 0)
                {
                    isROValid = false;
                    break;
                }

                for (int j = 1; j <= numBanks; j++)
                {
                    // This lookup relies on ROElementData's primary key being (unit, bank), in
                    // that order.
                    dr = WinflowsData.ROElementData.Rows.Find(new object[] { i, j });
                    if (dr == null)
                    {
                        isROValid = false;
                        break;
                    }

                    if (Utilities.GetValue(dr["Vessel"]) == 0 ||
                        Utilities.GetValue(dr["Element"]) == 0 ||
                        Utilities.GetValue(dr["ElementID"]) == 0)
                    {
                        isROValid = false;
                        break;
                    }
                }
                // The break in the bank loop leaves only that loop, so this check carries the
                // failure out of the unit loop.
                if (!isROValid)
                    break;
            }

            return isROValid;
        }

        /// <summary>
        /// Writes all of WinflowsData.WinflowsDataBase to m_FileName as XML, first prompting for a
        /// name if m_FileName is an empty string. Cancelling the dialog returns before anything is
        /// changed.
        /// </summary>
        public void SaveDiagram()
        {
            #region InitialStep
            if (m_FileName == string.Empty)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.AddExtension = true;
                dlg.Filter = "WinFlows Files (*.win)| *.win";
                if (WinflowsData.ProjectInfo.Rows.Count > 0)
                {
                    // The first ProjectInfo row's ProjectName pre-fills the dialog's file name.
                    dlg.FileName = WinflowsData.ProjectInfo.Rows[0]["ProjectName"].ToString();
                }
                if (dlg.ShowDialog() == DialogResult.OK)
                    m_FileName = dlg.FileName;
                else
                    return;
            }
            #endregion

            // Only an empty string triggers the prompt above. A null m_FileName skips the prompt,
            // so this call still runs, and the null check below then skips the write.
            UpdateFlowsheetState();

            if (m_FileName != null && m_FileName != string.Empty)
            {
                this.Text = Path.GetFileName(m_FileName);
                #region ProjectInfo
                // A new row gets the file name without its extension as the project name, plus
                // empty strings for the next five columns, in column order. An existing non-empty
                // ProjectName is kept even when saving under a different file name.
                if (WinflowsData.ProjectInfo.Rows.Count == 0)
                {
                    WinflowsData.ProjectInfo.Rows.Add(Path.GetFileNameWithoutExtension(m_FileName), "", "", "", "", "");
                }
                else
                {
                    string val = "";
                    val = Path.GetFileNameWithoutExtension(m_FileName);
                    if (WinflowsData.ProjectInfo.Rows[0]["ProjectName"].ToString() == string.Empty)
                        WinflowsData.ProjectInfo.Rows[0]["ProjectName"] = val;
                }
                #endregion
                #region Write

                // AcceptChanges commits every pending row edit. After the save, every row reads as
                // Unchanged and GetChanges reports nothing until the next edit.
                WinflowsData.WinflowsDataBase.AcceptChanges();

                // WriteXml with a path overwrites the file. If it throws, isProgramSaved is not
                // set.
                WinflowsData.WinflowsDataBase.WriteXml(m_FileName);

                isProgramSaved = true;
                #endregion				
            }
        }
        #endregion
    }
}
