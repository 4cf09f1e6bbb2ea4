namespace AppUI
{
    partial class DesignGuidelines
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.lblWaterSource = new System.Windows.Forms.Label();
            this.lblHero = new System.Windows.Forms.Label();
            this.lblTertiary = new System.Windows.Forms.Label();
            this.lblSurfSea = new System.Windows.Forms.Label();
            this.lblBrackish = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Location = new System.Drawing.Point(4, 39);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowHeadersVisible = false;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView1.RowTemplate.Height = 17;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.ColumnHeaderSelect;
            this.dataGridView1.Size = new System.Drawing.Size(992, 430);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.SteelBlue;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label1.Location = new System.Drawing.Point(4, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(992, 26);
            this.label1.TabIndex = 1;
            this.label1.Text = "Winflows RO Element Design Guidelines";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.SteelBlue;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label2.Location = new System.Drawing.Point(340, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(533, 22);
            this.label2.TabIndex = 1;
            this.label2.Text = "Original Feed Water Source (RO Feed before Cartridge Filter)";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label2.Visible = false;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.SteelBlue;
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.button1.Location = new System.Drawing.Point(919, 491);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = false;
            // 
            // lblWaterSource
            // 
            this.lblWaterSource.BackColor = System.Drawing.Color.SteelBlue;
            this.lblWaterSource.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblWaterSource.Font = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWaterSource.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblWaterSource.Location = new System.Drawing.Point(4, 40);
            this.lblWaterSource.Name = "lblWaterSource";
            this.lblWaterSource.Size = new System.Drawing.Size(330, 47);
            this.lblWaterSource.TabIndex = 3;
            this.lblWaterSource.Text = "Water Source";
            this.lblWaterSource.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblHero
            // 
            this.lblHero.BackColor = System.Drawing.Color.SteelBlue;
            this.lblHero.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblHero.Font = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHero.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblHero.Location = new System.Drawing.Point(878, 40);
            this.lblHero.Name = "lblHero";
            this.lblHero.Size = new System.Drawing.Size(116, 47);
            this.lblHero.TabIndex = 4;
            this.lblHero.Text = "HERO";
            this.lblHero.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTertiary
            // 
            this.lblTertiary.BackColor = System.Drawing.Color.SteelBlue;
            this.lblTertiary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblTertiary.Font = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTertiary.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblTertiary.Location = new System.Drawing.Point(692, 40);
            this.lblTertiary.Name = "lblTertiary";
            this.lblTertiary.Size = new System.Drawing.Size(135, 47);
            this.lblTertiary.TabIndex = 5;
            this.lblTertiary.Text = "Tertiary Treated Wastewater";
            this.lblTertiary.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSurfSea
            // 
            this.lblSurfSea.BackColor = System.Drawing.Color.SteelBlue;
            this.lblSurfSea.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblSurfSea.Font = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSurfSea.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblSurfSea.Location = new System.Drawing.Point(567, 40);
            this.lblSurfSea.Name = "lblSurfSea";
            this.lblSurfSea.Size = new System.Drawing.Size(135, 47);
            this.lblSurfSea.TabIndex = 6;
            this.lblSurfSea.Text = "Surface Seawater";
            this.lblSurfSea.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBrackish
            // 
            this.lblBrackish.BackColor = System.Drawing.Color.SteelBlue;
            this.lblBrackish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblBrackish.Font = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBrackish.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblBrackish.Location = new System.Drawing.Point(381, 40);
            this.lblBrackish.Name = "lblBrackish";
            this.lblBrackish.Size = new System.Drawing.Size(135, 47);
            this.lblBrackish.TabIndex = 7;
            this.lblBrackish.Text = "Brackish Surface Water";
            this.lblBrackish.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(4, 491);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(247, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Note: Click on Unit cell to change into another Unit";
            // 
            // DesignGuidelines
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(999, 520);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblBrackish);
            this.Controls.Add(this.lblSurfSea);
            this.Controls.Add(this.lblTertiary);
            this.Controls.Add(this.lblHero);
            this.Controls.Add(this.lblWaterSource);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label2);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DesignGuidelines";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RO Design Guidelines";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form_Paint);
            this.Load += new System.EventHandler(this.DesignGuidelines_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label lblWaterSource;
        private System.Windows.Forms.Label lblHero;
        private System.Windows.Forms.Label lblTertiary;
        private System.Windows.Forms.Label lblSurfSea;
        private System.Windows.Forms.Label lblBrackish;
        private System.Windows.Forms.Label label3;
    }
}
