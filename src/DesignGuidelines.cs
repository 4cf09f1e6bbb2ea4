/*
 * Shows a fixed table of reverse-osmosis design limits by feed water source, and lets the user
 * view its flux and flow rows in another unit. The Load handler builds the grid, converts the
 * built-in flux and flow numbers from their base units into the units UnitHelper currently holds,
 * then lays header labels over column spans. Unit cells in column 2 of rows 3–5 and 10–17 are
 * combo boxes. A pick in one is copied to its whole group, and ChangeUnits converts that group's
 * values in place. The curr/new unit fields are the only state kept between picks and must match
 * the unit the grid shows, while CellPainting draws column 0 so repeated parameter names read as
 * one merged cell.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using AppUI;
using AppUI.Data;
using System.Drawing.Printing;
using AppUI.Utility;

namespace AppUI 
{
    public partial class DesignGuidelines : System.Windows.Forms.Form
    {
        /// <summary>
        /// Unit ids start from UnitHelper's program-wide settings, the same units Load converts the
        /// grid into, so on the first pick the "current" unit is already right;
        /// cmb_SelectedValueChanged reads the flux pair and the second flow pair.
        /// </summary>
        private int currFlowUnit1 = UnitHelper.FlowUnit;
        private int currFlowUnit2 = UnitHelper.FlowUnit;
        private int currPressUnit = UnitHelper.PresUnit;
        private int currFluxUnit = UnitHelper.FluxUnit;

        /// <summary>
        /// The new* values record the unit last written to each group; on every pick they become
        /// the curr* value before being overwritten, which is how the handler knows which unit to
        /// convert from.
        /// </summary>
        private int newFlowUnit1 = UnitHelper.FlowUnit;
        private int newFlowUnit2 = UnitHelper.FlowUnit;
        private int newPressUnit = UnitHelper.PresUnit;
        private int newFluxUnit = UnitHelper.FluxUnit;

        /// <summary>
        /// Only creates the controls and wires the designer events; the grid is filled later in
        /// DesignGuidelines_Load.
        /// </summary>
        public DesignGuidelines()
        {
            InitializeComponent();
            
        }

        /// <summary>
        /// Order matters here: the grid must be built before ChangeFlux and ChangeFlow read its
        /// cells, and the labels below are sized from column widths that IntitalizeGrid sets.
        /// Afterwards flux rows 3–5 and flow rows 10–17 show UnitHelper's current units, matching
        /// the curr/new fields.
        /// </summary>
        private void DesignGuidelines_Load(object sender, EventArgs e)
        {
            IntitalizeGrid();
            ChangeFlux(3, 5, UnitHelper.FluxUnit);
            ChangeFlow(10, 17, UnitHelper.FlowUnit);

            // label1 starts at the grid's left edge, and label2 fills whatever width remains to
            // its right at the same height.
            label1.Left = dataGridView1.Left;
            label2.Left = label1.Right;
            label2.Width = dataGridView1.Width - label1.Width;
            label2.Height = label1.Height;

            lblWaterSource.Left = label1.Left + 2;
            // The Water Source label spans columns 0–2 over the header strip; with widths 98, 88
            // and 65 it becomes 249 pixels wide, the 2 taken off keeping it inside the grid lines.
            lblWaterSource.Width = dataGridView1.Columns[0].Width + dataGridView1.Columns[1].Width + dataGridView1.Columns[2].Width - 2;
            lblWaterSource.Top = dataGridView1.Top + 2;
            lblWaterSource.Height = lblWaterSource.Height + 1;

            // Each group label overlays two or three columns that share a header text. HERO spans
            // columns 13–15 at 40 pixels each, giving 117; Tertiary, Surface Seawater and Brackish
            // each span two 62-pixel columns, giving 122. Their Left positions stay where the
            // designer placed them.
            lblHero.Width = dataGridView1.Columns[13].Width + dataGridView1.Columns[14].Width + dataGridView1.Columns[15].Width - 3;
            lblHero.Top = dataGridView1.Top + 2;
            lblTertiary.Width = dataGridView1.Columns[10].Width + dataGridView1.Columns[11].Width - 2;
            lblTertiary.Top = dataGridView1.Top + 2;
            lblSurfSea.Width = dataGridView1.Columns[8].Width + dataGridView1.Columns[9].Width - 2;
            lblSurfSea.Top = dataGridView1.Top + 2;
            lblBrackish.Width = dataGridView1.Columns[5].Width + dataGridView1.Columns[6].Width - 2;
            lblBrackish.Top = dataGridView1.Top + 2;
            // The OK button goes 5 pixels under the grid, whose height IntitalizeGrid fitted to
            // its rows.
            button1.Top = dataGridView1.Bottom + 5;
            int nWidth = 0, nHeight = 0;
            nWidth = this.Width; nHeight = this.Top;
            nHeight = this.Height;
            // Only this last height is used: with the grid bottom at B and a 23-pixel button,
            // nHeight is B + 33 and the form becomes B + 66 tall, leaving room below the button.
            nHeight = button1.Bottom + 5;
            this.Size = new Size(this.Width, nHeight + button1.Height + 10);
            // The note about changing units is lined up with the OK button.
            label3.Top = button1.Top;
        }

        /// <summary>
        /// Builds a 16-column grid of 18 literal rows. Row 0 holds the pre-treatment type and row 1
        /// the captions. Rows 2–9 hold SDI, flux, recovery and A/B values, rows 10–13 max feed flow
        /// and rows 14–17 min concentrate flow by element size. Columns 0–2 hold parameter,
        /// condition and unit, and columns 3–15 one water source and pre-treatment each. The grid
        /// itself is left editable so the unit combos can open, while every other cell is made
        /// read-only one by one.
        /// </summary>
        private void IntitalizeGrid()
        {
            dataGridView1.ReadOnly = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dataGridView1.ColumnCount = 16;
            dataGridView1.RowTemplate.Height = 19;

            //Set Column Headers and widths
            dataGridView1.Columns[0].HeaderText = "Water Source";
            dataGridView1.Columns[0].Width = 98;
            dataGridView1.Columns[1].HeaderText = "";
            dataGridView1.Columns[1].Width = 88;
            dataGridView1.Columns[2].HeaderText = "";
            dataGridView1.Columns[2].Width = 65;
            // Column 2 is typed int because its unit cells carry integer unit ids, assigned at the
            // end of this method.
            dataGridView1.Columns[2].ValueType = typeof(int);

            dataGridView1.Columns[3].HeaderText = "RO Permeate";
            dataGridView1.Columns[3].DefaultCellStyle.Format = "0";
            dataGridView1.Columns[4].HeaderText = "Brackish Well Water";
            dataGridView1.Columns[4].DefaultCellStyle.Format = "0";
            dataGridView1.Columns[5].HeaderText = "Brackish Surface Water";
            dataGridView1.Columns[5].DefaultCellStyle.Format = "0";
            dataGridView1.Columns[6].HeaderText = "Brackish Surface Water";
            dataGridView1.Columns[6].Width = 105;
            dataGridView1.Columns[6].DefaultCellStyle.Format = "0";
            dataGridView1.Columns[7].HeaderText = "Seawater Well";
            dataGridView1.Columns[7].DefaultCellStyle.Format = "0";
            dataGridView1.Columns[8].HeaderText = "Surface Seawater";
            dataGridView1.Columns[8].DefaultCellStyle.Format = "0";
            dataGridView1.Columns[9].HeaderText = "Surface Seawater";
            dataGridView1.Columns[9].DefaultCellStyle.Format = "0";
            dataGridView1.Columns[10].HeaderText = "Territory Treated Wastewater";
            dataGridView1.Columns[10].DefaultCellStyle.Format = "0";
            dataGridView1.Columns[11].HeaderText = "Terrirtory Treated Wastewater";
            dataGridView1.Columns[11].DefaultCellStyle.Format = "0";
            dataGridView1.Columns[12].HeaderText = "MBR Permeate";
            dataGridView1.Columns[12].DefaultCellStyle.Format = "0";
            dataGridView1.Columns[13].HeaderText = "HERO";
            dataGridView1.Columns[13].DefaultCellStyle.Format = "0";
            dataGridView1.Columns[14].HeaderText = "HERO";
            dataGridView1.Columns[14].DefaultCellStyle.Format = "0";
            dataGridView1.Columns[15].HeaderText = "HERO";
            dataGridView1.Columns[15].DefaultCellStyle.Format = "0";

            //add rows
            dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            // Rows.Add fills cells left to right, so rows given fewer values leave their trailing
            // columns empty, which the conversion methods skip by checking for empty text. The
            // "\n" breaks only show because this row wraps.
            dataGridView1.Rows.Add("Pre-Treatment", "", "", "RO", "", "MF/UF", "Conve-\nntional", "", "MF/UF", "Conve-\nntional", "MF/UF", "Conve-\nntional", "MBR ", "City/\nWell", "Waste\nWater", "2nd Pass");
            dataGridView1.Rows[0].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dataGridView1.Rows[0].MinimumHeight = 30;
            dataGridView1.Rows.Add("Parameters", "Condition", "Unit");
            dataGridView1.Rows.Add("SDI15", "Max", "", "1", "3", "3", "5", "3", "3", "5", "3", "5", "2");
            // The current flux unit id put here is lost when column 2 is swapped for a combo cell
            // below, and is set again at the end of the method.
            dataGridView1.Rows.Add("Permeate Flux", "Max Avg.", (int)UnitHelper.FluxUnit, "24", "18", "18", "14", "12", "12", "10", "12", "10", "14", "30", "25", "35");
            dataGridView1.Rows.Add("Permeate Flux", "Typical Range", (int)UnitHelper.FluxUnit, "18-24", "14-18", "14-18", "10-14", "8-12", "8-12", "6-10", "8-12", "6-10", "10-14");
            dataGridView1.Rows.Add("Lead Element Flux", "Max", (int)UnitHelper.FluxUnit, "30", "26", "24", "20", "25", "25", "18", "18", "16", "20", "32", "28", "40");

            dataGridView1.Rows.Add("Element Recovery", "Max(flux >18 gfd)", "%", "35", "15", "15", "15", "15", "15", "15", "15", "15", "15", "40", "33", "50");
            dataGridView1.Rows.Add("Element Recovery", "Max(flux <12 gfd)", "%", "35", "22", "20", "20", "20", "20", "20", "20", "20", "20", "40", "33", "50");
            dataGridView1.Rows.Add("B-value, % annual increase B(yr x)=B(yr 0)*(1+x*%/100)", "Default Value", "%", "2", "5", "5", "7", "5", "5", "7", "10", "15", "5");
            dataGridView1.Rows.Add("A-value, % annual decrease A(yr x)=B(yr 0)*(1-x*%/100)", "Default Value", "%", "2", "3", "3", "5", "4", "5", "7", "10", "15", "5", "3", "5", "2");

            dataGridView1.Rows.Add("Max Feed Flow", "16\" elem", (int)UnitHelper.FlowUnit, "300", "300", "260", "240", "300", "260", "240", "220", "200", "260");
            dataGridView1.Rows.Add("Max Feed Flow", "8\" elem", (int)UnitHelper.FlowUnit, "75", "75", "65", "60", "75", "65", "60", "55", "50", "65");
            dataGridView1.Rows.Add("Max Feed Flow", "4\" elem", (int)UnitHelper.FlowUnit, "16", "16", "14", "13", "16", "14", "13", "12", "11", "14");
            dataGridView1.Rows.Add("Max Feed Flow", "2.5\" elem", (int)UnitHelper.FlowUnit, "6", "6", "5", "4", "6", "5", "4", "4", "4", "5");

            dataGridView1.Rows.Add("Min Conc. Flow", "16\" elem", (int)UnitHelper.FlowUnit, "32", "32", "40", "40", "40", "40", "40", "40", "40", "40", "56", "80", "40");
            dataGridView1.Rows.Add("Min Conc. Flow", "8\" elem", (int)UnitHelper.FlowUnit, "8", "8", "10", "10", "10", "10", "10", "10", "10", "10", "14", "20", "10");
            dataGridView1.Rows.Add("Min Conc. Flow", "4\" elem", (int)UnitHelper.FlowUnit, "2", "2", "2", "2", "2", "2", "2", "2", "2", "2", "4", "5", "2");
            dataGridView1.Rows.Add("Min Conc. Flow", "2.5\" elem", (int)UnitHelper.FlowUnit, "0.6", "0.6", "0.6", "0.6", "0.6", "0.6", "0.6", "0.6", "0.6", "0.6");

            // The two Element Recovery rows are shortened to 16 pixels; the others keep the
            // 19-pixel template height set above, or at least 30 for row 0.
            dataGridView1.Rows[6].Height = 16;
            dataGridView1.Rows[7].Height = 16;
            // Sorting is turned off for every column, so rows keep the fixed indexes used
            // throughout this class. Data columns 3–12 become 62 pixels and columns 13–15 become
            // 40, which also replaces the 105 given to column 6.
            foreach (DataGridViewColumn col in dataGridView1.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                if ((col.Index > 2) && (col.Index <= 12))
                {
                    col.Width = 62;
                }
                else if (col.Index > 12) 
                {
                    col.Width = 40;
                }
               
            }
            // Summing row heights lets the grid be sized to show all 18 rows plus the header with
            // no spare space; the same loop gives each value cell in flow rows 10–17 one decimal
            // place.
            int nTotalheight = 0;
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                nTotalheight += row.Height;
                if (row.Index > 9)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        if (cell.ColumnIndex > 2)
                            cell.Style.Format = "0.0";
                    }
                }
            }
            dataGridView1.Width += 2;
            dataGridView1.Height = nTotalheight + dataGridView1.ColumnHeadersHeight + 3;
            // One DataView over UnitHelper.Units is reused for every combo. Its RowFilter changes
            // per group and ToTable copies the filtered rows, so each combo keeps its own list
            // after the filter moves on.
            DataView myView = UnitHelper.Units.DefaultView;            

            // Flux rows 3–5 and flow rows 10–17 get a combo box in column 2; all other rows, and
            // every other cell in those rows, are made read-only.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                DataGridViewRow row = dataGridView1.Rows[i];
                switch (i)
                {
                    case 3:
                    case 4:
                    case 5:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                        // Assigning a new cell object at index 2 swaps the text cell for a combo
                        // cell with no value yet; the value is set after the loop.
                        row.Cells[2] = new DataGridViewComboBoxCell();
                        // Mono inserts the new cell before the old one instead of replacing it.
                        if (row.Cells.Count > dataGridView1.ColumnCount) row.Cells.RemoveAt(3);
                        foreach (DataGridViewCell cell in row.Cells)
                        {
                            if (cell.ColumnIndex == 2)
                            {
                                cell.ReadOnly = false;
                                if (row.Index == 3 || row.Index == 4 || row.Index == 5)
                                {
                                    // Flux combos list the unit rows with unitid 4 and flow combos
                                    // those with unitid 3, showing symbol and storing subunitid as
                                    // the cell value; ChangeUnits is called with the same two ids.
                                    myView.RowFilter = "unitid = 4";
                                    (cell as DataGridViewComboBoxCell).DataSource = myView.ToTable();
                                    (cell as DataGridViewComboBoxCell).DisplayMember = myView.Table.Columns["symbol"].ToString();
                                    (cell as DataGridViewComboBoxCell).ValueMember = myView.Table.Columns["subunitid"].ToString();                                    
                                }
                                else if (row.Index == 10 || row.Index == 11 || row.Index == 12 || row.Index ==13)
                                {
                                    myView.RowFilter = "unitid = 3";
                                    (cell as DataGridViewComboBoxCell).DataSource = myView.ToTable();
                                    (cell as DataGridViewComboBoxCell).DisplayMember = myView.Table.Columns["symbol"].ToString();
                                    (cell as DataGridViewComboBoxCell).ValueMember = myView.Table.Columns["subunitid"].ToString();                                    
                                }
                                else if (row.Index == 14 || row.Index == 15 || row.Index == 16 || row.Index == 17 || row.Index==18)
                                {
                                    myView.RowFilter = "unitid = 3";
                                    (cell as DataGridViewComboBoxCell).DataSource = myView.ToTable();
                                    (cell as DataGridViewComboBoxCell).DisplayMember = myView.Table.Columns["symbol"].ToString();
                                    (cell as DataGridViewComboBoxCell).ValueMember = myView.Table.Columns["subunitid"].ToString();
                                }
                                (cell as DataGridViewComboBoxCell).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;                               
                            }
                            else
                            {
                                cell.ReadOnly = true;
                            }
                        }
                        break;
                    case 6:
                    case 8:
                    case 9:
                    default:
                        foreach (DataGridViewCell cell in row.Cells)
                        {
                            cell.ReadOnly = true;
                        }
                        break;
                }
            }
            // These values must be set after the combo cells exist, since a replaced cell starts
            // empty, and each must match a subunitid in its combo's table for the symbol to show.
            dataGridView1.Rows[3].Cells[2].Value = dataGridView1.Rows[4].Cells[2].Value = dataGridView1.Rows[5].Cells[2].Value = (int)UnitHelper.FluxUnit;
            dataGridView1.Rows[10].Cells[2].Value = dataGridView1.Rows[11].Cells[2].Value = dataGridView1.Rows[12].Cells[2].Value = dataGridView1.Rows[13].Cells[2].Value = (int)UnitHelper.FlowUnit;
            dataGridView1.Rows[14].Cells[2].Value = (int)UnitHelper.FlowUnit;
            dataGridView1.Rows[15].Cells[2].Value = (int)UnitHelper.FlowUnit;
            dataGridView1.Rows[16].Cells[2].Value = (int)UnitHelper.FlowUnit;
            dataGridView1.Rows[17].Cells[2].Value = (int)UnitHelper.FlowUnit;

            // Rows 3 and 5 are single numbers: whole in gfd and lmh, in exponent form in lmd and m/s,
            // as the unit picker sets them. Row 4 is text and needs no number format.
            string fluxFormat = (UnitHelper.FluxUnit == UnitHelper.UNIT_GFD || UnitHelper.FluxUnit == UnitHelper.UNIT_LMH) ? "0" : "0.00e00";
            dataGridView1.Rows[3].DefaultCellStyle.Format = fluxFormat;
            dataGridView1.Rows[5].DefaultCellStyle.Format = fluxFormat;

        }


        /// <summary>
        /// Paints column 0 itself so a run of equal parameter names looks like one cell: the text
        /// is drawn only on the first row of a run, and the bottom grid line only under the last.
        /// Setting Handled stops the grid from painting these cells again, while header cells (row
        /// -1) keep default painting.
        /// </summary>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex == 0 && e.RowIndex != -1)
            {
                Brush GridBrush = new SolidBrush(dataGridView1.GridColor);
                Brush BackColorBrush = new SolidBrush(e.CellStyle.BackColor);
                Pen GridLinePen = new Pen(GridBrush);

                e.Graphics.FillRectangle(BackColorBrush, e.CellBounds);
                // A bottom line is drawn only when the next row's name differs, so rows 10–12
                // ("Max Feed Flow") get none and row 13 gets one because row 14 reads "Min Conc.
                // Flow".
                if (e.RowIndex < dataGridView1.Rows.Count - 1 && dataGridView1.Rows[e.RowIndex + 1].Cells[e.ColumnIndex].Value.ToString() != e.Value.ToString())
                {

                    e.Graphics.DrawLine(
                               GridLinePen,
                               e.CellBounds.Left,
                               e.CellBounds.Bottom - 1,
                               e.CellBounds.Right - 1,
                               e.CellBounds.Bottom - 1);
                }
                // The last row has no next row to compare with, so it always gets its bottom line.
                if (e.RowIndex == dataGridView1.Rows.Count - 1)
                {
                    e.Graphics.DrawLine(
                               GridLinePen,
                               e.CellBounds.Left,
                               e.CellBounds.Bottom - 1,
                               e.CellBounds.Right - 1,
                               e.CellBounds.Bottom - 1);
                }
                // The right border is drawn on every row, keeping column 0 separated from column 1
                // through merged runs.
                e.Graphics.DrawLine(
                                GridLinePen,
                                e.CellBounds.Right - 1,
                                e.CellBounds.Top,
                                e.CellBounds.Right - 1,
                                e.CellBounds.Bottom);
                if (e.Value != System.DBNull.Value)
                {
                    // Text is drawn 2 pixels inside the cell only when the row above holds a
                    // different name, or on row 0, which has no row above.
                    if ((e.RowIndex > 0 && dataGridView1.Rows[e.RowIndex - 1].Cells[e.ColumnIndex].Value.ToString() != e.Value.ToString()) ||
                        e.RowIndex == 0)
                    {                        
                        e.Graphics.DrawString(e.Value.ToString(), e.CellStyle.Font, Brushes.Black, e.CellBounds.X + 2, e.CellBounds.Y + 2, StringFormat.GenericDefault);
                    }
                }
                // Rows 0 and 1, the pre-treatment and caption rows, get a light steel blue row
                // style while painting, so from then on the whole row, not only column 0, takes
                // that background.
                if (e.RowIndex > -1 && e.RowIndex < 2)
                {
                    dataGridView1.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.LightSteelBlue;
                }
                e.Handled = true;
            }
            
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Fills the form with a vertical gradient from AliceBlue at the top to LightSteelBlue at
        /// the bottom, sized to the whole form.
        /// </summary>
        private void Form_Paint(object sender, PaintEventArgs e)
        {
            LinearGradientBrush grBrush = new LinearGradientBrush(
                new Rectangle(0, 0, this.Width, this.Height),
                Color.AliceBlue, Color.LightSteelBlue, LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(grBrush, 0, 0, this.Width, this.Height);

        }

        /// <summary>
        /// Only the unit combo cells are editable, so the editing control here is a ComboBox; if a
        /// text cell were made editable, cmb would be null. The value-change handler is attached
        /// each time an editor opens.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox cmb = e.Control as ComboBox;            
            cmb.SelectedValueChanged += new EventHandler(cmb_SelectedValueChanged);
        }

        void cmb_SelectedIndex(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Copies a picked unit to every unit cell of its group and converts the group's values.
        /// The row comes from the selected cell, which in CellSelect mode is the cell being edited.
        /// </summary>
        void cmb_SelectedValueChanged(object sender, EventArgs e)
        {          
            int i = dataGridView1.SelectedCells[0].RowIndex;
            // A null value or a DataRowView, the bound row itself rather than a subunitid that
            // Convert.ToInt16 could read, is ignored.
            if ((sender as ComboBox).SelectedValue == null)
                return;
            if ((sender as ComboBox).SelectedValue.GetType() == typeof(DataRowView))
            {
                return;
            }
            switch (i)
            {
                case 3:
                case 4:
                case 5:
                    //flux
                    currFluxUnit = newFluxUnit;
                    // All three flux unit cells take the pick so the group always shows one unit,
                    // and the new id is read back from row 4's cell.
                    dataGridView1[2, 3].Value = dataGridView1[2, 4].Value = dataGridView1[2, 5].Value = (sender as ComboBox).SelectedValue;
                    newFluxUnit = Convert.ToInt16(dataGridView1[2, 4].Value);
                    ChangeUnits(3, 5, currFluxUnit, newFluxUnit, 4);
                    // Selected ids "1" and "2" show flux as whole numbers and any other flux unit
                    // uses exponent form; row 4 holds range text, which a number format does not
                    // change.
                    if ((sender as ComboBox).SelectedValue.ToString() == "1" || (sender as ComboBox).SelectedValue.ToString() == "2")
                    {
                        dataGridView1.Rows[3].DefaultCellStyle.Format = "0";
                        dataGridView1.Rows[4].DefaultCellStyle.Format = "0";
                        dataGridView1.Rows[5].DefaultCellStyle.Format = "0";
                    }
                    else
                    {
                        dataGridView1.Rows[3].DefaultCellStyle.Format = "0.00e00";
                        dataGridView1.Rows[4].DefaultCellStyle.Format = "0";
                        dataGridView1.Rows[5].DefaultCellStyle.Format = "0.00e00";
                    }
                    break;
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                    // The same curr/new handoff is used for flow: all eight unit cells in rows
                    // 10–17 take the pick, and the conversion uses unitid 3.
                    currFlowUnit2 = newFlowUnit2;
                    dataGridView1[2, 10].Value = (sender as ComboBox).SelectedValue;
                    dataGridView1[2, 11].Value = (sender as ComboBox).SelectedValue;
                    dataGridView1[2, 12].Value = (sender as ComboBox).SelectedValue;
                    dataGridView1[2, 13].Value = (sender as ComboBox).SelectedValue;
                    dataGridView1[2, 14].Value = (sender as ComboBox).SelectedValue;
                    dataGridView1[2, 15].Value = (sender as ComboBox).SelectedValue;
                    dataGridView1[2, 16].Value = (sender as ComboBox).SelectedValue;
                    dataGridView1[2, 17].Value = (sender as ComboBox).SelectedValue;
                    newFlowUnit2 = Convert.ToInt16(dataGridView1[2, 17].Value);
                    ChangeUnits(10, 17, currFlowUnit2, newFlowUnit2, 3);
                    if ((sender as ComboBox).SelectedValue.ToString() == "14")
                    {
                        dataGridView1.Rows[12].DefaultCellStyle.Format = "0.0";
                        dataGridView1.Rows[13].DefaultCellStyle.Format = "0.0";
                        dataGridView1.Rows[15].DefaultCellStyle.Format = "0.0";
                        dataGridView1.Rows[16].DefaultCellStyle.Format = "0.0";
                        dataGridView1.Rows[17].DefaultCellStyle.Format = "0.0";
                    }
                    else
                    {
                        dataGridView1.Rows[12].DefaultCellStyle.Format = "0.0";
                        dataGridView1.Rows[13].DefaultCellStyle.Format = "0.0";
                        dataGridView1.Rows[15].DefaultCellStyle.Format = "0.0";
                        dataGridView1.Rows[16].DefaultCellStyle.Format = "0.0";
                        dataGridView1.Rows[17].DefaultCellStyle.Format = "0.0";
                    }
                    break;
                default:
                    break;
            }
       }

        /// <summary>
        /// The handler is empty, but because one is attached, the grid does not show its default
        /// error dialog for a data error such as a combo value missing from its list.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Converts in place every non-empty value in columns 3 and up of rows startRow to endRow
        /// from currUnit to newUnit through UnitHelper.ConvertUnits, so the cells must already be
        /// in currUnit. unitID selects the group: 3 for flow rows and 4 for flux rows, the same ids
        /// the combo lists are filtered on.
        /// </summary>
        private void ChangeUnits(int startRow, int endRow, int currUnit, int newUnit, int unitID)
        {
            Int16 numUnits = Convert.ToInt16(UnitHelper.Units.Select("unitid = " + unitID).Length);

            double val = 0;
            for (int i = startRow; i <= endRow; i++)
            {
                foreach (DataGridViewCell cell in dataGridView1.Rows[i].Cells)
                {
                    if (cell.ColumnIndex >= 3 && !string.IsNullOrEmpty(Convert.ToString(cell.Value)))
                    {
                        if (unitID == 3)
                        {
                            cell.Value = UnitHelper.ConvertUnits(Utilities.GetValue(cell.Value), Convert.ToInt16(currUnit), Convert.ToInt16(newUnit), 3, (short)15);
                        }
                        else if (unitID == 4)
                        {
                            // Row 4 holds text such as "14-18": both ends are parsed, converted
                            // separately and joined again with "-".
                            if (i == 4)
                            {
                                double val2 = 0;
                                if (!string.IsNullOrEmpty(Convert.ToString(cell.Value)))
                                {
                                    string temp = Convert.ToString(cell.Value);
                                    val = Convert.ToDouble(temp.Substring(0, temp.IndexOf("-")));
                                    val2 = Convert.ToDouble(temp.Substring(temp.IndexOf("-") + 1));
                                    val = UnitHelper.ConvertUnits(val, Convert.ToInt16(currUnit), Convert.ToInt16(newUnit), unitID, (short)4);
                                    val2 = UnitHelper.ConvertUnits(val2, Convert.ToInt16(currUnit), Convert.ToInt16(newUnit), unitID, (short)4);
                                    // When the new flux unit is subunit 4 (m/s), the range ends
                                    // are written with seven decimals, so "18-24" gfd comes back
                                    // as "0.0000085-0.0000113". Otherwise they are written as
                                    // whole numbers.
                                    if (newUnit == 4)
                                    {
                                        cell.Value = (val.ToString("0.0000000") + "-" + val2.ToString("0.0000000"));
                                    }
                                    else
                                    {
                                        cell.Value = (val.ToString("0") + "-" + val2.ToString("0"));
                                    }
                                }
                            }
                            else
                            {
                                cell.Value = UnitHelper.ConvertUnits(Utilities.GetValue(cell.Value), Convert.ToInt16(currUnit), Convert.ToInt16(newUnit), 4, (short)4);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Converts the literal flow numbers in rows startRow to endRow, columns 3 and up, from
        /// flow subunit 5 into newUnit by way of UnitHelper's internal flow unit. Empty cells, such
        /// as columns 13–15 of rows 10–13, are skipped. It ignores what the grid currently shows,
        /// so it gives the right result only while the cells still hold the literals, as in Load.
        /// </summary>
        private void ChangeFlow(int startRow, int endRow, int newUnit)
        {
            double val = 0;
            Int16 flowUnit = 5;

            for (int i = startRow; i <= endRow; i++)
            {
                foreach (DataGridViewCell cell in dataGridView1.Rows[i].Cells)
                {
                    if (cell.ColumnIndex >= 3 && !string.IsNullOrEmpty(Convert.ToString(cell.Value)))
                    {
                        val = UnitHelper.ToIntFlow(Utilities.GetValue(cell.Value), flowUnit);
                        cell.Value = UnitHelper.ToExtFlow(Utilities.GetValue(val), (short)newUnit);
                    }
                }
            }

        }

        /// <summary>
        /// Works like ChangeFlow for the flux rows, treating the literal values as flux subunit 1.
        /// Row 4's range text is split at "-", and both ends are converted and rounded to whole
        /// numbers, or to seven decimals for subunit 4 (m/s). For example, "18-24" stays "18-24"
        /// when newUnit is subunit 1.
        /// </summary>
        private void ChangeFlux(int startRow, int endRow, int newUnit)
        {
            double val = 0;
            Int16 fuxUnit = 1;
           
            for (int i = startRow; i <= endRow; i++)
            {
                foreach (DataGridViewCell cell in dataGridView1.Rows[i].Cells)
                {
                    if (cell.ColumnIndex >= 3)
                    {
                        // Rows 3 and 5 have a value in every column from 3 to 15, so their cells
                        // are converted without the empty check that row 4 needs, since row 4 is
                        // blank in columns 13–15.
                        if (i != 4)
                        {
                            val = UnitHelper.ToIntFlux(Utilities.GetValue(cell.Value), fuxUnit);
                            cell.Value = UnitHelper.ToExtFlux(Utilities.GetValue(val), (short)newUnit);
                        }
                        else
                        {
                            double val2 = 0;
                            if (!string.IsNullOrEmpty(Convert.ToString(cell.Value)))
                            {
                                string temp = Convert.ToString(cell.Value);
                                val = Convert.ToDouble(temp.Substring(0, temp.IndexOf("-")));
                                val2 = Convert.ToDouble(temp.Substring(temp.IndexOf("-") + 1));
                                val = UnitHelper.ToIntFlux(val, fuxUnit);
                                val2 = UnitHelper.ToIntFlux(val2, fuxUnit);
                                val = UnitHelper.ToExtFlux(val, (short)newUnit);
                                val2 = UnitHelper.ToExtFlux(val2, (short)newUnit);
                                if (newUnit == 4)
                                {
                                    cell.Value = (val.ToString("0.0000000") + "-" + val2.ToString("0.0000000"));
                                }
                                else
                                {
                                    cell.Value = (Math.Round(val) + "-" + Math.Round(val2));
                                }
                            }
                        }
                    }
                }
            }

        }
    }
}
