/*
 * Shows a borderless splash screen while application settings load on a background worker. The
 * form shows a local HTML page with a version label when one exists, or otherwise falls back to an
 * embedded image. When the worker finishes, a failure exits the process; success arms a timer
 * whose tick closes the form once the worker is idle. Main, in the same class, limits how many
 * processes named Winflows may run and starts MDIParentForm rather than this form.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AppUI.Data;
using AppUI.Properties;
using AppUI.Utility;

namespace AppUI
{
    public class Splash : Form
    {
        private IContainer components;
        private PictureBox pictureBox1;
        private Timer timeBomb;
        private BackgroundWorker worker;
        private WebBrowser webBrowser1;
        private Label label1;

        public Splash()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(Splash));
            pictureBox1 = new PictureBox();
            timeBomb = new Timer(components);
            worker = new BackgroundWorker();
            webBrowser1 = new WebBrowser();
            label1 = new Label();
            ((ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();

            // pictureBox1
            pictureBox1.Dock = DockStyle.Fill;
            pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new Point(0, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(600, 450);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            pictureBox1.Visible = false;

            // timeBomb
            timeBomb.Interval = 2000;
            timeBomb.Tick += timeBomb_Tick;

            // worker
            worker.DoWork += worker_DoWork;
            worker.RunWorkerCompleted += backgroundWorker1_RunWorkerCompleted;

            // webBrowser1
            webBrowser1.Location = new Point(-10, -15);
            webBrowser1.MinimumSize = new Size(20, 20);
            webBrowser1.Name = "webBrowser1";
            webBrowser1.ScrollBarsEnabled = false;
            webBrowser1.Size = new Size(611, 466);
            webBrowser1.TabIndex = 1;
            webBrowser1.Url = new Uri("", UriKind.Relative);
            webBrowser1.WebBrowserShortcutsEnabled = false;

            // label1
            label1.BackColor = Color.FromArgb(92, 152, 215);
            label1.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.ForeColor = Color.White;
            label1.Location = new Point(468, 124);
            label1.Name = "label1";
            label1.Size = new Size(131, 23);
            label1.TabIndex = 2;
            label1.Text = "Version: ";
            label1.TextAlign = ContentAlignment.MiddleRight;

            // Splash
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.ControlText;
            ClientSize = new Size(600, 450);
            Controls.Add(label1);
            Controls.Add(webBrowser1);
            Controls.Add(pictureBox1);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Splash";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Splash";
            Load += Splash_Load;
            Activated += Splash_Activated;
            ((ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }

        [STAThread]
        static void Main(String[] args)
        {
            var ps = System.Diagnostics.Process.GetProcessesByName("Winflows");
            // With four or more matching processes, only the warning is shown and Main returns
            // without running any form.
            if (ps.Length > 3)
            {
                MessageBox.Show("Only 3 instances of Winflows can run simultaneously.",
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (args.Length == 0)
            {
                Application.Run(new MDIParentForm());
            }
            else
            {
                // Only the first argument is passed on; any further arguments are ignored.
                var file = args[0];
                Application.Run(new MDIParentForm(file));
            }
        }

        private void timeBomb_Tick(Object sender, EventArgs e)
        {
            // A tick that arrives while the worker is still running re-arms the timer for another
            // 2000 ms, so the form closes only after loading ends.
            if (worker.IsBusy)
            {
                timeBomb.Enabled = true;
                timeBomb.Interval = 2000;
            }
            else
            {
                Close();
            }
        }

        private void Splash_Load(Object sender, EventArgs e)
        {
            // The timer stays off until the completion handler arms it.
            timeBomb.Enabled = false;
            // For example, a startup folder ...\App\bin gives ...\App\Others\Winflows.html.
            var pathAppPractice = Directory.GetParent(Application.StartupPath).FullName;
            var otherPath = Path.Combine(pathAppPractice, "Others");
            var htmlPath = Path.Combine(otherPath, "Winflows.html");
            if (File.Exists(htmlPath))
            {
                webBrowser1.Url = new Uri(htmlPath);
                label1.Text = "Version: " + Application.ProductVersion;
                label1.Visible = true;
            }
            else
            {
                // In the fallback, the browser and label are hidden and the embedded image fills
                // the form.
                label1.Visible = false;
                webBrowser1.Visible = false;

                pictureBox1.Dock = DockStyle.Fill;
                pictureBox1.Visible = true;
            }
            worker.RunWorkerAsync();
        }

        private void Splash_Activated(Object sender, EventArgs e)
        {
        }

        private void backgroundWorker1_RunWorkerCompleted(Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Exceptions thrown in worker_DoWork arrive here as e.Error, including those from a
            // missing config key.
            if (e.Error != null)
            {
                MessageBox.Show("Loading the settings failed: " + e.Error.Message,
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The process exits with code 1 after the message, so the timer is never armed.
                Environment.Exit(1);
            }
            // On success, the splash stays up about 6000 ms before the first tick can close it.
            timeBomb.Enabled = true;
            timeBomb.Interval = 6000;
            this.timeBomb.Tick += timeBomb_Tick;
        }

        private void worker_DoWork(Object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            UnitHelper.strDecimal = ".";
            int count = MasterData.Ions.Rows.Count;

            var configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Any value other than "0" counts as true.
            Globals.isDAPC = (configuration.AppSettings.Settings["isDAPC"].Value == "0") ? false : true;
			Globals.isPumpDischargePressure = Convert.ToBoolean(configuration.AppSettings.Settings["isPumpDischargePressure"].Value);
            Globals.MaxElementCounter       = Convert.ToInt32(configuration.AppSettings.Settings["MaxElementCounter"].Value, UnitHelper.NumberFormat);
            Globals.PermIonPairTolerance    = Utilities.GetValue(configuration.AppSettings.Settings["PermIonPairTolerance"].Value);
            Globals.RecycleTolerance        = Utilities.GetValue(configuration.AppSettings.Settings["RecycleTolerance"].Value);
            Globals.MaxVariation            = Utilities.GetValue(configuration.AppSettings.Settings["MaxVariationPermFlow"].Value);
			Globals.User                    = (configuration.AppSettings.Settings["User"].Value);

            ErrorHelper.InitializeErrors();
        }
    }
}
