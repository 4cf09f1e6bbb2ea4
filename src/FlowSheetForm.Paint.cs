/*
 * Paints the flowsheet on the main panel as chains of arrow segments between the unit buttons.
 * Which chains appear depends on the toolbar buttons' Checked states, the FlowsheetData layout
 * flags and rows in the WinflowsData tables. Each chain is built by copying one segment's end
 * point into the next segment's start through four shared float locals, so the order of the
 * assignments is what joins the segments. Besides drawing, the handler shows, hides and moves
 * several labels and dose buttons, clears some FlowsheetData flags, rewrites Globals.streams and
 * the MixStreams table, and ends by refreshing the flow rates and the system recovery text.
 * Nothing is drawn or changed while a calculation is running.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AppUI.Data;
using AppUI.Utility;

namespace AppUI
{
    public partial class FlowSheetForm : Form
    {
        #region Flowsheet related event

        /// <summary>
        /// Runs on every repaint of the main panel. It changes data tables, globals and control
        /// positions as well as drawing, so a repaint is not free of side effects and may change
        /// what the next repaint draws.
        /// </summary>
        private void MainPanel_Paint(object sender, PaintEventArgs e)
        {
            // Returns before any drawing or state change while a calculation is running. The same
            // flag is tested again just before the flow-rate refresh near the end.
            if (isCalcsRunning) return;
            // Called before any toolbar button's Checked state is read below, so every branch in
            // this handler sees the toolbar as SetToolBar leaves it.
            SetToolBar();
            // One FreeArrow is built per segment and painted at once. The same local is reassigned
            // for every segment.
            FreeArrow drawing;
            // The four coordinates are shared by every chain. Most steps set source to the
            // previous dest, so segments meet end to end and a later block can pick up where an
            // earlier one stopped.
            float source_x;
            float source_y;
            float dest_x;
            float dest_y;


            source_x = this.btnWaterAnalysis.Right + 0;
            // Vertical middle of the water-analysis button, using integer division: for Top 40 and
            // Height 25 it gives 40 + 12 = 52. The "+ 0" terms change nothing.
            source_y = (btnWaterAnalysis.Top + btnWaterAnalysis.Height / 2) + 0;
            // *********************************************************
            dest_x = this.btnFeed.Left + 0;
            // Keeping dest_y equal to source_y makes the segment horizontal, so it only meets the
            // feed button if that button straddles this height.
            dest_y = source_y;
            drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true);
            drawing.PaintArrow(e.Graphics);// Arrow from water analysis to feed
            // *********************************************************
            source_x = this.btnFeed.Right + 0;
            // Same construction one step further: from the feed button's right edge at its middle
            // height, straight across to the pump's left edge.
            source_y = (btnFeed.Top + btnFeed.Height / 2) + 0;
            // *********************************************************
            dest_x = this.btnPump.Left;
            dest_y = source_y;
            drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true);
            drawing.PaintArrow(e.Graphics);// Arrow from feed to pump

            // With the turbo option checked, the pump outlet is routed through btnTurbo.
            // Globals.TurboOnStage above 1 picks one routing, and any other value picks the
            // second. Without the turbo, the else branch draws a single straight line from the
            // pump to RO1.
            if (TurboTSButton.Checked)
            {
                // This routing joins the pump straight to RO1. It then draws a path that leaves
                // RO1's left edge, drops below RO1, runs left and down into the turbo's left side,
                // and a second path that leaves the turbo's right side and climbs back up.
                if (Globals.TurboOnStage > 1)
                {
                    // *********************************************************
                    source_x = this.btnPump.Right + 0;
                    source_y = (btnPump.Top + btnPump.Height / 2) + 0;
                    // *********************************************************
                    dest_x = this.btnRO1.Left + 0;
                    dest_y = source_y;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true);
                    drawing.PaintArrow(e.Graphics);// Arrow from pump to RO1
                    // *********************************************************
                    source_x = this.btnRO1.Left + 0;
                    // Starts at RO1's left edge at mid-height. The 4-pixel stub to its right sets
                    // the x at which the next leg runs vertically.
                    source_y = (btnRO1.Top + btnRO1.Height / 2) + 0;
                    // Arrow to RO1 input
                    dest_x = source_x + 4;
                    dest_y = source_y;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true);
                    drawing.PaintArrow(e.Graphics);
                    // *********************************************************
                    source_x = dest_x;
                    source_y = dest_y;
                    // Drops to two button heights below RO1's top, which is one height below its
                    // bottom. For Top 200 and Height 60 the leg ends at y 320.
                    dest_y = btnRO1.Top + btnRO1.Height * 2;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false);
                    drawing.PaintArrow(e.Graphics);
                    source_x = dest_x;
                    source_y = dest_y;
                    dest_y = dest_y;
                    // The horizontal leg ends 60 pixels left of RO1 in three-pass layouts and 70
                    // pixels left otherwise, so the following vertical leg shifts 10 pixels with
                    // the layout.
                    if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                        dest_x = btnRO1.Left - 60;
                    else
                        dest_x = btnRO1.Left - 70;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false);
                    drawing.PaintArrow(e.Graphics);
                    source_x = dest_x;
                    source_y = dest_y;
                    // Vertical leg from the lower run down or up to the turbo's middle height,
                    // keeping the x chosen just above.
                    dest_y = btnTurbo.Top + btnTurbo.Height / 2;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false);
                    drawing.PaintArrow(e.Graphics);
                    source_x = dest_x;
                    source_y = dest_y;
                    dest_x = btnTurbo.Left;
                    // Last leg of the first turbo path, ending at the turbo's left edge. It uses
                    // the longer constructor form with null and true, like the other segments that
                    // end on a unit button.
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false, null, true);
                    drawing.PaintArrow(e.Graphics);

                    // The second turbo path starts 15 pixels right of the turbo's right edge and
                    // half a turbo height above its top, then runs vertically to RO1's bottom edge
                    // (Top + Height).
                    source_x = btnTurbo.Right + 15;
                    source_y = (btnTurbo.Top - btnTurbo.Height / 2);
                    dest_y = (btnRO1.Top + btnRO1.Height);
                    dest_x = source_x;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false, null, true);
                    drawing.PaintArrow(e.Graphics);
                    source_x = dest_x;
                    // Keeps x from the previous leg and returns to the height half a turbo height
                    // above the turbo top, running left to 35 pixels short of RO1's left edge.
                    source_y = (btnTurbo.Top - btnTurbo.Height / 2);
                    dest_y = source_y;
                    dest_x = btnRO1.Left - 35;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false);
                    drawing.PaintArrow(e.Graphics);
                    source_x = dest_x;
                    source_y = dest_y;
                    // Closes the second path with a vertical leg from that height down to the
                    // turbo's top edge, which is half a turbo height.
                    dest_y = this.btnTurbo.Top;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false);
                    drawing.PaintArrow(e.Graphics);
                }
                else
                {
                    // *********************************************************
                    source_x = this.btnPump.Right + 0;
                    source_y = (btnPump.Top + btnPump.Height / 2) + 0;
                    // *********************************************************
                    dest_x = source_x + 4;
                    dest_y = source_y;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true);
                    drawing.PaintArrow(e.Graphics);
                    // *********************************************************
                    source_x = dest_x;
                    source_y = dest_y;
                    // The vertical leg stops 10 pixels above the turbo's top, so the horizontal
                    // run that follows passes just over the turbo button.
                    dest_y = btnTurbo.Top - 10;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false);
                    drawing.PaintArrow(e.Graphics);// Arrow from RO1 input to Turbo
                    // *********************************************************
                    source_x = dest_x;
                    source_y = dest_y;
                    // Twelve pixels left of the pump's left edge. The ERI block near the end
                    // starts its own vertical leg at this same x.
                    dest_x = btnPump.Left - 12;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false);
                    drawing.PaintArrow(e.Graphics);// Arrow from RO1 input to Turbo
                    // *********************************************************
                    source_x = dest_x;
                    source_y = dest_y;
                    dest_y = btnTurbo.Top + btnTurbo.Height / 2;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false);
                    drawing.PaintArrow(e.Graphics);// Arrow from Right Side to Turbo
                    // *********************************************************
                    source_x = dest_x;
                    source_y = dest_y;
                    dest_x = btnTurbo.Left;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false, null, true);
                    drawing.PaintArrow(e.Graphics);
                    // *********************************************************
                    source_x = btnTurbo.Right - 13;
                    source_y = btnTurbo.Top;
                    dest_y = btnPump.Top + btnPump.Height / 2;
                    dest_x = source_x;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false, null, true);
                    drawing.PaintArrow(e.Graphics);
                    // *********************************************************
                    source_x = dest_x;
                    source_y = dest_y;
                    dest_x = (btnRO1.Left);
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false);
                    drawing.PaintArrow(e.Graphics);// Arrow to RO1 input

                }
            }
            else
            {
                // *********************************************************
                source_x = this.btnPump.Right + 0;
                source_y = (btnPump.Top + btnPump.Height / 2) + 0;
                // *********************************************************
                dest_x = (btnRO1.Left);
                dest_y = source_y;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true);
                drawing.PaintArrow(e.Graphics);// Arrow from pump to RO1 input
            }
            // Single pass: the product rises 82 pixels from the top center of RO1, then runs
            // across to the shared product outlet.
            if (singlePassTSButton.Checked)
            {
                source_x = btnRO1.Left + btnRO1.Width / 2;
                dest_x = source_x;
                source_y = btnRO1.Top;
                dest_y = source_y - 82;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                drawing.PaintArrow(e.Graphics);
                // label6's horizontal center plus 7 is the end x of every product line in this
                // handler, so all product arrows meet at the same point under that label.
                dest_x = label6.Left + label6.Width / 2 + 7;
                source_y = dest_y;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, true, "  Product");
                drawing.PaintArrow(e.Graphics);
            }
            // Two pass: RO1's product rises to 4 pixels below the interpass stripper's middle,
            // runs right to 85 pixels past the stripper, then drops or rises to RO2's middle
            // height and enters RO2.
            if (twoPassTSButton.Checked)
            {
                source_x = btnRO1.Left + btnRO1.Width / 2;
                source_y = btnRO1.Top;
                dest_x = source_x;
                // Integer division again: for a stripper with Top 60 and Height 30 the leg ends at
                // y 60 + 15 + 4 = 79.
                dest_y = btnInterPassStripper.Top + btnInterPassStripper.Height / 2 + 4;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                drawing.PaintArrow(e.Graphics);
                source_x = dest_x;
                source_y = dest_y;
                dest_x = btnInterPassStripper.Right + 85;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                drawing.PaintArrow(e.Graphics);
                source_x = dest_x;
                source_y = dest_y;
                dest_y = btnRO2.Top + btnRO2.Height / 2;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                drawing.PaintArrow(e.Graphics);
                source_y = dest_y;
                // When the interpass pump is shown, this segment stops at the pump's left edge and
                // the next one continues from the pump's right edge into RO2. Otherwise this
                // single segment reaches RO2.
                dest_x = interpassPumpTSButton.Checked ? btnInterpassPump.Left : btnRO2.Left;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true);
                drawing.PaintArrow(e.Graphics);
                if (interpassPumpTSButton.Checked)
                {
                    source_x = btnInterpassPump.Right;
                    dest_x = btnRO2.Left;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true);
                    drawing.PaintArrow(e.Graphics);
                }
                // RO2's product rises 80 pixels from its top center, then runs to the shared
                // product outlet beside label6.
                source_x = btnRO2.Left + btnRO2.Width / 2;
                source_y = btnRO2.Top;
                dest_x = source_x;
                dest_y = btnRO2.Top - 80;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                drawing.PaintArrow(e.Graphics);
                source_y = dest_y;
                dest_x = label6.Left + label6.Width / 2 + 7;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, true, "Product");
                drawing.PaintArrow(e.Graphics);
                // RO2's concentrate drops from its bottom center. The drop is 105 pixels when
                // recycle is given as a percentage and Recycle3 is exactly 100, and 137 pixels
                // otherwise.
                source_x = btnRO2.Left + btnRO2.Width / 2;
                dest_x = source_x;
                source_y = btnRO2.Bottom;
                // Reads FlowSpecification.Rows[0] without checking the row count, so this branch
                // assumes the table holds at least one row, as do the later reads of Rows[0]
                // outside the recycle block.
                if (Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]) && Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) == 100)
                    dest_y = source_y + 105;
                else
                    dest_y = source_y + 137;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false);
                drawing.PaintArrow(e.Graphics);

                dest_x = label5.Left + label5.Width / 2 + 7;
                // Same test as above. With RO2.Bottom 300 and Recycle3 at 100 percent, the drop
                // ends at 405 and the horizontal runs at 437, leaving a 32-pixel gap. Otherwise
                // the drop reaches 437 and the horizontal starts there, so the concentrate run
                // sits at the same height either way.
                if (Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]) && Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) == 100)
                {
                    source_y = dest_y + 32;
                    dest_y = source_y;
                }
                else
                    source_y = dest_y;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, true, "Concentrate", true);
                drawing.PaintArrow(e.Graphics);
            }

            // Two stage: RO1's product goes up and to the outlet, while RO1's concentrate is
            // routed over to RO2 as feed, drawn in Firebrick rather than blue.
            if (twoStageTSButton.Checked)
            {
                source_x = btnRO1.Left + btnRO1.Width / 2;
                dest_x = source_x;
                source_y = btnRO1.Top;
                dest_y = source_y - 82;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                drawing.PaintArrow(e.Graphics);
                source_x = dest_x;
                source_y = dest_y;
                dest_x = label6.Left + label6.Width / 2 + 7;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, true, "Product    ");
                drawing.PaintArrow(e.Graphics);

                // These assignments draw nothing. Their only effect is that the next segment
                // starts at x btnInterPassStripper.Right + 85 and y RO1.Bottom + 135, which is
                // where the concentrate run from RO1 turns toward RO2.
                source_x = btnRO1.Left + btnRO1.Width / 2;
                dest_x = source_x;
                source_y = btnRO1.Bottom;
                dest_y = source_y + 135;

                source_x = dest_x;
                source_y = dest_y;
                dest_x = btnInterPassStripper.Right + 85;

                source_x = dest_x;
                source_y = dest_y;
                // Vertical leg at the interpass x up to the interpass pump's middle height. This
                // is the segment that carries the "Concentrate" text in this layout.
                dest_y = btnInterpassPump.Top + btnInterpassPump.Height / 2;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false, "Concentrate");
                drawing.PaintArrow(e.Graphics);
                source_y = dest_y;
                // Same pump-or-direct choice as in the pass layouts, but drawn in Firebrick
                // because here the line between the RO units carries concentrate.
                dest_x = interpassPumpTSButton.Checked ? btnInterpassPump.Left : btnRO2.Left;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false);
                drawing.PaintArrow(e.Graphics);
                if (interpassPumpTSButton.Checked)
                {
                    source_x = btnInterpassPump.Right;
                    dest_x = btnRO2.Left;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false);
                    drawing.PaintArrow(e.Graphics);
                }
                // RO2's product: only the vertical 80-pixel rise from its top center is drawn in
                // this block.
                source_x = btnRO2.Left + btnRO2.Width / 2;
                source_y = btnRO2.Top;
                dest_x = source_x;
                dest_y = btnRO2.Top - 80;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                drawing.PaintArrow(e.Graphics);
                // RO2's concentrate drops 135 pixels and then runs to label5's center plus 7, the
                // shared concentrate outlet used by every layout's final concentrate line.
                source_x = btnRO2.Left + btnRO2.Width / 2;
                dest_x = source_x;
                source_y = btnRO2.Bottom;
                dest_y = source_y + 135;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false);
                drawing.PaintArrow(e.Graphics);
                source_x = dest_x;
                source_y = dest_y;
                dest_x = label5.Left + label5.Width / 2 + 7;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, true, "Concentrate");
                drawing.PaintArrow(e.Graphics);
            }
            // Both three-pass variants share this routing. RO1 to RO2 repeats the two-pass path
            // with a 67-pixel offset instead of 85, and RO2's product is routed the same way
            // through the pre-product stripper and optional product pump into RO3.
            if (threePassTSButton.Checked || threePassInterTSButton.Checked)
            {
                source_x = btnRO1.Left + btnRO1.Width / 2;
                source_y = btnRO1.Top;
                dest_x = source_x;
                dest_y = btnInterPassStripper.Top + btnInterPassStripper.Height / 2 + 4;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                drawing.PaintArrow(e.Graphics);
                source_x = dest_x;
                source_y = dest_y;
                // The 67-pixel offset here differs from the 85 used by the two-pass and two-stage
                // blocks, so the vertical leg to RO2 sits 18 pixels further left in three-pass
                // layouts.
                dest_x = btnInterPassStripper.Right + 67;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                drawing.PaintArrow(e.Graphics);
                source_x = dest_x;
                source_y = dest_y;
                dest_y = btnRO2.Top + btnRO2.Height / 2;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                drawing.PaintArrow(e.Graphics);
                source_y = dest_y;
                dest_x = interpassPumpTSButton.Checked ? btnInterpassPump.Left : btnRO2.Left;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true);
                drawing.PaintArrow(e.Graphics);
                if (interpassPumpTSButton.Checked)
                {
                    source_x = btnInterpassPump.Right;
                    dest_x = btnRO2.Left;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true);
                    drawing.PaintArrow(e.Graphics);
                }
                source_x = btnRO2.Left + btnRO2.Width / 2;
                source_y = btnRO2.Top;
                dest_x = source_x;
                // Same pattern one stage on: RO2's product rises to 4 pixels below the pre-product
                // stripper's middle, runs 70 pixels past it, and then turns toward RO3.
                dest_y = btnPreProductStripper.Top + btnPreProductStripper.Height / 2 + 4;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                drawing.PaintArrow(e.Graphics);
                source_x = dest_x;
                source_y = dest_y;
                dest_x = btnPreProductStripper.Right + 70;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                drawing.PaintArrow(e.Graphics);
                source_x = dest_x;
                source_y = dest_y;
                dest_y = btnRO3.Top + btnRO3.Height / 2;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                drawing.PaintArrow(e.Graphics);
                source_y = dest_y;
                // preProductPumpTSButton decides whether RO3's feed stops at btnProductPump and
                // continues from its right edge, or runs straight into RO3.
                dest_x = preProductPumpTSButton.Checked ? btnProductPump.Left : btnRO3.Left;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true);
                drawing.PaintArrow(e.Graphics);
                if (preProductPumpTSButton.Checked)
                {
                    source_x = btnProductPump.Right;
                    dest_x = btnRO3.Left;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true);
                    drawing.PaintArrow(e.Graphics);
                }

                //solute .... a big arrow from ro2 through ro3 to conc2 (solute2)
                source_x = btnRO2.Left + btnRO2.Width / 2;
                // RO2's concentrate drops with the same 105-or-137 rule as in the two-pass block,
                // so the Recycle3 recycle line at RO2.Bottom + 105 meets it.
                dest_x = source_x;
                source_y = btnRO2.Bottom;
                if (Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]) && Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) == 100)
                    dest_y = source_y + 105;
                else
                    dest_y = source_y + 137;

                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false);//solute
                drawing.PaintArrow(e.Graphics);
                if (Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]) && Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) == 100)
                {
                    source_y = dest_y + 32;
                    dest_y = source_y;
                }
                else
                    source_y = dest_y;

                // In three-pass layouts RO2's concentrate does not go to the outlet. It runs
                // across to RO3's center x, where RO3's own concentrate leg drops.
                dest_x = btnRO3.Left + btnRO3.Width / 2;

                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false, null, true);//solute
                drawing.PaintArrow(e.Graphics);
                source_x = btnRO3.Left + btnRO3.Width / 2;
                source_y = btnRO3.Top;
                dest_x = source_x;
                dest_y = btnRO3.Top - 80;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                drawing.PaintArrow(e.Graphics);
                source_x = dest_x;
                source_y = dest_y;
                dest_x = label6.Left + label6.Width / 2 + 7;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, true, " Product");
                drawing.PaintArrow(e.Graphics);
                // RO3's concentrate uses Recycle5 instead of Recycle3: a 122-pixel drop followed
                // by a 15-pixel gap when Recycle5 is 100 percent, otherwise 137. With RO3.Bottom
                // 300 the horizontal runs at 437 in both cases.
                source_x = btnRO3.Left + btnRO3.Width / 2;
                dest_x = source_x;
                source_y = btnRO3.Bottom;
                if (Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]) && Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) == 100)
                    dest_y = source_y + 122;
                else
                    dest_y = source_y + 137;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false);
                drawing.PaintArrow(e.Graphics);
                if (Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]) && Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) == 100)
                {
                    source_y = dest_y + 15;
                    dest_y = source_y;
                }
                else
                    source_y = dest_y;

                dest_x = label5.Left + label5.Width / 2 + 7;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, true, "Concentrate", true);
                drawing.PaintArrow(e.Graphics);
            }

            #region Permeate arrows
            // Side-stream permeate arrows are drawn only when ROData has rows. Find(1) and Find(2)
            // look rows up by primary key, so the table needs a key. The stage-1 lookup has no
            // null check and assumes a row with key 1 whenever the table is not empty.
            if (WinflowsData.ROData.Rows.Count > 0)
            {
                // A positive SplitFlow on stage 1 draws a vertical line from 10 pixels inside
                // RO1's left edge up to y 56. A horizontal at that height then runs to the product
                // outlet, broken into pieces where dose and EDI buttons sit.
                if (Utilities.GetValue(WinflowsData.ROData.Rows.Find(1)["SplitFlow"]) > 0)
                {
                    source_x = (this.btnRO1.Left) + 10;
                    dest_x = source_x;
                    source_y = btnRO1.Top;
                    dest_y = 56;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, true, "    Upstream Perm 1");
                    drawing.PaintArrow(e.Graphics);

                    if (productDoseToolStripButton.Checked && WinflowsData.DoseLocator.Rows.Count > 0)
                    {
                        // DoseLocator row with key 2 belongs to productDoseToolStripButton and the
                        // row with key 1 to product_1DoseToolStripButton, as in the dose-arrow
                        // blocks further down. The column 0 value is compared with the same
                        // numbers used elsewhere in this handler.
                        DataRow Row = WinflowsData.DoseLocator.Rows.Find(2);
                        if (Row != null)
                        {
                            if (Convert.ToInt32(Row[0]) == 47)
                            {
                                // Right - 2 + 8 - 8 is Right - 2. Setting source_x 9 pixels past
                                // dest_x then leaves a 9-pixel gap before the next piece of the
                                // horizontal line.
                                dest_x = btnProductStripper.Right - 2 + 8 - 8;
                                source_y = dest_y;
                                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                                drawing.PaintArrow(e.Graphics);
                                source_x = dest_x + 9;
                            }
                        }
                    }
                    if (product_1DoseToolStripButton.Checked && WinflowsData.DoseLocator.Rows.Count > 0)
                    {
                        DataRow Row = WinflowsData.DoseLocator.Rows.Find(1);
                        if (Row != null)
                        {
                            if (Convert.ToInt32(Row[0]) == 47)
                            {
                                // Right - 2 + 8 - 5 is Right + 1, three pixels further right than
                                // the key-2 case above. The following 9-pixel gap is applied the
                                // same way.
                                dest_x = btnProductStripper.Right - 2 + 8 - 5;
                                source_y = dest_y;
                                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                                drawing.PaintArrow(e.Graphics);
                                source_x = dest_x + 9;
                            }
                        }
                    }

                    if (toolStripButton15.Checked)//eDI
                    {
                        // When the EDI button (per the trailing comment) is shown, the line stops
                        // at 4 pixels past btnEDI's right edge and resumes 9 pixels further on.
                        dest_x = btnEDI.Right + 8 - 4;
                        source_y = dest_y;
                        drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                        drawing.PaintArrow(e.Graphics);
                        source_x = dest_x + 9;
                    }
                    // Final piece from wherever the last gap left source_x to the shared product
                    // outlet, still at y 56.
                    dest_x = label6.Left + label6.Width / 2 + 7;
                    source_y = dest_y;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false, "");
                    drawing.PaintArrow(e.Graphics);

                    // label8 sits at top 50, just above the y-56 line, and its right edge lands at
                    // RO1.Left + 5, 5 pixels left of the vertical permeate line at RO1.Left + 10.
                    label8.Visible = true;
                    label8.Top = 50;
                    label8.Left = this.btnRO1.Left + 10 - 5 - label8.Width;
                }
                else
                {
                    // Without a stage-1 split, label8 is hidden and any stream options tied to the
                    // value 46 are switched off. This covers the EDI locator's first cell, and
                    // DoseLocator rows whose column 1 is 1 or 2 with 46 in column 0.
                    label8.Visible = false;
                    if (WinflowsData.EDILocator.Rows.Count > 0)
                    {
                        if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 46)
                        {
                            FlowsheetData.isEDI = false;
                        }
                    }
                    if (WinflowsData.DoseLocator.Rows.Count > 0)
                    {
                        foreach (DataRow dr in WinflowsData.DoseLocator.Rows)
                        {

                            // Rows whose column 1 is DBNull are skipped, so the Convert.ToInt32
                            // calls below only see rows with a value there.
                            if (dr[1] != DBNull.Value)
                            {
                                if (Convert.ToInt32(dr[1]) == 1 && Convert.ToInt32(dr[0]) == 46)
                                    FlowsheetData.isProduct1Dose = false;
                                if (Convert.ToInt32(dr[1]) == 2 && Convert.ToInt32(dr[0]) == 46)
                                    FlowsheetData.isProductDose = false;

                            }

                        }
                    }
                 
                    // The inner if is the only statement of the outer one. Stream 50 is removed
                    // only when more than one stream is listed, and MixStreams is rebuilt only if
                    // more than one stream remains. With one left, MixStreams stays empty and the
                    // stream-count check further down then clears the dose flags and the list.
                    if (Globals.streams.Count > 1)
                        if (Globals.streams.Contains(50))
                        {
                            Globals.streams.Remove(50);
                            WinflowsData.MixStreams.Clear();
                            if (Globals.streams.Count > 1)
                            {
                                foreach (int i in Globals.streams)
                                {
                                    WinflowsData.MixStreams.Rows.Add(i);
                                }
                            }

                        }
                }

                //*******************************second ro
                DataRow row = WinflowsData.ROData.Rows.Find(2);
                // The stage-2 lookup is null-checked, unlike the stage-1 one. It repeats the
                // stage-1 logic with y 110 for the horizontal, label9 at top 105, and 47 and 32
                // where stage 1 uses 46 and 47.
                if (row != null)
                {
                    // Split arrows from RO2 are drawn only in layouts that have a second RO unit:
                    // two pass, two stage and both three-pass variants.
                    if (Utilities.GetValue(row["SplitFlow"]) > 0 && (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter))
                    {
                        source_x = (this.btnRO2.Left) + 10;
                        dest_x = source_x;
                        source_y = btnRO2.Top;
                        dest_y = 110;
                        drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, true, "    Upstream Perm 2");
                        drawing.PaintArrow(e.Graphics);
                        if (productDoseToolStripButton.Checked && WinflowsData.DoseLocator.Rows.Count > 0)
                        {
                            DataRow Row = WinflowsData.DoseLocator.Rows.Find(2);
                            if (Row != null)
                            {
                                if (Convert.ToInt32(Row[0]) == 32)
                                {
                                    // Both dose cases on this line end at btnProductStripper.Right
                                    // + 1 and both leave the same 9-pixel gap.
                                    dest_x = btnProductStripper.Right - 2 + 8 - 5;
                                    source_y = dest_y;
                                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                                    drawing.PaintArrow(e.Graphics);
                                    source_x = dest_x + 9;
                                }
                            }
                        }
                        if (product_1DoseToolStripButton.Checked && WinflowsData.DoseLocator.Rows.Count > 0)
                        {
                            DataRow Row = WinflowsData.DoseLocator.Rows.Find(1);
                            if (Row != null)
                            {
                                if (Convert.ToInt32(Row[0]) == 32)
                                {
                                    dest_x = btnProductStripper.Right - 2 + 8 - 5;
                                    source_y = dest_y;
                                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                                    drawing.PaintArrow(e.Graphics);
                                    source_x = dest_x + 9;
                                }
                            }
                        }

                        if (toolStripButton15.Checked)//eDI
                        {
                            dest_x = btnEDI.Right + 8 - 4;
                            source_y = dest_y;
                            drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                            drawing.PaintArrow(e.Graphics);
                            source_x = dest_x + 9;
                        }
                        dest_x = label6.Left + label6.Width / 2 + 7;
                        source_y = dest_y;
                        drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false, "");
                        drawing.PaintArrow(e.Graphics);

                        label9.Visible = true;
                        label9.Top = 105;
                        // As with label8, label9's right edge lands 5 pixels left of RO2's
                        // vertical permeate line at RO2.Left + 10.
                        label9.Left = this.btnRO2.Left + 10 - 5 - label9.Width;
                    }
                    else
                    {
                        label9.Visible = false;

                        if (WinflowsData.EDILocator.Rows.Count > 0)
                        {
                            // Clears isEDI for the locator value 47 here, where the stage-1 branch
                            // used 46, so each stage only clears the flags keyed to its own value.
                            if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 47)
                            {
                                FlowsheetData.isEDI = false;
                            }
                        }
                        if (WinflowsData.DoseLocator.Rows.Count > 0)
                        {
                            foreach (DataRow dr in WinflowsData.DoseLocator.Rows)
                            {

                                if (dr[1] != DBNull.Value)
                                {
                                    if (Convert.ToInt32(dr[1]) == 1 && Convert.ToInt32(dr[0]) == 47)
                                        FlowsheetData.isProduct1Dose = false;
                                    if (Convert.ToInt32(dr[1]) == 2 && Convert.ToInt32(dr[0]) == 47)
                                        FlowsheetData.isProductDose = false;

                                }

                            }
                        }

                        // Same rebuild as for stream 50, applied to stream 53: MixStreams is
                        // cleared and refilled only when more than one stream remains after the
                        // removal.
                        if (Globals.streams.Count > 1)
                            if (Globals.streams.Contains(53))
                            {
                                Globals.streams.Remove(53);
                                WinflowsData.MixStreams.Clear();
                                if (Globals.streams.Count > 1)
                                {
                                    foreach (int i in Globals.streams)
                                    {
                                        WinflowsData.MixStreams.Rows.Add(i);
                                    }
                                }
                            }
                    }
                }
            }
            else
            {
                // With no ROData rows, both stage split labels are hidden and none of the flag or
                // stream changes above run.
                label9.Visible = false;
                label8.Visible = false;
            }

            // Product split arrows: a positive SplitProduct on stage 1 draws "Product 1" from 32
            // pixels inside RO1's left edge, 15 pixels below its top, up to y 90 and then across
            // to the product outlet. label11 is placed at top 85 beside it.
            if (WinflowsData.ROData.Rows.Count > 0)
            {
                // Also uses an unchecked Find(1), so it assumes the key-1 row exists whenever
                // ROData has rows.
                if (Utilities.GetValue(WinflowsData.ROData.Rows.Find(1)["SplitProduct"]) > 0)
                {
                    source_x = (this.btnRO1.Left) + 32;
                    dest_x = source_x;
                    source_y = btnRO1.Top + 15;
                    dest_y = 90;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, true, "Product 1");
                    drawing.PaintArrow(e.Graphics);

                    dest_x = label6.Left + label6.Width / 2 + 7;
                    source_y = dest_y;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, true, " ");
                    drawing.PaintArrow(e.Graphics);

                    label11.Visible = true;
                    label11.Top = 85;
                    // label11's left position is computed from label8.Width rather than its own
                    // width, so it lines up according to label8's size.
                    label11.Left = this.btnRO1.Left + 10 - 5 - label8.Width;
                }
                else
                    label11.Visible = false;
                DataRow row = WinflowsData.ROData.Rows.Find(2);
                // Stage 2 draws "Product 2" from RO2.Left + 32 up to y 140 and across, only in
                // layouts with a second RO unit, with label12 at top 135. When the row is missing
                // or the split is zero, label12 is hidden.
                if (row != null && Utilities.GetValue(row["SplitProduct"]) > 0 && (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter))
                        {
                            source_x = (this.btnRO2.Left) + 32;
                            dest_x = source_x;
                            source_y = btnRO2.Top + 10;
                            dest_y = 140;
                            drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, true, "Product 2");
                            drawing.PaintArrow(e.Graphics);

                            dest_x = label6.Left + label6.Width / 2 + 7;
                            source_y = dest_y;
                            drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false, "");
                            drawing.PaintArrow(e.Graphics);
                            label12.Visible = true;
                            label12.Top = 135;
                            label12.Left = this.btnRO2.Left + 10 - 5 - label9.Width;
                        }
                else
                    label12.Visible = false;
                }
                else
                {
                    // With ROData empty, both product split labels are hidden.
                    label11.Visible = false;
                    label12.Visible = false;
                }

            // RO1's concentrate leg starts at RO1's bottom center. The branches below either pass
            // it through the energy recovery device or drop it straight 135 pixels, and the
            // horizontal concentrate run after the branches continues from wherever it ends.
            source_x = this.btnRO1.Left + btnRO1.Width / 2;
            source_y = btnRO1.Bottom;
            dest_x = source_x;

            // Any of ERI, turbo or Pelton routes the leg through the device box. For ERI this
            // happens only when ERDLocator has rows; with no locator rows the ERI case falls back
            // to the plain 135-pixel drop.
            if (ERITSButton.Checked || TurboTSButton.Checked || PeltonTSButton.Checked)
            {
                if (ERITSButton.Checked)
                {


                    if (WinflowsData.ERDLocator.Rows.Count > 0)
                    {
                        // Down to 5 pixels inside the ERI box's top, across to the device's right
                        // edge, back at 5 pixels above the box's bottom to RO1's center x, then
                        // down 44 more. With ERI Bottom B the leg ends at B + 39.
                        dest_y = this.btnERI.Top + 5;
                        drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false, null, false);
                        drawing.PaintArrow(e.Graphics);
                        source_y = dest_y;
                        source_x = dest_x;
                        // Inside the ERI branch this chain always picks btnERI.Right, because
                        // ERITSButton.Checked was already tested true.
                        if (ERITSButton.Checked)
                            dest_x = this.btnERI.Right;
                        else if (TurboTSButton.Checked)
                            dest_x = this.btnTurbo.Right;
                        else
                            dest_x = this.btnPelton.Right;
                        drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false, null, true);
                        drawing.PaintArrow(e.Graphics);
                        source_y = this.btnERI.Bottom - 5;
                        dest_y = source_y;
                        source_x = dest_x;
                        dest_x = this.btnRO1.Left + this.btnRO1.Width / 2;
                        drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false, null, true);
                        drawing.PaintArrow(e.Graphics);
                        source_x = dest_x;
                        source_y = dest_y;
                        dest_y = (source_y) + 44;
                        drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false, null, false);//conc..stage 1
                        drawing.PaintArrow(e.Graphics);
                    }
                    else
                    {
                        dest_y = (source_y) +135;
                        drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false, null, false);//conc..stage 1
                        drawing.PaintArrow(e.Graphics);
                    }
                }
                else
                {
                    // Turbo and Pelton reuse btnERI's top and bottom for the vertical positions,
                    // while the right-hand x comes from btnTurbo or btnPelton as chosen below.
                    dest_y = this.btnERI.Top + 5;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false, null, false);
                    drawing.PaintArrow(e.Graphics);
                    source_y = dest_y;
                    source_x = dest_x;
                    if (ERITSButton.Checked)
                        dest_x = this.btnERI.Right;
                    else if (TurboTSButton.Checked)
                        dest_x = this.btnTurbo.Right;
                    else
                        dest_x = this.btnPelton.Right;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false, null, true);
                    drawing.PaintArrow(e.Graphics);
                    source_y = this.btnERI.Bottom - 5;
                    dest_y = source_y;
                    source_x = dest_x;
                    dest_x = this.btnRO1.Left + this.btnRO1.Width / 2;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false, null, true);
                    drawing.PaintArrow(e.Graphics);
                    source_x = dest_x;
                    source_y = dest_y;
                    dest_y = (source_y) + 44;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false, null, false);//conc..stage 1
                    drawing.PaintArrow(e.Graphics);
                }
            }
            else
            {
                dest_y = (source_y)+135;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false, null, false);//conc..stage 1
                drawing.PaintArrow(e.Graphics);
            }

            // The concentrate run goes horizontally from the end of RO1's leg. A single-stage
            // layout ends at the label5 outlet. Two stage ends at the interpass x (stripper right
            // + 85), where the two-stage block's vertical to RO2 begins. Other layouts end under
            // RO2's center.
            source_x = dest_x;
            source_y = dest_y;
            if (FlowsheetData.isSingleStage)
                dest_x = this.label5.Left + label5.Width / 2 + 7;
                
            else if (FlowsheetData.isTwoStage)
                dest_x = btnInterPassStripper.Right + 85;
            else
                dest_x = (this.btnRO2.Left) + this.btnRO2.Width / 2;
            // isSingleStage is passed as the fifth constructor argument, so this segment is built
            // differently only when it ends at the outlet.
            drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, FlowsheetData.isSingleStage, "Concentrate");
            drawing.PaintArrow(e.Graphics);

            #endregion Permeate arrows
            #region recycle arrow


            // Everything from here to the end of the recycle section, including the EDI bypass,
            // dosing arrows, stream handling and the recovery update, runs only when
            // FlowSpecification has at least one row.
            if (WinflowsData.FlowSpecification.Rows.Count > 0)
            {
                // A zero recycle hides the matching flow label, and a positive one shows it
                // further down. A negative value does neither, so the label keeps its earlier
                // visibility.
                if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) == 0)
                {
                    lblRecycle1Flow.Visible = false;
                }
                if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) == 0)
                {
                    lblRecycle3Flow.Visible = false;
                }
              
                
                if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) > 0)
                {
                    lblRecycle1Flow.Visible = true;
                    // Recycle 1 starts at RO1's center x on the concentrate run's height (Bottom +
                    // 135), runs left to 10 pixels past the feed stripper, then to the pump's
                    // middle height.
                    source_x = (this.btnRO1.Left) + this.btnRO1.Width / 2;
                    source_y = btnRO1.Bottom+135;
                    
                    dest_y = source_y;
                    dest_x = this.btnFeedStripper.Right + 10;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, true, null, false);
                    drawing.PaintArrow(e.Graphics);
                    source_x = dest_x;
                    source_y = dest_y;
                    dest_y=this.btnPump.Top+btnPump.Height/2;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false, null, false);
                    drawing.PaintArrow(e.Graphics);
                   
                }
                if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0)
                {
                    // Recycle 2 is drawn only in two-pass and three-pass layouts. It runs from
                    // RO2's center at its bottom plus 50 to 17 pixels left of the interpass pump,
                    // then to the pump's middle.
                    if (FlowsheetData.isTwoPass || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                    {
                        source_x = (this.btnRO2.Left) + this.btnRO2.Width / 2;
                        source_y = btnRO2.Bottom+50;
                        
                        dest_y = source_y;
                        dest_x = this.btnInterpassPump.Left - 17;
                        drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, true, null, false);
                        drawing.PaintArrow(e.Graphics);
                        source_x = dest_x;
                        source_y = dest_y;
                        dest_y = this.btnInterpassPump.Top + btnInterpassPump.Height / 2;
                        drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false, null, false);
                        drawing.PaintArrow(e.Graphics);
                    }                    
                }
                 if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0)
                {
                    if (FlowsheetData.isTwoPass || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                    {
                        lblRecycle3Flow.Visible = true;
                        source_x = (this.btnRO2.Left) + this.btnRO2.Width / 2;
                        // Recycle 3 runs at RO2.Bottom + 105, the height where RO2's concentrate
                        // drop ends when Recycle3 is 100 percent.
                        source_y = btnRO2.Bottom+105;
                        
                        dest_y = source_y;
                        // The line stops 5 pixels right of RO1's center and restarts 5 pixels left
                        // of it. This leaves a 10-pixel gap where it crosses RO1's vertical
                        // concentrate leg.
                        dest_x =this.btnRO1.Left+ btnRO1.Width / 2 + 5;
                        drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, true, null, false);
                        drawing.PaintArrow(e.Graphics);
                        source_x = (this.btnRO1.Left) + this.btnRO1.Width / 2 - 5;
                        // It ends at 30 pixels past the feed stripper, while Recycle 1 uses 10 and
                        // Recycle 5 uses 20, so the three vertical legs down to the pump stay
                        // apart.
                        dest_x = this.btnFeedStripper.Right + 30;
                        drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, true, null, false);
                        drawing.PaintArrow(e.Graphics);
                        source_x = dest_x;
                        source_y = dest_y;
                        dest_y = this.btnPump.Top + btnPump.Height / 2;
                        drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false, null, false);
                        drawing.PaintArrow(e.Graphics);
                    }
                }
                 if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) > 0)
                 {
                     // Recycle 4 applies only to three-pass layouts: RO3's bottom plus 50, across
                     // to 20 pixels left of the product pump, then to the pump's middle.
                     if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                     {
                         source_x = (this.btnRO3.Left) + this.btnRO3.Width/2;
                         source_y = btnRO3.Bottom+50;
                         dest_y = source_y;
                         dest_x = this.btnProductPump.Left - 20;
                         drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, true, null, false);
                         drawing.PaintArrow(e.Graphics);
                         source_x = dest_x;
                         source_y = dest_y;
                         dest_y = this.btnProductPump.Top + btnProductPump.Height / 2;
                         drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false, null, false);
                         drawing.PaintArrow(e.Graphics);
                     }
                 }
                  if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0)
                  {
                      if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                      {
                          source_x = (this.btnRO3.Left) + this.btnRO3.Width/2;
                          // Recycle 5 runs at RO3.Bottom + 120. It leaves the same 10-pixel gaps
                          // at each RO center it crosses, and its target depends on the three-pass
                          // variant.
                          source_y = btnRO3.Bottom+120;
                          dest_y = source_y;
                          if (FlowsheetData.isThreePassInter)
                          {
                              // This is the same condition that shortens RO2's concentrate drop to
                              // 105 pixels. In that case the line to the interpass pump is drawn
                              // in one piece; otherwise it breaks around RO2's center.
                              if (Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]) && Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) == 100)
                              {
                                  dest_x = this.btnInterpassPump.Left - 30;
                                  drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, true, null, false);
                                  drawing.PaintArrow(e.Graphics);
                              }
                              else
                              {
                                  dest_x =this.btnRO2.Left+ btnRO2.Width / 2 + 5;
                                  drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, true, null, false);
                                  drawing.PaintArrow(e.Graphics);
                                  source_x = (this.btnRO2.Left) + this.btnRO2.Width / 2 - 5;
                                  dest_x = this.btnInterpassPump.Left - 30;
                                  drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, true, null, false);
                                  drawing.PaintArrow(e.Graphics);
                              }
                          }
                          else if (Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]) && Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) == 100)
                          {
                              // Plain three-pass with Recycle3 at 100 percent: the only break is
                              // at RO1's center, and the line continues to 20 pixels past the feed
                              // stripper.
                              dest_x =this.btnRO1.Left+ btnRO1.Width / 2 + 5;
                              drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, true, null, false);
                              drawing.PaintArrow(e.Graphics);
                              source_x = (this.btnRO1.Left) + this.btnRO1.Width / 2 - 5;
                              dest_x = this.btnFeedStripper.Right + 20;
                              drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, true, null, false);
                              drawing.PaintArrow(e.Graphics);
                          }
                          else
                          {
                              // Plain three-pass otherwise: breaks at both RO2's and RO1's centers
                              // before reaching 20 pixels past the feed stripper.
                              dest_x = this.btnRO2.Left + btnRO2.Width / 2 + 5;
                              drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, true, null, false);
                              drawing.PaintArrow(e.Graphics);
                              source_x = (this.btnRO2.Left) + this.btnRO2.Width / 2 - 5;
                              dest_x =this.btnRO1.Left+ btnRO1.Width / 2 + 5;
                              drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, true, null, false);
                              drawing.PaintArrow(e.Graphics);
                              source_x = (this.btnRO1.Left) + this.btnRO1.Width / 2 - 5;
                              dest_x = this.btnFeedStripper.Right + 20;
                              drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, true, null, false);
                              drawing.PaintArrow(e.Graphics);
                          }
                          source_x = dest_x;
                          source_y = dest_y;
                          if (FlowsheetData.isThreePassInter)
                          {
                              // In the inter variant the vertical leg is drawn as a 10-pixel
                              // piece, then a 10-pixel gap, then the rest to the interpass pump's
                              // middle. For source y 420 that is 420 to 410, then 400 to the pump.
                              dest_y = source_y - 10;
                              drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false, null, false);
                              drawing.PaintArrow(e.Graphics);
                              source_y = dest_y - 10;
                              dest_y = this.btnInterpassPump.Top + btnInterpassPump.Height / 2;
                              drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false, null, false);
                              drawing.PaintArrow(e.Graphics);
                          }
                          else
                          {
                              dest_y = this.btnPump.Top + btnPump.Height / 2;
                              drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false, null, false);
                              drawing.PaintArrow(e.Graphics);
                          }
                      }
                  
                  }

                  if (toolStripButton15.Checked)//eDI
                  {
                      // The EDI feed bypass rises from the feed button's top center to y 38, runs
                      // right with 9-pixel gaps at any dose button whose locator value is 46 or
                      // 47, reaches 8 pixels past btnEDI, and then runs to 82 pixels above RO1's
                      // top.
                      source_x = this.btnFeed.Right - this.btnFeed.Width / 2;
                      dest_x = source_x;
                      source_y = btnFeed.Top;
                      dest_y = 38;
                      drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, true, "Feed Bypass", false);
                      drawing.PaintArrow(e.Graphics);

                      if (WinflowsData.DoseLocator.Rows.Count > 0)
                      {
                          DataRow Row = WinflowsData.DoseLocator.Rows.Find(1);
                          if (Row != null)
                          {
                              if (Convert.ToInt32(Row[0]) == 46 || Convert.ToInt32(Row[0]) == 47)
                              {
                                  source_x = dest_x;
                                  dest_x = btnProductStripper.Right - 2 + 8 - 5;
                                  source_y = dest_y;
                                  drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false);
                                  drawing.PaintArrow(e.Graphics);
                                  // Moving dest_x 9 pixels on means the next piece, which starts
                                  // at dest_x, begins after a 9-pixel gap.
                                  dest_x = dest_x + 9;
                              }
                          }
                          Row = WinflowsData.DoseLocator.Rows.Find(2);
                          if (Row != null)
                          {
                              if (Convert.ToInt32(Row[0]) == 46 || Convert.ToInt32(Row[0]) == 47)
                              {
                                  source_x = dest_x;
                                  dest_x = btnProductStripper.Right - 2 + 8 - 5;
                                  source_y = dest_y;
                                  drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false);
                                  drawing.PaintArrow(e.Graphics);
                                  dest_x = dest_x + 9;
                              }
                          }
                      }

                      source_x = dest_x;
                      source_y = dest_y;
                      dest_x = btnEDI.Right + 8;


                      drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false, null, false);
                      drawing.PaintArrow(e.Graphics);
                      source_x = dest_x;
                      source_y = dest_y;
                      // RO1.Top - 82 is the same height at which the single-pass and two-stage
                      // product lines turn toward the outlet.
                      dest_y = this.btnRO1.Top - 82;
                      drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false, null, false);
                      drawing.PaintArrow(e.Graphics);

                  }
                                     
               
                  if (feedPreDoseToolStripButton.Checked)
                  {
                      
                // Feed pre-dose, feed after-dose, CF and the analyzer below each draw one vertical
                // line from their button's bottom center down to the feed button's middle height.
                source_x = btnFeedPreDose.Left + btnFeedPreDose.Width / 2;
                 
                dest_x = source_x;
                source_y = btnFeedPreDose.Bottom;                
                dest_y = btnFeed.Top + btnFeed.Height / 2;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false, null, false);
                drawing.PaintArrow(e.Graphics);
                  }
                  if (feedAfterDoseToolStripButton.Checked)
                  {
                      source_x = btnFeedAfterDose.Left + btnFeedAfterDose.Width / 2;

                      dest_x = source_x;
                      source_y = btnFeedAfterDose.Bottom;
                      dest_y = btnFeed.Top + btnFeed.Height / 2;
                      drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false, null, false);
                      drawing.PaintArrow(e.Graphics);
                  }
                if (CFTSButton.Checked)//CF
                {
                    source_x = btnCF.Left + btnCF.Width / 2;

                    dest_x = source_x;
                    source_y = btnCF.Bottom;
                    dest_y = btnFeed.Top + btnFeed.Height / 2;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false, null, false);
                    drawing.PaintArrow(e.Graphics);
                }

                // When MixStreams has rows, Globals.streams is emptied and refilled from their
                // first column, so MixStreams is what survives between repaints. The raw cell
                // values are added, and the comparisons below convert them with Convert.ToInt32.
                if (WinflowsData.MixStreams.Rows.Count > 0)
                {
                    Globals.streams.Clear();
                    foreach (DataRow dr in WinflowsData.MixStreams.Rows)
                    {

                        Globals.streams.Add(dr[0]);
                    }
                }
                // A single listed stream switches both product-dose flags off and empties the
                // list. The dose blocks below then see a count of 0 and draw just one line.
                if (Globals.streams.Count == 1)
                {
                    FlowsheetData.isProduct1Dose = false;
                    FlowsheetData.isProductDose = false;
                    Globals.streams.Clear();
                }

                // The product dose arrow's end height depends on column 0 of DoseLocator row 2.
                // For 32 it ends 3 pixels below the product stripper's middle, for 47 at 110, the
                // height of the second stage's split line. For 58 it ends at 165 after moving the
                // button. For any other value, or no row, it ends at 55.
                if (productDoseToolStripButton.Checked && WinflowsData.DoseLocator.Rows.Count > 0)
                {

                     source_x = btnProductDose.Left + btnProductDose.Width / 2;
                    dest_x = source_x;
                    source_y = btnProductDose.Bottom;
                    DataRow Row = WinflowsData.DoseLocator.Rows.Find(2);
                    if (Row != null)
                    {
                        if (Convert.ToInt32(Row[0]) == 32)
                        {
                            
                            dest_y = btnProductStripper.Top + (btnProductStripper.Height / 2 + 3);
                        }
                        else if (Convert.ToInt32(Row[0]) == 47)
                        {
                            
                            dest_y = 100 +10;
                        }
                        else if (Convert.ToInt32(Row[0]) == 58)
                        {
                            // For 58 the dose button and its label are moved during painting: the
                            // button to top 85 and 150 pixels past the product stripper, the label
                            // 13 pixels above it and centered on it. The arrow start is then
                            // recomputed from the new position.
                            btnProductDose.Top = 85;
                            lblChemP.Top = btnProductDose.Top - 13;
                            btnProductDose.Left = btnProductStripper.Right + 150;
                            lblChemP.Left = btnProductDose.Left + btnProductDose.Width / 2 - lblChemP.Width / 2;
                            source_x = btnProductDose.Left + btnProductDose.Width / 2;
                            dest_x = source_x;
                            source_y = btnProductDose.Bottom;
                            dest_y = 165;
                        }
                        else
                        {
                            
                            dest_y = 100 - 45;
                        }
                    }
                    else
                    {
                        
                        dest_y = 100 -45;
                    }
                    // With more than one stream, three streams draw lines to dest_y, 110 and 165
                    // from the same start. Two streams draw a pair chosen by the order of the two
                    // values, and any other pair or count draws nothing.
                    if (Globals.streams.Count > 1)
                    {
                        if (Globals.streams.Count == 3)
                        {
                            drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                            drawing.PaintArrow(e.Graphics);
                            drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(source_x, 110), Color.Blue, true, false);
                            drawing.PaintArrow(e.Graphics);
                            drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(source_x, 165), Color.Blue, true, false);
                            drawing.PaintArrow(e.Graphics);
                        }
                        if (Globals.streams.Count == 2)
                        {
                            // The order matters: [50, 33] draws to dest_y and 165, while [33, 50]
                            // matches no case and draws nothing.
                            if (Convert.ToInt32(Globals.streams[0]) == 50 && Convert.ToInt32(Globals.streams[1]) == 33)
                            {
                                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                                drawing.PaintArrow(e.Graphics);
                                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(source_x, 165), Color.Blue, true, false);
                                drawing.PaintArrow(e.Graphics);
                            }
                            else if (Convert.ToInt32(Globals.streams[0]) == 50 && Convert.ToInt32(Globals.streams[1]) == 53)
                            {
                                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                                drawing.PaintArrow(e.Graphics);
                                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(source_x, 110), Color.Blue, true, false);
                                drawing.PaintArrow(e.Graphics);
                            }
                            else if (Convert.ToInt32(Globals.streams[0]) == 53 && Convert.ToInt32(Globals.streams[1]) == 33)
                            {
                                // For [53, 33] the first line is forced to 110 regardless of the
                                // locator value, and the second goes to 165.
                                dest_y = 110;
                                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                                drawing.PaintArrow(e.Graphics);
                                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(source_x, 165), Color.Blue, true, false);
                                drawing.PaintArrow(e.Graphics);
                            }
                        }
                    }
                    else
                    {
                      
                        drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                        drawing.PaintArrow(e.Graphics);
                    }
                }
                if (product_1DoseToolStripButton.Checked && WinflowsData.DoseLocator.Rows.Count > 0)
                {

                    // Same scheme for the second product dose button, keyed to DoseLocator row 1.
                    // Here the value 58 applies only to single-stage layouts and moves the button
                    // 95 pixels past the product stripper instead of 150.
                    source_x = btnProduct1Dose.Left + btnProduct1Dose.Width / 2;
                    dest_x = source_x;
                    source_y = btnProduct1Dose.Bottom;
                    DataRow Row = WinflowsData.DoseLocator.Rows.Find(1);
                    if (Row != null)
                    {
                        if (Convert.ToInt32(Row[0]) == 32)
                        {

                            dest_y = btnProductStripper.Top + (btnProductStripper.Height / 2 + 3);
                        }
                        else if (Convert.ToInt32(Row[0]) == 47)
                        {

                            dest_y = 100 + 10;
                        }
                        else if (Convert.ToInt32(Row[0]) == 58 && FlowsheetData.isSingleStage)
                        {
                            // This move happens on every repaint that reaches this branch, so the
                            // button and label positions set here remain after painting.
                            btnProduct1Dose.Left = btnProductStripper.Right + 95;
                            btnProduct1Dose.Top = 85;
                            lblChemP1.Top = btnProduct1Dose.Top - 13;
                            lblChemP1.Left = btnProduct1Dose.Left + btnProduct1Dose.Width / 2 - lblChemP1.Width / 2;
                            source_x = btnProduct1Dose.Left + btnProduct1Dose.Width / 2;
                            dest_x = source_x;
                            source_y = btnProduct1Dose.Bottom;
                            dest_y = 165;
                        }
                        else
                        {

                            dest_y = 100 - 45;
                        }
                    }
                    else
                    {

                        dest_y = 100 - 45;
                    }

                    if (Globals.streams.Count > 1)
                    {
                        if (Globals.streams.Count == 3)
                        {
                            drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                            drawing.PaintArrow(e.Graphics);
                            drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(source_x, 110), Color.Blue, true, false);
                            drawing.PaintArrow(e.Graphics);
                            drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(source_x, 165), Color.Blue, true, false);
                            drawing.PaintArrow(e.Graphics);
                        }
                      else  if (Globals.streams.Count == 2)
                        {
                            if (Convert.ToInt32(Globals.streams[0]) == 50 && Convert.ToInt32(Globals.streams[1]) == 33)
                            {
                                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                                drawing.PaintArrow(e.Graphics);
                                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(source_x, 165), Color.Blue, true, false);
                                drawing.PaintArrow(e.Graphics);
                            }
                            else if (Convert.ToInt32(Globals.streams[0]) == 50 && Convert.ToInt32(Globals.streams[1]) == 53)
                            {
                                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                                drawing.PaintArrow(e.Graphics);
                                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(source_x, 110), Color.Blue, true, false);
                                drawing.PaintArrow(e.Graphics);
                            }
                            else if (Convert.ToInt32(Globals.streams[0]) == 53 && Convert.ToInt32(Globals.streams[1]) == 33)
                            {
                                dest_y = 110;
                                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                                drawing.PaintArrow(e.Graphics);
                                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(source_x, 165), Color.Blue, true, false);
                                drawing.PaintArrow(e.Graphics);
                            }
                        }
                    }
                    else
                    {

                        drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false);
                        drawing.PaintArrow(e.Graphics);
                    }
                }

                if (interpassDosingTSButton.Checked)
                {

                    // The interpass dosing line drops from the dosing button to 1 pixel above the
                    // interpass pump's middle. It is Firebrick in two stage, matching that
                    // layout's concentrate line into RO2, and blue otherwise.
                    source_x = dest_x = btnInterpassDosing.Left + btnInterpassDosing.Width / 2;
                    source_y = btnInterpassDosing.Bottom - 2;
                    dest_y = btnInterpassPump.Top + btnInterpassPump.Height / 2 - 1;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), twoStageTSButton.Checked ? Color.Firebrick : Color.Blue, true, false);
                    drawing.PaintArrow(e.Graphics);
                }
                if (preProductDoseToolStripButton.Checked)
                {

                    // Same for the pre-product dosing button, ending just above the product pump's
                    // middle height.
                    source_x = dest_x = btnPreProductDosing.Left + btnPreProductDosing.Width / 2;
                    source_y = btnPreProductDosing.Bottom - 2;
                    dest_y = btnProductPump.Top + btnProductPump.Height / 2 - 1;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), twoStageTSButton.Checked ? Color.Firebrick : Color.Blue, true, false);
                    drawing.PaintArrow(e.Graphics);
                }
                if (argoAnalyzerToolStripButton.Checked)
                {
                    source_x = btnArgoAnalyzer.Left + btnArgoAnalyzer.Width / 2;
                    dest_x = source_x;
                    source_y = btnArgoAnalyzer.Bottom;
                    dest_y = btnFeed.Top + btnFeed.Height / 2;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false);
                    drawing.PaintArrow(e.Graphics);
                }
                if (argoConcToolStripButton.Checked)
                {
                    // The analyzer concentrate line drops 63 pixels in one piece unless Recycle3
                    // is positive in a pass layout. In that case it breaks with a 7-pixel gap so
                    // the Recycle 3 line can pass.
                    source_x = btnArgoConc.Left + btnArgoConc.Width / 2;
                    dest_x = source_x;
                    source_y = btnArgoConc.Bottom;

                    if ( Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0)
                    {
                        if (FlowsheetData.isTwoPass || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                        {
                            // Worked case with bottom B: B to B+29, gap, then B+36 to B+63. When
                            // Recycle5 is positive in plain three-pass, the lower part splits
                            // again: B+36 to B+44, gap, then B+51 to B+66.
                            dest_y = btnArgoConc.Bottom + 29;
                            drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false);
                            drawing.PaintArrow(e.Graphics);

                            source_y = (dest_y) + 7;
                            dest_y = (source_y) + 27;
                            if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0 && FlowsheetData.isThreePass)
                            {
                                dest_y = source_y + 8;
                                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false);
                                drawing.PaintArrow(e.Graphics);

                                source_y = (dest_y) + 7;
                                dest_y = (source_y) + 15;
                            }
                        }
                        else
                            dest_y = (source_y) + 63;
                    }
                    else
                        dest_y = (source_y) + 63;

                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Firebrick, true, false);
                    drawing.PaintArrow(e.Graphics);
                }

                if (WinflowsData.ERDLocator.Rows.Count > 0 && ERITSButton.Checked)
                {
                    // ERI loop: from 12 pixels left of the pump down to 5 pixels above the ERI
                    // box's bottom and into its left side. Then from the box's left edge at top
                    // plus 10 back to the pump's left, up 25, right to 5 pixels past the pump, and
                    // down to its middle.
                    source_x = btnPump.Left - 12;
                    source_y = btnPump.Top + btnPump.Height / 2;
                    dest_x = source_x;
                    dest_y = btnERI.Bottom - 5;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false, null, false);
                    drawing.PaintArrow(e.Graphics);
                    source_y = dest_y;
                    source_x = dest_x;
                    dest_x = btnERI.Left;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false, null, true);
                    drawing.PaintArrow(e.Graphics);

                    
                    source_x = btnERI.Left;
                    dest_x = btnPump.Left;
                    source_y = btnERI.Top + 10;
                    dest_y = source_y;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false, null, false);
                    drawing.PaintArrow(e.Graphics);
                    source_x = dest_x;
                    source_y = dest_y;
                    dest_y = dest_y - 25;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false, null, false);
                    drawing.PaintArrow(e.Graphics);


                    source_x = dest_x;
                    source_y = dest_y;
                    dest_x = btnPump.Right + 5;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false, null, false);
                    drawing.PaintArrow(e.Graphics);
                    source_x = dest_x;
                    source_y = dest_y;
                    dest_y = btnPump.Top + btnPump.Height / 2;
                    drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Black, true, false, null, true);
                    drawing.PaintArrow(e.Graphics);
                }

                if (PeltonTSButton.Checked)
                {
                    // Pelton draws one thick line with a 9-pixel pen instead of an arrow, from the
                    // ERI box's top 9.5 pixels inside its left edge to the pump's bottom.
                    source_x = this.btnERI.Left + 9.5F;
                    dest_x = source_x;
                    source_y = btnERI.Top;
                    dest_y = btnPump.Bottom;
                    e.Graphics.DrawLine(new Pen(Color.Black, 9), new PointF(source_x, source_y), new PointF(dest_x, dest_y));
                }
                if (!isCalcsRunning)
                {
                    // UpdateFlowRates runs before the recovery is computed from FeedFlow, ProdFlow
                    // and the split flows, so the ratio uses the values it sets.
                    UpdateFlowRates();
                    float tt;
                    if (Utilities.GetValue(FeedFlow) > 0)
                    {
                        // Recovery is (product + split 1 + split 2) / feed, and split 2 counts
                        // only outside single stage. For 60, 10 and 5 on a feed of 100 this gives
                        // 0.75, which "P1" formats as 75.0 with the culture's percent sign.
                        tt = (Utilities.GetValue(ProdFlow) + Utilities.GetValue(Split1Flow) + (FlowsheetData.isSingleStage ? 0 : Utilities.GetValue(Split2Flow))) / Utilities.GetValue(FeedFlow);
                    }
                    else
                        tt = 0;

                    txtSysRecovery.Text = tt.ToString("P1");
                    txtSysRecovery.Visible = true;
                    lblSysRecovery.Visible = true;
                    // When the formatted text reads "NaN", the global gets "0.0" instead of the
                    // formatted value.
                    if (txtSysRecovery.Text == "NaN")
                        Globals.SystemRecovery = "0.0";
                    else
                        Globals.SystemRecovery = tt.ToString("P1");
                    // UpdateBottomPanelInfo is called after Globals.SystemRecovery is set.
                    UpdateBottomPanelInfo();
                }
            }
            // Permeate recycle rises from 5 pixels inside RO1's right edge: 78 pixels, a 7-pixel
            // gap, then 30 more. For RO1.Top 200 that is 200 to 122, then 115 to 85. It then runs
            // left at that height to 5 pixels past btnCF and down to the pump's middle.
            if (FlowsheetData.isPermeateRecycle)
            {
                source_x = (this.btnRO1.Right) - 5;
                dest_x = source_x;
                source_y = btnRO1.Top;
                dest_y = source_y - 78;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false, null, false);
                drawing.PaintArrow(e.Graphics);
                source_y = dest_y - 7;
                dest_y = source_y - 30;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false, null, false);
                drawing.PaintArrow(e.Graphics);
                source_y = dest_y;
                if (WinflowsData.ROData.Rows.Count > 0)
                {
                    // With a stage-1 split, the horizontal stops at RO1.Left + 14 and resumes at
                    // RO1.Left + 7, leaving a gap around the split line at RO1.Left + 10.
                    if (Utilities.GetValue(WinflowsData.ROData.Rows.Find(1)["SplitFlow"]) > 0)
                    {
                        dest_x = (this.btnRO1.Left) +14;                        
                        drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false, null, false);
                        drawing.PaintArrow(e.Graphics);
                        source_x = dest_x - 7;
                        dest_x = (this.btnCF.Right) + 5;
                    }
                    else
                        dest_x = (this.btnCF.Right) + 5;
                }

                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false, null, false);
                drawing.PaintArrow(e.Graphics);
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false, null, false);
                drawing.PaintArrow(e.Graphics);
                source_x = dest_x;
                source_y = dest_y;
                dest_y = this.btnPump.Top + btnPump.Height / 2;
                drawing = new FreeArrow(new PointF(source_x, source_y), new PointF(dest_x, dest_y), Color.Blue, true, false, null, true);
                drawing.PaintArrow(e.Graphics);
            }

            e.Dispose();
        }
        #endregion recycle arrow
        #endregion Flowsheet related event

    }
}
