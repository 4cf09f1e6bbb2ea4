namespace AppUI
{
    partial class StepupFunction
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblFrom = new System.Windows.Forms.Label();
            this.txtFrom = new System.Windows.Forms.NumericUpDown();
            this.lblTo = new System.Windows.Forms.Label();
            this.txtTo = new System.Windows.Forms.NumericUpDown();
            this.lblStep = new System.Windows.Forms.Label();
            this.txtStep = new System.Windows.Forms.NumericUpDown();
            this.btnCalculate = new System.Windows.Forms.Button();
            this.zgcGraph = new ZedGraph.ZedGraphControl();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStep)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.BackColor = System.Drawing.Color.Transparent;
            this.lblFrom.Location = new System.Drawing.Point(12, 16);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(170, 16);
            this.lblFrom.TabIndex = 0;
            this.lblFrom.Text = "1st Pass Recovery from, %";
            // 
            // txtFrom
            // 
            this.txtFrom.Location = new System.Drawing.Point(190, 13);
            this.txtFrom.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.txtFrom.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.Size = new System.Drawing.Size(60, 23);
            this.txtFrom.TabIndex = 1;
            this.txtFrom.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.BackColor = System.Drawing.Color.Transparent;
            this.lblTo.Location = new System.Drawing.Point(262, 16);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(20, 16);
            this.lblTo.TabIndex = 2;
            this.lblTo.Text = "to";
            // 
            // txtTo
            // 
            this.txtTo.Location = new System.Drawing.Point(290, 13);
            this.txtTo.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.txtTo.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.txtTo.Name = "txtTo";
            this.txtTo.Size = new System.Drawing.Size(60, 23);
            this.txtTo.TabIndex = 3;
            this.txtTo.Value = new decimal(new int[] { 80, 0, 0, 0 });
            // 
            // lblStep
            // 
            this.lblStep.AutoSize = true;
            this.lblStep.BackColor = System.Drawing.Color.Transparent;
            this.lblStep.Location = new System.Drawing.Point(362, 16);
            this.lblStep.Name = "lblStep";
            this.lblStep.Size = new System.Drawing.Size(35, 16);
            this.lblStep.TabIndex = 4;
            this.lblStep.Text = "step";
            // 
            // txtStep
            // 
            this.txtStep.Location = new System.Drawing.Point(405, 13);
            this.txtStep.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.txtStep.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.txtStep.Name = "txtStep";
            this.txtStep.Size = new System.Drawing.Size(60, 23);
            this.txtStep.TabIndex = 5;
            this.txtStep.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // btnCalculate
            // 
            this.btnCalculate.BackColor = System.Drawing.Color.SteelBlue;
            this.btnCalculate.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCalculate.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnCalculate.Location = new System.Drawing.Point(485, 10);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(87, 28);
            this.btnCalculate.TabIndex = 6;
            this.btnCalculate.Text = "Calculate";
            this.btnCalculate.UseVisualStyleBackColor = false;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // zgcGraph
            // 
            this.zgcGraph.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.zgcGraph.Location = new System.Drawing.Point(12, 48);
            this.zgcGraph.Name = "zgcGraph";
            this.zgcGraph.ScrollGrace = 0D;
            this.zgcGraph.ScrollMaxX = 0D;
            this.zgcGraph.ScrollMaxY = 0D;
            this.zgcGraph.ScrollMaxY2 = 0D;
            this.zgcGraph.ScrollMinX = 0D;
            this.zgcGraph.ScrollMinY = 0D;
            this.zgcGraph.ScrollMinY2 = 0D;
            this.zgcGraph.Size = new System.Drawing.Size(660, 420);
            this.zgcGraph.TabIndex = 7;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.SteelBlue;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnOK.Location = new System.Drawing.Point(585, 478);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 28);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            // 
            // StepupFunction
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(684, 516);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.zgcGraph);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.txtStep);
            this.Controls.Add(this.lblStep);
            this.Controls.Add(this.txtTo);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.txtFrom);
            this.Controls.Add(this.lblFrom);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StepupFunction";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Step-up Function";
            this.Load += new System.EventHandler(this.StepupFunction_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.StepupFunction_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.txtFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStep)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.NumericUpDown txtFrom;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.NumericUpDown txtTo;
        private System.Windows.Forms.Label lblStep;
        private System.Windows.Forms.NumericUpDown txtStep;
        private System.Windows.Forms.Button btnCalculate;
        private ZedGraph.ZedGraphControl zgcGraph;
        private System.Windows.Forms.Button btnOK;
    }
}
