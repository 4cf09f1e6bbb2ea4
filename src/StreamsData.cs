/*
 * Displays the computed results for each process stream in a fixed-size dialog. On load,
 * FindStream turns the FlowsheetData flags and the WinflowsData locator tables into an ordered
 * list of stream ids, and each id becomes a tree node whose name is the id as text and whose label
 * comes from a name table. Selecting a node parses that id back and fills three read-only grids:
 * ion composition, basic properties, and saturation data, drawing on StreamsHelper, UnitHelper and
 * Utilities. Export writes the selected stream's ion table to CSV and also reads alkalinity,
 * temperature and pH back out of the basic-properties grid by row position, so it relies on a
 * selection having filled that grid first. MixStreams combines every stream in Globals.streams
 * into stream 55 by weighted averaging.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;

using AppUI.Data;
using AppUI.Utility;

namespace AppUI
{
	/// <summary>
	/// Dialog with the stream tree on the left and three grids beside it; the grids hold data only
	/// after a tree node has been selected.
	/// </summary>
	public class StreamsData : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Ion composition grid, bound to a new two-column table each time a stream is selected,
		/// without the Total Cations and Total Anions rows.
		/// </summary>
		private System.Windows.Forms.DataGridView dgrvIon;
		/// <summary>
		/// Holds one root node keyed "0" whose children are keyed by stream id as text; AfterSelect
		/// and Export both rely on Convert.ToInt32 of the node name.
		/// </summary>
		private System.Windows.Forms.TreeView trvStream;
		/// <summary>
		/// Bound to six rows in a fixed order (Flow, Temperature, Pressure, TDS, pH, Alkalinity);
		/// Export reads rows 1, 4 and 5 by index, so reordering rows here changes the CSV.
		/// </summary>
		private System.Windows.Forms.DataGridView dgrvBasic;
		/// <summary>
		/// Labelled "OK" but carries DialogResult.Cancel, so clicking it closes the dialog when it
		/// is shown modally.
		/// </summary>
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Saturation grid; rows whose percentage is above 100 are shown in bold.
		/// </summary>
		private System.Windows.Forms.DataGridView dgrdSaturation;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
        /// <summary>
        /// Wired to btnExport_Click, which writes the selected stream to a CSV file.
        /// </summary>
        private System.Windows.Forms.Button btnExport;
		/// <summary>
		/// Holds Globals.Temperature while the selected stream's own temperature is put in its
		/// place, so the shared value can be restored afterwards.
		/// </summary>
		private float OriginalTemp = 0;

		/// <summary>
		/// Only builds the controls; the stream data arrives later through the Load event and tree
		/// selection.
		/// </summary>
		public StreamsData()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components can be null when the designer created no container-owned components,
			// hence the check.
			if( disposing && components != null)
			{
				components.Dispose();
			}
			// The base call runs whether or not disposing is true, so the form's own handles are
			// released in both paths.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgrvIon = new System.Windows.Forms.DataGridView();
            this.trvStream = new System.Windows.Forms.TreeView();
            this.dgrvBasic = new System.Windows.Forms.DataGridView();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dgrdSaturation = new System.Windows.Forms.DataGridView();
            this.label25 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnExport = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgrvIon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgrvBasic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdSaturation)).BeginInit();
            this.SuspendLayout();
            // 
            // dgrvIon
            // 
            this.dgrvIon.AllowUserToAddRows = false;
            this.dgrvIon.AllowUserToDeleteRows = false;
            this.dgrvIon.AllowUserToResizeColumns = false;
            this.dgrvIon.AllowUserToResizeRows = false;
            this.dgrvIon.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgrvIon.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgrvIon.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrvIon.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgrvIon.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrvIon.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgrvIon.GridColor = System.Drawing.SystemColors.MenuHighlight;
            this.dgrvIon.Location = new System.Drawing.Point(212, 24);
            this.dgrvIon.MultiSelect = false;
            this.dgrvIon.Name = "dgrvIon";
            this.dgrvIon.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrvIon.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgrvIon.RowHeadersVisible = false;
            this.dgrvIon.Size = new System.Drawing.Size(274, 442);
            this.dgrvIon.TabIndex = 2;
            // 
            // trvStream
            // 
            this.trvStream.Dock = System.Windows.Forms.DockStyle.Left;
            this.trvStream.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.trvStream.FullRowSelect = true;
            this.trvStream.HideSelection = false;
            this.trvStream.Location = new System.Drawing.Point(0, 0);
            this.trvStream.Name = "trvStream";
            this.trvStream.ShowRootLines = false;
            this.trvStream.Size = new System.Drawing.Size(203, 513);
            this.trvStream.TabIndex = 9;
            this.trvStream.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvStream_AfterSelect);
            // 
            // dgrvBasic
            // 
            this.dgrvBasic.AllowUserToAddRows = false;
            this.dgrvBasic.AllowUserToDeleteRows = false;
            this.dgrvBasic.AllowUserToResizeColumns = false;
            this.dgrvBasic.AllowUserToResizeRows = false;
            this.dgrvBasic.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgrvBasic.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrvBasic.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgrvBasic.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrvBasic.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgrvBasic.GridColor = System.Drawing.SystemColors.MenuHighlight;
            this.dgrvBasic.Location = new System.Drawing.Point(497, 24);
            this.dgrvBasic.MultiSelect = false;
            this.dgrvBasic.Name = "dgrvBasic";
            this.dgrvBasic.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrvBasic.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgrvBasic.RowHeadersVisible = false;
            this.dgrvBasic.Size = new System.Drawing.Size(249, 142);
            this.dgrvBasic.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.SteelBlue;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.btnCancel.Location = new System.Drawing.Point(611, 481);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(89, 25);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&OK";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // dgrdSaturation
            // 
            this.dgrdSaturation.AllowUserToAddRows = false;
            this.dgrdSaturation.AllowUserToDeleteRows = false;
            this.dgrdSaturation.AllowUserToResizeColumns = false;
            this.dgrdSaturation.AllowUserToResizeRows = false;
            this.dgrdSaturation.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgrdSaturation.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrdSaturation.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgrdSaturation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrdSaturation.DefaultCellStyle = dataGridViewCellStyle8;
            this.dgrdSaturation.GridColor = System.Drawing.SystemColors.MenuHighlight;
            this.dgrdSaturation.Location = new System.Drawing.Point(497, 242);
            this.dgrdSaturation.MultiSelect = false;
            this.dgrdSaturation.Name = "dgrdSaturation";
            this.dgrdSaturation.ReadOnly = true;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrdSaturation.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dgrdSaturation.RowHeadersVisible = false;
            this.dgrdSaturation.Size = new System.Drawing.Size(249, 224);
            this.dgrdSaturation.TabIndex = 10;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label25.Location = new System.Drawing.Point(498, 223);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(108, 16);
            this.label25.TabIndex = 11;
            this.label25.Text = "Saturation Data";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label1.Location = new System.Drawing.Point(498, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(124, 16);
            this.label1.TabIndex = 12;
            this.label1.Text = "Stream Properties";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label2.Location = new System.Drawing.Point(212, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(113, 16);
            this.label2.TabIndex = 13;
            this.label2.Text = "Ion Composition";
            // 
            // btnExport
            // 
            this.btnExport.BackColor = System.Drawing.Color.SteelBlue;
            this.btnExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport.ForeColor = System.Drawing.Color.White;
            this.btnExport.Location = new System.Drawing.Point(215, 478);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(89, 25);
            this.btnExport.TabIndex = 14;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // StreamsData
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(751, 513);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.dgrvIon);
            this.Controls.Add(this.trvStream);
            this.Controls.Add(this.dgrdSaturation);
            this.Controls.Add(this.dgrvBasic);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StreamsData";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "StreamsData";
            this.Load += new System.EventHandler(this.StreamsData_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgrvIon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgrvBasic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdSaturation)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Builds the stream tree from FindStream's result, then selects the first stream so the
		/// grids are already filled when the dialog opens.
		/// </summary>
		private void StreamsData_Load(object sender, System.EventArgs e)
		{
			// This 54-slot array is replaced by the 48-slot array FindStream returns before any
			// element is read.
			int[] nStreams = new int[54];

			try
			{
				Utilities.GetValue( WinflowsData.ROData.Rows.Find(1)["SplitFlow"] );
				Utilities.GetValue( WinflowsData.ROData.Rows.Find(2)["SplitFlow"] );
			}
			catch{}

			// Name table indexed by stream id, 60 entries from id 0 to 59; for example id 38 is
			// "1st Pass Conc. After ERI" and id 55 is "Mixed Product". Empty strings mark ids with
			// no label, and ids 14 to 19 change label with isTwoStage.
			string[] streams = {"Raw Feed", "Feed Bypass", "Net Feed", "Predosed Feed","Stripped Feed", "Treated Feed", 
								   "1st Pass Element Feed", "1st Pass Recycle", "1st Pass Concentrate", "DownStream Perm 1st Pass", "1st Pass Concentrate",
								   "Stripped Interpass", "Interpass EDI", "Dosed InterPass", 
								   FlowsheetData.isTwoStage? "1st Stage Permeate":"2nd Pass Element Feed",
								   FlowsheetData.isTwoStage? "1st Stage Concentrate":"2nd Pass Concentrate",
								   FlowsheetData.isTwoStage? "2nd Stage Element Feed":"", 
								   FlowsheetData.isTwoStage? "Stripped 2nd Stage Feed":"",
								   FlowsheetData.isTwoStage? "Dosed 2nd Stage Feed":"",
								   FlowsheetData.isTwoStage? "2nd Stage Permeate":"",
								   "Downstream Perm 2nd Pass", "2nd Pass Stripped Permeate", "", "2nd Pass Dosed Permeate",
								   "3rd Pass Element Feed", "3rd Pass Concentrate", "", "", "", "", 
								   "Final Downstream Perm", "Stripped Final Perm", "Dosed Final Permeate", "Product", "Concentrate", "", "", "", "1st Pass Conc. After ERI", 
								   "", "", "", "", "", "DeIonised Total Perm",  "", "Upstream Perm 1st Pass", "Upstream Perm 2nd Pass", "", 
								   "Dosed Upstream 1st Pass", "EDI Product 1st Pass", "", "Dosed Upstream 2nd Pass", "EDI Product 2nd Pass", "Recycled Permeate",
								   "Mixed Product", "Mixed Product Dosed 1", "Mixed Product Dosed 2", "Product Dosed 1", "Product Dosed 2"};

            int maxLimit = 0; int i = 0;
            // maxLimit comes back as the highest slot index to scan; slots above it are ignored
            // even if they hold an id.
            nStreams = FindStream(out maxLimit);
			trvStream.Nodes.Add("0","Streams");
			// The loop includes maxLimit. A slot value of 0 means "not present", so slot 0 is
			// handled on its own to keep Raw Feed (id 0) while every other zero slot is skipped.
			for(i=0; i<=maxLimit; i++)
			{
				if(i==0)
					trvStream.Nodes["0"].Nodes.Add(nStreams[i].ToString(), streams[nStreams[i]]);
				else
				{
					// Example: a single-stage flowsheet with no options gives slots 0, 5, 6, 9 and
					// 10 as ids 0, 6, 30, 33 and 34, so the tree shows Raw Feed, 1st Pass Element
					// Feed, Final Downstream Perm, Product and Concentrate.
					if( nStreams[i]>0 )
						trvStream.Nodes["0"].Nodes.Add(nStreams[i].ToString(), streams[nStreams[i]]);
				}				
			}
			// Setting SelectedNode raises AfterSelect, which fills all three grids for the first
			// stream.
			trvStream.SelectedNode = trvStream.Nodes["0"].FirstNode;
			// ExpandAll shows every stream under the single "Streams" root.
			trvStream.ExpandAll();

			// Replaces the designer's single-selection setting so the user can select several ion
			// cells at once.
			dgrvIon.SelectionMode = DataGridViewSelectionMode.CellSelect;
			dgrvIon.MultiSelect = true;
		}

		/// <summary>
		/// Builds stream 55 as a weighted average of all streams listed in Globals.streams and
		/// stores ions, flow, pH, SDI and temperature into WinflowsData.streams[55]. It needs at
		/// least two streams, the same condition under which FindStream lists stream 55.
		/// </summary>
		private void MixStreams()
		{

			if(Globals.streams.Count<2)
				return;


			double[] arrAvg = null;
			float fstream = 0;
			float flow = 0;
			float alk=0, ph=0;
			float denominator=0;
			float specGrav=0;

			float sdi = 0;
			float density;
			float molal;
			double tempAlk;
			// Running weighted sums of the 19 species entries; each stream's species array must
			// hold at least 19 values.
			double[] totalSpecies = new double[19];
			double[] species;
			foreach(object i in Globals.streams)
			{
				fstream = 0;
				flow = 0;
				tempAlk = 0;

				arrAvg = StreamsHelper.GetStreamComposition(Convert.ToInt32(i));
				// The value held in molal is the weight-percent result of WeightPercentSolute, and
				// it feeds the density lookup at the current global temperature.
				molal = (float)Chemistry.WeightPercentSolute( Chemistry.CalculateGramSolutePerKgWater(arrAvg) );
				density =  (float)Chemistry.DensityFromMolal( molal, Globals.Temperature );
				species = StreamsHelper.GetTotalSpecies(arrAvg);

				// Weight of a stream: flow × density × (1 − 0.01 × molal). Example: flow 10,
				// density 1.0 and molal 2 give 10 × 1.0 × 0.98 = 9.8.
				fstream = StreamsHelper.GetStreamFlow(Convert.ToInt32(i)) * density * (1-0.01f*molal);
				specGrav += StreamsHelper.CalculateStreamIS(Convert.ToInt32(i)) * fstream;
				sdi += StreamsHelper.GetStreamSDI(Convert.ToInt32(i)) * fstream;
				// flow is reused here to hold GetStreamAlkalinity's return value, so pH is
				// weighted by both that value and the stream weight. Streams where it is zero add
				// nothing to the pH average.
				flow = (float) (StreamsHelper.GetStreamAlkalinity(Convert.ToInt32(i), out tempAlk));
				ph += StreamsHelper.GetStreampH(Convert.ToInt32(i)) * flow * fstream;
				denominator += flow*fstream;

				// alk accumulates the total weight of all streams and serves as the divisor for
				// the species, SDI and specGrav averages.
				alk += fstream; 

				
				for(int f=0;f<19;f++)
				{
					totalSpecies[f] += species[f] * fstream;
				}
			}

			for(int f=0;f<19;f++)
			{
				// Divides the weighted sums by the total weight. Example: weights 9.8 and 4.9 with
				// values 100 and 40 give (980 + 196) / 14.7 = 80.
				totalSpecies[f] = totalSpecies[f]  / alk;
			}
			// If every stream's alkalinity weight is zero, denominator is 0 and the float division
			// yields NaN or infinity for pH.
			ph = ph/denominator;

			sdi = sdi/alk;
			specGrav = specGrav/alk;
			// The averaged pH becomes a hydrogen-ion activity (pH 7 gives 1e-7), which
			// ChargeBalance takes as input. ChargeBalance also writes the balanced pH back into ph
			// through its out parameter.
			double CO2 = Math.Pow(10,-ph);

			double[] arr = StreamsHelper.ChargeBalance(totalSpecies, CO2, specGrav, out ph);

			int n=0;
			// Copies the first 34 entries of the charge-balanced array into stream 55's ion list,
			// so arr must hold at least 34 values.
			for(n=0; n<34; n++)
			{
				WinflowsData.streams[55].Ions[n] = arr[n];
			}

			// arrAvg still holds the composition of the last stream visited by the loop, so this
			// density and weight percent come from that stream.
			molal = (float)Chemistry.WeightPercentSolute( Chemistry.CalculateGramSolutePerKgWater(arrAvg) );
			density =  (float)Chemistry.DensityFromMolal( molal, Globals.Temperature );
			// Turns total weight back into flow. Example: total weight 14.7 with density 1.0 and
			// molal 2 gives 14.7 / 1.0 / 0.98 = 15.
			WinflowsData.streams[55].Flow = Utilities.GetValue( alk/density/(1-0.01*molal) );
			WinflowsData.streams[55].PH = ph;
			WinflowsData.streams[55].SDI = sdi;
			WinflowsData.streams[55].Temperature = Globals.Temperature;
		}


		/// <summary>
		/// Returns display slots in tree order, where each slot holds a stream id or 0 for
		/// "absent", and sets maxLimit to the last slot Load should scan. The first true flag among
		/// isSingleStage, isTwoPass, isTwoStage and isThreePass/isThreePassInter picks the branch.
		/// Permeate recycle is checked after every branch.
		/// </summary>
		private int[] FindStream(out int maxLimit)
		{
			int[] nStreams = new int[48];

			nStreams[0] = 0;
			// Slots 1 to 4 hold optional pretreatment streams, and the ids follow the name table
			// (3 Predosed, 4 Stripped, 5 Treated). Slot 5 always holds element feed id 6.
			nStreams[1] = (FlowsheetData.isFeedByPass)?1:0;
			nStreams[2] = (FlowsheetData.isFeedPreDose)?3:0;
			nStreams[3] = (FlowsheetData.isFeedStripper)?4:0;
			nStreams[4] = (FlowsheetData.isFeedAfterDose)?5:0;
			nStreams[5] = 6;

			// Stays 5 only when none of the flowsheet branches match, which leaves just raw feed
			// through element feed.
			maxLimit = 5;
			if(FlowsheetData.isSingleStage)
			{
				nStreams[6] = 30;
				nStreams[7] = (FlowsheetData.isProductStripper)?31:0;
				nStreams[8] = 0;
				if( FlowsheetData.isProduct1Dose )
				{
					// DoseLocator column 0 gives the stream where a product dose is applied (row 1
					// for dose 1, row 2 for dose 2). Location 32 shows as the dosed final
					// permeate, id 32.
					if(Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(1)[0] ) == 32)
					{
						nStreams[8] = (FlowsheetData.isProduct1Dose)?32:0;
					}
					maxLimit = 8;
				}

				if( FlowsheetData.isProductDose )
				{
					if(Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(2)[0] ) == 32)
					{
						nStreams[8] = (FlowsheetData.isProductDose)?32:0;
					}
					maxLimit = 8;				
				}

				nStreams[9] = 33;
				nStreams[10] = 34;
				nStreams[11] = 0;

				if(WinflowsData.ROData.Rows.Count>0)
				{
					// A positive SplitFlow in ROData row 1 adds Upstream Perm 1st Pass (46); row 2
					// adds 47 in the multi-pass branches.
					if(Utilities.GetValue(WinflowsData.ROData.Rows.Find(1)["SplitFlow"])>0)
						nStreams[11] = 46;
					
					nStreams[12] = 0;
					// A dose located at 46 shows as Dosed Upstream 1st Pass (49), and one located
					// at 47 shows as 52 in the other branches.
					if( FlowsheetData.isProduct1Dose && Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(1)[0] ) == 46 )
					{
						nStreams[12] = 49;
					}
					if( FlowsheetData.isProductDose && Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(2)[0] ) == 46 )
					{
						nStreams[12] = 49;
					}

					nStreams[13] = 0;
					if( FlowsheetData.isEDI )
					{
						// EDILocator row 0 column 0 picks the EDI product shown: 46 gives 50, 47
						// gives 53, and 32 gives DeIonised Total Perm (44).
						if(Convert.ToInt32( WinflowsData.EDILocator.Rows[0][0] ) == 46)
						{
							nStreams[13] = 50;	
						}
						else if(Convert.ToInt32( WinflowsData.EDILocator.Rows[0][0] ) == 32)
						{
							nStreams[13] = 44;	
						}
					}
				}

				nStreams[14] = 0;	
				// Mixed Product (55) is listed only when more than one stream is in
				// Globals.streams. Doses located at 55 add 56 for dose 1 and 57 for dose 2.
				if( Globals.streams.Count>1 )
				{
					nStreams[14] = 55;

					if( FlowsheetData.isProduct1Dose )
					{
						nStreams[15] = 0;
						if(Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(1)[0] ) == 55)
						{
							nStreams[15] = 56;
						}
						maxLimit = 16;
					}

					if( FlowsheetData.isProductDose )
					{
						nStreams[16] = 0;
						if(Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(2)[0] ) == 55)
						{
							nStreams[16] = 57;
						}
						maxLimit = 17;			
					}
				}

				nStreams[17] = 0;
				if(FlowsheetData.isFeedByPass)
				{
					// With feed bypass and product dose 1, slot 17 is set to 58 whether or not the
					// locator matches 58. Dose 2 adds 59 only when its locator is 58.
					if( FlowsheetData.isProduct1Dose )
					{
						nStreams[17] = 58;

						if(Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(1)[0] ) == 58)
						{
							nStreams[17] = 58;
						}
						maxLimit = 18;
					}

					if( FlowsheetData.isProductDose )
					{
						nStreams[18] = 0;
						if(Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(2)[0] ) == 58)
						{
							nStreams[18] = 59;
						}
						maxLimit = 19;		
					}
				}

				if(FlowsheetData.isERI)
				{
					nStreams[19] = 0;
					nStreams[19] = 38;
				}
				// This overrides every earlier maxLimit in the single-stage branch, so slots 0 to
				// 20 are always scanned here and any unset slots among them stay 0.
				maxLimit = 20;
				
			}
			else	if(FlowsheetData.isTwoPass )
			{
				// Two-pass order: 1st-pass permeate (9) and concentrate (10), interpass treatment,
				// the 2nd pass (14, 15), then final permeate (30) through Concentrate (34).
				nStreams[6] = 9;
				nStreams[7] = 10;
				nStreams[8] = (FlowsheetData.isInterStripper)?11:0;

				if( FlowsheetData.isEDI )
				{
					nStreams[9] = 0;
					if(Convert.ToInt32( WinflowsData.EDILocator.Rows[0][0] ) == 46)
					{
						nStreams[9] = 50;	
					}
					else if(Convert.ToInt32( WinflowsData.EDILocator.Rows[0][0] ) == 47)
					{
						nStreams[9] = 53;	
					}
				}

				nStreams[10] = (FlowsheetData.isInterDose)?13:0;
				nStreams[11] = 14;
				nStreams[12] = 15;
				nStreams[13] = 30;
				nStreams[14] = (FlowsheetData.isProductStripper)?31:0;
				nStreams[15] = 0;
				if( FlowsheetData.isProduct1Dose && Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(1)[0] ) == 32)
				{
					nStreams[15] = 32;
				}
				if( FlowsheetData.isProductDose && Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(2)[0] ) == 32)
				{
					nStreams[15] = 32;
				}
				nStreams[16] = 33;
				nStreams[17] = 34;
				maxLimit = 17;
				nStreams[18] = 0;
				// Each optional id raises maxLimit past its own slot so that Load's inclusive loop
				// reaches it.
				if(WinflowsData.ROData.Rows.Count>0 && Utilities.GetValue(WinflowsData.ROData.Rows.Find(1)["SplitFlow"])>0)
				{
					nStreams[18] = 46;
					maxLimit = 19;
				}

				if(WinflowsData.ROData.Rows.Count>0)
				{
					if(Utilities.GetValue(WinflowsData.ROData.Rows.Find(2)["SplitFlow"])>0)
					{
						nStreams[19] = 47;
						maxLimit = 20;
					}
					nStreams[20] = 0;
					if( FlowsheetData.isProduct1Dose)
					{
						if(Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(1)[0] ) == 47)
						{
							nStreams[20] = 52;
						}
						else if(Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(1)[0] ) == 46)
						{
							nStreams[20] = 49;
						}
						maxLimit = 21;
					}
				
					if( FlowsheetData.isProductDose)
					{
						if(Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(2)[0] ) == 47)
						{
							nStreams[20] = 52;
						}
						else if(Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(2)[0] ) == 46)
						{
							nStreams[20] = 49;
						}
						maxLimit = 21;
					}

					nStreams[21] = 0;
					if( FlowsheetData.isEDI )
					{
						if(Convert.ToInt32( WinflowsData.EDILocator.Rows[0][0] ) == 47)
						{
							nStreams[21] = 53;
						}
						maxLimit = 22;
					}
				}

				nStreams[22] = 0;	
				if( Globals.streams.Count>1 )
				{
					nStreams[22] = 55;
					maxLimit = 23;
					if( FlowsheetData.isProduct1Dose )
					{
						nStreams[23] = 0;
						if(Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(1)[0] ) == 55)
						{
							nStreams[23] = 56;
						}
						maxLimit = 24;
					}

					if( FlowsheetData.isProductDose )
					{
						nStreams[24] = 0;
						if(Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(2)[0] ) == 55)
						{
							nStreams[24] = 57;
						}
						maxLimit = 25;			
					}
				}

				if(FlowsheetData.isERI)
				{
					nStreams[25] = 0;
					nStreams[25] = 38;
					maxLimit = 26;
				}

				if( FlowsheetData.isEDI )
				{
					nStreams[26] = 0;
					if(Convert.ToInt32( WinflowsData.EDILocator.Rows[0][0] ) == 32)
					{
						nStreams[26] = 44;
					}
					maxLimit = 27;					
				}
			}
			else if(FlowsheetData.isTwoStage) 
			{
				// Two-stage order uses the isTwoStage labels for ids 14 to 19, from 1st-stage
				// permeate through 2nd-stage permeate.
				nStreams[6] = 14;
				nStreams[7] = 0;

				if(WinflowsData.ROData.Rows.Count>0 && Utilities.GetValue(WinflowsData.ROData.Rows.Find(1)["SplitFlow"])>0)
					nStreams[7] = 46;
				
				nStreams[8] = 15;
				nStreams[9] = 16;
				nStreams[10] = (FlowsheetData.isInterStripper)?17:0;
				nStreams[11] = (FlowsheetData.isInterDose)?18:0;
				nStreams[12] = 19;
				nStreams[13] = 30;
				nStreams[14] = 0;
				if( FlowsheetData.isProduct1Dose )
				{
					if(Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(1)[0] ) == 32)
					{
						nStreams[14] = 32;
					}
				}
				if( FlowsheetData.isProductDose )
				{
					if(Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(2)[0] ) == 32)
					{
						nStreams[14] = 32;
					}
				}
				nStreams[15] = 33;
				nStreams[16] = 34;
				maxLimit = 17;
				if(WinflowsData.ROData.Rows.Count>0)
				{
					if(Utilities.GetValue(WinflowsData.ROData.Rows.Find(2)["SplitFlow"])>0)
					{
						nStreams[17] = 47;
						// maxLimit 17 already covers slot 17 because Load's loop is inclusive.
						maxLimit = 17;
					}
					nStreams[18] = 0;
					if( FlowsheetData.isProduct1Dose)
					{
						if(Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(1)[0] ) == 47)
						{
							nStreams[18] = 52;
						}
						else if(Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(1)[0] ) == 46)
						{
							nStreams[18] = 49;
						}
						maxLimit = 19;
					}
				
					if( FlowsheetData.isProductDose)
					{
						if(Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(2)[0] ) == 47)
						{
							nStreams[18] = 52;
						}
						else if(Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(2)[0] ) == 46)
						{
							nStreams[18] = 49;
						}
						maxLimit = 19;
					}

					nStreams[19] = 0;
					if( FlowsheetData.isEDI )
					{
						if(Convert.ToInt32( WinflowsData.EDILocator.Rows[0][0] ) == 47)
						{
							nStreams[19] = 53;
						}
						maxLimit = 20;
					}
				}

				nStreams[20] = 0;	
				if( Globals.streams.Count>1 )
				{
					nStreams[20] = 55;
					maxLimit = 21;
					if( FlowsheetData.isProduct1Dose )
					{
						nStreams[21] = 0;
						if(Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(1)[0] ) == 55)
						{
							nStreams[21] = 56;
						}
						maxLimit = 22;
					}

					if( FlowsheetData.isProductDose )
					{
						nStreams[22] = 0;
						if(Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(2)[0] ) == 55)
						{
							nStreams[22] = 57;
						}
						maxLimit = 23;			
					}
				}

				if(FlowsheetData.isERI)
				{
					nStreams[23] = 0;
					nStreams[23] = 38;
					maxLimit = 24;
				}
			}
			else if(FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
			{
				// Three-pass slot 7 is set only when SplitFlow is positive; otherwise it keeps the
				// array's initial 0.
				nStreams[6] = 9;

				if(WinflowsData.ROData.Rows.Count>0 && Utilities.GetValue(WinflowsData.ROData.Rows.Find(1)["SplitFlow"])>0)
					nStreams[7] = 46;
				
				nStreams[8] = 8;
				nStreams[9] = FlowsheetData.isInterStripper?11:0;

				nStreams[10] = 0;
				if( FlowsheetData.isEDI )
				{
					if(Convert.ToInt32( WinflowsData.EDILocator.Rows[0][0] ) == 47)
					{
						nStreams[10] = 53;
					}
					else if(Convert.ToInt32( WinflowsData.EDILocator.Rows[0][0] ) == 46)
					{
						nStreams[10] = 50;
					}
				}

				nStreams[11] = (FlowsheetData.isInterDose)?13:0;
				nStreams[12] = 14;
				// Ids 20 to 25 are the 2nd-pass downstream permeate and the 3rd pass, placed
				// between interpass dosing and final permeate.
				nStreams[13] = 20;
				nStreams[14] = (FlowsheetData.isPreProductStripper)?21:0;
				nStreams[15] = 0;
				nStreams[16] = (FlowsheetData.isPreProductDose)?23:0;
				nStreams[17] = 24;
				nStreams[18] = 25;
				nStreams[19] = 30;
				nStreams[20] = (FlowsheetData.isProductStripper)?31:0;
				nStreams[21] = 0;
				if( FlowsheetData.isProduct1Dose && Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(1)[0] ) == 32)
				{
					nStreams[21] = 32;
				}
				if( FlowsheetData.isProductDose && Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(2)[0] ) == 32)
				{
					nStreams[21] = 32;
				}
				nStreams[22] = 33;
				nStreams[23] = 34;
				maxLimit = 24;
				if(WinflowsData.ROData.Rows.Count>0)
				{
					if(Utilities.GetValue(WinflowsData.ROData.Rows.Find(2)["SplitFlow"])>0)
					{
						nStreams[24] = 47;
						maxLimit = 25;
					}
					nStreams[25] = 0;
					if( FlowsheetData.isProduct1Dose)
					{
						if(Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(1)[0] ) == 47)
						{
							nStreams[25] = 52;
						}
						else if(Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(1)[0] ) == 46)
						{
							nStreams[25] = 49;
						}
						maxLimit = 26;
					}
				
					if( FlowsheetData.isProductDose)
					{
						if(Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(2)[0] ) == 47)
						{
							nStreams[25] = 52;
						}
						else if(Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(2)[0] ) == 46)
						{
							nStreams[25] = 49;
						}
						maxLimit = 26;
					}

					nStreams[26] = 0;
					if( FlowsheetData.isEDI )
					{
						if(Convert.ToInt32( WinflowsData.EDILocator.Rows[0][0] ) == 32)
						{
							nStreams[26] = 44;
						}
						// maxLimit jumps to 29 with EDI, so slots 27 and 28 are scanned and
						// skipped if they are 0.
						maxLimit = 29;
					}
				}

				nStreams[27] = 0;	
				if( Globals.streams.Count>1 )
				{
					nStreams[27] = 55;
					maxLimit = 29;
					if( FlowsheetData.isProduct1Dose )
					{
						nStreams[28] = 0;
						if(Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(1)[0] ) == 55)
						{
							nStreams[28] = 56;
						}
						maxLimit = 29;
					}

					if( FlowsheetData.isProductDose )
					{
						nStreams[29] = 0;
						if(Convert.ToInt32( WinflowsData.DoseLocator.Rows.Find(2)[0] ) == 55)
						{
							nStreams[29] = 57;
						}
						maxLimit = 30;			
					}
				}

				if(FlowsheetData.isERI)
				{
					nStreams[30] = 0;
					nStreams[30] = 38;
					maxLimit = 31;
				}
			}

			// Recycled Permeate (54) always goes in slot 31 and sets maxLimit to 32, replacing any
			// smaller or larger limit from the branch above.
			if(FlowsheetData.isPermeateRecycle)
			{
				nStreams[31] = 54;
				maxLimit = 32;
			}

			
			return nStreams;
		}

		/// <summary>
		/// Fills the three grids for the selected node. The root node's key "0" also parses to 0,
		/// so selecting "Streams" shows Raw Feed data.
		/// </summary>
		private void trvStream_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			DataTable compositionTable = new DataTable();
			DataTable dtBasic = new DataTable();

			int stream = Convert.ToInt32(e.Node.Name);

			// The composition is computed at the stream's own temperature by swapping it into
			// Globals.Temperature and then restoring it, so other code keeps seeing the original
			// value.
			OriginalTemp = Globals.Temperature;
			Globals.Temperature = StreamsHelper.GetStreamTemperature(stream);
			Globals.IsSolutionDensityCalculated = true;
            compositionTable = StreamsHelper.GetStreamCompositionForOutput(Convert.ToInt32(e.Node.Name));
			Globals.Temperature = OriginalTemp;

			// When the composition table is empty, none of the grids change and they keep the
			// previous stream's data.
			if(compositionTable.Rows.Count>0) /* Fill the ION Table for grid */
			{
				DataColumn dtc1 = new DataColumn("Ions");
				DataColumn dtc2 = new DataColumn("mg/l");
				dtBasic.Columns.Add(dtc1);
				dtBasic.Columns.Add(dtc2);
				
				foreach(DataRow dr in compositionTable.Rows)
				{
					DataRow drBasic;
					drBasic = dtBasic.NewRow();
					drBasic[0] = dr["Ion"].ToString();
					// Column 2 is read by position; empty cells show as "0.00" and others are
					// rounded to two decimals.
					drBasic[1] = (dr[2].ToString()=="")? "0.00" : Utilities.GetValue( dr[2] ).ToString("0.00");
					if(drBasic[0].ToString()!="Total Cations" && drBasic[0].ToString()!="Total Anions")
							dtBasic.Rows.Add(drBasic);
				}
				dgrvIon.DataSource = dtBasic;
				// Columns exist only after DataSource is set, because the grid generates them on
				// binding, so all styling has to come after binding.
				dgrvIon.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None; 
				dgrvIon.Columns[0].Width = 160;
				dgrvIon.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill; 
				dgrvIon.ColumnHeadersDefaultCellStyle.Font = new Font(dgrvIon.ColumnHeadersDefaultCellStyle.Font, FontStyle.Bold);
				dgrvIon.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				dgrvIon.Columns[0].DefaultCellStyle.BackColor = Color.AliceBlue ;
				dgrvIon.Columns[0].DefaultCellStyle.WrapMode = DataGridViewTriState.False;
				dgrvIon.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dgrvIon.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
				dgrvIon.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

				/* Assign Stream Basic data... Flow, PH, Alkalinity */
				dtBasic = new DataTable();
				DataColumn dc1 = new DataColumn("Parameter");
				DataColumn dc2 = new DataColumn("Value");
				
				dtBasic.Columns.Add(dc1);
				dtBasic.Columns.Add(dc2);

				float flow = 0;
				flow = WinflowsData.streams[Convert.ToInt32(e.Node.Name)].Flow;
				// NaN values are shown as 0. The flow variable is reused for each of the following
				// numeric properties.
				if(Single.IsNaN(flow))
					flow = 0;

				dtBasic.Rows.Clear();
				DataRow dr1 = dtBasic.NewRow();
				dr1[0] = "Flow, " + UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
				// Values are stored in internal units and converted to the user's chosen flow,
				// temperature or pressure unit before display.
				dr1[1] = UnitHelper.ToExtFlow(flow, UnitHelper.FlowUnit).ToString("0.00");
				dtBasic.Rows.Add(dr1);

				DataRow dr2 = dtBasic.NewRow();
				flow = WinflowsData.streams[Convert.ToInt32(e.Node.Name)].Temperature;
				if(Single.IsNaN(flow))
					flow = 0;
				dr2[0] = "Temperature, " + UnitHelper.GetUnitName(1, UnitHelper.TempUnit);
				dr2[1] = UnitHelper.ToExtTemp(flow, UnitHelper.TempUnit ).ToString("0.00");
				dtBasic.Rows.Add(dr2);

				DataRow dr3 = dtBasic.NewRow();
				flow = WinflowsData.streams[Convert.ToInt32(e.Node.Name)].Pressure;
				if(Single.IsNaN(flow))
					flow = 0;
				dr3[0] = "Pressure, " + UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
				dr3[1] = UnitHelper.ToExtPres(flow, UnitHelper.PresUnit).ToString("0.00");
				dtBasic.Rows.Add(dr3);

				DataRow drtds = dtBasic.NewRow();
				drtds[0] = "TDS, mg/l";
				flow = StreamsHelper.GetStreamTDS(Convert.ToInt32(e.Node.Name));
				if(Single.IsNaN(flow))
					flow = 0;
				drtds[1] = flow.ToString("0.00");
				dtBasic.Rows.Add(drtds);


				DataRow dr4 = dtBasic.NewRow();
				flow = WinflowsData.streams[Convert.ToInt32(e.Node.Name)].PH;
				if(Single.IsNaN(flow))
					flow = 0;
				dr4[0] = "pH";
				dr4[1] = flow.ToString("0.00");
				dtBasic.Rows.Add(dr4);

				DataRow dr5 = dtBasic.NewRow();
				dr5[0] = "Alkalinity, ppm CaCO3";
				flow = (float) StreamsHelper.GetStreamAlkalinity(Convert.ToInt32(e.Node.Name));
				if(Single.IsNaN(flow))
					flow = 0;
				dr5[1] = flow.ToString("0.00");
				dtBasic.Rows.Add(dr5);

				// Row indices here are 0 Flow, 1 Temperature, 2 Pressure, 3 TDS, 4 pH, 5
				// Alkalinity; btnExport_Click depends on that order.
				dgrvBasic.DataSource = dtBasic;
				dgrvBasic.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None; 
				dgrvBasic.Columns[0].Width = 140;
				dgrvBasic.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill; 
				dgrvBasic.ColumnHeadersDefaultCellStyle.Font = new Font(dgrvBasic.ColumnHeadersDefaultCellStyle.Font, FontStyle.Bold);
				dgrvBasic.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				dgrvBasic.Columns[0].DefaultCellStyle.BackColor = Color.AliceBlue ;
				dgrvBasic.Columns[0].DefaultCellStyle.WrapMode = DataGridViewTriState.False;
				dgrvBasic.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dgrvBasic.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
				dgrvBasic.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

				/* Now assign Stream saturation data */
				dtBasic = new DataTable();
				dc1 = new DataColumn("Parameter");
				dc2 = new DataColumn("Value");
				
				dtBasic.Columns.Add(dc1);
				dtBasic.Columns.Add(dc2);

				ArrayList al = new ArrayList();
				// Saturation list by index: 0 BaSO4, 1 CaF2, 2 SiO2, 3 SrSO4, 4 CaSO4, 6
				// Langelier, 7 Stiff-Davis, 8 Struvite, 10 osmotic pressure, 11 conductivity. The
				// display order differs from the index order, and indices 5 and 9 are not shown.
				al = StreamsHelper.CalculateStreamSaturation(Convert.ToInt32(e.Node.Name));
				DataRow dr6 = dtBasic.NewRow();
				dr6[0] = "BaSO4 Saturation";
				// The "0%" format multiplies by 100, so 1.25 shows as "125%".
				dr6[1] = Utilities.GetValue( al[0] ).ToString("0%");
				dtBasic.Rows.Add(dr6);

				DataRow dr7 = dtBasic.NewRow();
				dr7[0] = "CaF2 Saturation";
				dr7[1] = Utilities.GetValue( al[1] ).ToString("0%");
				dtBasic.Rows.Add(dr7);

				DataRow dr8 = dtBasic.NewRow();
				dr8[0] = "CaSO4 Saturation";
				dr8[1] = Utilities.GetValue( al[4] ).ToString("0%");
				dtBasic.Rows.Add(dr8);

				DataRow dr9 = dtBasic.NewRow();
				dr9[0] = "SiO2 Saturation";
				dr9[1] = Utilities.GetValue( al[2] ).ToString("0%");
				dtBasic.Rows.Add(dr9);

				DataRow dr10 = dtBasic.NewRow();
				dr10[0] = "SrSO4 Saturation";
				dr10[1] = Utilities.GetValue( al[3] ).ToString("0%");
				dtBasic.Rows.Add(dr10);

				DataRow dr16 = dtBasic.NewRow();
				dr16[0] = "Struvite Saturation";
				dr16[1] = Utilities.GetValue( al[8] ).ToString("0%");
				dtBasic.Rows.Add(dr16);

				DataRow dr11 = dtBasic.NewRow();
				dr11[0] = "Langelier Index";
				dr11[1] = Utilities.GetValue( al[6] ).ToString("0.00");
				dtBasic.Rows.Add(dr11);

				DataRow dr12 = dtBasic.NewRow();
				dr12[0] = "Stiff-Davis Index";
				dr12[1] = Utilities.GetValue( al[7] ).ToString("0.00");
				dtBasic.Rows.Add(dr12);

				DataRow dr13 = dtBasic.NewRow();
				dr13[0] = "Osmotic Pressure, " + UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
				dr13[1] = Utilities.GetValue( al[10] ).ToString("0.00");
				dtBasic.Rows.Add(dr13);

				DataRow dr14 = dtBasic.NewRow();
				dr14[0] = "Conductivity at 25C, µS/cm ";
				// Conductivity below 10 keeps one decimal (4.37 becomes "4.4"); larger values are
				// rounded to whole numbers (123.6 becomes "124").
				if( Utilities.GetValue( al[11] ) < 10 )
					dr14[1] = Utilities.GetValue( al[11] ).ToString("0.0");
				else
					dr14[1] = Utilities.GetValue( al[11] ).ToString("0");
				dtBasic.Rows.Add(dr14);

				dgrdSaturation.DataSource = dtBasic;
				dgrdSaturation.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None; 
				dgrdSaturation.Columns[0].Width = 160;
				dgrdSaturation.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill; 
				dgrdSaturation.ColumnHeadersDefaultCellStyle.Font = new Font(dgrdSaturation.ColumnHeadersDefaultCellStyle.Font, FontStyle.Bold);
				dgrdSaturation.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				dgrdSaturation.Columns[0].DefaultCellStyle.BackColor = Color.AliceBlue ;
				dgrdSaturation.Columns[0].DefaultCellStyle.WrapMode = DataGridViewTriState.False;
				dgrdSaturation.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dgrdSaturation.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
				dgrdSaturation.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

				foreach (DataGridViewRow row in dgrdSaturation.Rows)
				{
					// Only the percentage rows are checked. The cell holds a string, so "{0:N}"
					// leaves it unchanged: "125%" becomes 125 after the % is removed and is
					// bolded, while exactly 100% is not.
					if(row.Cells[1].Value.ToString().Contains("%"))
					{
						string dataval = string.Format("{0:N}", row.Cells[1].Value);
						dataval = dataval.Replace("%", string.Empty);
						if( Utilities.GetValue(dataval) > 100)
						    row.DefaultCellStyle.Font = new Font(dgrdSaturation.DefaultCellStyle.Font, FontStyle.Bold);
					}
				}
			}
		}

		/// <summary>
		/// Writes the selected stream's ion table plus alkalinity, temperature and pH to a CSV file
		/// chosen by the user; nothing happens when no node is selected.
		/// </summary>
		private void btnExport_Click(object sender, System.EventArgs e)
		{
			if(trvStream.SelectedNode==null)
				return;

			System.Windows.Forms.SaveFileDialog fileName = new System.Windows.Forms.SaveFileDialog();
			fileName.InitialDirectory = Application.StartupPath;
			fileName.DefaultExt.Equals(".CSV");
			fileName.Filter = "Comma Seperated Values (CSV)| *.csv";

			if(fileName.ShowDialog() == DialogResult.OK)
			{
				StreamWriter sw = null;
				try
				{
					// File.Create overwrites any existing file with the chosen name.
					sw = new StreamWriter(System.IO.File.Create(fileName.FileName));
					string temp="";

					sw.WriteLine("Water Composition of " + trvStream.SelectedNode.Text);
					temp = "Ion,Mg/l,Meq/l,PPM as CaCO3,Molal";
					sw.WriteLine(temp);
					DataTable dtIon = new DataTable();
					dtIon = StreamsHelper.GetStreamCompositionForOutput(Convert.ToInt32(trvStream.SelectedNode.Name));
					if(dtIon.Rows.Count>0) /* Fill the ION Table for grid */
					{
						foreach(DataRow dr in dtIon.Rows)
						{
							// Only ions with IonID below 20 are written, and IonID 10 is left out.
							// Molal uses scientific notation, so 0.000123 is written as
							// "1.23e-04".
							if(Convert.ToInt32(dr["IonID"])!=10 && Convert.ToInt32(dr["IonID"])<20)
								sw.WriteLine(dr["Ion"].ToString() + "," + ( string.Format("{0:0.00}", dr["mg/l"]) ) + "," + ( string.Format("{0:0.0000}", dr["meq/l"]) ) + "," + string.Format("{0:0.00}", dr["ppm as CaCO3"]) + "," + string.Format("{0:0.00e+00}", dr["molal"]));
						}
						// These cells already hold formatted strings, so the format specifier
						// leaves them as they appear in the grid.
						sw.WriteLine("Alkalinity," + string.Format("{0:0.00}", dgrvBasic.Rows[5].Cells[1].Value) );
						// The displayed temperature is converted back from the user's unit with
						// ToIntTemp before it is written.
						sw.WriteLine("Temperature (" + UnitHelper.GetUnitName(1, 2) + ")," + UnitHelper.ToIntTemp(Utilities.GetValue(dgrvBasic.Rows[1].Cells[1].Value), UnitHelper.TempUnit).ToString("0.00") );
						sw.WriteLine("pH," + string.Format("{0:0.00}", dgrvBasic.Rows[4].Cells[1].Value) );
					}
					sw.Close();
				}
				catch(ApplicationException ee)
				{
					MessageBox.Show(ee.Message, "Stream Data");
				}
				catch(Exception ee)
				{
					// Any exception raised while writing is reported in a message box titled
					// "Stream Data" instead of escaping the click handler.
					MessageBox.Show(ee.Message, "Stream Data");
				}
			}
		}


	}
}
