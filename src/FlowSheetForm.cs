/*
 * Holds the state of a flow-sheet window: two public events that tell listeners about data edits
 * and about a needed recalculation, private flags and identifiers for the open file and project,
 * four public flow strings, and fields for the window's menus, tool strips, buttons, labels and
 * text boxes. There are two ways to build it. The parameterless constructor only calls
 * InitializeComponent. The (fileName, isNew) constructor also turns on double-buffered user
 * painting and records the file name and the new-file flag. Disposal releases the components
 * container first and then hands off to the base Form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace AppUI
{
    public partial class FlowSheetForm : Form
    {
        #region EventHandlers
        /// <summary>
        /// Like any field-like event, this is null until a handler attaches, so code that raises it
        /// has to allow for having no subscribers.
        /// </summary>
        public event DataChanged DataChange;

        /// <summary>
        /// Raised when an edit means the computed results no longer match the inputs and a new
        /// calculation is needed.
        /// The lower-case name is part of the public surface; subscribers bind to it as written.
        /// </summary>
        public event RecalcNeeded recalcNeed;

        #endregion

        #region declaration

        /// <summary>
        /// Starts false, and the initializer matches the default a bool field would get anyway.
        /// </summary>
        private bool IsMsgDone = false;

        /// <summary>
        /// Starts as String.Empty rather than null. Only the (string, bool) constructor overwrites
        /// it, so a form built with the parameterless constructor keeps the empty name.
        /// </summary>
        private string m_FileName = String.Empty;
        /// <summary>
        /// Has no initializer and no constructor sets it, so it reads 0 until something assigns it.
        /// </summary>
        private int m_projectNumber;

        /// <summary>
        /// Takes the isNew argument of the two-argument constructor. With the parameterless
        /// constructor it stays false.
        /// </summary>
        private bool m_isNew;
        /// <summary>
        /// Each bool flag from here to isProgramSaved has no initializer, so every one of them
        /// starts false.
        /// </summary>
        private bool isToolStrip;
        private bool isChanged;
        private bool m_isFlowSheetStateChanged;
        private bool isCalcsRunning;
        private bool isLoading;
        private bool isProgramSaved;

        /// <summary>
        /// Starts empty rather than null, so it can be compared or concatenated without a null
        /// check.
        /// </summary>
        private string UnitOpName = string.Empty;


        /// <summary>
        /// Public fields, not properties, so any code holding the form can read or replace them
        /// directly and no change notification is raised. All four start as empty strings.
        /// </summary>
        public string FeedFlow = String.Empty;
        public string ProdFlow = String.Empty;
        public string Split1Flow = String.Empty;
        public string Split2Flow = String.Empty;
        #endregion

        #region Controls

        /// <summary>
        /// Container whose contained components are released together in Dispose. It can be null,
        /// which Dispose checks before using it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip1;
        private Panel MainPanel;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private Button btnRO1;
        private ImageList imgLstRO;
        private Button btnFeed;
        private Button btnWaterAnalysis;
        private Button btnPump;
        private TextBox txtConcentrate;
        private TextBox txtProduct;
        private TextBox txtFeedFlow;
        private Label label5;
        private TextBox txtRecovery1;
        private Label label7;
        private Label label6;
        private TextBox txtFeedByPass;
        private TextBox txtRecycle;
        private Button btnFeedStripper;
        private Button btnFeedAfterDose;
        private Button btnFeedPreDose;
        private Button btnProductStripper;
        private Button btnProductDose;
        private Button btnInterPassStripper;
        private Button btnInterpassPump;
        private Button btnRO2;
        private Button btnInterpassDosing;
        /// <summary>
        /// The type name is written as namespace-dot-type because the namespace and the class share
        /// the name FlatTabControl.
        /// </summary>
        private FlatTabControl.FlatTabControl tabControl1;
        private TabPage tabPage1;
        private ToolStrip toolStrip2;
        private ToolStripMenuItem flowsheetToolStripMenuItem1;
        private ToolStripMenuItem singlePassToolStripMenuItem;
        private ToolStripMenuItem twoPassToolStripMenuItem;
        private ToolStripMenuItem twoStageToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem feedPreDosingToolStripMenuItem;
        private ToolStripMenuItem feedAfterDosigingToolStripMenuItem;
        private ToolStripMenuItem interDosingToolStripMenuItem;
        private ToolStripMenuItem productDosingToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem co2StripperFeedToolStripMenuItem;
        private ToolStripMenuItem cO2StripperInterToolStripMenuItem;
        private ToolStripMenuItem cO2StripperProductToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem feedBypassToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem interpumpTSMenuItem1;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem errorToolStripMenuItem;
        private ToolStripMenuItem streamDataToolStripMenuItem;
        private ToolStripMenuItem resultsToolStripMenuItem;
        private ToolStripMenuItem explorerToolStripMenuItem;
        private ToolStripMenuItem inputToolStripMenuItem;
        private ToolStripMenuItem projectInfoToolStripMenuItem;
        private ToolStripMenuItem flowsheetToolStripMenuItem2;
        private ToolStripMenuItem feedToolStripMenuItem;
        private ToolStripMenuItem arrayDataToolStripMenuItem;
        private ToolStripMenuItem flowRatesToolStripMenuItem;
        private ToolStripMenuItem scalingStrippingToolStripMenuItem1;
        private ToolStripMenuItem cO2StrippingToolStripMenuItem;
        private ToolStripMenuItem pumpingToolStripMenuItem;
        private ToolStripMenuItem calculateToolStripMenuItem;
        private ToolStripMenuItem reportsToolStripMenuItem;
        private ToolStripMenuItem unitOpReportsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton singlePassTSButton;
        private ToolStripButton twoPassTSButton;
        private ToolStripButton twoStageTSButton;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripLabel toolStripLabel2;
        private ToolStripButton feedPreDoseToolStripButton;
        private ToolStripButton feedAfterDoseToolStripButton;
        private ToolStripButton interpassDosingTSButton;
        private ToolStripButton productDoseToolStripButton;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripLabel toolStripLabel3;
        private ToolStripButton feedStripperToolStripButton;
        private ToolStripButton interPassStripperTSButton;
        private ToolStripButton productStripperToolStripButton;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton toolStripButton15;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton interpassPumpTSButton;
        private Label lblRecovery1;
        private Label label13;
        private Label lblRecycle1Flow;
        private NumericUpDown nudSysRecovery;
        private Label lblSysRecovery;
        private TextBox txtRecovery2;
        private Label lblRecovery2;
        private SplitContainer splitContainer2;
        private ToolStripMenuItem threePassToolStripMenuItem;
        private ToolStripButton threePassTSButton;
        private ToolStripButton preProductPumpTSButton;
        private ToolStripButton preProductDoseToolStripButton;
        private ToolStripButton preProductStripperToolStripButton;
        private TextBox txtRecovery3;
        private Button btnPreProductDosing;
        private Button btnPreProductStripper;
        private Button btnProductPump;
        private Button btnRO3;
        private Label lblRecovery3;
        private ToolStripMenuItem preProductDosingToolStripMenuItem;
        private ToolStripMenuItem cO2StripperPreProductToolStripMenuItem;
        private ToolStripMenuItem preProductPumpToolStripMenuItem;
        private ToolStripButton threePassInterTSButton;
        private ToolStripMenuItem threePassInterToolStripMenuItem;
        private ToolStripButton argoAnalyzerToolStripButton;
        private Button btnArgoAnalyzer;
        private ToolStripMenuItem argoAnalyzerToolStripMenuItem;
        private ToolStripButton EDITSButton;
        private ToolStripMenuItem eDIToolStripMenuItem;
        private Button btnEDI;
        private Button btnPelton;
        private Button btnTurbo;
        private Button btnERI;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripButton ERITSButton;
        private ToolStripButton TurboTSButton;
        private ToolStripButton PeltonTSButton;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private Label lblRO1FeedFlow;
        private Label lblRO2FeedFlow;
        private Label lblRO1PermFlow;
        private Label lblRO3PermFlow;
        private Label lblRO2PermFlow;
        private Label lblRO3FeedFlow;
        private Label lblRecycle2Flow;
        private Label lblRecycle3Flow;
        private Label lblRecycle5Flow;
        private Label lblRecycle4Flow;
        private Label lblChemP;
        private Label lblChemPP;
        private Label lblChemIP;
        private Label lblChemAD;
        private Label lblChemPD;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem workExchangerToolStripMenuItem;
        private ToolStripMenuItem pressureExchangerToolStripMenuItem;
        private ToolStripMenuItem peltonWheelToolStripMenuItem;
        private Panel pnlBottomRight;
        private Panel pnlBottomFeed;
        private Label lblConcTDS;
        private Label lblPermeateTDS;
        private Label lblFeedTDS;
        private Label label10;
        private Label lblConcLSI;
        private Label lblPermLSI;
        private Label lblConcSnDI;
        private Label lblFeedLSI;
        private Label lblConcPH;
        private Label lblPermSnDI;
        private Label lblConcAlkalinity;
        private Label label23;
        private Label lblPermPH;
        private Label lblFeedSnDI;
        private Label lblPermAlkalinity;
        private Label label22;
        private Label lblFeedPH;
        private Label label20;
        private Label lblFeedAlkalinity;
        private Label label19;
        private PictureBox pictureBox1;
        private Label label1;
        private Label label4;
        private Label label3;
        private Label label2;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem StepUptoolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripMenuItem reportOptionsToolStripMenuItem;
        private ToolStripButton argoConcToolStripButton;
        private Button btnArgoConc;
        private ToolStripMenuItem argoConcToolStripMenuItem;
        private Label label8;
        private Label label9;
        private Label lblConcAS;
        private Label lblFeedAS;
        private ToolStripLabel toolStripLabel4;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem combineStagesToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem cfToolStripMenuItem;
        private Button btnCF;
        private ToolStripButton CFTSButton;
        private Label lblPass1Conc;
        private Label lbl1stPassConcTDS;
        private Label lbl1stPassConcLSI;
        private Label lbl1stPassConcSDI;
        private Label lbl1stPassConcPH;
        private Label lbl1stPassConcAlk;
        private Label lbl1stPassConc;
        private Label label39;
        private Label lblPermeate;
        private Label label14;
        private ToolStripMenuItem designGuidelinesToolStripMenuItem;
        private PictureBox pictureBox2;
        private Label label12;
        private Label label11;
        private TextBox txtSysRecovery;
        private Label lblArrRecovery2;
        private TextBox txtArrRecovery2;
        private Label lblArrRecovery1;
        private TextBox txtArrRecovery1;
        private Label lblArrRecovery3;
        private TextBox txtArrRecovery3;
        private ToolStripButton product_1DoseToolStripButton;
        private Label lblChemP1;
        private Button btnProduct1Dose;
        private ToolStripMenuItem product_1DosingToolStripMenuItem;
        private TabPage tabPage2;

        #endregion

        #region Constructor, Destructor

        /// <summary>
        /// Calls only InitializeComponent, so the double-buffering styles below are not applied,
        /// m_FileName stays empty and m_isNew stays false.
        /// </summary>
        public FlowSheetForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Gives outside code read and write access to the toolStrip2 field. The setter only
        /// reassigns the field reference and does nothing to the control collection the previous
        /// strip was in.
        /// </summary>
        public ToolStrip childToolstrip
        {
            get
            {
                return toolStrip2;
            }
            set
            {
                toolStrip2 = value;
            }
        }
        /// <summary>
        /// Calls InitializeComponent first and then applies the paint styles and stores the
        /// arguments. A null fileName would replace the String.Empty default with null, because the
        /// argument is copied as is.
        /// </summary>
        public FlowSheetForm(string fileName, bool isNew)
            : base()
        {
            InitializeComponent();
            // Setting DoubleBuffered makes the form draw into an off-screen buffer and then copy
            // the finished frame to the screen, which cuts flicker when many controls redraw.
            this.DoubleBuffered = true;
            // UserPaint tells Windows Forms that the form paints itself instead of leaving
            // painting to the operating system.
            this.SetStyle(ControlStyles.UserPaint, true);
            // AllPaintingInWmPaint skips the separate background-erase message, so background and
            // foreground are painted in one pass. This is what lets double buffering avoid a
            // visible erase-then-draw flash.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            // OptimizedDoubleBuffer is the style flag behind double-buffered painting. It is set
            // explicitly here alongside the DoubleBuffered property.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // Kept so later file operations know which file this form represents.
            m_FileName = fileName;
            m_isNew = isNew;
        }


        /// <summary>
        /// Standard dispose pattern: disposing is true for an explicit Dispose call and false when
        /// the finalizer runs, and managed objects may be touched only in the first case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both checks are needed. On the finalizer path (disposing false) other managed
            // objects may already be collected, and components is null if nothing was ever added
            // to it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs on both paths so the base Form always releases its window handle and child
            // controls, even when components was null.
            base.Dispose(disposing);
        }

        #endregion
    }
}
