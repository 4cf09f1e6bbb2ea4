/*
 * Blends up to three feed-water analyses into one mixed composition and hands the result back to
 * the shared WinflowsData tables. A data-bound grid holds, per ion row, four unit columns (mg/l,
 * meq/l, ppm as CaCO3, molal): source 1 at 5–8, source 2 at 9–12, source 3 at 13–16, and the
 * feed-weighted blend at 17–20. The text boxes below hold each source's feed %, alkalinity, pH and
 * temperature, with read-only totals. A grid edit flows through UpdateRowValues (unit conversion
 * within a row), UpdateRowTotal (weighting by feed %) and UpdateSum (cation and anion totals), and
 * CalcMolalForIons recomputes the carbonate rows of one group. Profiles are loaded from, and saved
 * to, an ion library through DAL, and OK copies the blend out.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Data;

using AppUI.Data;
using AppUI.Utility;

namespace AppUI
{
	public class MultipleFeedForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Receives the sat_lsi output of the most recent CalcMolalForIons run.
		/// </summary>
		private double guessDensity;
		/// <summary>
		/// TDS output of the most recent CalcMolalForIons call; btnDone_Click runs that call for
		/// the blend group just before copying this value into WaterAnalysis.
		/// </summary>
		private double tds = 0;
        /// <summary>
        /// Column index of the last right-clicked source header, 5–16. Save, Delete and Clear map
        /// 5–8 to source 1, 9–12 to source 2 and 13–16 to source 3. It keeps its value until the
        /// next header right-click.
        /// </summary>
        private int colIndex;
        /// <summary>
        /// Name returned by the rename dialog through rename_Rename_OnClose; an empty name leaves
        /// the previous value in place.
        /// </summary>
        private string m_NewWaterProfileName=string.Empty;
        private int m_ProjectNum;
        /// <summary>
        /// While true, the three profile combos' SelectedIndexChanged handlers do nothing, so
        /// binding or rebinding their lists cannot overwrite grid values with library data. Load
        /// and SaveItem_Click raise it around their binding work and lower it at the end.
        /// </summary>
        private bool m_isSelectionChanged = false;
        /// <summary>
        /// Public flag that SaveItem_Click resets to false on entry and sets to true only when it
        /// creates a new profile successfully, so a caller can see whether the last save added a
        /// profile.
        /// </summary>
        public bool isNewWASaved=false;

        /// <summary>
        /// Old/New pairs: each Enter handler records the box's value and the matching Leave handler
        /// compares it, so totals and carbonate rows are recomputed only when the value changed or
        /// the matching counter is 0. One pair serves all boxes of a kind because only one box has
        /// focus at a time.
        /// </summary>
        double feedOld = 0;
        double feedNew = 0;
        double alkOld = 0;
        double alkNew = 0;
        double pHOld = 0;
        double pHNew = 0;
        double tempOld = 0;
        double tempNew = 0;

		/// <summary>
		/// Data access object used for every library read, save, rename and delete in this form.
		/// </summary>
		Data.DAL objMultiWaterAn=new AppUI.Data.DAL();
        /// <summary>
        /// These counters are static, so they are shared by all instances of the form. A value of 0
        /// makes the next Leave of that kind of box recompute even if its value did not change, and
        /// a completed recompute sets it to 1. CellEndEdit resets all four to 0 because a grid edit
        /// makes the derived values stale.
        /// </summary>
        private static int alkCounter;
        private static int pHCounter;
        private static int tempCounter;
        private static int feedCounter;

        /// <summary>
        /// First column (5, 9 or 13) of the source chosen for Import, set by the profile combos'
        /// Click handlers. Until a combo is clicked, all three IsSource flags are false and Import
        /// refuses to run.
        /// </summary>
        private int MultiFeedCol = 0;
        bool IsSource1 = false;
        bool IsSource2 = false;
        bool IsSource3 = false;

		#region Windows Form Designer generated code 
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.DataGridView multipleFeedDataGridView;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblTemperature;
		private System.Windows.Forms.TextBox txtFeed1;
		private System.Windows.Forms.TextBox txtPH1;
		private System.Windows.Forms.TextBox txtTemperature1;
		private System.Windows.Forms.TextBox txtFeed2;
		private System.Windows.Forms.TextBox txtPH2;
		private System.Windows.Forms.TextBox txtTemperature2;
		private System.Windows.Forms.TextBox txtFeed3;
		private System.Windows.Forms.TextBox txtPH3;
		private System.Windows.Forms.TextBox txtTemperature3;
		private System.Windows.Forms.TextBox txtFeedTotal;
		private System.Windows.Forms.TextBox txtPHTotal;
		private System.Windows.Forms.TextBox txtTemperatureTotal;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
		private System.Windows.Forms.Button btnDone;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox cmbMultiProfile1;
		private System.Windows.Forms.ComboBox cmbMultiProfile2;
		private System.Windows.Forms.ComboBox cmbMultiProfile3;
		private System.Windows.Forms.TextBox txtAlkalinity3;
		private System.Windows.Forms.TextBox txtAlkalinityTotal;
		private System.Windows.Forms.TextBox txtAlkalinity2;
		private System.Windows.Forms.TextBox txtAlkalinity1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		private System.Windows.Forms.DataGridViewTextBoxColumn Ion;
		private System.Windows.Forms.DataGridViewTextBoxColumn mgl1;
		private System.Windows.Forms.DataGridViewTextBoxColumn meql1;
		private System.Windows.Forms.DataGridViewTextBoxColumn ppmCaCo31;
		private System.Windows.Forms.DataGridViewTextBoxColumn mgl2;
		private System.Windows.Forms.DataGridViewTextBoxColumn meql2;
		private System.Windows.Forms.DataGridViewTextBoxColumn ppmCaCO32;
		private System.Windows.Forms.DataGridViewTextBoxColumn mgl3;
		private System.Windows.Forms.DataGridViewTextBoxColumn meql3;
		private System.Windows.Forms.DataGridViewTextBoxColumn ppmCaCO33;
		private System.Windows.Forms.DataGridViewTextBoxColumn mgl6;
		private System.Windows.Forms.DataGridViewTextBoxColumn meqlTotal;
		private System.Windows.Forms.DataGridViewTextBoxColumn ppmCaCO36;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Button btnImport;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and wires their events. The boxes of each kind share one handler:
		/// the feed boxes use txtFeed1_Leave/Enter, the pH boxes textBox2_Leave and txtPH1_Enter,
		/// the temperature boxes txtTemperature1_*, and the alkalinity boxes txtAlkalinity1_*. All
		/// of them use the same KeyPress filter, so the handlers tell the boxes apart by sender
		/// Name. The designer grid columns created here are discarded by Load.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle156 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle157 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle158 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle159 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle160 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle161 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle162 = new System.Windows.Forms.DataGridViewCellStyle();
            this.multipleFeedDataGridView = new System.Windows.Forms.DataGridView();
            this.Ion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mgl1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.meql1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ppmCaCo31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mgl2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.meql2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ppmCaCO32 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mgl3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.meql3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ppmCaCO33 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mgl6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.meqlTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ppmCaCO36 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblTemperature = new System.Windows.Forms.Label();
            this.txtFeed1 = new System.Windows.Forms.TextBox();
            this.txtPH1 = new System.Windows.Forms.TextBox();
            this.txtTemperature1 = new System.Windows.Forms.TextBox();
            this.txtFeed2 = new System.Windows.Forms.TextBox();
            this.txtPH2 = new System.Windows.Forms.TextBox();
            this.txtTemperature2 = new System.Windows.Forms.TextBox();
            this.txtFeed3 = new System.Windows.Forms.TextBox();
            this.txtPH3 = new System.Windows.Forms.TextBox();
            this.txtTemperature3 = new System.Windows.Forms.TextBox();
            this.txtFeedTotal = new System.Windows.Forms.TextBox();
            this.txtPHTotal = new System.Windows.Forms.TextBox();
            this.txtTemperatureTotal = new System.Windows.Forms.TextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDone = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbMultiProfile1 = new System.Windows.Forms.ComboBox();
            this.cmbMultiProfile2 = new System.Windows.Forms.ComboBox();
            this.cmbMultiProfile3 = new System.Windows.Forms.ComboBox();
            this.txtAlkalinity3 = new System.Windows.Forms.TextBox();
            this.txtAlkalinityTotal = new System.Windows.Forms.TextBox();
            this.txtAlkalinity2 = new System.Windows.Forms.TextBox();
            this.txtAlkalinity1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.btnImport = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.multipleFeedDataGridView)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // multipleFeedDataGridView
            // 
            this.multipleFeedDataGridView.AllowUserToAddRows = false;
            this.multipleFeedDataGridView.AllowUserToDeleteRows = false;
            this.multipleFeedDataGridView.AllowUserToResizeColumns = false;
            this.multipleFeedDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle156.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle156.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle156.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle156.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle156.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle156.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle156.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.multipleFeedDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle156;
            this.multipleFeedDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.multipleFeedDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Ion,
            this.mgl1,
            this.meql1,
            this.ppmCaCo31,
            this.mgl2,
            this.meql2,
            this.ppmCaCO32,
            this.mgl3,
            this.meql3,
            this.ppmCaCO33,
            this.mgl6,
            this.meqlTotal,
            this.ppmCaCO36});
            dataGridViewCellStyle157.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle157.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle157.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle157.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle157.Format = "0.00";
            dataGridViewCellStyle157.NullValue = "0.00";
            dataGridViewCellStyle157.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle157.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle157.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.multipleFeedDataGridView.DefaultCellStyle = dataGridViewCellStyle157;
            this.multipleFeedDataGridView.GridColor = System.Drawing.SystemColors.MenuHighlight;
            this.multipleFeedDataGridView.Location = new System.Drawing.Point(6, 34);
            this.multipleFeedDataGridView.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.multipleFeedDataGridView.MultiSelect = false;
            this.multipleFeedDataGridView.Name = "multipleFeedDataGridView";
            dataGridViewCellStyle158.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle158.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle158.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle158.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle158.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle158.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle158.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.multipleFeedDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle158;
            this.multipleFeedDataGridView.RowHeadersVisible = false;
            this.multipleFeedDataGridView.RowTemplate.Height = 18;
            this.multipleFeedDataGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.multipleFeedDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.multipleFeedDataGridView.Size = new System.Drawing.Size(888, 453);
            this.multipleFeedDataGridView.TabIndex = 0;
            this.multipleFeedDataGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.multipleFeedDataGridView_MouseUp);
            this.multipleFeedDataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.multipleFeedDataGridView_CellEndEdit);
            this.multipleFeedDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.multipleFeedDataGridView_DataError);
            // 
            // Ion
            // 
            dataGridViewCellStyle159.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle159.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle159.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle159.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.Ion.DefaultCellStyle = dataGridViewCellStyle159;
            this.Ion.Frozen = true;
            this.Ion.HeaderText = "Ion";
            this.Ion.Name = "Ion";
            this.Ion.ReadOnly = true;
            this.Ion.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Ion.Width = 140;
            // 
            // mgl1
            // 
            this.mgl1.HeaderText = "mg/l";
            this.mgl1.Name = "mgl1";
            this.mgl1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.mgl1.Width = 62;
            // 
            // meql1
            // 
            this.meql1.HeaderText = "meq/l";
            this.meql1.Name = "meql1";
            this.meql1.Width = 62;
            // 
            // ppmCaCo31
            // 
            this.ppmCaCo31.HeaderText = "ppm CaCO3";
            this.ppmCaCo31.Name = "ppmCaCo31";
            this.ppmCaCo31.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ppmCaCo31.Width = 62;
            // 
            // mgl2
            // 
            this.mgl2.HeaderText = "mg/l";
            this.mgl2.Name = "mgl2";
            this.mgl2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.mgl2.Width = 62;
            // 
            // meql2
            // 
            this.meql2.HeaderText = "meq/l";
            this.meql2.Name = "meql2";
            this.meql2.Width = 62;
            // 
            // ppmCaCO32
            // 
            this.ppmCaCO32.HeaderText = "ppm CaCO3";
            this.ppmCaCO32.Name = "ppmCaCO32";
            this.ppmCaCO32.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ppmCaCO32.Width = 62;
            // 
            // mgl3
            // 
            this.mgl3.HeaderText = "mg/l";
            this.mgl3.Name = "mgl3";
            this.mgl3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.mgl3.Width = 62;
            // 
            // meql3
            // 
            this.meql3.HeaderText = "meq/l";
            this.meql3.Name = "meql3";
            this.meql3.Width = 62;
            // 
            // ppmCaCO33
            // 
            this.ppmCaCO33.HeaderText = "ppm CaCO3";
            this.ppmCaCO33.Name = "ppmCaCO33";
            this.ppmCaCO33.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ppmCaCO33.Width = 62;
            // 
            // mgl6
            // 
            dataGridViewCellStyle160.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle160.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle160.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle160.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.mgl6.DefaultCellStyle = dataGridViewCellStyle160;
            this.mgl6.HeaderText = "mg/l";
            this.mgl6.Name = "mgl6";
            this.mgl6.ReadOnly = true;
            this.mgl6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.mgl6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.mgl6.Width = 62;
            // 
            // meqlTotal
            // 
            dataGridViewCellStyle161.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle161.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle161.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle161.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.meqlTotal.DefaultCellStyle = dataGridViewCellStyle161;
            this.meqlTotal.HeaderText = "meq/l";
            this.meqlTotal.Name = "meqlTotal";
            this.meqlTotal.ReadOnly = true;
            this.meqlTotal.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.meqlTotal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.meqlTotal.Width = 62;
            // 
            // ppmCaCO36
            // 
            dataGridViewCellStyle162.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle162.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle162.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle162.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.ppmCaCO36.DefaultCellStyle = dataGridViewCellStyle162;
            this.ppmCaCO36.HeaderText = "ppm CaCO3";
            this.ppmCaCO36.Name = "ppmCaCO36";
            this.ppmCaCO36.ReadOnly = true;
            this.ppmCaCO36.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ppmCaCO36.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ppmCaCO36.Width = 62;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(6, 495);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "Feed (%)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(6, 547);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(24, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "pH";
            // 
            // lblTemperature
            // 
            this.lblTemperature.AutoSize = true;
            this.lblTemperature.BackColor = System.Drawing.Color.Transparent;
            this.lblTemperature.Location = new System.Drawing.Point(6, 573);
            this.lblTemperature.Name = "lblTemperature";
            this.lblTemperature.Size = new System.Drawing.Size(79, 16);
            this.lblTemperature.TabIndex = 5;
            this.lblTemperature.Text = "Temperature";
            // 
            // txtFeed1
            // 
            this.txtFeed1.Location = new System.Drawing.Point(202, 493);
            this.txtFeed1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFeed1.Name = "txtFeed1";
            this.txtFeed1.Size = new System.Drawing.Size(74, 24);
            this.txtFeed1.TabIndex = 1;
            this.txtFeed1.Text = "100";
            this.txtFeed1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFeed1.Leave += new System.EventHandler(this.txtFeed1_Leave);
            this.txtFeed1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFeed1_KeyPress);
            this.txtFeed1.Enter += new System.EventHandler(this.txtFeed1_Enter);
            // 
            // txtPH1
            // 
            this.txtPH1.Location = new System.Drawing.Point(202, 545);
            this.txtPH1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtPH1.Name = "txtPH1";
            this.txtPH1.Size = new System.Drawing.Size(74, 24);
            this.txtPH1.TabIndex = 7;
            this.txtPH1.Text = "7.00";
            this.txtPH1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPH1.Leave += new System.EventHandler(this.textBox2_Leave);
            this.txtPH1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFeed1_KeyPress);
            this.txtPH1.Enter += new System.EventHandler(this.txtPH1_Enter);
            // 
            // txtTemperature1
            // 
            this.txtTemperature1.Location = new System.Drawing.Point(202, 571);
            this.txtTemperature1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtTemperature1.Name = "txtTemperature1";
            this.txtTemperature1.Size = new System.Drawing.Size(74, 24);
            this.txtTemperature1.TabIndex = 10;
            this.txtTemperature1.Text = "25";
            this.txtTemperature1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTemperature1.Leave += new System.EventHandler(this.txtTemperature1_Leave);
            this.txtTemperature1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFeed1_KeyPress);
            this.txtTemperature1.Enter += new System.EventHandler(this.txtTemperature1_Enter);
            // 
            // txtFeed2
            // 
            this.txtFeed2.Location = new System.Drawing.Point(388, 493);
            this.txtFeed2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFeed2.Name = "txtFeed2";
            this.txtFeed2.Size = new System.Drawing.Size(74, 24);
            this.txtFeed2.TabIndex = 2;
            this.txtFeed2.Text = "0";
            this.txtFeed2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFeed2.Leave += new System.EventHandler(this.txtFeed1_Leave);
            this.txtFeed2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFeed1_KeyPress);
            this.txtFeed2.Enter += new System.EventHandler(this.txtFeed1_Enter);
            // 
            // txtPH2
            // 
            this.txtPH2.Location = new System.Drawing.Point(388, 545);
            this.txtPH2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtPH2.Name = "txtPH2";
            this.txtPH2.Size = new System.Drawing.Size(74, 24);
            this.txtPH2.TabIndex = 8;
            this.txtPH2.Text = "7.00";
            this.txtPH2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPH2.Leave += new System.EventHandler(this.textBox2_Leave);
            this.txtPH2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFeed1_KeyPress);
            this.txtPH2.Enter += new System.EventHandler(this.txtPH1_Enter);
            // 
            // txtTemperature2
            // 
            this.txtTemperature2.Location = new System.Drawing.Point(388, 571);
            this.txtTemperature2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtTemperature2.Name = "txtTemperature2";
            this.txtTemperature2.Size = new System.Drawing.Size(74, 24);
            this.txtTemperature2.TabIndex = 11;
            this.txtTemperature2.Text = "25";
            this.txtTemperature2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTemperature2.Leave += new System.EventHandler(this.txtTemperature1_Leave);
            this.txtTemperature2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFeed1_KeyPress);
            this.txtTemperature2.Enter += new System.EventHandler(this.txtTemperature1_Enter);
            // 
            // txtFeed3
            // 
            this.txtFeed3.Location = new System.Drawing.Point(573, 493);
            this.txtFeed3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFeed3.Name = "txtFeed3";
            this.txtFeed3.Size = new System.Drawing.Size(74, 24);
            this.txtFeed3.TabIndex = 3;
            this.txtFeed3.Text = "0";
            this.txtFeed3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFeed3.Leave += new System.EventHandler(this.txtFeed1_Leave);
            this.txtFeed3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFeed1_KeyPress);
            this.txtFeed3.Enter += new System.EventHandler(this.txtFeed1_Enter);
            // 
            // txtPH3
            // 
            this.txtPH3.Location = new System.Drawing.Point(573, 545);
            this.txtPH3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtPH3.Name = "txtPH3";
            this.txtPH3.Size = new System.Drawing.Size(74, 24);
            this.txtPH3.TabIndex = 9;
            this.txtPH3.Text = "7.00";
            this.txtPH3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPH3.Leave += new System.EventHandler(this.textBox2_Leave);
            this.txtPH3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFeed1_KeyPress);
            this.txtPH3.Enter += new System.EventHandler(this.txtPH1_Enter);
            // 
            // txtTemperature3
            // 
            this.txtTemperature3.Location = new System.Drawing.Point(573, 571);
            this.txtTemperature3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtTemperature3.Name = "txtTemperature3";
            this.txtTemperature3.Size = new System.Drawing.Size(74, 24);
            this.txtTemperature3.TabIndex = 12;
            this.txtTemperature3.Text = "25";
            this.txtTemperature3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTemperature3.Leave += new System.EventHandler(this.txtTemperature1_Leave);
            this.txtTemperature3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFeed1_KeyPress);
            this.txtTemperature3.Enter += new System.EventHandler(this.txtTemperature1_Enter);
            // 
            // txtFeedTotal
            // 
            this.txtFeedTotal.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFeedTotal.Location = new System.Drawing.Point(762, 493);
            this.txtFeedTotal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFeedTotal.Name = "txtFeedTotal";
            this.txtFeedTotal.ReadOnly = true;
            this.txtFeedTotal.Size = new System.Drawing.Size(74, 24);
            this.txtFeedTotal.TabIndex = 6;
            this.txtFeedTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFeedTotal.TextChanged += new System.EventHandler(this.txtFeedTotal_TextChanged);
            // 
            // txtPHTotal
            // 
            this.txtPHTotal.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPHTotal.Location = new System.Drawing.Point(762, 545);
            this.txtPHTotal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtPHTotal.Name = "txtPHTotal";
            this.txtPHTotal.ReadOnly = true;
            this.txtPHTotal.Size = new System.Drawing.Size(74, 24);
            this.txtPHTotal.TabIndex = 6;
            this.txtPHTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTemperatureTotal
            // 
            this.txtTemperatureTotal.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTemperatureTotal.Location = new System.Drawing.Point(762, 571);
            this.txtTemperatureTotal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtTemperatureTotal.Name = "txtTemperatureTotal";
            this.txtTemperatureTotal.ReadOnly = true;
            this.txtTemperatureTotal.Size = new System.Drawing.Size(74, 24);
            this.txtTemperatureTotal.TabIndex = 6;
            this.txtTemperatureTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.clearToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(81, 70);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(80, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.SaveItem_Click);
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new System.Drawing.Size(80, 22);
            this.clearToolStripMenuItem.Text = "Clear";
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.Clear_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(80, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.Delete_Click);
            // 
            // btnDone
            // 
            this.btnDone.BackColor = System.Drawing.Color.SteelBlue;
            this.btnDone.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDone.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.btnDone.Location = new System.Drawing.Point(804, 601);
            this.btnDone.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(89, 25);
            this.btnDone.TabIndex = 13;
            this.btnDone.Text = "OK";
            this.btnDone.UseVisualStyleBackColor = false;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.SteelBlue;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.btnCancel.Location = new System.Drawing.Point(709, 601);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(89, 25);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.SteelBlue;
            this.label7.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label7.Location = new System.Drawing.Point(711, 6);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(182, 23);
            this.label7.TabIndex = 8;
            this.label7.Text = "Total";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label8.Location = new System.Drawing.Point(6, 6);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(127, 22);
            this.label8.TabIndex = 8;
            this.label8.Text = "Select Water Profile";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbMultiProfile1
            // 
            this.cmbMultiProfile1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMultiProfile1.FormattingEnabled = true;
            this.cmbMultiProfile1.Items.AddRange(new object[] {
            "Well Seawater",
            "Surface Seawater",
            "Deep Well Brackish Water",
            "Surface Brackish Water",
            "RO Permeate",
            "UF Permeate from Natural Water",
            "UF Permeate from Wastewater",
            "MBR Permeate",
            "Wastewater"});
            this.cmbMultiProfile1.Location = new System.Drawing.Point(161, 5);
            this.cmbMultiProfile1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbMultiProfile1.Name = "cmbMultiProfile1";
            this.cmbMultiProfile1.Size = new System.Drawing.Size(181, 24);
            this.cmbMultiProfile1.TabIndex = 9;
            this.cmbMultiProfile1.SelectedIndexChanged += new System.EventHandler(this.cmbMultiProfile1_SelectedIndexChanged);
            this.cmbMultiProfile1.Click += new System.EventHandler(this.cmbMultiProfile1_Click);
            // 
            // cmbMultiProfile2
            // 
            this.cmbMultiProfile2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMultiProfile2.FormattingEnabled = true;
            this.cmbMultiProfile2.Items.AddRange(new object[] {
            "Well Seawater",
            "Surface Seawater",
            "Deep Well Brackish Water",
            "Surface Brackish Water",
            "RO Permeate",
            "UF Permeate from Natural Water",
            "UF Permeate from Wastewater",
            "MBR Permeate",
            "Wastewater"});
            this.cmbMultiProfile2.Location = new System.Drawing.Point(344, 5);
            this.cmbMultiProfile2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbMultiProfile2.Name = "cmbMultiProfile2";
            this.cmbMultiProfile2.Size = new System.Drawing.Size(183, 24);
            this.cmbMultiProfile2.TabIndex = 9;
            this.cmbMultiProfile2.SelectedIndexChanged += new System.EventHandler(this.cmbMultiProfile2_SelectedIndexChanged);
            this.cmbMultiProfile2.Click += new System.EventHandler(this.cmbMultiProfile2_Click);
            // 
            // cmbMultiProfile3
            // 
            this.cmbMultiProfile3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMultiProfile3.FormattingEnabled = true;
            this.cmbMultiProfile3.Items.AddRange(new object[] {
            "Well Seawater",
            "Surface Seawater",
            "Deep Well Brackish Water",
            "Surface Brackish Water",
            "RO Permeate",
            "UF Permeate from Natural Water",
            "UF Permeate from Wastewater",
            "MBR Permeate",
            "Wastewater"});
            this.cmbMultiProfile3.Location = new System.Drawing.Point(529, 5);
            this.cmbMultiProfile3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbMultiProfile3.Name = "cmbMultiProfile3";
            this.cmbMultiProfile3.Size = new System.Drawing.Size(181, 24);
            this.cmbMultiProfile3.TabIndex = 9;
            this.cmbMultiProfile3.SelectedIndexChanged += new System.EventHandler(this.cmbMultiProfile3_SelectedIndexChanged);
            this.cmbMultiProfile3.Click += new System.EventHandler(this.cmbMultiProfile3_Click);
            // 
            // txtAlkalinity3
            // 
            this.txtAlkalinity3.Location = new System.Drawing.Point(573, 519);
            this.txtAlkalinity3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtAlkalinity3.Name = "txtAlkalinity3";
            this.txtAlkalinity3.Size = new System.Drawing.Size(74, 24);
            this.txtAlkalinity3.TabIndex = 6;
            this.txtAlkalinity3.Text = "0";
            this.txtAlkalinity3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAlkalinity3.Leave += new System.EventHandler(this.txtAlkalinity1_Leave);
            this.txtAlkalinity3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFeed1_KeyPress);
            this.txtAlkalinity3.Enter += new System.EventHandler(this.txtAlkalinity1_Enter);
            // 
            // txtAlkalinityTotal
            // 
            this.txtAlkalinityTotal.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAlkalinityTotal.Location = new System.Drawing.Point(762, 519);
            this.txtAlkalinityTotal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtAlkalinityTotal.Name = "txtAlkalinityTotal";
            this.txtAlkalinityTotal.ReadOnly = true;
            this.txtAlkalinityTotal.Size = new System.Drawing.Size(74, 24);
            this.txtAlkalinityTotal.TabIndex = 13;
            this.txtAlkalinityTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtAlkalinity2
            // 
            this.txtAlkalinity2.Location = new System.Drawing.Point(388, 519);
            this.txtAlkalinity2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtAlkalinity2.Name = "txtAlkalinity2";
            this.txtAlkalinity2.Size = new System.Drawing.Size(74, 24);
            this.txtAlkalinity2.TabIndex = 5;
            this.txtAlkalinity2.Text = "0";
            this.txtAlkalinity2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAlkalinity2.Leave += new System.EventHandler(this.txtAlkalinity1_Leave);
            this.txtAlkalinity2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFeed1_KeyPress);
            this.txtAlkalinity2.Enter += new System.EventHandler(this.txtAlkalinity1_Enter);
            // 
            // txtAlkalinity1
            // 
            this.txtAlkalinity1.Location = new System.Drawing.Point(202, 519);
            this.txtAlkalinity1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtAlkalinity1.Name = "txtAlkalinity1";
            this.txtAlkalinity1.Size = new System.Drawing.Size(74, 24);
            this.txtAlkalinity1.TabIndex = 4;
            this.txtAlkalinity1.Text = "0";
            this.txtAlkalinity1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAlkalinity1.Leave += new System.EventHandler(this.txtAlkalinity1_Leave);
            this.txtAlkalinity1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFeed1_KeyPress);
            this.txtAlkalinity1.Enter += new System.EventHandler(this.txtAlkalinity1_Enter);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(6, 522);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 16);
            this.label1.TabIndex = 10;
            this.label1.Text = "Alkalinity (ppm CaCO3)";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.Blue;
            this.label13.Location = new System.Drawing.Point(142, 605);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(505, 16);
            this.label13.TabIndex = 32;
            this.label13.Text = "Note :- Right Click on column header for options to Save, Delete and Clear Water " +
    "Template.";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnImport
            // 
            this.btnImport.BackColor = System.Drawing.Color.SteelBlue;
            this.btnImport.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImport.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnImport.Location = new System.Drawing.Point(12, 601);
            this.btnImport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(87, 25);
            this.btnImport.TabIndex = 33;
            this.btnImport.TabStop = false;
            this.btnImport.Text = "Import";
            this.btnImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnImport.UseVisualStyleBackColor = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // MultipleFeedForm
            // 
            this.AcceptButton = this.btnDone;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(898, 631);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.cmbMultiProfile3);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtAlkalinity3);
            this.Controls.Add(this.txtAlkalinityTotal);
            this.Controls.Add(this.txtAlkalinity2);
            this.Controls.Add(this.txtAlkalinity1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbMultiProfile2);
            this.Controls.Add(this.cmbMultiProfile1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtTemperature3);
            this.Controls.Add(this.multipleFeedDataGridView);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.lblTemperature);
            this.Controls.Add(this.txtTemperatureTotal);
            this.Controls.Add(this.txtTemperature2);
            this.Controls.Add(this.txtTemperature1);
            this.Controls.Add(this.txtPHTotal);
            this.Controls.Add(this.txtPH3);
            this.Controls.Add(this.txtPH2);
            this.Controls.Add(this.txtPH1);
            this.Controls.Add(this.txtFeed3);
            this.Controls.Add(this.txtFeedTotal);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtFeed2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtFeed1);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultipleFeedForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " Multiple Feed Water Analysis";
            this.Load += new System.EventHandler(this.MultipleFeedForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MultipleFeedForm_Paint);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFeed1_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.multipleFeedDataGridView)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		public MultipleFeedForm()
		{
			InitializeComponent();
		}
		
		//Overload to pass the project number
		public MultipleFeedForm(int projectNum)
		{
			InitializeComponent();
			m_ProjectNum = projectNum;
		}
	
		/// <summary>
		/// Binds the grid and then restores or defaults the side values. m_isSelectionChanged is
		/// held true from before the combos are bound until the end. As a result, neither the
		/// binding nor the restoring of a SelectedValue loads library data over the composition
		/// that was just bound.
		/// </summary>
		private void MultipleFeedForm_Load(object sender, EventArgs e)
		{
			// Defaults are written first; the restore branch below replaces them when a saved
			// blend exists.
			txtAlkalinity1.Text =txtAlkalinity2.Text=txtAlkalinity3.Text= Globals.ZeroValue.ToString("0.00");
			txtPH1.Text = txtPH2.Text = txtPH3.Text = Utilities.GetValue("7.00").ToString("0.00");
			txtTemperature1.Text = txtTemperature2.Text = txtTemperature3.Text = Utilities.GetValue("25").ToString("0.00");
			// Removes the designer's columns so the grid builds its columns from the bound
			// DataTable. FormatGrid and all index-based code rely on that table's column order.
			multipleFeedDataGridView.Columns.Clear();

			 // A composition saved by an earlier OK is reused. The mg/l and later columns are made
			 // writable on the shared table, and a Copy, which carries that schema, is bound.
			 // Edits here therefore do not touch WinflowsData.MFComposition until btnDone_Click
			 // rewrites it, and Cancel leaves it as it was.
			 if (WinflowsData.MFComposition.Rows.Count > 0)
				{
					for (int i = 5; i < WinflowsData.MFComposition.Columns.Count; i++ )
						WinflowsData.MFComposition.Columns[i].ReadOnly = false;
					multipleFeedDataGridView.DataSource = WinflowsData.MFComposition.Copy();
				}
			else
			{				
				// With no earlier blend, the form starts from the DAL's multiple-feed composition
				// table, which is bound directly.
				DataTable IonComposition = objMultiWaterAn.GetMultipleFeedComposition();
				for(int i=5;i<IonComposition.Columns.Count;i++)
					IonComposition.Columns[i].ReadOnly=false;
                multipleFeedDataGridView.DataSource = IonComposition;
			}

			m_isSelectionChanged = true;
			// Appends the current temperature unit name to the label text.
			lblTemperature.Text = lblTemperature.Text + " (" + UnitHelper.GetUnitName((int)UnitHelper.Unit.Temperature,UnitHelper.TempUnit) + ")";
			DataTable tblIonLibrary = objMultiWaterAn.FillIonLibraryCombo(1);
			cmbMultiProfile1.DisplayMember = "Name";
			cmbMultiProfile1.ValueMember = "IonLibraryId";
			cmbMultiProfile1.DataSource = tblIonLibrary;
			// All three combos share one DataTable. Giving each combo its own BindingContext gives
			// each its own CurrencyManager, so choosing a profile in one combo does not move the
			// others.
			BindingContext bindingContext1 = new BindingContext();
			cmbMultiProfile1.BindingContext = bindingContext1;

			cmbMultiProfile2.DisplayMember = "Name";
			cmbMultiProfile2.ValueMember = "IonLibraryId";
			cmbMultiProfile2.DataSource = tblIonLibrary;
			BindingContext bindingContext2 = new BindingContext();
			cmbMultiProfile2.BindingContext = bindingContext2;

			cmbMultiProfile3.DisplayMember = "Name";
			cmbMultiProfile3.ValueMember = "IonLibraryId";
			cmbMultiProfile3.DataSource = tblIonLibrary;
			BindingContext bindingContext3 = new BindingContext();
			cmbMultiProfile3.BindingContext = bindingContext3;

			// FormatGrid addresses the bound columns by position, so it has to run after
			// DataSource is set.
			FormatGrid();

			// Restores a blend saved by an earlier OK from the single MultipleFeed row.
			// Temperatures are stored in the internal unit and converted for display, while feed,
			// alkalinity and pH are shown as stored.
			if (WinflowsData.MultipleFeed.Rows.Count > 0)
			{
				cmbMultiProfile1.SelectedValue = Utilities.GetValue(WinflowsData.MultipleFeed.Rows[0]["IonLibID1"]);
				cmbMultiProfile2.SelectedValue = Utilities.GetValue(WinflowsData.MultipleFeed.Rows[0]["IonLibID2"]);
				cmbMultiProfile3.SelectedValue = Utilities.GetValue(WinflowsData.MultipleFeed.Rows[0]["IonLibID3"]);

				txtFeed1.Text = String.Format("{0:0.00}", (WinflowsData.MultipleFeed.Rows[0]["Feed1"]));
				txtFeed2.Text = String.Format("{0:0.00}", (WinflowsData.MultipleFeed.Rows[0]["Feed2"]));
				txtFeed3.Text = String.Format("{0:0.00}", (WinflowsData.MultipleFeed.Rows[0]["Feed3"]));
				txtFeedTotal.Text = String.Format("{0:0.00}", (WinflowsData.MultipleFeed.Rows[0]["FeedTotal"]));
				
				txtAlkalinity1.Text = String.Format("{0:0.00}", (WinflowsData.MultipleFeed.Rows[0]["Alkalinity1"]));
				txtAlkalinity2.Text = String.Format("{0:0.00}", (WinflowsData.MultipleFeed.Rows[0]["Alkalinity2"]));
				txtAlkalinity3.Text = String.Format("{0:0.00}", (WinflowsData.MultipleFeed.Rows[0]["Alkalinity3"]));
				txtAlkalinityTotal.Text = String.Format("{0:0.00}", (WinflowsData.MultipleFeed.Rows[0]["AlkalinityTotal"]));
				
				txtPH1.Text = String.Format("{0:0.00}", (WinflowsData.MultipleFeed.Rows[0]["pH1"]));
				txtPH2.Text = String.Format("{0:0.00}", (WinflowsData.MultipleFeed.Rows[0]["pH2"]));
				txtPH3.Text = String.Format("{0:0.00}", (WinflowsData.MultipleFeed.Rows[0]["pH3"]));
				txtPHTotal.Text = String.Format("{0:0.00}", (WinflowsData.MultipleFeed.Rows[0]["pHTotal"]));
				
				txtTemperature1.Text = UnitHelper.ToExtTemp(Utilities.GetValue(WinflowsData.MultipleFeed.Rows[0]["Temperature1"]), UnitHelper.TempUnit).ToString("0.00");
				txtTemperature2.Text = UnitHelper.ToExtTemp(Utilities.GetValue(WinflowsData.MultipleFeed.Rows[0]["Temperature2"]), UnitHelper.TempUnit).ToString("0.00");
				txtTemperature3.Text = UnitHelper.ToExtTemp(Utilities.GetValue(WinflowsData.MultipleFeed.Rows[0]["Temperature3"]), UnitHelper.TempUnit).ToString("0.00");
				txtTemperatureTotal.Text = UnitHelper.ToExtTemp(Utilities.GetValue(WinflowsData.MultipleFeed.Rows[0]["TemperatureTotal"]), UnitHelper.TempUnit).ToString("0.00");
			}
			else
			{
				// On a fresh form the totals come from the designer defaults. With feeds 100/0/0
				// and pH 7 in each box, the pH total is 7×100/100 + 7×0/100 + 7×0/100 = 7.00.
				txtFeedTotal.Text = String.Format("{0:0.00}", (Utilities.GetValue(txtFeed1.Text) + Utilities.GetValue(txtFeed2.Text) + Utilities.GetValue(txtFeed3.Text)));
				float val_pH = Utilities.GetValue(txtPH1.Text) * Utilities.GetValue(txtFeed1.Text) / 100 + (Utilities.GetValue(txtPH2.Text) * Utilities.GetValue(txtFeed2.Text)) / 100 + (Utilities.GetValue(txtPH3.Text) * Utilities.GetValue(txtFeed3.Text)) / 100;
				txtPHTotal.Text = String.Format("{0:0.00}", val_pH);
				txtTemperatureTotal.Text = String.Format("{0:0.00}", ((Utilities.GetValue(txtTemperature1.Text) * Utilities.GetValue(txtFeed1.Text)) / 100 + (Utilities.GetValue(txtTemperature2.Text) * Utilities.GetValue(txtFeed2.Text)) / 100 + (Utilities.GetValue(txtTemperature3.Text) * Utilities.GetValue(txtFeed3.Text)) / 100));
				txtAlkalinityTotal.Text = String.Format("{0:0.00}", ((Utilities.GetValue(txtAlkalinity1.Text) * Utilities.GetValue(txtFeed1.Text)) / 100 + (Utilities.GetValue(txtAlkalinity2.Text) * Utilities.GetValue(txtFeed2.Text)) / 100 + (Utilities.GetValue(txtAlkalinity3.Text) * Utilities.GetValue(txtFeed3.Text)) / 100));

				// The temperature boxes were filled with a bare 25 earlier. This rewrites them and
				// the total as 25 converted to the display unit, replacing the weighted total just
				// computed.
				txtTemperature1.Text = txtTemperature2.Text = txtTemperature3.Text = txtTemperatureTotal.Text = String.Format("{0:0.00}", UnitHelper.ToExtTemp(25, UnitHelper.TempUnit));
			}
			m_isSelectionChanged = false;
		}

		/// <summary>
		/// Applies headers, widths, colours, formats and editability by column position. Column 0
		/// is the ion id, 1 the ion name and 2–4 polarity, charge and mass, followed by groups of
		/// four (mg/l, meq/l, ppm as CaCO3, molal) starting at 5, 9, 13 and 17. Among the visible
		/// unit columns, the cells left editable are the source mg/l cells on ion rows that are
		/// neither totals nor carbonate rows.
		/// </summary>
		private void FormatGrid()
		{
			multipleFeedDataGridView.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font(multipleFeedDataGridView.Font, System.Drawing.FontStyle.Bold);
			// Hides the id, polarity, charge and mass columns and the molal column of each group;
			// other methods still read these columns by index or name.
			multipleFeedDataGridView.Columns[0].Visible = false;//ionid

			multipleFeedDataGridView.Columns[2].Visible = false;//polarity
			multipleFeedDataGridView.Columns[3].Visible = false;//charge
			multipleFeedDataGridView.Columns[4].Visible = false;//mass
			multipleFeedDataGridView.Columns[8].Visible = false;//molal meq/l=1
			multipleFeedDataGridView.Columns[12].Visible = false;//molal meq/l=2
			multipleFeedDataGridView.Columns[16].Visible = false;//molal meq/l=3
			multipleFeedDataGridView.Columns[20].Visible = false;//molal meq/l=total

			multipleFeedDataGridView.Columns[1].Width = 151;
			multipleFeedDataGridView.Columns[1].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
			multipleFeedDataGridView.Columns[1].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
			multipleFeedDataGridView.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

			// i visits 5, 9, 13 and 17, the first column of each group, so i+1 is meq/l and i+2 is
			// ppm as CaCO3; the molal column i+3 is not touched in this loop.
			for (int i = 5; i < multipleFeedDataGridView.Columns.Count; i += 4)
			{
				multipleFeedDataGridView.Columns[i].HeaderText = "mg/l";
				multipleFeedDataGridView.Columns[i].ReadOnly = false;
				multipleFeedDataGridView.Columns[i].Width = 61;

				multipleFeedDataGridView.Columns[i + 1].HeaderText = "meq/l";
				multipleFeedDataGridView.Columns[i + 1].ReadOnly = true;
				multipleFeedDataGridView.Columns[i + 1].Width = 61;

				multipleFeedDataGridView.Columns[i + 2].HeaderText = "ppm as CaCO3";
				multipleFeedDataGridView.Columns[i + 2].ReadOnly = true;
				multipleFeedDataGridView.Columns[i + 2].Width = 61;

				multipleFeedDataGridView.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				if (i == 5)
				{
					multipleFeedDataGridView.Columns[i + 1].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
					multipleFeedDataGridView.Columns[i + 2].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
				}
				if (i == 9)
				{
					multipleFeedDataGridView.Columns[i + 1].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
					multipleFeedDataGridView.Columns[i + 2].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
				}
				if (i == 13)
				{
					multipleFeedDataGridView.Columns[i + 1].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
					multipleFeedDataGridView.Columns[i + 2].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
				}

				// The blend group starting at 17 is filled by UpdateRowTotal, so all three of its
				// visible columns are made read-only.
				if (i >= 17)
				{
					multipleFeedDataGridView.Columns[i].ReadOnly = true;
					multipleFeedDataGridView.Columns[i].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;

					multipleFeedDataGridView.Columns[i + 1].ReadOnly = true;
					multipleFeedDataGridView.Columns[i + 1].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;

					multipleFeedDataGridView.Columns[i + 2].ReadOnly = true;
					multipleFeedDataGridView.Columns[i + 2].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
				}
			}

            foreach (DataGridViewRow row in multipleFeedDataGridView.Rows)
			{
                // Rows whose ion name contains "Total" hold the cation and anion sums written by
                // UpdateSum, so they are locked and styled like headers.
                if (Convert.ToString(row.Cells["ion"].Value).Contains("Total"))
                {
                    row.ReadOnly = true;
                    row.DefaultCellStyle.BackColor = System.Drawing.Color.SteelBlue;
                    row.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
                    row.DefaultCellStyle.Font = new System.Drawing.Font(multipleFeedDataGridView.Font, System.Drawing.FontStyle.Bold);
                    continue;
                }

                // The carbon dioxide, carbonate and bicarbonate rows are filled by
                // CalcMolalForIons from alkalinity and pH, so they are locked.
                if (Convert.ToString(row.Cells["ion"].Value).Contains("Carbon Dioxide") || Convert.ToString(row.Cells["ion"].Value).Contains("Carbonate (CO3)") || Convert.ToString(row.Cells["ion"].Value).Contains("Bicarbonate (HCO3)"))
                {
                    row.ReadOnly = true;
                    row.DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
                    continue;
                }
                {
                    // For the remaining ion rows, cells 5–16 are first unlocked and then the
                    // meq/l, ppm and molal cells of each source are relocked, which leaves 5, 9
                    // and 13 open for typing.
                    foreach (DataGridViewCell col in row.Cells)
                    {
                        if ((col.ColumnIndex > 4 && col.ColumnIndex < 17))
                        {
                            col.ReadOnly = false;
                        }

                        if ((col.ColumnIndex == 6) || (col.ColumnIndex == 7) || (col.ColumnIndex == 8) || (col.ColumnIndex == 10) || (col.ColumnIndex == 11) || (col.ColumnIndex == 12) || (col.ColumnIndex == 14) || (col.ColumnIndex == 15) || (col.ColumnIndex == 16))
                        {
                            col.ReadOnly = true;
                        }
                    }
                }
			}
            // Sorting is disabled on every column because a sort would reorder rows that other
            // methods address by position, such as UpdateRowTotal(19) and the import mapping.
            // Number formats follow the headers set above: two decimals for mg/l and ppm, four for
            // meq/l.
            foreach (DataGridViewColumn column in multipleFeedDataGridView.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                if (column.HeaderText == "mg/l" || column.HeaderText == "ppm as CaCO3")
                    column.DefaultCellStyle.Format = "0.00";
                else if (column.HeaderText == "meq/l")
                    column.DefaultCellStyle.Format = "0.0000";
            }
		}

		/// <summary>
		/// Saves the source group under the last right-clicked header as a library profile. If that
		/// source already has a stored profile (SelectedValue not 0), the user confirms, may rename
		/// it through RenameForm, and the profile is saved with the flag false. Otherwise
		/// RenameForm asks for a name and the profile is saved with the flag true.
		/// SaveCustomLibrary receives the grid's bound table and the group's first column, 5, 9 or
		/// 13.
		/// </summary>
		private void SaveItem_Click(object sender, System.EventArgs e)
		{
			int sel;
            // Held true until the end so that rebinding the combos below does not load library
            // data into the grid.
            m_isSelectionChanged = true;
            isNewWASaved = false;
			DialogResult resultRename = DialogResult.None;
			// This dialog serves the new-profile path; the update path builds its own dialog,
			// pre-filled with the current profile name.
			RenameForm rename = new RenameForm();


            rename.Text = "Water Profile Name";
			rename.Rename_OnClose +=new RenameCloseHandler(rename_Rename_OnClose);
			// The loop body tests colIndex rather than col, and each matching branch ends with
			// break, so at most one save runs per click. When colIndex is outside 5–16, the loop
			// passes over every column doing nothing.
			foreach (DataGridViewColumn col in multipleFeedDataGridView.Columns)
			{
				if (colIndex > 4 && colIndex < 9)
				{

					if (Convert.ToInt32(cmbMultiProfile1.SelectedValue) != 0)
					{

						// Declining this question skips the save for a source that already has a
						// stored profile.
						if (MessageBox.Show("Do You want to Update the Water Profile " + cmbMultiProfile1.Text, "Update Water Prifile", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
                            rename = new RenameForm(cmbMultiProfile1.Text);
                            rename.Rename_OnClose += new RenameCloseHandler(rename_Rename_OnClose);
							resultRename = rename.ShowDialog(this);
							if (resultRename == DialogResult.OK)
							{
								// When the dialog returned a different name, UpdateCustomLibName
								// is called with the new and the old name before SaveCustomLibrary
								// is passed the new name.
								if (m_NewWaterProfileName != cmbMultiProfile1.Text)
									objMultiWaterAn.UpdateCustomLibName(m_NewWaterProfileName, cmbMultiProfile1.Text);

								if (!objMultiWaterAn.SaveCustomLibrary((DataTable)multipleFeedDataGridView.DataSource, m_NewWaterProfileName, false, (int)5))
								{
								}
							}
						}
					}
					else
					{
						// For a source with no stored profile, a cancelled dialog saves nothing.
						resultRename = rename.ShowDialog(this);
						if (resultRename == DialogResult.OK)
						{
							// Only a successful save on this path sets isNewWASaved; a failed save
							// leaves it false.
							if (!objMultiWaterAn.SaveCustomLibrary((DataTable)multipleFeedDataGridView.DataSource, m_NewWaterProfileName, true, (int)5))
							{
							}
                            else
                                isNewWASaved = true;
						}
					}
					break;
				}
				else if (colIndex > 8 && colIndex < 13)
				{
					// Same flow for source 2, with group start column 9.
					if (Convert.ToInt32(cmbMultiProfile2.SelectedValue) != 0)
					{

						if (MessageBox.Show("Do You want to Update the Water Profile " + cmbMultiProfile2.Text, "Update Water Prifile", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
                            rename = new RenameForm(cmbMultiProfile2.Text);
                            rename.Rename_OnClose += new RenameCloseHandler(rename_Rename_OnClose);
							resultRename = rename.ShowDialog(this);
							if (resultRename == DialogResult.OK)
							{
								if (m_NewWaterProfileName != cmbMultiProfile2.Text)
									objMultiWaterAn.UpdateCustomLibName(m_NewWaterProfileName, cmbMultiProfile2.Text);

								if (!objMultiWaterAn.SaveCustomLibrary((DataTable)multipleFeedDataGridView.DataSource, m_NewWaterProfileName, false, (int)9))
								{
								}
							}
						}
					}
					else
					{
						resultRename = rename.ShowDialog(this);
						if (resultRename == DialogResult.OK)
						{
							if (!objMultiWaterAn.SaveCustomLibrary((DataTable)multipleFeedDataGridView.DataSource, m_NewWaterProfileName, true, (int)9))
							{
							}
                            else
                                isNewWASaved = true;
						}
					}
					break;
				}
				else if (colIndex > 12 && colIndex < 17)
				{
					// Same flow for source 3, with group start column 13.
					if (Convert.ToInt32(cmbMultiProfile3.SelectedValue) != 0)
					{

						if (MessageBox.Show("Do You want to Update the Water Profile " + cmbMultiProfile3.Text, "Update Water Prifile", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
                            rename = new RenameForm(cmbMultiProfile3.Text);
                            rename.Rename_OnClose += new RenameCloseHandler(rename_Rename_OnClose);
							resultRename = rename.ShowDialog(this);
							if (resultRename == DialogResult.OK)
							{
								if (m_NewWaterProfileName != cmbMultiProfile3.Text)
									objMultiWaterAn.UpdateCustomLibName(m_NewWaterProfileName, cmbMultiProfile3.Text);

								if (!objMultiWaterAn.SaveCustomLibrary((DataTable)multipleFeedDataGridView.DataSource, m_NewWaterProfileName, false, (int)13))
								{
								}
							}
						}
					}
					else
					{
						resultRename = rename.ShowDialog(this);
						if (resultRename == DialogResult.OK)
						{
							if (!objMultiWaterAn.SaveCustomLibrary((DataTable)multipleFeedDataGridView.DataSource, m_NewWaterProfileName, true, (int)13))
							{
							}
                            else
                                isNewWASaved = true;
						}
					}
					break;
				}
			}

			// The profile lists are rebound so that a new or renamed profile appears. Each
			// source keeps its previous selection. m_isSelectionChanged is still true, so
			// rebinding does not reload grid values.
			sel = Convert.ToInt32(cmbMultiProfile1.SelectedValue.ToString());
			DataTable tblIonLibrary = objMultiWaterAn.FillIonLibraryCombo(1);
			cmbMultiProfile1.DisplayMember = "Name";
			cmbMultiProfile1.ValueMember = "IonLibraryId";
			cmbMultiProfile1.DataSource = tblIonLibrary;
			BindingContext bindingContext1 = new BindingContext();
			cmbMultiProfile1.BindingContext = bindingContext1;
			cmbMultiProfile1.SelectedValue = Utilities.GetValue(sel);

			sel = Convert.ToInt32(cmbMultiProfile2.SelectedValue.ToString());
			cmbMultiProfile2.DisplayMember = "Name";
			cmbMultiProfile2.ValueMember = "IonLibraryId";
			cmbMultiProfile2.DataSource = tblIonLibrary;
			BindingContext bindingContext2 = new BindingContext();
			cmbMultiProfile2.BindingContext = bindingContext2;
			cmbMultiProfile2.SelectedValue = Utilities.GetValue(sel);

			sel = Convert.ToInt32(cmbMultiProfile3.SelectedValue.ToString());
			cmbMultiProfile3.DisplayMember = "Name";
			cmbMultiProfile3.ValueMember = "IonLibraryId";
			cmbMultiProfile3.DataSource = tblIonLibrary;
			BindingContext bindingContext3 = new BindingContext();
			cmbMultiProfile3.BindingContext = bindingContext3;
			cmbMultiProfile3.SelectedValue = Utilities.GetValue(sel);
			// After rebinding, the combo of the saved source shows m_NewWaterProfileName as its
			// text.
			if (colIndex > 4 && colIndex < 9)
				cmbMultiProfile1.Text = m_NewWaterProfileName;
			else if (colIndex > 8 && colIndex < 13)
				cmbMultiProfile2.Text = m_NewWaterProfileName;
			else if (colIndex > 12 && colIndex < 17)
				cmbMultiProfile3.Text = m_NewWaterProfileName;

            m_isSelectionChanged = false;
		}

        /// <summary>
        /// Callback from RenameForm with the chosen name. An empty string keeps the previously
        /// stored name, so m_NewWaterProfileName can still hold a name from an earlier save.
        /// </summary>
        private void rename_Rename_OnClose(string newName)
		{
            if (newName != string.Empty)
			m_NewWaterProfileName = newName;
		}

		/// <summary>
		/// After confirmation, deletes the stored profile of the right-clicked source by its
		/// display name; a source whose SelectedValue is 0 has nothing deleted. It then rebinds all
		/// three combos to a fresh library list, restoring each previous selection by id. Finally
		/// it sets the affected source to value 0, the value that Save and Delete treat as having
		/// no stored profile.
		/// </summary>
		private void Delete_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show("Do You Want To Delete This Water Profile.", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				if (colIndex > 4 && colIndex < 9)
				{
					if (Convert.ToInt32(cmbMultiProfile1.SelectedValue) != 0)
						objMultiWaterAn.DeleteCustomLibrary(cmbMultiProfile1.Text);
				}
				else if (colIndex > 8 && colIndex < 13)
				{
					if (Convert.ToInt32(cmbMultiProfile2.SelectedValue) != 0)
						objMultiWaterAn.DeleteCustomLibrary(cmbMultiProfile2.Text);
				}
				else if (colIndex > 12 && colIndex < 17)
				{
					if (Convert.ToInt32(cmbMultiProfile3.SelectedValue) != 0)
						objMultiWaterAn.DeleteCustomLibrary(cmbMultiProfile3.Text);
				}

				// Unlike in SaveItem_Click, m_isSelectionChanged stays false here. Any
				// SelectedIndexChanged raised by the rebinding or by the reset below therefore
				// runs SelectionChanged and loads that combo's library data into its grid group.
				int sel = 0;
				sel = Convert.ToInt32(cmbMultiProfile1.SelectedValue.ToString());
				DataTable tblIonLibrary = objMultiWaterAn.FillIonLibraryCombo(1);
				cmbMultiProfile1.DisplayMember = "Name";
				cmbMultiProfile1.ValueMember = "IonLibraryId";
				cmbMultiProfile1.DataSource = tblIonLibrary;
				BindingContext bindingContext1 = new BindingContext();
				cmbMultiProfile1.BindingContext = bindingContext1;
				cmbMultiProfile1.SelectedValue = Utilities.GetValue(sel);

				sel = Convert.ToInt32(cmbMultiProfile2.SelectedValue.ToString());
				cmbMultiProfile2.DisplayMember = "Name";
				cmbMultiProfile2.ValueMember = "IonLibraryId";
				cmbMultiProfile2.DataSource = tblIonLibrary;
				BindingContext bindingContext2 = new BindingContext();
				cmbMultiProfile2.BindingContext = bindingContext2;
				cmbMultiProfile2.SelectedValue = Utilities.GetValue(sel);

				sel = Convert.ToInt32(cmbMultiProfile3.SelectedValue.ToString());
				cmbMultiProfile3.DisplayMember = "Name";
				cmbMultiProfile3.ValueMember = "IonLibraryId";
				cmbMultiProfile3.DataSource = tblIonLibrary;
				BindingContext bindingContext3 = new BindingContext();
				cmbMultiProfile3.BindingContext = bindingContext3;
				cmbMultiProfile3.SelectedValue = Utilities.GetValue(sel);

				if (colIndex > 4 && colIndex < 9)
					cmbMultiProfile1.SelectedValue = Utilities.GetValue(0);
				else if (colIndex > 8 && colIndex < 13)
					cmbMultiProfile2.SelectedValue = Utilities.GetValue(0);
				else if (colIndex > 12 && colIndex < 17)
					cmbMultiProfile3.SelectedValue = Utilities.GetValue(0);
			}
		}

		/// <summary>
		/// After confirmation, empties all four columns of the right-clicked source on every row,
		/// including the total and carbonate rows, and sets its combo to value 0. The blend columns
		/// and the Total rows are not recalculated here.
		/// </summary>
		private void Clear_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show("Do You want to Clear all values for the composition", "Confirm Reset", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				if (colIndex > 4 && colIndex < 9)
				{
					foreach (DataGridViewRow dr in multipleFeedDataGridView.Rows)
					{
						dr.Cells[5].Value = DBNull.Value;
						dr.Cells[6].Value = DBNull.Value;
						dr.Cells[7].Value = DBNull.Value;
						dr.Cells[8].Value = DBNull.Value;
					}
					// If setting the combo changes its index, SelectedIndexChanged fires with
					// m_isSelectionChanged false and loads that entry's library data into the
					// group just cleared.
					cmbMultiProfile1.SelectedValue = Utilities.GetValue(0);
				}
				else if (colIndex > 8 && colIndex < 13)
				{
					foreach (DataGridViewRow dr in multipleFeedDataGridView.Rows)
					{
						dr.Cells[9].Value = DBNull.Value;
						dr.Cells[10].Value = DBNull.Value;
						dr.Cells[11].Value = DBNull.Value;
						dr.Cells[12].Value = DBNull.Value;
					}
					cmbMultiProfile2.SelectedValue = Utilities.GetValue(0);
				}
				else if (colIndex > 12 && colIndex < 17)
				{
					foreach (DataGridViewRow dr in multipleFeedDataGridView.Rows)
					{
						dr.Cells[13].Value = DBNull.Value;
						dr.Cells[14].Value = DBNull.Value;
						dr.Cells[15].Value = DBNull.Value;
						dr.Cells[16].Value = DBNull.Value;
					}
					cmbMultiProfile3.SelectedValue = Utilities.GetValue(0);
				}
			}
		}

		/// <summary>
		/// Opens the Save/Clear/Delete menu on a right-click over a source column header (5–16) and
		/// stores that column in colIndex for the menu handlers. Clicks on cells, on the blend
		/// group, or with other mouse buttons do nothing.
		/// </summary>
		private void multipleFeedDataGridView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DataGridView.HitTestInfo hitInfo = multipleFeedDataGridView.HitTest(e.X, e.Y);
			if (hitInfo.ColumnIndex > 4 && hitInfo.ColumnIndex < 17)
			{

				if (e.Button == MouseButtons.Right)
				{
					if (hitInfo.Type == DataGridViewHitTestType.ColumnHeader)
					{
						if (hitInfo.ColumnIndex > 0)
						{
							colIndex = hitInfo.ColumnIndex;
							contextMenuStrip1.Show(multipleFeedDataGridView, new Point(e.X, e.Y));
						}
					}
				}
			}
		}

		/// <summary>
		/// Recomputes one row of one group from the value in column col. The local meq is mass /
		/// |charge| (mass alone when the charge is 0) and links the units: meq/l = mg/l / meq and
		/// ppm = meq/l × 50.0435. For example, mass 40.08 and charge 2 give meq 20.04, so 100 mg/l
		/// becomes 4.9900 meq/l and 249.72 ppm. When meq is 0, or col is not a group column,
		/// nothing is written.
		/// </summary>
		private void UpdateRowValues(int row, int col)
		{
			float meq = 0, charge = 0;
			float density = 0;

			// IonID, Mass and charge are read by column name from the hidden identity columns.
			int ionID = Convert.ToInt32(multipleFeedDataGridView.Rows[row].Cells["IonID"].Value);
			float ionMW = Utilities.GetValue(multipleFeedDataGridView.Rows[row].Cells["Mass"].Value);
			charge = Math.Abs(Utilities.GetValue(multipleFeedDataGridView.Rows[row].Cells["charge"].Value));
			float mgl = Utilities.GetValue(multipleFeedDataGridView.Rows[row].Cells[col].Value);
			// CalculateTDS over the whole of column col feeds the density estimate used for the
			// molal conversion.
			float ionicStrength = Utilities.GetValue(Utilities.CalculateTDS((DataTable)(multipleFeedDataGridView.DataSource), col));

			// Density uses the temperature of the group's own source, converted to the internal
			// unit. For the blend group (17) it stays 0, and case 17 does not use it.
			if (col > 4 && col < 9)
				density = Convert.ToSingle((Chemistry.CalculateDensity(ionicStrength, Utilities.GetValue(UnitHelper.ToIntTemp(Convert.ToDouble(this.txtTemperature1.Text), UnitHelper.TempUnit))) - (ionicStrength / 1000)) / 1000);
			else if (col > 8 && col < 13)
				density = Convert.ToSingle((Chemistry.CalculateDensity(ionicStrength, Utilities.GetValue(UnitHelper.ToIntTemp(Convert.ToDouble(this.txtTemperature2.Text), UnitHelper.TempUnit))) - (ionicStrength / 1000)) / 1000);
			else if (col > 12 && col < 17)
				density = Convert.ToSingle((Chemistry.CalculateDensity(ionicStrength, Utilities.GetValue(UnitHelper.ToIntTemp(Convert.ToDouble(this.txtTemperature3.Text), UnitHelper.TempUnit))) - (ionicStrength / 1000)) / 1000);

			if (charge > 0)
				meq = ionMW / charge;
			else
				meq = ionMW;
            System.Globalization.CultureInfo styleInfo = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.InvariantCulture.ToString(), false);
            styleInfo.NumberFormat.NumberDecimalDigits = 2;
			switch (col)
			{
				// When mg/l is the input, meq/l and ppm are derived from it, and the molal cell at
				// col+3 comes from IonHelper using the density.
				case 5:
				case 9:
				case 13:
					if (meq > 0)
					{
						multipleFeedDataGridView.Rows[row].Cells[col].Value = String.Format("{0:0.00}", mgl);
						multipleFeedDataGridView.Rows[row].Cells[col + 1].Value = String.Format("{0:0.0000}", (mgl / meq));
						multipleFeedDataGridView.Rows[row].Cells[col + 2].Value = String.Format("{0:0.00}", (mgl * 50.0435f / meq));
						multipleFeedDataGridView.Rows[row].Cells[col + 3].Value = IonHelper.GetIONtoMolalValue(ionID, mgl, density, ionMW);
					}
					break;
				// For a meq/l input column, the local mgl holds the meq/l value: mg/l = meq/l ×
				// meq and ppm = meq/l × 50.0435.
				case 6:
				case 10:
				case 14:
					if (meq > 0)
					{
						multipleFeedDataGridView.Rows[row].Cells[col - 1].Value = String.Format("{0:0.00}", (mgl * meq));
						multipleFeedDataGridView.Rows[row].Cells[col].Value = String.Format("{0:0.0000}", mgl);
						multipleFeedDataGridView.Rows[row].Cells[col + 1].Value = String.Format("{0:0.00}", (mgl * 50.0435f));
						multipleFeedDataGridView.Rows[row].Cells[col + 3].Value = IonHelper.GetMEQtoMolalValue(ionID, mgl, density, charge);
					}
					break;
				// For a ppm input column, mg/l = ppm × meq / 50.0435 and meq/l = ppm / 50.0435.
				// With meq 20.04, 249.72 ppm gives 4.9901 meq/l and 100.00 mg/l.
				case 7:
				case 11:
				case 15:
					if (meq > 0)
					{
						multipleFeedDataGridView.Rows[row].Cells[col - 2].Value = String.Format("{0:0.00}", (mgl * meq / 50.0435f));
						multipleFeedDataGridView.Rows[row].Cells[col - 1].Value = String.Format("{0:0.0000}", (mgl / 50.0435f));
						multipleFeedDataGridView.Rows[row].Cells[col].Value = String.Format("{0:0.00}", mgl);
						multipleFeedDataGridView.Rows[row].Cells[col + 3].Value = IonHelper.GetCaCO3toMolalValue(ionID, mgl, density, charge);
					}
					break;

				// For the blend group, mg/l and the existing meq/l and ppm values are only
				// reformatted, since UpdateRowTotal already computed them; the molal total is left
				// as it is.
				case 17:
					if (meq > 0)
					{
						multipleFeedDataGridView.Rows[row].Cells[col].Value = String.Format("{0:0.00}", mgl);
						multipleFeedDataGridView.Rows[row].Cells[col + 1].Value = String.Format("{0:0.0000}", Utilities.GetValue(multipleFeedDataGridView.Rows[row].Cells[col + 1].Value));
						multipleFeedDataGridView.Rows[row].Cells[col + 2].Value = String.Format("{0:0.00}", Utilities.GetValue(multipleFeedDataGridView.Rows[row].Cells[col + 2].Value));
					}
					break;
			}
		}

		/// <summary>
		/// Rebuilds the Total Cations and Total anions rows of one group from the bound DataTable,
		/// skipping Total rows. Rows with positive Charge add to the cation sums, and other rows
		/// except IonID 21 add to the anion sums. A col of 5, 9 or 13 selects that source group,
		/// and any other value selects the blend columns 17–19. Molal values are not summed.
		/// </summary>
		private void UpdateSum(int col)
		{
			//cations
			float sum_mgl = 0;
			float sum_meq = 0;
			float sum_ppm = 0;

			float sum_mgl1 = 0;
			float sum_meq1 = 0;
			float sum_ppm1 = 0;

			float sum_mgl2 = 0;
			float sum_meq2 = 0;
			float sum_ppm2 = 0;

			float sum_mgl3 = 0;
			float sum_meq3 = 0;
			float sum_ppm3 = 0;

			//anions
			float sum_mgl4 = 0;
			float sum_meq4 = 0;
			float sum_ppm4 = 0;

			float sum_mgl5 = 0;
			float sum_meq5 = 0;
			float sum_ppm5 = 0;

			float sum_mgl6 = 0;
			float sum_meq6 = 0;
			float sum_ppm6 = 0;

			float sum_mgl7 = 0;
			float sum_meq7 = 0;
			float sum_ppm7 = 0;

			//base values added to the cation and anion sums
			float base_meq_cation = 0;
			float base_ppm_cation = 0;
			float base_meq_anion = 0;
			float base_ppm_anion = 0;
			System.Data.DataTable dataSource = multipleFeedDataGridView.DataSource as System.Data.DataTable;
			foreach (System.Data.DataRow dr in dataSource.Rows)
			{
				if (!(dr["ion"].ToString().Contains("Total")))
				{
					if (Utilities.GetValue(dr["Charge"]) > 0)
					{
						if (col == 5)
						{
							//cations
							sum_mgl += Utilities.GetValue(dr[5]);
							sum_meq += Utilities.GetValue(dr[6]);
							sum_ppm += Utilities.GetValue(dr[7]);
						}
						else if (col == 9)
						{
							//cations
							sum_mgl1 += Utilities.GetValue(dr[9]);
							sum_meq1 += Utilities.GetValue(dr[10]);
							sum_ppm1 += Utilities.GetValue(dr[11]);
						}
						else if (col == 13)
						{
							//cations
							sum_mgl2 += Utilities.GetValue(dr[13]);
							sum_meq2 += Utilities.GetValue(dr[14]);
							sum_ppm2 += Utilities.GetValue(dr[15]);
						}
						else
						{
							//cations
							sum_mgl3 += Utilities.GetValue(dr[17]);
							sum_meq3 += Utilities.GetValue(dr[18]);
							sum_ppm3 += Utilities.GetValue(dr[19]);
						}
					}
					else if (Utilities.GetValue(dr["IonID"]) != 21)
					{
						if (col == 5)
						{
							//anions
							sum_mgl4 += Utilities.GetValue(dr[5]);
							sum_meq4 += Utilities.GetValue(dr[6]);
							sum_ppm4 += Utilities.GetValue(dr[7]);
						}
						else if (col == 9)
						{
							//anions
							sum_mgl5 += Utilities.GetValue(dr[9]);
							sum_meq5 += Utilities.GetValue(dr[10]);
							sum_ppm5 += Utilities.GetValue(dr[11]);
						}
						else if (col == 13)
						{
							//anions
							sum_mgl6 += Utilities.GetValue(dr[13]);
							sum_meq6 += Utilities.GetValue(dr[14]);
							sum_ppm6 += Utilities.GetValue(dr[15]);
						}
						else
						{
							//anions
							sum_mgl7 += Utilities.GetValue(dr[17]);
							sum_meq7 += Utilities.GetValue(dr[18]);
							sum_ppm7 += Utilities.GetValue(dr[19]);
						}
					}
				}
			}

			// The base meq/l and ppm values of library rows 1 (cation) and 12 (anion, taken as
			// absolute) are added to a sum only when that sum's meq/l is positive, so a group with
			// no cations or anions keeps zero totals. For example, cations at 2.5 and 1.5 meq/l
			// give 4.0 plus the row-1 base.
			base_meq_cation = Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(1)["meq/l"]);
			base_meq_anion = Math.Abs(Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(12)["meq/l"]));
			base_ppm_cation = Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(1)["ppm as CaCO3"]);
			base_ppm_anion = Math.Abs(Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(12)["ppm as CaCO3"]));

			// Writes mg/l as a "0.00" string, meq/l rounded to 4 places and ppm to 2 places into
			// the rows matched by name pattern; [0] takes the first match.
			if (col == 5)
			{
				if (sum_meq > 0)
				{
					sum_meq += base_meq_cation;
					sum_ppm += base_ppm_cation;
				}
				if (sum_meq4 > 0)
				{
					sum_meq4 += base_meq_anion;
					sum_ppm4 += base_ppm_anion;
				}
				((DataTable)multipleFeedDataGridView.DataSource).Select("ion like 'Total Cations*'")[0][col] = sum_mgl.ToString("0.00");
				((DataTable)multipleFeedDataGridView.DataSource).Select("ion like 'Total Cations*'")[0][col + 1] = Math.Round(sum_meq, 4);
				((DataTable)multipleFeedDataGridView.DataSource).Select("ion like 'Total Cations*'")[0][col + 2] = Math.Round(sum_ppm, 2);

				((DataTable)multipleFeedDataGridView.DataSource).Select("ion like 'Total anions*'")[0][col] = sum_mgl4.ToString("0.00");
				((DataTable)multipleFeedDataGridView.DataSource).Select("ion like 'Total anions*'")[0][col + 1] = Math.Round(sum_meq4, 4);
				((DataTable)multipleFeedDataGridView.DataSource).Select("ion like 'Total anions*'")[0][col + 2] = Math.Round(sum_ppm4, 2);

			}
			else if (col == 9)
			{
				if (sum_meq1 > 0)
				{
					sum_meq1 += base_meq_cation;
					sum_ppm1 += base_ppm_cation;
				}
				if (sum_meq5 > 0)
				{
					sum_meq5 += base_meq_anion;
					sum_ppm5 += base_ppm_anion;
				}
				((DataTable)multipleFeedDataGridView.DataSource).Select("ion like 'Total Cations*'")[0][col] = sum_mgl1.ToString("0.00");
				((DataTable)multipleFeedDataGridView.DataSource).Select("ion like 'Total Cations*'")[0][col + 1] = Math.Round(sum_meq1, 4);
				((DataTable)multipleFeedDataGridView.DataSource).Select("ion like 'Total Cations*'")[0][col + 2] = Math.Round(sum_ppm1, 2);

				((DataTable)multipleFeedDataGridView.DataSource).Select("ion like 'Total anions*'")[0][col] = sum_mgl5.ToString("0.00");
				((DataTable)multipleFeedDataGridView.DataSource).Select("ion like 'Total anions*'")[0][col + 1] = Math.Round(sum_meq5, 4);
				((DataTable)multipleFeedDataGridView.DataSource).Select("ion like 'Total anions*'")[0][col + 2] = Math.Round(sum_ppm5, 2);
			}
			else if (col == 13)
			{
				if (sum_meq2 > 0)
				{
					sum_meq2 += base_meq_cation;
					sum_ppm2 += base_ppm_cation;
				}
				if (sum_meq6 > 0)
				{
					sum_meq6 += base_meq_anion;
					sum_ppm6 += base_ppm_anion;
				}
				((DataTable)multipleFeedDataGridView.DataSource).Select("ion like 'Total Cations*'")[0][col] = sum_mgl2.ToString("0.00");
				((DataTable)multipleFeedDataGridView.DataSource).Select("ion like 'Total Cations*'")[0][col + 1] = Math.Round(sum_meq2, 4);
				((DataTable)multipleFeedDataGridView.DataSource).Select("ion like 'Total Cations*'")[0][col + 2] = Math.Round(sum_ppm2, 2);

				((DataTable)multipleFeedDataGridView.DataSource).Select("ion like 'Total anions*'")[0][col] = sum_mgl6.ToString("0.00");
				((DataTable)multipleFeedDataGridView.DataSource).Select("ion like 'Total anions*'")[0][col + 1] = Math.Round(sum_meq6, 4);
				((DataTable)multipleFeedDataGridView.DataSource).Select("ion like 'Total anions*'")[0][col + 2] = Math.Round(sum_ppm6, 2);
			}
			else
			{
				if (sum_meq3 > 0)
				{
					sum_meq3 += base_meq_cation;
					sum_ppm3 += base_ppm_cation;
				}
				if (sum_meq7 > 0)
				{
					sum_meq7 += base_meq_anion;
					sum_ppm7 += base_ppm_anion;
				}
				((DataTable)multipleFeedDataGridView.DataSource).Select("ion like 'Total Cations*'")[0][17] = sum_mgl3.ToString("0.00");
				((DataTable)multipleFeedDataGridView.DataSource).Select("ion like 'Total Cations*'")[0][18] = Math.Round(sum_meq3, 4);
				((DataTable)multipleFeedDataGridView.DataSource).Select("ion like 'Total Cations*'")[0][19] = Math.Round(sum_ppm3, 2);

				((DataTable)multipleFeedDataGridView.DataSource).Select("ion like 'Total anions*'")[0][17] = sum_mgl7.ToString("0.00");
				((DataTable)multipleFeedDataGridView.DataSource).Select("ion like 'Total anions*'")[0][18] = Math.Round(sum_meq7, 4);
				((DataTable)multipleFeedDataGridView.DataSource).Select("ion like 'Total anions*'")[0][19] = Math.Round(sum_ppm7, 2);
			}
		}

		/// <summary>
		/// Each blend column is the sum of source value × feed % / 100 over the three sources. The
		/// feeds are read from the text boxes at call time, so the boxes must already hold the new
		/// feeds. For example, mg/l values of 100, 50 and 0 with feeds 60, 40 and 0 give 60 + 20 +
		/// 0 = 80.00.
		/// </summary>
		private void UpdateRowTotal(int row)
		{
			//calculates the feed-weighted total of one ion row.

			float feed1 = Utilities.GetValue(this.txtFeed1.Text);
			float feed2 = Utilities.GetValue(this.txtFeed2.Text);
			float feed3 = Utilities.GetValue(this.txtFeed3.Text);

			float part1 = Utilities.GetValue(multipleFeedDataGridView[5, row].Value) * feed1 / 100;
			float part2 = Utilities.GetValue(multipleFeedDataGridView[9, row].Value) * feed2 / 100;
			float part3 = Utilities.GetValue(multipleFeedDataGridView[13, row].Value) * feed3 / 100;
			multipleFeedDataGridView[17, row].Value = String.Format("{0:0.00}", (part1 + part2 + part3));
			part1 = Utilities.GetValue(multipleFeedDataGridView[6, row].Value) * feed1 / 100;
			part2 = Utilities.GetValue(multipleFeedDataGridView[10, row].Value) * feed2 / 100;
			part3 = Utilities.GetValue(multipleFeedDataGridView[14, row].Value) * feed3 / 100;
			multipleFeedDataGridView[18, row].Value = String.Format("{0:0.0000}", (part1 + part2 + part3));
			part1 = Utilities.GetValue(multipleFeedDataGridView[7, row].Value) * feed1 / 100;
			part2 = Utilities.GetValue(multipleFeedDataGridView[11, row].Value) * feed2 / 100;
			part3 = Utilities.GetValue(multipleFeedDataGridView[15, row].Value) * feed3 / 100;
			multipleFeedDataGridView[19, row].Value = String.Format("{0:0.00}", (part1 + part2 + part3));
			part1 = Utilities.GetValue(multipleFeedDataGridView[8, row].Value) * feed1 / 100;
			part2 = Utilities.GetValue(multipleFeedDataGridView[12, row].Value) * feed2 / 100;
			part3 = Utilities.GetValue(multipleFeedDataGridView[16, row].Value) * feed3 / 100;
			// The molal total is stored as a float, not as a formatted string.
			multipleFeedDataGridView[20, row].Value = (part1 + part2 + part3);

		}

		/// <summary>
		/// After a grid edit, checks the mg/l value and recomputes the edited row, its blend total
		/// and the sums of the edited column's group. When the edited row's name ends in "(HCO3)",
		/// it also reruns the carbonate calculation for that row's source.
		/// </summary>
		private void multipleFeedDataGridView_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			float temp;

            if (e.ColumnIndex == 5 || e.ColumnIndex == 9 || e.ColumnIndex==13)
            {
                temp = 0;
                // EditedFormattedValue is parsed, so a number outside 0–100000 is replaced by 0
                // before the row is recomputed; text that does not parse skips this check.
                bool val = float.TryParse(multipleFeedDataGridView[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out temp);
                if (val)
                {
                    if (temp < 0 || temp > 100000)
                    {
                        MessageBox.Show("mg/l value must range between 0 - 100000", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0;
                    }
                    
                }
            }

			UpdateRowValues(e.RowIndex, e.ColumnIndex);
			UpdateRowTotal(e.RowIndex);
			UpdateSum(e.ColumnIndex);
			// A grid edit makes the derived values stale, so the counters are cleared. The next
			// Leave of any feed, temperature, pH or alkalinity box then recomputes even if its
			// value is unchanged.
			feedCounter = 0;
			tempCounter = 0;
			pHCounter = 0;
			alkCounter = 0;

			// The text between "(" and the last character is compared. For "Bicarbonate (HCO3)",
			// IndexOf("(") is 12, so Substring(13, 18 − 14) gives "HCO3". The try also absorbs any
			// exception that CalcMolalForIons rethrows after showing its message.
			string deprotonatedIon = multipleFeedDataGridView[1, e.RowIndex].Value.ToString();
			try
			{
				if (deprotonatedIon.Substring(deprotonatedIon.IndexOf("(") + 1, deprotonatedIon.Length - (deprotonatedIon.IndexOf("(") + 2)).ToUpper() == "HCO3")
				{
					if (e.ColumnIndex < 9 && e.ColumnIndex > 4)
					{
						CalcMolalForIons(5);
					}
					if (e.ColumnIndex < 13 && e.ColumnIndex > 8)
					{
						CalcMolalForIons(9);
					}
					if (e.ColumnIndex < 17 && e.ColumnIndex > 12)
					{
						CalcMolalForIons(13);
					}
				}
			}
			catch { }
		}

		/// <summary>
		/// Shows the feed total in red unless it parses to exactly 100; for example, three feeds of
		/// 33.33 total 99.99 and turn it red.
		/// </summary>
		private void txtFeedTotal_TextChanged(object sender, EventArgs e)
		{
			if (Utilities.GetValue(txtFeedTotal.Text) != 100)
				txtFeedTotal.ForeColor = Color.Red;
			else
				txtFeedTotal.ForeColor = Color.Black;
		}

		/// <summary>
		/// Shared Leave handler for the three feed boxes. A changed or stale value is range-checked
		/// and reformatted. When the three feeds sum to at most 100, the value is pushed through
		/// all weighted totals, every row's blend and that source's conversions, and then through
		/// the carbonate rows of that source and of the blend.
		/// </summary>
		private void txtFeed1_Leave(object sender, System.EventArgs e)
		{
			feedNew = Utilities.GetValue(((TextBox)sender).Text);
			if ((feedOld != feedNew) || (feedCounter == 0))
			{
				// A value outside 0–100 resets the box (txtFeed1 to 100, the others to 0) and
				// refocuses it, and nothing is recomputed.
				if (Utilities.GetValue(((TextBox)sender).Text) < 0 || Utilities.GetValue(((TextBox)sender).Text) > 100)
				{
					MessageBox.Show("Feed value must be in the range of 0 - 100", "Range Validation");
					if (((TextBox)sender).Name == "txtFeed1")
						((TextBox)sender).Text = "100";
					else
						((TextBox)sender).Text = "0";
					((TextBox)sender).Focus();
					return;
				}

				((TextBox)sender).Text = Utilities.GetValue(((TextBox)sender).Text).ToString("0.00");
	
				// Sums below 100 are accepted here; btnDone_Click enforces exactly 100. For
				// example, feeds of 60 and 30 with 20 typed into the third give 110, which is
				// rejected, although the box already shows 20.00.
				float val_per_feed = Utilities.GetValue(txtFeed1.Text) + Utilities.GetValue(txtFeed2.Text) + Utilities.GetValue(txtFeed3.Text);
                if (val_per_feed <= 100)
                {
                    try
                    {
                        // The "All" totals run first because the pH, temperature and alkalinity
                        // averages are weighted by the feeds that just changed.
                        UpdateFeedTempPHandAlkTotal("All");//to update feedtotal
                        int col = 0;
                        if (((TextBox)sender).Name == "txtFeed1")
                            col = 5;
                        else if (((TextBox)sender).Name == "txtFeed2")
                            col = 9;
                        else if (((TextBox)sender).Name == "txtFeed3")
                            col = 13;

                        // For each row, the blend is rebuilt with the new feeds, and then that
                        // source's meq/l, ppm and molal cells are derived again from its mg/l.
                        foreach (DataGridViewRow dr in multipleFeedDataGridView.Rows)
                        {
                            UpdateRowTotal(dr.Index);
                            UpdateRowValues(dr.Index, col);
                        }

                        // The carbonate rows are recomputed for the edited source and then for the
                        // blend, so the blend pass sees the updated averages.
                        if (((TextBox)sender).Name == "txtFeed1")
                            CalcMolalForIons(5);
                        else if (((TextBox)sender).Name == "txtFeed2")
                            CalcMolalForIons(9);
                        else if (((TextBox)sender).Name == "txtFeed3")
                            CalcMolalForIons(13);
                        CalcMolalForIons(17);
                    }
                    catch { }
                }
                else
                {
                    MessageBox.Show("Feed total must not exceed 100", "Range Validation");
                    ((TextBox)sender).Focus();
                    // Clearing the counter makes the next Leave recompute even if the value is
                    // unchanged.
                    feedCounter = 0;
                    return;
                }


                feedCounter = 1;
            }
		}

		/// <summary>
		/// Shared Leave handler for the three pH boxes. A value outside 0–14 is replaced by 7 after
		/// a message, and processing continues with that value. The pH average and the carbonate
		/// rows of that source and of the blend are then recomputed.
		/// </summary>
		private void textBox2_Leave(object sender, System.EventArgs e)
		{
			pHNew = Utilities.GetValue(((TextBox)sender).Text);
			if ((pHOld != pHNew) || (pHCounter == 0))
			{
				if (Utilities.GetValue(((TextBox)sender).Text) < 0 || Utilities.GetValue(((TextBox)sender).Text) > 14)
				{
					MessageBox.Show("pH value must be in the range of 0 - 14", "Range Validation");
					((TextBox)sender).Text = "7";
					((TextBox)sender).Focus();
				}

				((TextBox)sender).Text = Utilities.GetValue(((TextBox)sender).Text).ToString("0.00");
				try
				{
					UpdateFeedTempPHandAlkTotal("pH"); //to update average pH (In this case if one of the feed changes pH average should also change)

					if (((TextBox)sender).Name == "txtPH1")
						CalcMolalForIons(5);
					else if (((TextBox)sender).Name == "txtPH2")
						CalcMolalForIons(9);
					else if (((TextBox)sender).Name == "txtPH3")
						CalcMolalForIons(13);
					CalcMolalForIons(17);
				}
				catch { }
				// pHCounter is set even when the recompute threw, because the catch above swallows
				// the exception.
				pHCounter = 1;
			}
		}

		/// <summary>
		/// Shared Leave handler for the three temperature boxes. The range check uses the value
		/// converted to the internal unit, while the message states the range in the display unit.
		/// An out-of-range entry becomes 25 internal, shown in the display unit, and processing
		/// continues with it.
		/// </summary>
		private void txtTemperature1_Leave(object sender, System.EventArgs e)
		{
			tempNew = Utilities.GetValue(((TextBox)sender).Text);
			if ((tempOld != tempNew) || (tempCounter == 0))
			{
				//here 0 and 100 represents the (raw) calculated value in degree celsius (Inernal value) and NOT the user selected.
				//hence should not be replaced by global min and max temperature.
				double minRange = 0, maxRange = 100;
				var unitName = UnitHelper.GetUnitName((int)UnitHelper.Unit.Temperature, UnitHelper.TempUnit);
				var outTemp = UnitHelper.ToIntTemp(Utilities.GetValue(((TextBox)sender).Text), UnitHelper.TempUnit);
				if (outTemp < minRange || outTemp > maxRange)
				{
					MessageBox.Show("Temperature must be in the range " + UnitHelper.ToExtTemp(minRange, UnitHelper.TempUnit) + unitName
						+ " - " + UnitHelper.ToExtTemp(maxRange, UnitHelper.TempUnit) + unitName + ".", "Range Validation");
					((TextBox)sender).Text = UnitHelper.ToExtTemp(25, UnitHelper.TempUnit).ToString();
					((TextBox)sender).Focus();
				}

				((TextBox)sender).Text = Utilities.GetValue(((TextBox)sender).Text).ToString("0.00");

				try
				{
					// The average is a feed-weighted mean of the displayed values; for example, 20
					// and 30 with feeds of 50 and 50 give 25.00.
					UpdateFeedTempPHandAlkTotal("Temp");//to update average Temperature (In this case if one of the feed changes Temperature average should also change)

					if (((TextBox)sender).Name == "txtTemperature1")
						CalcMolalForIons(5);
					else if (((TextBox)sender).Name == "txtTemperature2")
						CalcMolalForIons(9);
					else if (((TextBox)sender).Name == "txtTemperature3")
						CalcMolalForIons(13);
					CalcMolalForIons(17);
				}
				catch { }
				tempCounter = 1;
			}
		}

		/// <summary>
		/// All three feeds must be nonzero and must sum to 100.
		/// </summary>
		private void btnDone_Click(object sender, EventArgs e)
		{
			if (Convert.ToDouble(txtFeed1.Text) == 0 || Convert.ToDouble(txtFeed2.Text) == 0 || Convert.ToDouble(txtFeed3.Text) == 0)
			{
				MessageBox.Show("% Feed for any one is not entered", "Winflows Multiple Feed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			if ((Convert.ToDouble(txtFeed1.Text) + Convert.ToDouble(txtFeed2.Text) + Convert.ToDouble(txtFeed3.Text)) < 100 || (Utilities.GetValue(txtFeed1.Text) + Utilities.GetValue(txtFeed2.Text) + Utilities.GetValue(txtFeed3.Text)) > 100)
			{
				MessageBox.Show("The sum of all 3 Feeds is not 100 %", "Winflows Multiple Feed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			// arrData holds the profile ids at 0–2, feeds at 3–6, alkalinity at 7–10, pH at 11–14,
			// and temperatures at 15–18 converted to the internal unit. Indexes 6, 10, 14 and 18
			// are the totals.
			ArrayList arrData = new ArrayList();

			arrData.Add(cmbMultiProfile1.SelectedValue);
			arrData.Add(cmbMultiProfile2.SelectedValue);
			arrData.Add(cmbMultiProfile3.SelectedValue);
			arrData.Add(Utilities.GetValue(txtFeed1.Text));
			arrData.Add(Utilities.GetValue(txtFeed2.Text));
			arrData.Add(Utilities.GetValue(txtFeed3.Text));
			arrData.Add(Utilities.GetValue(txtFeedTotal.Text));
			arrData.Add(Utilities.GetValue(txtAlkalinity1.Text));
			arrData.Add(Utilities.GetValue(txtAlkalinity2.Text));
			arrData.Add(Utilities.GetValue(txtAlkalinity3.Text));
			arrData.Add(Utilities.GetValue(txtAlkalinityTotal.Text));
			arrData.Add(Utilities.GetValue(txtPH1.Text));
			arrData.Add(Utilities.GetValue(txtPH2.Text));
			arrData.Add(Utilities.GetValue(txtPH3.Text));
			arrData.Add(Utilities.GetValue(txtPHTotal.Text));
			arrData.Add((float)UnitHelper.ToIntTemp(Utilities.GetValue(txtTemperature1.Text), UnitHelper.TempUnit));
			arrData.Add((float)UnitHelper.ToIntTemp(Utilities.GetValue(txtTemperature2.Text), UnitHelper.TempUnit));
			arrData.Add((float)UnitHelper.ToIntTemp(Utilities.GetValue(txtTemperature3.Text), UnitHelper.TempUnit));
			arrData.Add((float)UnitHelper.ToIntTemp(Utilities.GetValue(txtTemperatureTotal.Text), UnitHelper.TempUnit));

			// MultipleFeed keeps one row. Its column order puts the temperatures (arrData 15–18)
			// before the pH values (11–14), hence the reordering; Load reads these fields back by
			// name.
			WinflowsData.MultipleFeed.Rows.Clear();
			WinflowsData.MultipleFeed.Rows.Add(new object[]{arrData[0],arrData[1],arrData[2]
										,arrData[3],arrData[4],arrData[5]
										,arrData[6],arrData[7],arrData[8]
										,arrData[9],arrData[10],arrData[15]
										,arrData[16],arrData[17],arrData[18]
										,arrData[11],arrData[12],arrData[13]
										,arrData[14]});


			try
			{
				// Recomputes the blend's carbonate rows and refreshes tds before both are copied
				// out. A failure has already been reported by CalcMolalForIons and is ignored
				// here.
				CalcMolalForIons(17);
			}
			catch { }

			// A new WaterAnalysis row takes the blend's temperature, pH and alkalinity totals and
			// tds, with fixed literals in its other fields. An existing row has just those four
			// fields updated.
			if (WinflowsData.WaterAnalysis.Rows.Count == 0)
			{
				WinflowsData.WaterAnalysis.Rows.Clear();
				WinflowsData.WaterAnalysis.Rows.Add(new object[] { arrData[18] ,arrData[14] , arrData[10] , 0
											, 4 
											, 0.90 
											, tds.ToString("0.00"), 0
											, 0 ,0
											, 0.0000,75,5});
			}
			else
			{
				WinflowsData.WaterAnalysis.Rows[0]["temperature"] = arrData[18];
				WinflowsData.WaterAnalysis.Rows[0]["ph"] = arrData[14];
				WinflowsData.WaterAnalysis.Rows[0]["Alkalinity"] = arrData[10];
				// tds holds the blend total's value from the CalcMolalForIons call above.
				WinflowsData.WaterAnalysis.Rows[0]["TDS"] = tds.ToString("0.00");
			}


			// MFComposition receives every grid row with all four groups, and Load binds a copy of
			// it the next time the form opens. WAComposition receives only the identity columns
			// and the blend group, so the mixed water is described as a single analysis.
			WinflowsData.MFComposition.Rows.Clear();
			foreach (DataGridViewRow dr in multipleFeedDataGridView.Rows)
			{

				WinflowsData.MFComposition.Rows.Add(new object[]{dr.Cells["ionid"].Value,dr.Cells["ion"].Value,dr.Cells["Polarity"].Value,dr.Cells["Charge"].Value
                                                            ,dr.Cells["Mass"].Value,Utilities.GetValue(dr.Cells["mg/l_1"].Value),Utilities.GetValue(dr.Cells["meq/l_1"].Value),Utilities.GetValue(dr.Cells["ppm as CaCO3_1"].Value),Utilities.GetValue(dr.Cells["molal_1"].Value)
                                                            ,Utilities.GetValue(dr.Cells["mg/l_2"].Value),Utilities.GetValue(dr.Cells["meq/l_2"].Value),Utilities.GetValue(dr.Cells["ppm as CaCO3_2"].Value),Utilities.GetValue(dr.Cells["molal_2"].Value)
                                                            ,Utilities.GetValue(dr.Cells["mg/l_3"].Value),Utilities.GetValue(dr.Cells["meq/l_3"].Value),Utilities.GetValue(dr.Cells["ppm as CaCO3_3"].Value),Utilities.GetValue(dr.Cells["molal_3"].Value)
                                                            ,Utilities.GetValue(dr.Cells["mg/l_Total"].Value),Utilities.GetValue(dr.Cells["meq/l_Total"].Value),Utilities.GetValue(dr.Cells["ppm as CaCO3_Total"].Value),Utilities.GetValue(dr.Cells["molal_Total"].Value)});
			}

			WinflowsData.WAComposition.Rows.Clear();
			foreach (DataGridViewRow dr in multipleFeedDataGridView.Rows)
			{

				WinflowsData.WAComposition.Rows.Add(new object[]{dr.Cells["ionid"].Value,dr.Cells["ion"].Value,dr.Cells["Polarity"].Value,dr.Cells["Charge"].Value
															,dr.Cells["Mass"].Value
                                                            ,Utilities.GetValue(dr.Cells["mg/l_Total"].Value),Utilities.GetValue(dr.Cells["meq/l_Total"].Value)
                                                            ,Utilities.GetValue(dr.Cells["ppm as CaCO3_Total"].Value),Utilities.GetValue(dr.Cells["molal_Total"].Value)});
			}


			// Setting DialogResult closes the modal form with OK.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Fills the whole form with a vertical gradient on each paint.
		/// </summary>
		private void MultipleFeedForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			LinearGradientBrush lgb = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), Color.AliceBlue, Color.LightSteelBlue, LinearGradientMode.Vertical);
			e.Graphics.FillRectangle(lgb, 0, 0, this.Width,this.Height);
		}

		/// <summary>
		/// Loads one library profile into a source group. Columns 5–8 of each matching library row
		/// are copied into the group that col selects: 5, 9, or 13 for any other value. Every row
		/// is then converted again and blended, and the sums are rebuilt. The carbonate rows keep
		/// the library values as copied, because CalcMolalForIons is not run here.
		/// </summary>
		private void SelectionChanged(int IonID, int col)
		{
            DataTable tblIonComposition = objMultiWaterAn.FillIonComposition(true, 0, IonID);
            // The key lets Rows.Find match grid rows by ion id, so the grid and the library table
            // need not share row order.
            tblIonComposition.PrimaryKey = new DataColumn[] { tblIonComposition.Columns["IonId"] };

			foreach (DataGridViewRow dr in multipleFeedDataGridView.Rows)
			{
				// Column 0 holds the ion id; Find returns null for an id the profile does not
				// contain.
				DataRow nRow = tblIonComposition.Rows.Find(dr.Cells[0].Value);

				if (col == 5)
				{
					dr.Cells[5].Value = Utilities.GetValue(nRow[5]).ToString();
					dr.Cells[6].Value = Utilities.GetValue(nRow[6]).ToString();
					dr.Cells[7].Value = Utilities.GetValue(nRow[7]).ToString();
					dr.Cells[8].Value = Utilities.GetValue(nRow[8]).ToString();
				}
				else if (col == 9)
				{
					dr.Cells[9].Value = Utilities.GetValue(nRow[5]).ToString();
					dr.Cells[10].Value = Utilities.GetValue(nRow[6]).ToString();
					dr.Cells[11].Value = Utilities.GetValue(nRow[7]).ToString();
					dr.Cells[12].Value = Utilities.GetValue(nRow[8]).ToString();
				}
				else
				{
					dr.Cells[13].Value = Utilities.GetValue(nRow[5]).ToString();
					dr.Cells[14].Value = Utilities.GetValue(nRow[6]).ToString();
					dr.Cells[15].Value = Utilities.GetValue(nRow[7]).ToString();
					dr.Cells[16].Value = Utilities.GetValue(nRow[8]).ToString();
				}
			}

			foreach (DataGridViewRow dr in multipleFeedDataGridView.Rows)
			{

				UpdateRowValues(dr.Index, col);
			}
			// Blending runs only after every row has been converted, so UpdateRowTotal reads the
			// new meq/l, ppm and molal values of this group.
			foreach (DataGridViewRow dr in multipleFeedDataGridView.Rows)
			{
				UpdateRowTotal(dr.Index);
			}

			UpdateSum(col);

		}

		/// <summary>
		/// Skipped while m_isSelectionChanged is set; otherwise loads the chosen profile into
		/// source 1's columns 5–8.
		/// </summary>
		private void cmbMultiProfile1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!this.m_isSelectionChanged)
			{
				int sel = Convert.ToInt32(cmbMultiProfile1.SelectedValue.ToString());
				SelectionChanged(sel, 5);
			}
		}

		/// <summary>
		/// Same for source 2, loading into columns 9–12.
		/// </summary>
		private void cmbMultiProfile2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!this.m_isSelectionChanged)
			{
				int sel = Convert.ToInt32(cmbMultiProfile2.SelectedValue.ToString());
				SelectionChanged(sel, 9);
			}
		}

		/// <summary>
		/// Same for source 3, loading into columns 13–16.
		/// </summary>
		private void cmbMultiProfile3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!this.m_isSelectionChanged)
			{
				int sel = Convert.ToInt32(cmbMultiProfile3.SelectedValue.ToString());
				SelectionChanged(sel, 13);
			}
		}

		/// <summary>
		/// Handling the event, even with an empty body, stops the grid from showing its default
		/// error dialog when a cell value cannot be converted.
		/// </summary>
		private void multipleFeedDataGridView_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
		{
			
		}

		/// <summary>
		/// Shared Leave handler for the three alkalinity boxes. A value outside 0–100000 empties
		/// and refocuses the box, and nothing is recomputed. Otherwise the alkalinity average and
		/// the carbonate rows of that source and of the blend are recomputed.
		/// </summary>
		private void txtAlkalinity1_Leave(object sender, System.EventArgs e)
		{
			alkNew = Utilities.GetValue(((TextBox)sender).Text);
			if ((alkOld != alkNew) || (alkCounter == 0))
			{
				if (Utilities.GetValue(((TextBox)sender).Text) < 0 || Utilities.GetValue(((TextBox)sender).Text) > 100000)
				{
					MessageBox.Show("Alkalinity value must be in the range of 0 - 100000", "Range Validation");
					((TextBox)sender).Text = "";
					((TextBox)sender).Focus();
					return;
				}
				((TextBox)sender).Text = Utilities.GetValue(((TextBox)sender).Text).ToString("0.00");
				try
				{
					UpdateFeedTempPHandAlkTotal("Alk");//to update average alkalinity (In this case if one of the feed changes alkalinity average should also change)

					if (((TextBox)sender).Name == "txtAlkalinity1")
						CalcMolalForIons(5);
					else if (((TextBox)sender).Name == "txtAlkalinity2")
						CalcMolalForIons(9);
					else if (((TextBox)sender).Name == "txtAlkalinity3")
						CalcMolalForIons(13);
					CalcMolalForIons(17);
					// Because alkCounter is set inside the try, a failed recompute leaves it at 0
					// and the next Leave tries again.
					alkCounter = 1;
				}
				catch { }
			}
		}

		
		/// <summary>
		/// Recomputes one or all of the read-only total boxes from the current text. The feed total
		/// is the plain sum, and the others are averages weighted by feed % / 100. type is "Feed",
		/// "pH", "Temp", "Alk" or "All", and any other string changes nothing. For example, pH 7, 8
		/// and 6 with feeds 60, 30 and 10 give 4.2 + 2.4 + 0.6 = 7.20.
		/// </summary>
		private void UpdateFeedTempPHandAlkTotal(string type)
		{
			if (type == "Feed")
			{
				float val_per_feed = Utilities.GetValue(txtFeed1.Text) + Utilities.GetValue(txtFeed2.Text) + Utilities.GetValue(txtFeed3.Text);
                txtFeedTotal.Text = val_per_feed.ToString("0.00");
			}
			else if (type == "pH")
			{
				float val_pH = Utilities.GetValue(txtPH1.Text) * Utilities.GetValue(txtFeed1.Text) / 100 + (Utilities.GetValue(txtPH2.Text) * Utilities.GetValue(txtFeed2.Text)) / 100 + (Utilities.GetValue(txtPH3.Text) * Utilities.GetValue(txtFeed3.Text)) / 100;
                txtPHTotal.Text = val_pH.ToString("0.00");
			}
			else if (type == "Temp")
			{
				float val_Temp = (Utilities.GetValue(txtTemperature1.Text) * Utilities.GetValue(txtFeed1.Text)) / 100 + (Utilities.GetValue(txtTemperature2.Text) * Utilities.GetValue(txtFeed2.Text)) / 100 + (Utilities.GetValue(txtTemperature3.Text) * Utilities.GetValue(txtFeed3.Text)) / 100;
				txtTemperatureTotal.Text = val_Temp.ToString("0.00");
			}
			else if (type == "Alk")
			{
				float val_Alk = (Utilities.GetValue(txtAlkalinity1.Text) * Utilities.GetValue(txtFeed1.Text)) / 100 + (Utilities.GetValue(txtAlkalinity2.Text) * Utilities.GetValue(txtFeed2.Text)) / 100 + (Utilities.GetValue(txtAlkalinity3.Text) * Utilities.GetValue(txtFeed3.Text)) / 100;
				txtAlkalinityTotal.Text = val_Alk.ToString("0.00");
			}
			else if (type == "All")
			{
				float val_per_feed = Utilities.GetValue(txtFeed1.Text) + Utilities.GetValue(txtFeed2.Text) + Utilities.GetValue(txtFeed3.Text);
				txtFeedTotal.Text = val_per_feed.ToString("0.00");
				float val_pH = Utilities.GetValue(txtPH1.Text) * Utilities.GetValue(txtFeed1.Text) / 100 + (Utilities.GetValue(txtPH2.Text) * Utilities.GetValue(txtFeed2.Text)) / 100 + (Utilities.GetValue(txtPH3.Text) * Utilities.GetValue(txtFeed3.Text)) / 100;
				txtPHTotal.Text = val_pH.ToString("0.00");
				float val_Temp = (Utilities.GetValue(txtTemperature1.Text) * Utilities.GetValue(txtFeed1.Text)) / 100 + (Utilities.GetValue(txtTemperature2.Text) * Utilities.GetValue(txtFeed2.Text)) / 100 + (Utilities.GetValue(txtTemperature3.Text) * Utilities.GetValue(txtFeed3.Text)) / 100;
				txtTemperatureTotal.Text = val_Temp.ToString("0.00");
				float val_Alk = (Utilities.GetValue(txtAlkalinity1.Text) * Utilities.GetValue(txtFeed1.Text)) / 100 + (Utilities.GetValue(txtAlkalinity2.Text) * Utilities.GetValue(txtFeed2.Text)) / 100 + (Utilities.GetValue(txtAlkalinity3.Text) * Utilities.GetValue(txtFeed3.Text)) / 100;
				txtAlkalinityTotal.Text = val_Alk.ToString("0.00");
			}
		}

		/// <summary>
		/// Runs the carbonate calculation for one group (5, 9, 13 or 17) using that group's
		/// temperature (converted to the internal unit), pH and alkalinity. It then copies the
		/// bicarbonate, carbon dioxide and carbonate results, read from rows 32, 33 and 34 of
		/// MasterData.IonLibraryMolal, into the matching grid rows and rebuilds the group's sums.
		/// Any exception is shown in a message box and rethrown; every caller in this form wraps
		/// the call in an empty catch.
		/// </summary>
		private void CalcMolalForIons(int col)
		{
			double sat_lsi = 0;
			double rsi = 0;
			double oip_caco3=0;
			
			int error = 0;
			try
			{
				switch (col)
				{
					case 5:
						Utilities.CalculateMolalForIons((DataTable)multipleFeedDataGridView.DataSource,
							(float)UnitHelper.ToIntTemp(Utilities.GetValue(txtTemperature1.Text), UnitHelper.TempUnit), Utilities.GetValue(txtPH1.Text),
							Convert.ToDouble(txtAlkalinity1.Text), false, col, out sat_lsi, out rsi, out oip_caco3,out tds);
						break;
					case 9:
					Utilities.CalculateMolalForIons((DataTable)multipleFeedDataGridView.DataSource,
							(float)UnitHelper.ToIntTemp(Utilities.GetValue(txtTemperature2.Text), UnitHelper.TempUnit), Utilities.GetValue(txtPH2.Text),
							Convert.ToDouble(txtAlkalinity2.Text), false, col, out sat_lsi, out rsi, out oip_caco3,out tds);
						break;
					case 13:
						Utilities.CalculateMolalForIons((DataTable)multipleFeedDataGridView.DataSource,
							(float)UnitHelper.ToIntTemp(Utilities.GetValue(txtTemperature3.Text), UnitHelper.TempUnit), Utilities.GetValue(txtPH3.Text),
							Convert.ToDouble(txtAlkalinity3.Text), false, col, out sat_lsi, out rsi, out oip_caco3,out tds);
						break;
					case 17:
						Utilities.CalculateMolalForIons((DataTable)multipleFeedDataGridView.DataSource,
							(float)UnitHelper.ToIntTemp(Utilities.GetValue(txtTemperatureTotal.Text), UnitHelper.TempUnit), Utilities.GetValue(txtPHTotal.Text),
							Convert.ToDouble(txtAlkalinityTotal.Text), false, col, out sat_lsi, out rsi, out oip_caco3,out tds);
						break;
				}

				// A negative mg/l result zeroes all three units of that row and records an error
				// code. Otherwise mg/l is copied, and the meq/l and ppm results are sign-flipped
				// for bicarbonate and carbonate but copied unchanged for carbon dioxide.
				if (Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["BaseMg/l"]) < 0)
				{
					((DataTable)multipleFeedDataGridView.DataSource).Select("ion = 'Bicarbonate (HCO3)'")[0][col] ="0.00";
					((DataTable)multipleFeedDataGridView.DataSource).Select("ion = 'Bicarbonate (HCO3)'")[0][col+1] = "0.0000";
					((DataTable)multipleFeedDataGridView.DataSource).Select("ion = 'Bicarbonate (HCO3)'")[0][col+2] = "0.00";
					error = 1;
				}
				else
				{
					((DataTable)multipleFeedDataGridView.DataSource).Select("ion = 'Bicarbonate (HCO3)'")[0][col] = String.Format("{0:0.00}", MasterData.IonLibraryMolal.Rows.Find(32)["BaseMg/l"]);
					((DataTable)multipleFeedDataGridView.DataSource).Select("ion = 'Bicarbonate (HCO3)'")[0][col + 1] = String.Format("{0:0.0000}", (-1 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["BaseMeq/l"])));
					((DataTable)multipleFeedDataGridView.DataSource).Select("ion = 'Bicarbonate (HCO3)'")[0][col + 2] = String.Format("{0:0.00}", (-1 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["BasePPM as caco3"])));
				}
				// For a source group, grid rows 19, 20 and 21, taken by position, are blended
				// again after each carbonate row is written; the blend group skips this.
				if (col != 17)
					UpdateRowTotal(19);

				if (Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(33)["BaseMg/l"]) < 0)
				{
					((DataTable)multipleFeedDataGridView.DataSource).Select("ion = 'Carbon Dioxide (CO2)'")[0][col] = "0.00";
					((DataTable)multipleFeedDataGridView.DataSource).Select("ion = 'Carbon Dioxide (CO2)'")[0][col + 1] = "0.0000";
					((DataTable)multipleFeedDataGridView.DataSource).Select("ion = 'Carbon Dioxide (CO2)'")[0][col + 2] = "0.00";
					error = 2;
				}
				else
				{
					((DataTable)multipleFeedDataGridView.DataSource).Select("ion = 'Carbon Dioxide (CO2)'")[0][col] = String.Format("{0:0.00}", MasterData.IonLibraryMolal.Rows.Find(33)["BaseMg/l"]);
					((DataTable)multipleFeedDataGridView.DataSource).Select("ion = 'Carbon Dioxide (CO2)'")[0][col + 1] = String.Format("{0:0.0000}", MasterData.IonLibraryMolal.Rows.Find(33)["BaseMeq/l"]);
					((DataTable)multipleFeedDataGridView.DataSource).Select("ion = 'Carbon Dioxide (CO2)'")[0][col + 2] = String.Format("{0:0.00}", MasterData.IonLibraryMolal.Rows.Find(33)["BasePPM as caco3"]);
				}

				if (col != 17)
					UpdateRowTotal(20);

				if (Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["BaseMg/l"]) < 0)
				{
					((DataTable)multipleFeedDataGridView.DataSource).Select("ion = 'Carbonate (CO3)'")[0][col] = "0.00";
					((DataTable)multipleFeedDataGridView.DataSource).Select("ion = 'Carbonate (CO3)'")[0][col + 1] = "0.0000";
					((DataTable)multipleFeedDataGridView.DataSource).Select("ion = 'Carbonate (CO3)'")[0][col + 2] = "0.00";
					error = 3;
				}
				else
				{
					((DataTable)multipleFeedDataGridView.DataSource).Select("ion = 'Carbonate (CO3)'")[0][col] = String.Format("{0:0.00}", MasterData.IonLibraryMolal.Rows.Find(34)["BaseMg/l"]);
					((DataTable)multipleFeedDataGridView.DataSource).Select("ion = 'Carbonate (CO3)'")[0][col + 1] = String.Format("{0:0.0000}", (-1 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["BaseMeq/l"])));
					((DataTable)multipleFeedDataGridView.DataSource).Select("ion = 'Carbonate (CO3)'")[0][col + 2] = String.Format("{0:0.00}", (-1 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["BasePPM as caco3"])));
				}
				

				// A single message covers any of the three negative results.
				if (error == 1 || error == 2 || error == 3)
					MessageBox.Show("Please Change Alkalinity or pH. HCO3, CO3 and CO2 Values are Negetive.", "Winflows");

				if (col != 17)
					UpdateRowTotal(21);

				// For the blend group, each row's total cells are reformatted through case 17 of
				// UpdateRowValues.
				if (col == 17)
				{
					foreach (DataGridViewRow dr in multipleFeedDataGridView.Rows)
						UpdateRowValues(dr.Index, 17);				
				}

				// The sums are rebuilt last so that they include the carbonate rows just written.
				UpdateSum(col);
				guessDensity = sat_lsi;
			}
			catch (ApplicationException error1)
			{
				MessageBox.Show(error1.Message, "Water Analysis");
				throw error1;
			}
			catch (Exception e1)
			{
				MessageBox.Show(e1.Message);
				throw e1;
			}
		}

        /// <summary>
        /// Shared KeyPress filter for the twelve input boxes and the form. It lets through digits,
        /// backspace (8) and the first Globals.DecimalChar, and swallows other keys, so a minus
        /// sign cannot be typed.
        /// </summary>
        private void txtFeed1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsNumber(e.KeyChar) & e.KeyChar != 8 & e.KeyChar != Globals.DecimalChar.ToCharArray()[0])
            {
                e.Handled = true;
            }
            // A second decimal separator is rejected when the box text already contains one.
            if (((TextBox)sender).Text.Contains(Globals.DecimalChar) && e.KeyChar == Globals.DecimalChar.ToCharArray()[0])
            {
                e.Handled = true;
            }
        }

        private void txtFeed2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsNumber(e.KeyChar) & e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Each Enter handler records the value on entry so that the shared Leave handler can tell
        /// whether it changed.
        /// </summary>
        private void txtTemperature1_Enter(object sender, EventArgs e)
        {
            tempOld = Utilities.GetValue(((TextBox)sender).Text);
        }

        private void txtPH1_Enter(object sender, EventArgs e)
        {
            pHOld = Utilities.GetValue(((TextBox)sender).Text);
        }

        private void txtAlkalinity1_Enter(object sender, EventArgs e)
        {
            alkOld = Utilities.GetValue(((TextBox)sender).Text);
        }

        private void txtFeed1_Enter(object sender, EventArgs e)
        {
            feedOld = Utilities.GetValue(((TextBox)sender).Text);
        }

        /// <summary>
        /// Imports one source's analysis from a CSV file into the group chosen by clicking a
        /// profile combo. After two header lines, 21 data lines are read, and the second
        /// comma-separated field of each is used. The group is then converted, blended and summed,
        /// and the carbonate rows of the source and of the blend are recomputed.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            if (!IsSource1 && !IsSource2 && !IsSource3)
            {
                MessageBox.Show("Select Water Source to Import the data","Winflows",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                return;
            }
            OpenFileDialog OpenFileDlg = new OpenFileDialog();
            string fileName = string.Empty;
            OpenFileDlg.InitialDirectory = Application.StartupPath;
            OpenFileDlg.Filter = "CSV File (*.CSV) | *.CSV";
            OpenFileDlg.Multiselect = false;
            if (OpenFileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                
                fileName = OpenFileDlg.FileName;
                StreamReader streamReader = null;
                string line;

                try
                {
                    streamReader = new StreamReader(File.Open(fileName, FileMode.Open));

                    streamReader.ReadLine();
                    streamReader.ReadLine();

                    for (int i = 0; i < 21; i++)
                    {
                        line = streamReader.ReadLine();
                        string[] parts = line.Split(',');

                        if (i < 9)
                        {
                            multipleFeedDataGridView.Rows[i].Cells[MultiFeedCol].Value = Convert.ToDouble(parts[1]);
                        }
                        else if (i > 8 && i < 18)
                        {
                            multipleFeedDataGridView.Rows[i + 1].Cells[MultiFeedCol].Value = Convert.ToDouble(parts[1]);
                        }
                        else if (i == 18)
                        {
                            SetMainData(MultiFeedCol, parts[1].ToString(), 18);
                        }
                        else if (i == 19)
                        {
                            SetMainData(MultiFeedCol, parts[1], 19);
                        }
                        else if (i == 20)
                        {
                            SetMainData(MultiFeedCol, parts[1].ToString(), 20);
                        }
                    }
                    streamReader.Close();

                    // Only the imported group is converted; every row is then blended again, and
                    // the group's sums are rebuilt.
                    foreach (DataGridViewRow dr in multipleFeedDataGridView.Rows)
                        UpdateRowValues(dr.Index, MultiFeedCol);

                    foreach (DataGridViewRow dr in multipleFeedDataGridView.Rows)
                        UpdateRowTotal(dr.Index);

                    UpdateSum(MultiFeedCol);

                    // The totals run before the carbonate pass because CalcMolalForIons reads the
                    // temperature, pH and alkalinity boxes that SetMainData just filled.
                    try
                    {
                        UpdateFeedTempPHandAlkTotal("All");
                        CalcMolalForIons(MultiFeedCol);
                        CalcMolalForIons(17);
                    }
                    catch { }
                }
                catch (ApplicationException ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Water Analysis");
                    if (streamReader != null)
                        streamReader.Close();
                }

                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Water Analysis");
                    if (streamReader != null)
                        streamReader.Close();
                }
            }
        }

        /// <summary>
        /// Routes one imported value to a text box of the source whose group starts at col: idx 18
        /// is alkalinity, 19 temperature and 20 pH. Temperature is converted from the file's value
        /// with ToExtTemp to the display unit, while alkalinity and pH are written as given,
        /// without range checks. A conversion error is shown and swallowed, so the import
        /// continues.
        /// </summary>
        private void SetMainData(int col, string val, int idx)
        {
            try
            {
                if (col == 5)
                {
                    if (idx == 18)
                    {
                        txtAlkalinity1.Text = val;
                    }
                    else if (idx == 19)
                    {
                        txtTemperature1.Text = UnitHelper.ToExtTemp(Convert.ToDouble( val), UnitHelper.TempUnit).ToString();
                    }
                    else if (idx == 20)
                    {
                        txtPH1.Text = val;
                    }
                }
                else if (col == 9)
                {
                    if (idx == 18)
                    {
                        txtAlkalinity2.Text = val;
                    }
                    else if (idx == 19)
                    {
                        txtTemperature2.Text = UnitHelper.ToExtTemp(Convert.ToDouble(val), UnitHelper.TempUnit).ToString();
                    }
                    else if (idx == 20)
                    {
                        txtPH2.Text = val;
                    }
                }
                else if (col == 13)
                {
                    if (idx == 18)
                    {
                        txtAlkalinity3.Text = val;
                    }
                    else if (idx == 19)
                    {
                        txtTemperature3.Text = UnitHelper.ToExtTemp(Convert.ToDouble(val), UnitHelper.TempUnit).ToString();
                    }
                    else if (idx == 20)
                    {
                        txtPH3.Text = val;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Clicking a combo makes its source the Import target, setting the three flags and
        /// MultiFeedCol together; a change of selection alone does not set them.
        /// </summary>
        private void cmbMultiProfile1_Click(object sender, EventArgs e)
        {
            IsSource1 = true;
            IsSource2 = false;
            IsSource3 = false;
            MultiFeedCol = 5;
        }

        private void cmbMultiProfile2_Click(object sender, EventArgs e)
        {
            IsSource1 = false;
            IsSource2 = true;
            IsSource3 = false;
            MultiFeedCol = 9;
        }

        private void cmbMultiProfile3_Click(object sender, EventArgs e)
        {
            IsSource1 = false;
            IsSource2 = false;
            IsSource3 = true;
            MultiFeedCol = 13;
        }
    }    
}
