/*
 * Builds a cost dialog with four sections: membrane elements and housings, chemical dosing, pumps
 * and strippers. CapEx_Load fills each section from the saved CapexOthers table or, if that table
 * is empty, from flowsheet flags and process data, using SaveDataTemp entries as defaults. The
 * user edits costs, lifetimes, product flow and annual operating time, and grid and text-box
 * handlers filter keys and check ranges. Calculate first writes every input back through SaveData,
 * then requires positive flow and operating time and runs the four Calculate methods. It then sums
 * their grid cells and text boxes into total equipment cost and total cost per m3.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using AppUI.Utility;
using AppUI.Data;

namespace AppUI
{
	/// <summary>
	/// Summary description for CapEx.
	/// </summary>
	public class CapEx : System.Windows.Forms.Form
	{
		/// <summary>
		/// Designer container. InitializeComponent never assigns it, so it stays null and the null
		/// check in Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Has twelve columns: 0 hidden element id, 1 name, 2 element count, 3 housing count, 4 to
		/// 7 editable element cost, housing cost, element life and housing life, 8 and 9 totals, 10
		/// and 11 cost per m3. All code reads and writes cells by these indexes.
		/// </summary>
		private System.Windows.Forms.DataGridView dgrdMembrane;
		/// <summary>
		/// Has five columns: 0 hidden id, 1 name, 2 mass flow in kg/h, 3 editable cost per kg, 4
		/// cost per m3 product.
		/// </summary>
		private System.Windows.Forms.DataGridView dgrdChemical;
		private System.Windows.Forms.TextBox txtTotalChemm3;
		/// <summary>
		/// Holds the product flow. It is a divisor in the membrane, dosing and stripper per-m3
		/// formulas.
		/// </summary>
		private System.Windows.Forms.TextBox txtFlow;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TextBox txtMembTotalm3;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Has five columns: 0 hidden pump number, 1 name, 2 energy consumption, 3 editable power
		/// cost, 4 cost per m3 product.
		/// </summary>
		private System.Windows.Forms.DataGridView dgrdPump;
		private System.Windows.Forms.GroupBox grpStripper;
		private System.Windows.Forms.TextBox txtCostPM3;
		private System.Windows.Forms.TextBox txtTotalCost;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtStripCost;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// Read-only stripper count, set by GetStripperData or restored from CapexOthers. A nonzero
		/// count enables the stripper cost and life boxes.
		/// </summary>
		private System.Windows.Forms.TextBox txtStripCount;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtTotalPumpm3;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TextBox txtTotCostPM3;
		private System.Windows.Forms.TextBox txtTotEquipCost;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		/// <summary>
		/// Annual operating time in days, a divisor in the per-m3 membrane and stripper costs.
		/// </summary>
		private System.Windows.Forms.TextBox txtAnnualOT;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtStripperLife;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.DataGridViewTextBoxColumn colChemID;
		private System.Windows.Forms.DataGridViewTextBoxColumn colName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colMassFlow;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
		private System.Windows.Forms.DataGridViewTextBoxColumn colElementID;
		private System.Windows.Forms.DataGridViewTextBoxColumn colElementName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colElementCount;
		private System.Windows.Forms.DataGridViewTextBoxColumn colHousingCount;
		private System.Windows.Forms.DataGridViewTextBoxColumn colCost;
		private System.Windows.Forms.DataGridViewTextBoxColumn colHousingCost;
		private System.Windows.Forms.DataGridViewTextBoxColumn colMembLife;
		private System.Windows.Forms.DataGridViewTextBoxColumn colHousingLife;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTotalElementCost;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTotalHousingCost;
		private System.Windows.Forms.DataGridViewTextBoxColumn colMembCostM3;
		private System.Windows.Forms.DataGridViewTextBoxColumn colHouseCostM3;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPumpID;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
		private System.Windows.Forms.Button btnCancel;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The order in each Columns.AddRange call sets the cell indexes that every handler and
		/// Calculate method uses, so reordering columns here breaks those reads. Flow, operating
		/// time, stripper cost and stripper life all share txtAnnualOT_KeyPress as their key
		/// filter.
		/// </summary>
		private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtTotCostPM3 = new System.Windows.Forms.TextBox();
            this.txtTotEquipCost = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.grpStripper = new System.Windows.Forms.GroupBox();
            this.txtCostPM3 = new System.Windows.Forms.TextBox();
            this.txtStripperLife = new System.Windows.Forms.TextBox();
            this.txtTotalCost = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtStripCost = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtStripCount = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.txtMembTotalm3 = new System.Windows.Forms.TextBox();
            this.txtTotalPumpm3 = new System.Windows.Forms.TextBox();
            this.txtTotalChemm3 = new System.Windows.Forms.TextBox();
            this.txtAnnualOT = new System.Windows.Forms.TextBox();
            this.txtFlow = new System.Windows.Forms.TextBox();
            this.dgrdPump = new System.Windows.Forms.DataGridView();
            this.colPumpID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgrdChemical = new System.Windows.Forms.DataGridView();
            this.colChemID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMassFlow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgrdMembrane = new System.Windows.Forms.DataGridView();
            this.colElementID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colElementName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colElementCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHousingCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHousingCost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMembLife = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHousingLife = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotalElementCost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotalHousingCost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMembCostM3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHouseCostM3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label9 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.grpStripper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdPump)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdChemical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdMembrane)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.SteelBlue;
            this.button2.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.button2.Location = new System.Drawing.Point(803, 612);
            this.button2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(108, 28);
            this.button2.TabIndex = 3;
            this.button2.Text = "Calculate";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.grpStripper);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.txtMembTotalm3);
            this.groupBox1.Controls.Add(this.txtTotalPumpm3);
            this.groupBox1.Controls.Add(this.txtTotalChemm3);
            this.groupBox1.Controls.Add(this.txtAnnualOT);
            this.groupBox1.Controls.Add(this.txtFlow);
            this.groupBox1.Controls.Add(this.dgrdPump);
            this.groupBox1.Controls.Add(this.dgrdChemical);
            this.groupBox1.Controls.Add(this.dgrdMembrane);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(915, 645);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "CapEx";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtTotCostPM3);
            this.groupBox3.Controls.Add(this.txtTotEquipCost);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(506, 464);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(403, 143);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Result";
            // 
            // txtTotCostPM3
            // 
            this.txtTotCostPM3.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotCostPM3.Location = new System.Drawing.Point(297, 74);
            this.txtTotCostPM3.Name = "txtTotCostPM3";
            this.txtTotCostPM3.ReadOnly = true;
            this.txtTotCostPM3.Size = new System.Drawing.Size(100, 24);
            this.txtTotCostPM3.TabIndex = 1;
            this.txtTotCostPM3.Text = "0.00";
            this.txtTotCostPM3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotEquipCost
            // 
            this.txtTotEquipCost.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotEquipCost.Location = new System.Drawing.Point(297, 48);
            this.txtTotEquipCost.Name = "txtTotEquipCost";
            this.txtTotEquipCost.ReadOnly = true;
            this.txtTotEquipCost.Size = new System.Drawing.Size(100, 24);
            this.txtTotEquipCost.TabIndex = 1;
            this.txtTotEquipCost.Text = "0.00";
            this.txtTotEquipCost.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(54, 79);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(159, 16);
            this.label13.TabIndex = 0;
            this.label13.Text = "Total Operating Cost/m3 ($)";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(54, 53);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(144, 16);
            this.label14.TabIndex = 0;
            this.label14.Text = "Total Equipment Cost ($)";
            // 
            // grpStripper
            // 
            this.grpStripper.Controls.Add(this.txtCostPM3);
            this.grpStripper.Controls.Add(this.txtStripperLife);
            this.grpStripper.Controls.Add(this.txtTotalCost);
            this.grpStripper.Controls.Add(this.label8);
            this.grpStripper.Controls.Add(this.label11);
            this.grpStripper.Controls.Add(this.txtStripCost);
            this.grpStripper.Controls.Add(this.label6);
            this.grpStripper.Controls.Add(this.txtStripCount);
            this.grpStripper.Controls.Add(this.label5);
            this.grpStripper.Controls.Add(this.label17);
            this.grpStripper.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.grpStripper.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpStripper.Location = new System.Drawing.Point(6, 463);
            this.grpStripper.Name = "grpStripper";
            this.grpStripper.Size = new System.Drawing.Size(403, 150);
            this.grpStripper.TabIndex = 4;
            this.grpStripper.TabStop = false;
            this.grpStripper.Text = "Stripper";
            // 
            // txtCostPM3
            // 
            this.txtCostPM3.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCostPM3.Location = new System.Drawing.Point(297, 122);
            this.txtCostPM3.Name = "txtCostPM3";
            this.txtCostPM3.ReadOnly = true;
            this.txtCostPM3.Size = new System.Drawing.Size(100, 24);
            this.txtCostPM3.TabIndex = 1;
            this.txtCostPM3.Text = "0.00";
            this.txtCostPM3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtStripperLife
            // 
            this.txtStripperLife.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStripperLife.Location = new System.Drawing.Point(297, 96);
            this.txtStripperLife.Name = "txtStripperLife";
            this.txtStripperLife.Size = new System.Drawing.Size(100, 24);
            this.txtStripperLife.TabIndex = 1;
            this.txtStripperLife.Text = "1";
            this.txtStripperLife.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtStripperLife.Leave += new System.EventHandler(this.txtStripperLife_Leave);
            this.txtStripperLife.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAnnualOT_KeyPress);
            // 
            // txtTotalCost
            // 
            this.txtTotalCost.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalCost.Location = new System.Drawing.Point(297, 70);
            this.txtTotalCost.Name = "txtTotalCost";
            this.txtTotalCost.ReadOnly = true;
            this.txtTotalCost.Size = new System.Drawing.Size(100, 24);
            this.txtTotalCost.TabIndex = 1;
            this.txtTotalCost.Text = "0.00";
            this.txtTotalCost.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(55, 128);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(168, 16);
            this.label8.TabIndex = 0;
            this.label8.Text = "Total Cost per m3 Product ($)";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(55, 102);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(115, 16);
            this.label11.TabIndex = 0;
            this.label11.Text = "Stripper Life (years)";
            // 
            // txtStripCost
            // 
            this.txtStripCost.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStripCost.Location = new System.Drawing.Point(297, 44);
            this.txtStripCost.Name = "txtStripCost";
            this.txtStripCost.Size = new System.Drawing.Size(100, 24);
            this.txtStripCost.TabIndex = 1;
            this.txtStripCost.Text = "0.00";
            this.txtStripCost.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtStripCost.TextChanged += new System.EventHandler(this.txtStripCost_TextChanged);
            this.txtStripCost.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAnnualOT_KeyPress);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(55, 75);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(81, 16);
            this.label6.TabIndex = 0;
            this.label6.Text = "Total Cost ($)";
            // 
            // txtStripCount
            // 
            this.txtStripCount.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStripCount.Location = new System.Drawing.Point(297, 18);
            this.txtStripCount.Name = "txtStripCount";
            this.txtStripCount.ReadOnly = true;
            this.txtStripCount.Size = new System.Drawing.Size(100, 24);
            this.txtStripCount.TabIndex = 1;
            this.txtStripCount.Text = "0";
            this.txtStripCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtStripCount.Leave += new System.EventHandler(this.txtStripCount_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(55, 49);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(119, 16);
            this.label5.TabIndex = 0;
            this.label5.Text = "Cost Per Stripper ($)";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(55, 23);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(167, 16);
            this.label17.TabIndex = 0;
            this.label17.Text = "Number of Strippers selected";
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.SteelBlue;
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.button1.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.button1.Location = new System.Drawing.Point(379, 614);
            this.button1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(162, 28);
            this.button1.TabIndex = 3;
            this.button1.Text = "Abort Calculation";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button2_Click);
            // 
            // txtMembTotalm3
            // 
            this.txtMembTotalm3.Location = new System.Drawing.Point(803, 197);
            this.txtMembTotalm3.Name = "txtMembTotalm3";
            this.txtMembTotalm3.ReadOnly = true;
            this.txtMembTotalm3.Size = new System.Drawing.Size(100, 24);
            this.txtMembTotalm3.TabIndex = 2;
            this.txtMembTotalm3.Text = "0.00";
            this.txtMembTotalm3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalPumpm3
            // 
            this.txtTotalPumpm3.Location = new System.Drawing.Point(803, 435);
            this.txtTotalPumpm3.Name = "txtTotalPumpm3";
            this.txtTotalPumpm3.ReadOnly = true;
            this.txtTotalPumpm3.Size = new System.Drawing.Size(100, 24);
            this.txtTotalPumpm3.TabIndex = 2;
            this.txtTotalPumpm3.Text = "0.00";
            this.txtTotalPumpm3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalChemm3
            // 
            this.txtTotalChemm3.Location = new System.Drawing.Point(303, 435);
            this.txtTotalChemm3.Name = "txtTotalChemm3";
            this.txtTotalChemm3.ReadOnly = true;
            this.txtTotalChemm3.Size = new System.Drawing.Size(100, 24);
            this.txtTotalChemm3.TabIndex = 2;
            this.txtTotalChemm3.Text = "0.00";
            this.txtTotalChemm3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtAnnualOT
            // 
            this.txtAnnualOT.Location = new System.Drawing.Point(216, 225);
            this.txtAnnualOT.Name = "txtAnnualOT";
            this.txtAnnualOT.Size = new System.Drawing.Size(108, 24);
            this.txtAnnualOT.TabIndex = 2;
            this.txtAnnualOT.Text = "0.00";
            this.txtAnnualOT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAnnualOT.Leave += new System.EventHandler(this.txtAnnualOT_Leave);
            this.txtAnnualOT.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAnnualOT_KeyPress);
            // 
            // txtFlow
            // 
            this.txtFlow.AcceptsReturn = true;
            this.txtFlow.Location = new System.Drawing.Point(216, 197);
            this.txtFlow.Name = "txtFlow";
            this.txtFlow.Size = new System.Drawing.Size(108, 24);
            this.txtFlow.TabIndex = 2;
            this.txtFlow.Text = "0.00";
            this.txtFlow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFlow.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAnnualOT_KeyPress);
            // 
            // dgrdPump
            // 
            this.dgrdPump.AllowUserToAddRows = false;
            this.dgrdPump.AllowUserToDeleteRows = false;
            this.dgrdPump.AllowUserToResizeColumns = false;
            this.dgrdPump.AllowUserToResizeRows = false;
            this.dgrdPump.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.dgrdPump.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrdPump.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgrdPump.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrdPump.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPumpID,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewTextBoxColumn11,
            this.dataGridViewTextBoxColumn12});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.Format = "0.00";
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgrdPump.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgrdPump.Location = new System.Drawing.Point(504, 277);
            this.dgrdPump.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgrdPump.Name = "dgrdPump";
            this.dgrdPump.RowHeadersVisible = false;
            dataGridViewCellStyle3.Format = "0.00";
            this.dgrdPump.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgrdPump.RowTemplate.Height = 18;
            this.dgrdPump.Size = new System.Drawing.Size(405, 152);
            this.dgrdPump.TabIndex = 1;
            this.dgrdPump.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgrdPump_CellValidating);
            this.dgrdPump.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgrdPump_CellEndEdit);
            // 
            // colPumpID
            // 
            this.colPumpID.HeaderText = "PumpID";
            this.colPumpID.Name = "colPumpID";
            this.colPumpID.ReadOnly = true;
            this.colPumpID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPumpID.Visible = false;
            // 
            // dataGridViewTextBoxColumn9
            // 
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.LightSteelBlue;
            this.dataGridViewTextBoxColumn9.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn9.HeaderText = "Name";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn10
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle5.Format = "0.00";
            this.dataGridViewTextBoxColumn10.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewTextBoxColumn10.HeaderText = "Energy Consumption (kwh/m3)";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "0.00";
            this.dataGridViewTextBoxColumn11.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewTextBoxColumn11.HeaderText = "Cost of Power ($/kwh)";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn12
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle7.Format = "0.00";
            this.dataGridViewTextBoxColumn12.DefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewTextBoxColumn12.HeaderText = "Cost/m3 product ($)";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            this.dataGridViewTextBoxColumn12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgrdChemical
            // 
            this.dgrdChemical.AllowUserToAddRows = false;
            this.dgrdChemical.AllowUserToDeleteRows = false;
            this.dgrdChemical.AllowUserToResizeColumns = false;
            this.dgrdChemical.AllowUserToResizeRows = false;
            this.dgrdChemical.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.dgrdChemical.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrdChemical.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgrdChemical.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrdChemical.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colChemID,
            this.colName,
            this.colMassFlow,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn7});
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.Format = "0.00";
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgrdChemical.DefaultCellStyle = dataGridViewCellStyle9;
            this.dgrdChemical.Location = new System.Drawing.Point(6, 277);
            this.dgrdChemical.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgrdChemical.Name = "dgrdChemical";
            this.dgrdChemical.RowHeadersVisible = false;
            dataGridViewCellStyle10.Format = "0.00";
            this.dgrdChemical.RowsDefaultCellStyle = dataGridViewCellStyle10;
            this.dgrdChemical.RowTemplate.Height = 18;
            this.dgrdChemical.Size = new System.Drawing.Size(405, 152);
            this.dgrdChemical.TabIndex = 1;
            this.dgrdChemical.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgrdChemical_CellValidating);
            this.dgrdChemical.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgrdChemical_CellEndEdit);
            // 
            // colChemID
            // 
            this.colChemID.HeaderText = "ElementID";
            this.colChemID.Name = "colChemID";
            this.colChemID.ReadOnly = true;
            this.colChemID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colChemID.Visible = false;
            // 
            // colName
            // 
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.LightSteelBlue;
            this.colName.DefaultCellStyle = dataGridViewCellStyle11;
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colMassFlow
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle12.Format = "0.00";
            this.colMassFlow.DefaultCellStyle = dataGridViewCellStyle12;
            this.colMassFlow.HeaderText = "Mass Flow Rate (kg/h)";
            this.colMassFlow.Name = "colMassFlow";
            this.colMassFlow.ReadOnly = true;
            this.colMassFlow.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Format = "0.00";
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle13;
            this.dataGridViewTextBoxColumn4.HeaderText = "Cost/kg ($)";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn7
            // 
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.LightSteelBlue;
            this.dataGridViewTextBoxColumn7.DefaultCellStyle = dataGridViewCellStyle14;
            this.dataGridViewTextBoxColumn7.HeaderText = "Cost/m3 product ($)";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgrdMembrane
            // 
            this.dgrdMembrane.AllowUserToAddRows = false;
            this.dgrdMembrane.AllowUserToDeleteRows = false;
            this.dgrdMembrane.AllowUserToResizeColumns = false;
            this.dgrdMembrane.AllowUserToResizeRows = false;
            this.dgrdMembrane.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.dgrdMembrane.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrdMembrane.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle15;
            this.dgrdMembrane.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrdMembrane.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colElementID,
            this.colElementName,
            this.colElementCount,
            this.colHousingCount,
            this.colCost,
            this.colHousingCost,
            this.colMembLife,
            this.colHousingLife,
            this.colTotalElementCost,
            this.colTotalHousingCost,
            this.colMembCostM3,
            this.colHouseCostM3});
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle16.Format = "0.00";
            dataGridViewCellStyle16.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgrdMembrane.DefaultCellStyle = dataGridViewCellStyle16;
            this.dgrdMembrane.Location = new System.Drawing.Point(6, 38);
            this.dgrdMembrane.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgrdMembrane.Name = "dgrdMembrane";
            this.dgrdMembrane.RowHeadersVisible = false;
            dataGridViewCellStyle17.Format = "0.00";
            this.dgrdMembrane.RowsDefaultCellStyle = dataGridViewCellStyle17;
            this.dgrdMembrane.RowTemplate.Height = 18;
            this.dgrdMembrane.Size = new System.Drawing.Size(905, 155);
            this.dgrdMembrane.TabIndex = 1;
            this.dgrdMembrane.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgrdMembrane_DataError);
            this.dgrdMembrane.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgrdMembrane_CellValidating);
            this.dgrdMembrane.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgrdMembrane_CellEndEdit);
            // 
            // colElementID
            // 
            this.colElementID.HeaderText = "ElementID";
            this.colElementID.Name = "colElementID";
            this.colElementID.ReadOnly = true;
            this.colElementID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colElementID.Visible = false;
            // 
            // colElementName
            // 
            dataGridViewCellStyle18.BackColor = System.Drawing.Color.LightSteelBlue;
            this.colElementName.DefaultCellStyle = dataGridViewCellStyle18;
            this.colElementName.HeaderText = "Name";
            this.colElementName.Name = "colElementName";
            this.colElementName.ReadOnly = true;
            this.colElementName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colElementCount
            // 
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle19.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle19.Format = "0";
            this.colElementCount.DefaultCellStyle = dataGridViewCellStyle19;
            this.colElementCount.HeaderText = "Element Count";
            this.colElementCount.Name = "colElementCount";
            this.colElementCount.ReadOnly = true;
            this.colElementCount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colElementCount.Width = 80;
            // 
            // colHousingCount
            // 
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle20.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle20.Format = "0";
            this.colHousingCount.DefaultCellStyle = dataGridViewCellStyle20;
            this.colHousingCount.HeaderText = "No. of Housing";
            this.colHousingCount.Name = "colHousingCount";
            this.colHousingCount.ReadOnly = true;
            this.colHousingCount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colHousingCount.Width = 80;
            // 
            // colCost
            // 
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle21.Format = "0.00";
            this.colCost.DefaultCellStyle = dataGridViewCellStyle21;
            this.colCost.HeaderText = "Element Cost ($)";
            this.colCost.Name = "colCost";
            this.colCost.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCost.Width = 80;
            // 
            // colHousingCost
            // 
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle22.Format = "0.00";
            this.colHousingCost.DefaultCellStyle = dataGridViewCellStyle22;
            this.colHousingCost.HeaderText = "Housing Cost ($)";
            this.colHousingCost.Name = "colHousingCost";
            this.colHousingCost.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colHousingCost.Width = 80;
            // 
            // colMembLife
            // 
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle23.Format = "0.00";
            this.colMembLife.DefaultCellStyle = dataGridViewCellStyle23;
            this.colMembLife.HeaderText = "Element Lifetime (years)";
            this.colMembLife.Name = "colMembLife";
            this.colMembLife.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colMembLife.Width = 80;
            // 
            // colHousingLife
            // 
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle24.Format = "0.00";
            this.colHousingLife.DefaultCellStyle = dataGridViewCellStyle24;
            this.colHousingLife.HeaderText = "Housing Lifetime (years)";
            this.colHousingLife.Name = "colHousingLife";
            this.colHousingLife.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colHousingLife.Width = 80;
            // 
            // colTotalElementCost
            // 
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle25.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle25.Format = "0.00";
            this.colTotalElementCost.DefaultCellStyle = dataGridViewCellStyle25;
            this.colTotalElementCost.HeaderText = "Total Element Cost ($)";
            this.colTotalElementCost.Name = "colTotalElementCost";
            this.colTotalElementCost.ReadOnly = true;
            this.colTotalElementCost.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTotalElementCost.Width = 80;
            // 
            // colTotalHousingCost
            // 
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle26.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle26.Format = "0.00";
            this.colTotalHousingCost.DefaultCellStyle = dataGridViewCellStyle26;
            this.colTotalHousingCost.HeaderText = "Total Housing Cost ($)";
            this.colTotalHousingCost.Name = "colTotalHousingCost";
            this.colTotalHousingCost.ReadOnly = true;
            this.colTotalHousingCost.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTotalHousingCost.Width = 80;
            // 
            // colMembCostM3
            // 
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle27.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle27.Format = "0.00";
            this.colMembCostM3.DefaultCellStyle = dataGridViewCellStyle27;
            this.colMembCostM3.HeaderText = "Element Cost/m3 ($)";
            this.colMembCostM3.Name = "colMembCostM3";
            this.colMembCostM3.ReadOnly = true;
            this.colMembCostM3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colMembCostM3.Width = 80;
            // 
            // colHouseCostM3
            // 
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle28.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle28.Format = "0.00";
            this.colHouseCostM3.DefaultCellStyle = dataGridViewCellStyle28;
            this.colHouseCostM3.HeaderText = "Housing Cost / m3 ($)";
            this.colHouseCostM3.Name = "colHouseCostM3";
            this.colHouseCostM3.ReadOnly = true;
            this.colHouseCostM3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colHouseCostM3.Width = 80;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(645, 438);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(160, 16);
            this.label9.TabIndex = 0;
            this.label9.Text = "Total Pump Cost/m3 ($)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(504, 200);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(286, 16);
            this.label4.TabIndex = 0;
            this.label4.Text = "Total Element and Housing Cost per m3 ($)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(113, 438);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(184, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "Total Chemical Cost/m3 ($)";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(3, 228);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(200, 16);
            this.label10.TabIndex = 0;
            this.label10.Text = "Annual Operating Time (days)";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(6, 259);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(118, 16);
            this.label12.TabIndex = 0;
            this.label12.Text = "Chemical Dosing";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 200);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Product Flow (m3/h)";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(503, 261);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(38, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Pump";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(6, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(145, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "Elements && Housings";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.label32);
            this.groupBox2.Controls.Add(this.label35);
            this.groupBox2.Controls.Add(this.label39);
            this.groupBox2.Location = new System.Drawing.Point(560, 245);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Size = new System.Drawing.Size(223, 342);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "OpEx";
            this.groupBox2.Visible = false;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.Location = new System.Drawing.Point(7, 290);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(146, 13);
            this.label32.TabIndex = 4;
            this.label32.Text = "Stripper Ooperating Cost";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label35.Location = new System.Drawing.Point(7, 158);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(126, 13);
            this.label35.TabIndex = 15;
            this.label35.Text = "Pump Operating Cost";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label39.Location = new System.Drawing.Point(7, 25);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(134, 13);
            this.label39.TabIndex = 11;
            this.label39.Text = "Chemical Consumption";
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.SteelBlue;
            this.btnCancel.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnCancel.Location = new System.Drawing.Point(689, 612);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(108, 28);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CapEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(915, 645);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CapEx";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CapEx/OpEx";
            this.Load += new System.EventHandler(this.CapEx_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form_Paint);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.grpStripper.ResumeLayout(false);
            this.grpStripper.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdPump)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdChemical)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdMembrane)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		public CapEx()
		{
			InitializeComponent();
		}

		private void Form_Paint(object sender, System.Windows.Forms.PaintEventArgs e) 
		{
			// Paints a vertical gradient from AliceBlue to LightSteelBlue over the whole form on
			// every Paint event.
			System.Drawing.Drawing2D.LinearGradientBrush gBrush = new
				System.Drawing.Drawing2D.LinearGradientBrush(new
				Rectangle(0,0,this.Width,this.Height), System.Drawing.Color.AliceBlue,
				System.Drawing.Color.LightSteelBlue, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
			e.Graphics.FillRectangle(gBrush, 0,0,this.Width,this.Height);
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
            // Saving runs before the input check, so the entered values are stored in the data
            // tables even when the calculation is refused.
            SaveData();

            // Flow and operating time divide the per-m3 results. Stopping on zero or negative
            // input leaves every result box unchanged.
            if (Utilities.GetValue(this.txtFlow.Text) <= 0 
                || Utilities.GetValue(this.txtAnnualOT.Text) <= 0)
            {
                MessageBox.Show("Product Flow or Annual Operating Time not specified.");
                return;
            }

            // Each Calculate method writes the grid cells or text boxes that the totals below read
            // back, so all four must finish before the sums.
            this.CalculateMembrane();
            this.CalculateDosing();
            this.CalculatePump();
            this.CalculateStripper();

            double totalCost = 0;
            // Equipment cost adds total element cost (cell 8) and total housing cost (cell 9) of
            // every membrane row, then the stripper total. Example: 10 elements at 500 plus 2
            // housings at 1000 gives 7000, and 2 strippers at 3000 add 6000, so the result is
            // 13000.00.
            foreach (DataGridViewRow row in this.dgrdMembrane.Rows)
            {
                totalCost += Utilities.GetValue(row.Cells[8].Value)
                    + Utilities.GetValue(row.Cells[9].Value);
            }
            totalCost += Utilities.GetValue(this.txtTotalCost.Text);

            this.txtTotEquipCost.Text = totalCost.ToString("0.00");

            // Adds the four per-m3 subtotals read back from their text boxes, each already rounded
            // to two decimals. Example: 0.02 + 0.72 + 0.17 + 0.01 gives 0.92.
            this.txtTotCostPM3.Text = string.Format("{0:0.00}",
                Utilities.GetValue(this.txtMembTotalm3.Text)
                + Utilities.GetValue(this.txtTotalChemm3.Text)
                + Utilities.GetValue(this.txtTotalPumpm3.Text)
                + Utilities.GetValue(this.txtCostPM3.Text));
        }

		private void CapEx_Load(object sender, System.EventArgs e)
		{
			this.FormatGrid();
			// Resets every text box to the formatted ZeroValue before any saved or derived value
			// is applied.
			this.txtAnnualOT.Text = this.txtCostPM3.Text = this.txtFlow.Text = 
                this.txtMembTotalm3.Text = this.txtStripCost.Text = this.txtStripCount.Text = 
				this.txtStripperLife.Text = this.txtTotalChemm3.Text = this.txtTotalCost.Text = 
				this.txtTotalPumpm3.Text = this.txtTotCostPM3.Text = this.txtTotEquipCost.Text = 
                Globals.ZeroValue.ToString("0.00");

			// The default product flow is stream 33's flow after UnitHelper.ToExtFlow. A saved
			// Flow row in CapexOthers replaces it further down.
			this.txtFlow.Text = UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow(33), 
                14).ToString( "0.00");

            SaveDataTemp.GetCapexData();

            SaveDataTemp.StripCost = this.txtStripCost.Text;
            SaveDataTemp.StripperLife = this.txtStripperLife.Text;

			// An empty saved string keeps the value already in the box.
			if(SaveDataTemp.AnualOpertingTime!= string.Empty)
			{
				this.txtAnnualOT.Text = SaveDataTemp.AnualOpertingTime;
			}

			if(SaveDataTemp.StripCost != string.Empty )
			{
				this.txtStripCost.Text = SaveDataTemp.StripCost;
			}

			if(SaveDataTemp.StripperLife != string.Empty)
			{
				this.txtStripperLife.Text = SaveDataTemp.StripperLife;
			}

			// The membrane grid is always rebuilt from element data and SaveDataTemp, whether or
			// not CapexOthers holds saved rows.
			this.GetROMembraneData();

			DataRow[] drCapexOthers;

			// A non-empty CapexOthers comes from an earlier SaveData. Chemical, pump, stripper,
			// operating-time and flow inputs are restored from it in id order instead of being
			// derived again.
			if (WinflowsData.CapexOthers.Rows.Count > 0)
			{
				// SaveData stores a chemical row's cell 3 as Cost, cell 2 as Misc and cell 1 as
				// Name, and this loop maps them back. Cell 0 is not restored for chemicals.
				drCapexOthers = WinflowsData.CapexOthers.Select("item = 'Chem'", "id");
				foreach(DataRow dr in drCapexOthers)
				{
					this.dgrdChemical.Rows.Add(1);
					this.dgrdChemical.Rows[(this.dgrdChemical.Rows.Count - 1)].Cells[1].Value = dr["Name"];
					this.dgrdChemical.Rows[(this.dgrdChemical.Rows.Count - 1)].Cells[2].Value = dr["Misc"];
					this.dgrdChemical.Rows[(this.dgrdChemical.Rows.Count - 1)].Cells[3].Value = dr["Cost"];
				}

				drCapexOthers = WinflowsData.CapexOthers.Select("item = 'Pump'", "id");
				foreach(DataRow dr in drCapexOthers)
				{
					this.dgrdPump.Rows.Add(1);
					this.dgrdPump.Rows[(this.dgrdPump.Rows.Count - 1)].Cells[0].Value = dr["itemid"];
					this.dgrdPump.Rows[(this.dgrdPump.Rows.Count - 1)].Cells[1].Value = dr["Name"];
					this.dgrdPump.Rows[(this.dgrdPump.Rows.Count - 1)].Cells[2].Value = dr["Misc"];
					this.dgrdPump.Rows[(this.dgrdPump.Rows.Count - 1)].Cells[3].Value = dr["Cost"];
				}

				// SaveData writes the stripper count as Misc and the life as EquipmentCost. If
				// several stripper rows match, the last one sets the boxes.
				drCapexOthers = WinflowsData.CapexOthers.Select("item = 'Stripper'", "id");
				foreach(DataRow dr in drCapexOthers)
				{
					this.txtStripCount.Text = string.Format("{0:0.00}",dr["Misc"]);
					this.txtStripCost.Text = string.Format("{0:0.00}",dr["Cost"]);
					this.txtStripperLife.Text = string.Format("{0:0.00}",dr["EquipmentCost"]);
				}

				// Only the first matching row is used for operating time and flow.
				drCapexOthers = WinflowsData.CapexOthers.Select("item = 'AOT'", "id");
				if (drCapexOthers.Length > 0)
					this.txtAnnualOT.Text = string.Format("{0:0.00}",drCapexOthers[0]["Cost"]);

				drCapexOthers = WinflowsData.CapexOthers.Select("item = 'Flow'", "id");
				if (drCapexOthers.Length > 0)
					this.txtFlow.Text = string.Format("{0:0.00}",drCapexOthers[0]["Cost"]);
			}
			else
			{
				// With nothing saved, the chemical, pump and stripper inputs are derived from the
				// flowsheet flags and process data.
				this.GetChemicalData();
				this.GetPumpData();
				this.GetStripperData();
			}

			// The stripper cost and life inputs are enabled only while the count is nonzero. This
			// applies to both the restored and the derived path.
			if (Utilities.GetValue(this.txtStripCount.Text) == 0)
			{
				this.txtStripCost.Enabled = false;
				this.txtStripperLife.Enabled = false;
			}
			else
			{
                this.txtStripCost.Enabled = true;
                this.txtStripperLife.Enabled = true;
			}
		}

		/// <summary>
		/// Sets the value type to float from column 4 of the membrane grid and from column 2 of the
		/// chemical and pump grids. Edits to these cells are then converted to float, and a failed
		/// conversion raises DataError.
		/// </summary>
		private void FormatGrid()
		{
            foreach (DataGridViewColumn column in this.dgrdMembrane.Columns)
			{
				if (column.Index > 3)
					column.ValueType = typeof( float );
			}

            foreach (DataGridViewColumn column in this.dgrdChemical.Columns)
			{
				if (column.Index > 1)
					column.ValueType = typeof( float );
			}

            foreach (DataGridViewColumn column in this.dgrdPump.Columns)
			{
				if (column.Index > 1)
					column.ValueType = typeof( float );
			}
		}

		private double Validate(string strValue)
		{
			double dblValue;
			if (strValue == "" || strValue == null)
				dblValue = Globals.ZeroValue;
			else
				dblValue = Convert.ToDouble(strValue);
			return dblValue;
		}

		/// <summary>
		/// Groups the element rows of the active passes by element id, summing vessels and elements
		/// per id. It then fills one membrane grid row per id, plus one cartridge-filter row when
		/// the flowsheet has one.
		/// </summary>
		private void GetROMembraneData()
		{
			// The three arrays are parallel and indexed by the order in which each distinct
			// element id is found. A tenth distinct id would run past the arrays and throw.
			int[] iVesselCount = new int[10];
			int[] iElementCount = new int[10];			
			int[] iElementID = new int[10];			
			int iRowIndex = 0;
			int iElemID =0;
			int iIndex=0;
			string strPass = String.Empty;
			
			// The pass filter grows with the flowsheet type. Example: a two-pass flowsheet gives
			// "pass = 1 or pass = 2", and a three-pass one adds "or pass = 3".
			strPass = "pass = 1";
			
			if(FlowsheetData.isTwoPass || FlowsheetData.isTwoStage
				|| FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
			{
				strPass += " or pass = 2";
			}

			if(FlowsheetData.isThreePassInter || FlowsheetData.isThreePass)
			{
				strPass += " or pass = 3";
			}

			// Sorting by elementid puts rows with the same id next to each other and lets FindRows
			// look them up by that id.
			DataView dv = WinflowsData.WinflowsDataBase.DefaultViewManager.CreateDataView(WinflowsData.ROElementData);
			dv.RowFilter = strPass;
			dv.Sort = "elementid";
			
			for (int iRow = 0; iRow< dv.Count; iRow++)
			{
				iElemID = Convert.ToInt32(dv[iRow]["ElementID"]);
				// Rows whose element id is zero are not counted.
				if (iElemID != 0)
				{
					// iRowIndex holds the last id aggregated. Because the view is sorted, each id
					// is summed once, over all its rows across passes. Example: two rows for one
					// id with 4 vessels of 6 elements and 2 vessels of 6 give 6 vessels and 36
					// elements.
					if (iElemID != iRowIndex)
					{
						DataRowView[] drvResult = dv.FindRows(iElemID);
						foreach( DataRowView drv in drvResult)
						{							
							iVesselCount[iIndex]  += Convert.ToInt32(drv["vessel"]);
							iElementCount[iIndex] += (Convert.ToInt32(drv["vessel"]) * Convert.ToInt32(drv["element"]));	
							iElementID[iIndex] = Convert.ToInt32(drv["elementid"]);
						}
						iIndex++;
						iRowIndex = iElemID;
					}
				}
			}

			this.dgrdMembrane.Rows.Clear();

            this.dgrdMembrane.AllowUserToAddRows = false;
			for(int i=0; i<(iElementID.Length-1);i++)
			{
				if (iElementID[i] != 0)
				{
                    this.dgrdMembrane.Rows.Add(1);
					// Array slots fill from index 0 with no gaps, so slot i always becomes grid
					// row i.
					this.dgrdMembrane.Rows[i].Cells[0].Value = iElementID[i];
					this.dgrdMembrane.Rows[i].Cells[1].Value = DataHelper.GetElementData
                        (iElementID[i], "strModel").ToString().Trim();
					this.dgrdMembrane.Rows[i].Cells[2].Value = iElementCount[i];
					this.dgrdMembrane.Rows[i].Cells[3].Value = iVesselCount[i];
					// Costs and lifetimes start at ZeroValue and are replaced by any SaveDataTemp
					// entry with the same element id. If ids repeat, the last match wins.
					this.dgrdMembrane.Rows[i].Cells[4].Value = Globals.ZeroValue.ToString("0.00");
					this.dgrdMembrane.Rows[i].Cells[5].Value = Globals.ZeroValue.ToString("0.00");
					this.dgrdMembrane.Rows[i].Cells[6].Value = Globals.ZeroValue.ToString("0.00");
					this.dgrdMembrane.Rows[i].Cells[7].Value = Globals.ZeroValue.ToString("0.00");

					for(int j=0; j<(SaveDataTemp.ElementID.Length-1);j++)
					{
						if (SaveDataTemp.ElementID[j] == iElementID[i])
						{
							this.dgrdMembrane.Rows[i].Cells[4].Value = this.Validate(SaveDataTemp.ElementCost[j]);
							this.dgrdMembrane.Rows[i].Cells[5].Value = this.Validate(SaveDataTemp.HousingCost[j]);
							this.dgrdMembrane.Rows[i].Cells[6].Value = this.Validate(SaveDataTemp.ElementLifeTime[j]);
							this.dgrdMembrane.Rows[i].Cells[7].Value = this.Validate(SaveDataTemp.HousingLifeTime[j]);
						}
					}
				}
			}

			// For a cartridge filter, the CF text must contain a space and the phrase " Filter
			// Cartridges at ". The count is the text before the first space, and the name runs
			// from that space to the phrase. Example: "12 XYZ Filter Cartridges at ..." gives
			// count "12", Substring(2, 6 - 2) = " XYZ", and the trimmed name "XYZ".
			if (FlowsheetData.isCF)
			{
				if (WinflowsData.CF.Rows.Count > 0)
				{
					string customText = Convert.ToString(WinflowsData.CF.Rows[0][1]);
					if (customText.Trim().Length > 0)
					{
						string strCount = customText.Substring(0, customText.IndexOf(" "));
						string strName = customText.Substring(customText.IndexOf(" "), customText.IndexOf(" Filter Cartridges at ") - strCount.Length);  

						this.dgrdMembrane.Rows.Add(1);
						// Id 900 marks the filter row. CalculateMembrane gives this row no housing
						// cost per m3, and saved data is matched to it by the same id.
						this.dgrdMembrane.Rows[(this.dgrdMembrane.Rows.Count - 1)].Cells[0].Value = "900";
						this.dgrdMembrane.Rows[(this.dgrdMembrane.Rows.Count - 1)].Cells[1].Value = strName.Trim();
						this.dgrdMembrane.Rows[(this.dgrdMembrane.Rows.Count - 1)].Cells[2].Value = strCount.Trim();
						this.dgrdMembrane.Rows[(this.dgrdMembrane.Rows.Count - 1)].Cells[3].Value = 0;
						this.dgrdMembrane.Rows[(this.dgrdMembrane.Rows.Count - 1)].Cells[4].Value = Globals.ZeroValue.ToString("0.00");
						this.dgrdMembrane.Rows[(this.dgrdMembrane.Rows.Count - 1)].Cells[5].Value = Globals.ZeroValue.ToString("0.00");
						this.dgrdMembrane.Rows[(this.dgrdMembrane.Rows.Count - 1)].Cells[6].Value = Globals.ZeroValue.ToString("0.00");
						this.dgrdMembrane.Rows[(this.dgrdMembrane.Rows.Count - 1)].Cells[7].Value = Globals.ZeroValue.ToString("0.00");

						for(int j=0; j<(SaveDataTemp.ElementID.Length-1);j++)
						{
							if (SaveDataTemp.ElementID[j] == 900)
							{
                                // Only this row restores the housing count from SaveDataTemp,
                                // because it is the one row where the user can edit that count.
                                this.dgrdMembrane.Rows[(this.dgrdMembrane.Rows.Count - 1)].Cells[3].Value = SaveDataTemp.HousingCount[j];
								this.dgrdMembrane.Rows[(this.dgrdMembrane.Rows.Count - 1)].Cells[4].Value = this.Validate(SaveDataTemp.ElementCost[j]);
								this.dgrdMembrane.Rows[(this.dgrdMembrane.Rows.Count - 1)].Cells[5].Value = this.Validate(SaveDataTemp.HousingCost[j]);
								this.dgrdMembrane.Rows[(this.dgrdMembrane.Rows.Count - 1)].Cells[6].Value = this.Validate(SaveDataTemp.ElementLifeTime[j]);
								this.dgrdMembrane.Rows[(this.dgrdMembrane.Rows.Count - 1)].Cells[7].Value = this.Validate(SaveDataTemp.HousingLifeTime[j]);
							}
						}

						// Makes the housing count cell editable for this row alone, overriding the
						// column's ReadOnly setting, and whitens it to show that.
						this.dgrdMembrane.Rows[(this.dgrdMembrane.Rows.Count - 1)].Cells[3].ReadOnly = false;
						this.dgrdMembrane.Rows[(this.dgrdMembrane.Rows.Count - 1)].Cells[3].Style.BackColor = Color.White;
					}
				}
			}
		}

		/// <summary>
		/// Builds an OR filter of dosing types from the flowsheet flags. Example: pre-feed and
		/// product dosing give "type = 1 or type = 5 ". It then adds a grid row for each matching
		/// dose with a nonzero chemical id.
		/// </summary>
		private void GetChemicalData()
		{
			string strFilter = string.Empty;

			if (FlowsheetData.isFeedPreDose == true)
			{
				strFilter = "type = 1 " ;
			}
			if (FlowsheetData.isFeedAfterDose == true)
			{
				strFilter += strFilter.Length > 0 ? "or type = 2 " : "type = 2 " ;
			}
			if (FlowsheetData.isTwoStage == true || FlowsheetData.isTwoPass 
				|| FlowsheetData.isThreePass == true || FlowsheetData.isThreePassInter == true)
			{			
				strFilter += strFilter.Length > 0 ? "or type = 3 " : "type = 3 " ;
			}
			if (FlowsheetData.isThreePassInter == true 
				|| FlowsheetData.isThreePass == true)
			{
				strFilter += strFilter.Length > 0 ? "or type = 4 " : "type = 4 " ;
			}
			if (FlowsheetData.isProductDose == true)
			{
				strFilter += strFilter.Length > 0 ? "or type = 5 " : "type = 5 " ;
			}
			if (FlowsheetData.isProduct1Dose == true)
			{
				strFilter +=strFilter.Length > 0 ? "or type = 6 " : "type = 6 " ;
			}

			// The filter and sort are set on the table's shared DefaultView, so they remain on
			// that view after this method returns.
			DataView dv = WinflowsData.Dosing.DefaultView;
			dv.RowFilter = strFilter;
			dv.Sort = "type";
			
			this.dgrdChemical.Rows.Clear();

			for (int iRow=0; iRow<=(dv.Count - 1); iRow++)
			{
				if (Convert.ToInt32(dv[iRow]["chemicalid"]) != 0)
				{
					this.dgrdChemical.Rows.Add(1);
					this.dgrdChemical.Rows[(this.dgrdChemical.Rows.Count - 1)].Cells[1].Value 
						= MasterData.Chemicals.Rows.Find(dv[iRow]["chemicalid"])["chemicalname"];
					// Multiplies flowratekgps by 3600 to fill the kg/h column. Example: 0.001
					// becomes 3.6.
					this.dgrdChemical.Rows[(this.dgrdChemical.Rows.Count - 1)].Cells[2].Value 
						= ( Utilities.GetValue(dv[iRow]["flowratekgps"]) * 3600d);
					// Chemical_Cost is indexed by the view row, not the grid row, so a skipped
					// zero-id dose still uses up its slot.
					this.dgrdChemical.Rows[(this.dgrdChemical.Rows.Count - 1)].Cells[3].Value 
						= Validate(SaveDataTemp.Chemical_Cost[iRow]);
				}
			}

			// Adds the antiscalant entries with BrinePPM divided by 24 as the mass flow. No cost
			// is filled in for these rows.
			if (FlowsheetData.isArgoAnalyzer == true)
			{
				DataRow oRow = WinflowsData.Argo.Rows.Find(1);
				if (oRow != null)
				{
					this.dgrdChemical.Rows.Add(1);
					this.dgrdChemical.Rows[(this.dgrdChemical.Rows.Count - 1)].Cells[1].Value = oRow["AScalantName"];
					this.dgrdChemical.Rows[(this.dgrdChemical.Rows.Count - 1)].Cells[2].Value = ( Utilities.GetValue(oRow["BrinePPM"]) / 24);
				}
			}

			if (FlowsheetData.isArgoConc == true)
			{
				DataRow oRow = WinflowsData.Argo.Rows.Find(2);
				if (oRow != null)
				{
					this.dgrdChemical.Rows.Add(1);
					this.dgrdChemical.Rows[(this.dgrdChemical.Rows.Count - 1)].Cells[1].Value = oRow["AScalantName"];
					this.dgrdChemical.Rows[(this.dgrdChemical.Rows.Count - 1)].Cells[2].Value = ( Utilities.GetValue(oRow["BrinePPM"]) / 24);
				}
			}
		}

		/// <summary>
		/// Maps the dosing type numbers used in GetChemicalData's filter to labels. Type 3 becomes
		/// InterStage or InterPass depending on isTwoStage, and any other number returns an empty
		/// string.
		/// </summary>
		private string GetChemicalType(int id)
		{
			string strType = string.Empty;

			switch(id)
			{
				case 1:
					strType = "PreFeed";
					break;
				case 2:
					strType = "AfterFeed";
					break;
				case 3:
					strType = FlowsheetData.isTwoStage == true ? "InterStage" : "InterPass";
					break;
				case 4:
					strType = "PreProduct";
					break;
				case 5:
					strType = "Product";
					break;
				case 6:
					strType = "Product1";
					break;
			}

			return strType;
		}

		/// <summary>
		/// Counts strippers from the flowsheet flags, shows the count, and enables the cost and
		/// life inputs only when the count is above zero.
		/// </summary>
		private void GetStripperData()
		{
			int stripper = 0;

			if (FlowsheetData.isFeedStripper == true) stripper++;
			
			if (FlowsheetData.isInterStripper == true) stripper++;

			if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
			{
				if (FlowsheetData.isInterStripper == true) stripper++;
			}

			if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
			{
				if (FlowsheetData.isPreProductStripper == true) stripper++;
			}

			if (FlowsheetData.isProductStripper == true) stripper++;

			this.txtStripCount.Text = stripper.ToString();

			if (stripper> 0)
			{
				this.txtStripCost.Enabled = true;
				this.txtStripperLife.Enabled = true;
			}
			else
			{
                this.txtStripCost.Enabled = false;
                this.txtStripperLife.Enabled = false;
			}
		}

		/// <summary>
		/// There is always one pump, plus one for each booster flag, so the count is never more
		/// than the three names in the list. Each pump's position plus one is both its shown number
		/// and the type passed to the energy calculation.
		/// </summary>
		private void GetPumpData()
		{
			int iPumps = 1;

			if (FlowsheetData.isInterPump == true) iPumps++;

			if (FlowsheetData.isPreProductPump == true) iPumps++;

			string[] strPumpName = {"HP Pump", "Booster 1", "Booster 2"};

			this.dgrdPump.Rows.Clear();
			for (int i=0; i<iPumps;i++)
			{
				float fEfficiency = 0;
				float fHP = 0;
				float fEnergyC=0;
				this.dgrdPump.Rows.Add(1);
				this.dgrdPump.Rows[i].Cells[0].Value = i+1;
				this.dgrdPump.Rows[i].Cells[1].Value = strPumpName[i];
				// Efficiency starts at 0 so that CalculateEfficiency picks its own value. Only the
				// energy figure it returns is shown.
				this.CalculateEfficiency(i+1, ref fEfficiency, ref fHP, ref fEnergyC);
                this.dgrdPump.Rows[i].Cells[2].Value = fEnergyC;
				// Saved power costs are matched to pumps by position in the grid.
				this.dgrdPump.Rows[i].Cells[3].Value = this.Validate(SaveDataTemp.Pump_PowerCost[i]);
			}
		}

		#region private float EnergyConsumption(int type)
		/// <summary>
		/// Estimates energy for pump type from the stage feed flow and pressure and the Pump table
		/// row with the same key. For type 1 the head is the feed pressure minus InletPress, and
		/// for types 2 and 3 it is InletPress itself. The result is hp times 24 times 0.746 over
		/// the motor efficiency fraction. It is 0 unless pressure, efficiency and motor efficiency
		/// are all positive.
		/// </summary>
		private float EnergyConsumption(int type)
		{
			float fFlow = 0;
			float fPres = 0;
			float fElevation = 0;
			float fEfficiency = 0;
			float fHP =0;
			float fEnergyC=0;
			float fMotorEff = 0;
			float fFeedPres=0;

			fFlow = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[type-1],0);
				
			fFeedPres = RODataHelper.GetROStageFeedPress(RODataHelper.roData[type-1], 0);

			// With an empty Pump table the message appears and fPres stays 0, so the method
			// returns 0.
			if(WinflowsData.Pump.Rows.Count > 0)
			{	
				fEfficiency = Utilities.GetValue(Math.Round(
					Convert.ToDouble(WinflowsData.Pump.Rows.Find(type)["Efficiency"]),0));

				fMotorEff = Utilities.GetValue(WinflowsData.Pump.Rows.Find(type)["MotorEff"]);
			
				switch (type)
				{
					case 1: 
						fElevation = Utilities.GetValue(WinflowsData.Pump.Rows.Find(type)["InletPress"]);
						fPres = fFeedPres - fElevation ;
						break;
					case 2 : 
						fPres = Utilities.GetValue(WinflowsData.Pump.Rows.Find(type)["InletPress"]);
						break;
					case 3 :
						fPres = Utilities.GetValue(WinflowsData.Pump.Rows.Find(type)["InletPress"]);
						break;
				}
			}
			else
			{
				MessageBox.Show("Pump Input Missing. Please specifiy pump parameters.");
			}


			if (fPres > 0 && fEfficiency > 0 && fMotorEff > 0) 
			{
				fHP = Utilities.GetValue(fFlow * 1 * UnitHelper.ToExtPres(fPres, 9) 
					*1000/(fEfficiency/100)/746);
                
				fEnergyC = fHP * 24 *1 * 0.746f/(fMotorEff/100);
			}
			return fEnergyC;
		}
		#endregion

		#region private void CalculateEfficiency(int type, ref float efficiency, ref float hp, ref float energyConsumed)
		/// <summary>
		/// Works out the feed's solute weight percent, its density and its corrected flow. If
		/// efficiency is 0 it picks a default, applies manual settings for pump 1 when isAuto is
		/// off, chooses the pressure, and calls CalculateHP for power and energy.
		/// </summary>
		private void CalculateEfficiency(int type, ref float efficiency, ref float hp, ref float energyConsumed)
		{
			float fC=0;
			float fDensity=0;
			float fFlow=0;
			float fPress = 0;
			float fMotorEff = 97;
			float fVFDEff = 96;

			fC = (float)Chemistry.WeightPercentSolute( 
				Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[type-1],0))); 

			fDensity = (float)Chemistry.DensityFromMolal(fC, Globals.Temperature);

			fFlow = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[type-1],0);

            // Corrects the feed flow by density and by the solvent fraction. Example: 100 with
            // density 1.02 and C = 3.5 gives 100 / 1.02 / 0.965, about 101.6.
            fFlow = (fFlow/fDensity) / (1-0.01f*fC);

			fFlow = Convert.ToSingle(UnitHelper.ToExtFlow(fFlow, 5));
		
			// A default efficiency comes from the log formula for larger flows. Example: a flow of
			// 100 gives (5.5518 × ln 100 + 39.437) / 100, about 0.650. The result, and also the 90
			// set for small flows, is capped at 0.89.
			if(efficiency == 0)
			{
				if(fFlow <= UnitHelper.ConvertFlow(26, 14, 5))
					efficiency = 90;
				else
					efficiency = Convert.ToSingle(
						(5.5518 * Math.Log(fFlow) + 39.437)/100);
				
				if(efficiency > 0.89f)
					efficiency = 0.89f;
			}

			// Row 1 of the Pump table holds the main pump's manual settings. They replace the
			// computed efficiency and the 97 and 96 motor and VFD defaults only for type 1 with
			// isAuto off.
			DataRow dr = WinflowsData.Pump.Rows.Find(1);
			if(type == 1 && !Convert.ToBoolean(dr["isAuto"]))
			{
				efficiency = Utilities.GetValue(dr["Efficiency"])/100;
				fMotorEff = Utilities.GetValue(dr["MotorEff"]);
				fVFDEff = Utilities.GetValue(dr["VFDEff"]);
			}

			fPress = Utilities.GetValue(WinflowsData.Pump.Rows.Find(type)["InletPress"]); 
			
			// A booster with no InletPress falls back to its stage feed pressure.
			if(type != 1 && fPress == 0)
			{
				fPress = RODataHelper.GetROStageFeedPress(RODataHelper.roData[type-1],0); 
			}
			
			energyConsumed =0;
			
			// Efficiency is a fraction here, so it is turned back into a percent because
			// CalculateHP divides it by 100.
			hp = CalculateHP(type, (float)efficiency* 100, fMotorEff, fVFDEff, fPress, ref energyConsumed);  
		}
		#endregion

		#region private float CalculateHP
		/// <summary>
		/// Power is 100 × pressure difference × flow divided by the product of the three efficiency
		/// fractions. Energy per unit of flow is power over flow × 3600, returned through the ref
		/// parameter. Example: 50 after conversion, flow 10 and efficiencies 0.89, 0.97 and 0.96
		/// give about 60328 power and 1.68 energy.
		/// </summary>
		private float CalculateHP(int type, float pumpEfficiency, float motorEff, float vfdEff, float deltaPressure, ref float energyConsumed)
		{
			float fProdFlow=0;
			float fFeedPres = 0;
			float fPower =0;
			float fC = 0;
			float fDensity = 0;
			float fFlow = 0;

			fC = (float)Chemistry.WeightPercentSolute( 
				Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[type-1],0))); 

			fDensity = (float)Chemistry.DensityFromMolal(fC, Globals.Temperature);

			fFlow = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[type-1],0);

			fFlow = ( fFlow /  fDensity) / (1 - 0.01f * fC);

			fProdFlow = fFlow;
			if (type == 1)
			{
				fFeedPres = RODataHelper.GetROStageFeedPress(RODataHelper.roData[type-1], 0);
				// For the main pump the inlet pressure passed in is subtracted from the stage feed
				// pressure, so deltaPressure is the pump's actual pressure rise.
				deltaPressure = fFeedPres - deltaPressure ;
			}

			// PRESSURE - BAR
			deltaPressure = (float) UnitHelper.ToExtPres(deltaPressure, 9);

			// The efficiencies come in as percentages and are turned into fractions before the
			// power formula.
			pumpEfficiency = pumpEfficiency / 100;
			motorEff = motorEff / 100;
			vfdEff = vfdEff / 100;

			fPower = 100 * deltaPressure * (fProdFlow) / 
                (pumpEfficiency * motorEff * vfdEff);

			// A zero flow makes this float division give NaN or Infinity.
			energyConsumed = fPower / (fProdFlow * 3600);

			return (float)UnitHelper.ToExtPower(fPower, UnitHelper.PowerUnit);
		}
		#endregion

		/// <summary>
		/// Clears the CapexMemb and CapexOthers tables and rewrites them from the current grids and
		/// boxes. CapEx_Load restores from these tables on the next open.
		/// </summary>
		private void SaveData()
		{
			int iIndex = 0;

			DataTable dt = WinflowsData.WinflowsDataBase.Tables["CapexMemb"];

			dt.Clear();

			foreach(DataGridViewRow row in this.dgrdMembrane.Rows)
			{
				iIndex += 1;
				// Numbers membrane rows from 1 and stores the element id, the counts, and the four
				// editable cells 4 to 7. The calculated columns are not saved.
				dt.Rows.Add(new object[] { iIndex, row.Cells[0].Value, 
                    row.Cells[2].Value, row.Cells[3].Value, row.Cells[4].Value, 
                    row.Cells[5].Value, row.Cells[6].Value, row.Cells[7].Value });
			}

			dt = WinflowsData.WinflowsDataBase.Tables["CapexOthers"];

			dt.Clear();

			iIndex = 0;
			// CapexOthers columns follow the order id, item, itemid, Cost, EquipmentCost, Misc,
			// Name. The operating-time row always takes id 0.
			dt.Rows.Add(new object[] { 0, "AOT", 0, Utilities.GetValue(this.txtAnnualOT.Text)});

			iIndex = 1;
			// Chemical rows take ids from 1 and pump rows continue the same count. Example: two
			// chemicals and three pumps give chemical ids 1 and 2, pump ids 3 to 5, stripper 6 and
			// flow 7.
			foreach(DataGridViewRow row in this.dgrdChemical.Rows)
			{
				dt.Rows.Add(new object[] { iIndex, "Chem", row.Cells[0].Value,row.Cells[3].Value,
											   null,row.Cells[2].Value,row.Cells[1].Value});
				iIndex++;
			}

			foreach(DataGridViewRow row in this.dgrdPump.Rows)
			{
				dt.Rows.Add(new object[] { iIndex, "Pump",row.Cells[0].Value,row.Cells[3].Value,
											   null,row.Cells[2].Value,row.Cells[1].Value});
				iIndex++;
			}
	
			// The stripper life goes in the EquipmentCost slot and the count in Misc, which is
			// where CapEx_Load reads them back.
			dt.Rows.Add(new object[] { iIndex, "Stripper", 1,
										   Utilities.GetValue(this.txtStripCost.Text), 
										   Utilities.GetValue(this.txtStripperLife.Text),
										   Utilities.GetValue(this.txtStripCount.Text)});

			dt.Rows.Add(new object[] { iIndex+1, "Flow", 0,
										   Utilities.GetValue(this.txtFlow.Text)});
		}

		/// <summary>
		/// For each row, cell 8 is element count times element cost and cell 9 is housing count
		/// times housing cost. Each total is then spread over flow × 24 × days × lifetime. Example:
		/// 10 × 500 = 5000, over 10 m3/h, 350 days and 3 years, gives 5000 / 252000 = 0.02.
		/// </summary>
		private void CalculateMembrane()
		{
			double fTotalMembCost = 0;
			double fProcessFlow = Utilities.GetValue(this.txtFlow.Text);

			foreach(DataGridViewRow row in this.dgrdMembrane.Rows)
			{
				row.Cells[8].Value = (Utilities.GetValue(row.Cells[2].Value) 
					* Utilities.GetValue(row.Cells[4].Value));
				row.Cells[9].Value = (Utilities.GetValue(row.Cells[3].Value) 
					* Utilities.GetValue(row.Cells[5].Value));

				row.Cells[10].Value = (Utilities.GetValue(row.Cells[8].Value) / fProcessFlow/ 24 / Utilities.GetValue(this.txtAnnualOT.Text) / Utilities.GetValue(row.Cells[6].Value));
				// A zero flow, operating time or lifetime with a zero total gives 0/0 = NaN, which
				// is shown as 0.00. A nonzero total over a zero divisor gives Infinity, which is
				// also shown as 0.00.
				if (double.IsNaN(Convert.ToDouble(row.Cells[10].Value))
					|| double.IsInfinity(Convert.ToDouble(row.Cells[10].Value)))
				{
					row.Cells[10].Value = Globals.ZeroValue.ToString("0.00");
				}

				// The filter row (id 900) has no housing cost per m3.
				if (Utilities.GetValue(row.Cells[0].Value) != 900)
					row.Cells[11].Value = (Utilities.GetValue(row.Cells[9].Value) / fProcessFlow / 24  / Utilities.GetValue(this.txtAnnualOT.Text) / Utilities.GetValue(row.Cells[7].Value));
				else
					row.Cells[11].Value = Globals.ZeroValue.ToString("0.00");

				if (double.IsNaN(Convert.ToDouble(row.Cells[11].Value))
					|| double.IsInfinity(Convert.ToDouble(row.Cells[11].Value)))
				{
					row.Cells[11].Value = Globals.ZeroValue.ToString("0.00");
				}
				
				// The per-row values are summed into the membrane total shown in txtMembTotalm3.
				fTotalMembCost += ( Utilities.GetValue(row.Cells[10].Value) 
					+ Utilities.GetValue(row.Cells[11].Value));
			}

			this.txtMembTotalm3.Text = fTotalMembCost.ToString("0.00");
		}

		/// <summary>
		/// Multiplies cost per kg by mass flow in kg/h and divides by flow in m3/h, giving cost per
		/// m3. Example: 2.00 × 3.6 / 10 = 0.72. Each row is rounded to two decimals before the sum.
		/// There is no NaN check here, and the Calculate button rejects zero flow before this runs.
		/// </summary>
		private void CalculateDosing()
		{
			double fChemTotalCost=0;
			double fProcessFlow = Utilities.GetValue(this.txtFlow.Text);
			
			foreach(DataGridViewRow row in this.dgrdChemical.Rows)
			{
				row.Cells[4].Value = string.Format
                    ("{0:0.00}",(Utilities.GetValue(row.Cells[3].Value) 
					* Utilities.GetValue(row.Cells[2].Value) / fProcessFlow));
				
				fChemTotalCost += Utilities.GetValue(row.Cells[4].Value);
			}
			
			this.txtTotalChemm3.Text = fChemTotalCost.ToString("0.00");
		}

		/// <summary>
		/// Cost per m3 is power cost times the energy column. The flow is not divided again because
		/// the energy is already per m3. Example: 0.10 × 1.68 gives 0.168, shown as 0.17.
		/// </summary>
		private void CalculatePump()
		{
			double fPumpTotalCost=0;
						
			foreach(DataGridViewRow row in this.dgrdPump.Rows)
			{
				row.Cells[4].Value = (Utilities.GetValue(row.Cells[3].Value) 
					* Utilities.GetValue(row.Cells[2].Value));
				
				fPumpTotalCost += Utilities.GetValue(row.Cells[4].Value);
			}			
			this.txtTotalPumpm3.Text = fPumpTotalCost.ToString("0.00");
		}

		/// <summary>
		/// The stripper total is count times unit cost, spread over flow × 24 × days × life.
		/// Example: 2 × 3000 = 6000, over 10, 350 and 5, gives 6000 / 420000 = 0.01. A zero divisor
		/// gives NaN or Infinity, which is shown as 0.00.
		/// </summary>
		private void CalculateStripper()
		{
			double fStripTotalCost=0;
									
			this.txtTotalCost.Text = string.Format("{0:0.00}", (Utilities.GetValue(this.txtStripCount.Text) 
				* Utilities.GetValue(this.txtStripCost.Text)));
		
            fStripTotalCost = Utilities.GetValue(this.txtTotalCost.Text) 
                / Utilities.GetValue(this.txtFlow.Text) 
                / 24 
                / Utilities.GetValue(this.txtAnnualOT.Text) 
                / Utilities.GetValue(this.txtStripperLife.Text);
				
			if (double.IsNaN(fStripTotalCost) || double.IsInfinity(fStripTotalCost)) 
				fStripTotalCost = 0; 
			
			this.txtCostPM3.Text = fStripTotalCost.ToString( "0.00");

		}

		private void txtAnnualOT_Leave(object sender, System.EventArgs e)
		{
			double fValue = Utilities.GetValue(this.txtAnnualOT.Text);
			// Values outside (0, 365] show a warning and move focus back to the box. The text is
			// reformatted to two decimals either way.
			if (fValue <= 0 || fValue > 365)
			{
				MessageBox.Show("Annual Operating Time must be in the range of 0-365 days", "Range Validation");
				this.txtAnnualOT.Focus();
			}
			((TextBox )sender).Text = Utilities.GetValue(((TextBox )sender).Text).ToString("0.00");
		}

		private void txtAnnualOT_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Lets through characters Char.IsNumber accepts, backspace (code 8) and the first
			// character of Globals.DecimalChar, and blocks everything else.
			if (!Char.IsNumber(e.KeyChar) & (e.KeyChar!=08) & e.KeyChar!= Globals.DecimalChar.ToCharArray()[0])
			{
				e.Handled=true;
			}
			// A second decimal separator is blocked if the text already has one.
			if(((TextBox)sender).Text.Contains(Globals.DecimalChar) && e.KeyChar == Globals.DecimalChar.ToCharArray()[0])
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Enables or disables only the stripper life box, based on the current count.
		/// </summary>
		private void txtStripCount_Leave(object sender, System.EventArgs e)
		{
			if (Utilities.GetValue(this.txtStripCount.Text) > 0)
			{
				this.txtStripperLife.Enabled = true;
			}
			else
			{
				this.txtStripperLife.Enabled = false;
			}
		}

		/// <summary>
		/// The empty handler stops the grid's default error dialog when an edit cannot be converted
		/// to the float column type.
		/// </summary>
		private void dgrdMembrane_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
		{

		}

		/// <summary>
		/// After an edit, costs must be within 0 to 200000, element life within 0 to 10, and
		/// housing life within 0 to 50. An out-of-range value is reset to ZeroValue after a
		/// message. Text that does not parse is left alone, because CellValidating has already
		/// rejected it.
		/// </summary>
		private void dgrdMembrane_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			if(e.ColumnIndex == 4 || e.ColumnIndex == 5)
			{				
				float fValue=0.0f;			
				bool accepted=  false;
				accepted = 	float.TryParse(this.dgrdMembrane[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out fValue);
				if (accepted == true)
				{
					if (fValue < 0 || fValue > 200000)
					{
						MessageBox.Show("Element Cost/Housing Cost must be in the range of 0-200000", "Range Validation");
						this.dgrdMembrane.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Globals.ZeroValue.ToString("0.00");
					}
				}
			}
			if(e.ColumnIndex == 6)
			{			
				float fValue = 0.0f;			
				bool accepted=  false;
				accepted = 	float.TryParse(this.dgrdMembrane[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out fValue);
				if (accepted == true)
				{
					if (fValue < 0 || fValue > 10)
					{
						MessageBox.Show("Element Lifetime must be in the range of 0-10 yrs.", "Range Validation");
						this.dgrdMembrane.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Globals.ZeroValue.ToString("0.00");
					}
				}
			}
			if(e.ColumnIndex == 7)
			{	
				float fValue=0.0f;			
				bool accepted=  false;
				accepted = 	float.TryParse(this.dgrdMembrane[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out fValue);
				if (accepted == true)
				{
					if (fValue < 0 || fValue > 50)
					{
						MessageBox.Show("Housing Lifetime must be in the range of 0-50 yrs.", "Range Validation");
						this.dgrdMembrane.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Globals.ZeroValue.ToString("0.00");
					}
				}
			}
		}

		/// <summary>
		/// An empty entry is accepted. Anything else in columns 4 to 7 must parse as a float, or
		/// e.Cancel keeps the editor open until it does.
		/// </summary>
		private void dgrdMembrane_CellValidating(object sender, System.Windows.Forms.DataGridViewCellValidatingEventArgs e)
		{
			if (e.ColumnIndex >= 4 && e.ColumnIndex <= 7)
			{
				if (e.FormattedValue == string.Empty)
				{
					return;
				}

				float fValue =0.0f;			
				bool accepted = false;

				accepted = float.TryParse(this.dgrdMembrane[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out fValue);
				if (accepted == false)
				{
					MessageBox.Show("Number Expected.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Uses the same empty-or-float rule for the chemical cost column (cell 3).
		/// </summary>
		private void dgrdChemical_CellValidating(object sender, System.Windows.Forms.DataGridViewCellValidatingEventArgs e)
		{
			if (e.ColumnIndex == 3)
			{
				if (e.FormattedValue == string.Empty)
				{
					return;
				}

				float fValue =0.0f;			
				bool accepted = false;

				accepted = float.TryParse(this.dgrdChemical[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out fValue);
				if (accepted == false)
				{
					MessageBox.Show("Number Expected.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Uses the same empty-or-float rule for the pump power cost column (cell 3).
		/// </summary>
		private void dgrdPump_CellValidating(object sender, System.Windows.Forms.DataGridViewCellValidatingEventArgs e)
		{
			if (e.ColumnIndex == 3)
			{
				if (e.FormattedValue == string.Empty)
				{
					return;
				}

				float fValue =0.0f;			
				bool accepted = false;

				accepted = float.TryParse(this.dgrdPump[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out fValue);
				if (accepted == false)
				{
					MessageBox.Show("Number Expected.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// A chemical cost outside 0 to 200000 is reset to ZeroValue after a message.
		/// </summary>
		private void dgrdChemical_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			if(e.ColumnIndex == 3)
			{				
				float fValue =0.0f;			
				bool accepted=  false;
				accepted = 	float.TryParse(this.dgrdChemical[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out fValue);
				if (accepted == true)
				{
					if (fValue < 0 || fValue > 200000)
					{
						MessageBox.Show("Cost must be in the range of 0-200000", "Range Validation");
						this.dgrdChemical.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Globals.ZeroValue.ToString("0.00");
					}				
				}
			}
		}

		/// <summary>
		/// A pump power cost outside 0 to 200000 is reset to ZeroValue after a message.
		/// </summary>
		private void dgrdPump_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			if(e.ColumnIndex == 3)
			{				
				float fValue =0.0f;			
				bool accepted=  false;
				accepted = 	float.TryParse(this.dgrdPump[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out fValue);
				if (accepted == true)
				{
					if (fValue < 0 || fValue > 200000)
					{
						MessageBox.Show("Cost must be in the range of 0-200000", "Range Validation");
						this.dgrdPump.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Globals.ZeroValue.ToString("0.00");
					}				
				}
			}
		}

		private void txtStripperLife_Leave(object sender, System.EventArgs e)
		{
			double value = Utilities.GetValue(this.txtStripperLife.Text);
			// Values below 1 or above 50 show a warning and move focus back. Unlike operating
			// time, the text is not reformatted.
			if (value < 1 || value > 50)
			{
				MessageBox.Show("Stripper Life must be in the range of 0-50", "Range Validation");
				this.txtStripperLife.Focus();
			}
		}

		private void txtStripCost_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Closes without saving. Inputs reach the data tables only through SaveData when Calculate
		/// is pressed.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
