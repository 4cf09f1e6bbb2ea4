namespace AppUI
{
    partial class Simulator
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
            this.lblCalculating = new System.Windows.Forms.Label();
            this.pbCalculation = new System.Windows.Forms.ProgressBar();
            this.bgwCalculation = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // lblCalculating
            // 
            this.lblCalculating.AutoSize = true;
            this.lblCalculating.BackColor = System.Drawing.Color.Transparent;
            this.lblCalculating.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalculating.Location = new System.Drawing.Point(12, 14);
            this.lblCalculating.Name = "lblCalculating";
            this.lblCalculating.Size = new System.Drawing.Size(150, 16);
            this.lblCalculating.TabIndex = 0;
            this.lblCalculating.Text = "Calculating, please wait...";
            // 
            // pbCalculation
            // 
            this.pbCalculation.Location = new System.Drawing.Point(15, 40);
            this.pbCalculation.Maximum = 120;
            this.pbCalculation.Name = "pbCalculation";
            this.pbCalculation.Size = new System.Drawing.Size(350, 20);
            this.pbCalculation.TabIndex = 1;
            // 
            // bgwCalculation
            // 
            this.bgwCalculation.WorkerReportsProgress = true;
            this.bgwCalculation.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwCalculation_DoWork);
            this.bgwCalculation.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwCalculation_ProgressChanged);
            this.bgwCalculation.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwCalculation_RunWorkerCompleted);
            // 
            // Simulator
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(380, 76);
            this.ControlBox = false;
            this.Controls.Add(this.pbCalculation);
            this.Controls.Add(this.lblCalculating);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Simulator";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Simulator";
            this.Load += new System.EventHandler(this.Simulator_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Simulator_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblCalculating;
        private System.Windows.Forms.ProgressBar pbCalculation;
        private System.ComponentModel.BackgroundWorker bgwCalculation;
    }
}
