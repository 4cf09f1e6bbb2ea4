using System;
using System.Data;
using AppUI.Data;
using AppUI.Utility;
namespace AppUI
{

    public partial class FlowSheetForm : System.Windows.Forms.Form
    {
        public delegate bool DataChanged();

        public delegate bool RecalcNeeded();

        /// <summary>
        /// Sets RO Recycle labels
        /// </summary>
        private void SetRecycleLabels()
        {
            lblRO1FeedFlow.Visible = false;
            lblRO2FeedFlow.Visible = false;
            lblRO2PermFlow.Visible = false;
            lblRO3FeedFlow.Visible = false;
            lblRO3PermFlow.Visible = false;
            lblRecycle1Flow.Visible = false;
            lblRecycle2Flow.Visible = false;
            lblRecycle3Flow.Visible = false;
            lblRecycle4Flow.Visible = false;
            lblRecycle5Flow.Visible = false;
            //Single Pass 3 and Two Stage Labels
            if (FlowsheetData.isSingleStage || FlowsheetData.isTwoStage)
            {
                if (WinflowsData.FlowSpecification.Rows.Count > 0)
                {
                    if ((Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"])) > 0 ||
                    (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["ByPass"])) > 0)
                    {
                        lblRecycle1Flow.Visible = (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"])) > 0;
                        lblRO1FeedFlow.Visible = true;
                    }
                }
                if (FlowsheetData.isTwoStage)
                    lblRO2PermFlow.Visible = true;
            }
            //2 Pass
            else if (FlowsheetData.isTwoPass)
            {
                lblRO2FeedFlow.Visible = false;
                lblRO2PermFlow.Visible = true;
                lblRO3FeedFlow.Visible = false;
                lblRO3PermFlow.Visible = false;
                if ((Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"])) > 0 ||
                    (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["ByPass"])) > 0)
                {
                    lblRO1FeedFlow.Visible = true;
                    lblRecycle1Flow.Visible = (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"])) > 0;
                }
                if ((Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"])) > 0)
                    lblRO2FeedFlow.Visible = lblRecycle2Flow.Visible = true;

                if ((Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"])) > 0)
                    lblRO1FeedFlow.Visible = lblRecycle3Flow.Visible = true;
            }
            //3 Pass 
            else if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
                lblRO1FeedFlow.Visible = false;
                lblRO2FeedFlow.Visible = false;
                lblRO2PermFlow.Visible = true;
                lblRO3FeedFlow.Visible = false;
                lblRO3PermFlow.Visible = true;
                if ((Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"])) > 0 ||
                    (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["ByPass"])) > 0)
                {
                    lblRO1FeedFlow.Visible = true;
                    lblRecycle1Flow.Visible = (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"])) > 0;
                }
                if ((Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"])) > 0)
                    lblRO2FeedFlow.Visible = lblRecycle2Flow.Visible = true;
                if ((Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"])) > 0)
                    lblRO1FeedFlow.Visible = lblRecycle3Flow.Visible = true;
                if ((Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"])) > 0)
                    lblRO3FeedFlow.Visible = lblRecycle4Flow.Visible = true;
                if ((Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"])) > 0)
                {
                    lblRecycle5Flow.Visible = true;
                    if (FlowsheetData.isThreePassInter)
                        lblRO2FeedFlow.Visible = true;
                    else
                        lblRO1FeedFlow.Visible = true;
                }
            }
        }
        // Mono disables the open forms while any modal dialog shows and enables them again when it
        // closes, but, unlike .NET, does not give the focus back, so UpdateBottomPanelInfo's
        // ContainsFocus guard kept the Water Quality panel at 0.00 after Calculate or an input dialog.
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (Enabled) Focus();
        }
        private void UpdateBottomPanelInfo()
        {
            if (!this.ContainsFocus)
                return;
            try
            {
                //Feed
                float f;
                float l = 0;

                float s = 0;
                float p = 0;
                double al = 0;

                al = StreamsHelper.GetStreamAlkalinity((int)ConstituentsHelper.MAIN.FEED_STREAM_INDEX);
                lblFeedAlkalinity.Text = (double.IsNaN(al) || al < 0) ? "0.00" : al.ToString("0.00");

                f = StreamsHelper.GetStreamTDS((int)ConstituentsHelper.MAIN.FEED_STREAM_INDEX);
                lblFeedTDS.Text = (float.IsNaN(f)) ? "0.00" : f.ToString("0.00");
                Globals.TDS = System.Convert.ToSingle(lblFeedTDS.Text);

                p = StreamsHelper.GetStreampH((int)ConstituentsHelper.MAIN.FEED_STREAM_INDEX);
                lblFeedPH.Text = (float.IsNaN(p) || p < 0) ? "0.00" : p.ToString("0.00");

                if (f > 0)
                {
                    double _IonicStrength = StreamsHelper.CalculateStreamIS((int)ConstituentsHelper.MAIN.FEED_STREAM_INDEX);
                    Utilities.CalculateActCoefAndKii((double)_IonicStrength, Globals.Temperature, true);

                    l = StreamsHelper.GetStreamLSI((int)ConstituentsHelper.MAIN.FEED_STREAM_INDEX);
                    lblFeedLSI.Text = (float.IsNaN(l)) ? "0.00" : l.ToString("0.00");
                    Globals.f_LSI = System.Convert.ToSingle(lblFeedLSI.Text);
                }
                else
                    lblFeedLSI.Text = string.Format("{0:0.00}", 0);

                s = StreamsHelper.GetStreamStiffDavisIndex((int)ConstituentsHelper.MAIN.FEED_STREAM_INDEX);
                lblFeedSnDI.Text = s.ToString("0.00");
                Globals.f_SDI = System.Convert.ToSingle(lblFeedSnDI.Text);

                //Permeate
                p = f = l = s = 0;
                al = 0;
                al = StreamsHelper.GetStreamAlkalinity((int)ConstituentsHelper.MAIN.PERMEATE_STREAM_INDEX);
                lblPermAlkalinity.Text = (double.IsNaN(al) || al < 0) ? "0.00" : al.ToString("0.00");

                f = StreamsHelper.GetStreamTDS((int)ConstituentsHelper.MAIN.PERMEATE_STREAM_INDEX);
                lblPermeateTDS.Text = (float.IsNaN(f)) ? "0.00" : f.ToString("0.00");

                p = StreamsHelper.GetStreampH((int)ConstituentsHelper.MAIN.PERMEATE_STREAM_INDEX);
                lblPermPH.Text = (float.IsNaN(p) || p < 0) ? "0.00" : p.ToString("0.00");

                if (f > 0)
                {
                    double _IonicStrength = StreamsHelper.CalculateStreamIS((int)ConstituentsHelper.MAIN.PERMEATE_STREAM_INDEX);
                    Utilities.CalculateActCoefAndKii((double)_IonicStrength, Globals.Temperature, true);

                    l = StreamsHelper.GetStreamLSI((int)ConstituentsHelper.MAIN.PERMEATE_STREAM_INDEX);
                    lblPermLSI.Text = (float.IsNaN(l)) ? "0.00" : l.ToString("0.00");
                }
                else
                    lblPermLSI.Text = string.Format("{0:0.00}", 0);

                s = StreamsHelper.GetStreamStiffDavisIndex((int)ConstituentsHelper.MAIN.PERMEATE_STREAM_INDEX);
                lblPermSnDI.Text = (float.IsNaN(s)) ? "0.00" : s.ToString("0.00");

                //Concentrate
                f = l = s = p = 0;
                al = 0;
                al = StreamsHelper.GetStreamAlkalinity((int)ConstituentsHelper.MAIN.CONCENTRATE_STREAM_INDEX);
                lblConcAlkalinity.Text = (double.IsNaN(al) || al < 0) ? "0.00" : al.ToString("0.00");

                f = StreamsHelper.GetStreamTDS((int)ConstituentsHelper.MAIN.CONCENTRATE_STREAM_INDEX);
                lblConcTDS.Text = (float.IsNaN(f)) ? "0.00" : f.ToString("0.00");

                p = StreamsHelper.GetStreampH((int)ConstituentsHelper.MAIN.CONCENTRATE_STREAM_INDEX);
                lblConcPH.Text = (float.IsNaN(p) || p < 0) ? "0.00" : p.ToString("0.00");

                if (f > 0)
                {
                    double _IonicStrength = StreamsHelper.CalculateStreamIS((int)ConstituentsHelper.MAIN.CONCENTRATE_STREAM_INDEX);
                    Utilities.CalculateActCoefAndKii((double)_IonicStrength, Globals.Temperature, true);

                    l = StreamsHelper.GetStreamLSI((int)ConstituentsHelper.MAIN.CONCENTRATE_STREAM_INDEX);
                    lblConcLSI.Text = (float.IsNaN(l)) ? "0.00" : l.ToString("0.00");
                }
                else
                    lblConcLSI.Text = string.Format("{0:0.00}", 0);

                s = StreamsHelper.GetStreamStiffDavisIndex((int)ConstituentsHelper.MAIN.CONCENTRATE_STREAM_INDEX);
                lblConcSnDI.Text = (float.IsNaN(s)) ? "0.00" : s.ToString("0.00");

                //1st Pass RO Conc
                if (!FlowsheetData.isSingleStage)
                {
                    lbl1stPassConc.Visible = lbl1stPassConcAlk.Visible = lbl1stPassConcLSI.Visible = lbl1stPassConcPH.Visible
                        = lbl1stPassConcSDI.Visible = lbl1stPassConcTDS.Visible = true;
                    al = StreamsHelper.GetStreamAlkalinity(10);
                    lbl1stPassConcAlk.Text = (double.IsNaN(al) || al < 0) ? "0.00" : al.ToString("0.00");

                    f = StreamsHelper.GetStreamTDS(10);
                    lbl1stPassConcTDS.Text = (float.IsNaN(f)) ? "0.00" : f.ToString("0.00");

                    p = StreamsHelper.GetStreampH(10);
                    lbl1stPassConcPH.Text = (float.IsNaN(p) || p < 0) ? "0.00" : p.ToString("0.00");

                    if (f > 0)
                    {
                        double _IonicStrength = StreamsHelper.CalculateStreamIS((int)ConstituentsHelper.MAIN.RO_FIRST_PASS_CONC_STREAM_INDEX);
                        Utilities.CalculateActCoefAndKii((double)_IonicStrength, Globals.Temperature, true);

                        l = StreamsHelper.GetStreamLSI(10);
                        lbl1stPassConcLSI.Text = (float.IsNaN(l)) ? "0.00" : l.ToString("0.00");
                    }
                    else
                        lbl1stPassConcLSI.Text = string.Format("{0:0.00}", 0);

                    s = StreamsHelper.GetStreamStiffDavisIndex((int)ConstituentsHelper.MAIN.RO_FIRST_PASS_CONC_STREAM_INDEX);
                    lbl1stPassConcSDI.Text = (float.IsNaN(s)) ? "0.00" : s.ToString("0.00");
                }
                else
                    lbl1stPassConc.Visible = lbl1stPassConcAlk.Visible = lbl1stPassConcLSI.Visible = lbl1stPassConcPH.Visible
                        = lbl1stPassConcSDI.Visible = lbl1stPassConcTDS.Visible = false;

            }
            catch { }
        }

        private void SetToolBar()
        {
            singlePassTSButton.Checked = FlowsheetData.isSingleStage;
            twoPassTSButton.Checked = FlowsheetData.isTwoPass;
            twoStageTSButton.Checked = FlowsheetData.isTwoStage;
            threePassInterTSButton.Checked = FlowsheetData.isThreePassInter;
            threePassTSButton.Checked = FlowsheetData.isThreePass;
            feedPreDoseToolStripButton.Checked = FlowsheetData.isFeedPreDose;
            feedAfterDoseToolStripButton.Checked = FlowsheetData.isFeedAfterDose;
            interpassDosingTSButton.Checked = FlowsheetData.isInterDose;
            preProductDoseToolStripButton.Checked = FlowsheetData.isPreProductDose;
            productDoseToolStripButton.Checked = FlowsheetData.isProductDose;
            product_1DoseToolStripButton.Checked = FlowsheetData.isProduct1Dose;
            // The feed stripper's handler runs on Click, not on CheckedChanged as the others do.
            if (feedStripperToolStripButton.Checked != FlowsheetData.isFeedStripper)
                feedStripperToolStripButton.PerformClick();
            interPassStripperTSButton.Checked = FlowsheetData.isInterStripper;
            preProductStripperToolStripButton.Checked = FlowsheetData.isPreProductStripper;
            productStripperToolStripButton.Checked = FlowsheetData.isProductStripper;
            interpassPumpTSButton.Checked = FlowsheetData.isInterPump;
            preProductPumpTSButton.Checked = FlowsheetData.isPreProductPump;
            toolStripButton15.Checked = FlowsheetData.isFeedByPass;
            EDITSButton.Checked = FlowsheetData.isEDI;
            ERITSButton.Checked = FlowsheetData.isERI;
            TurboTSButton.Checked = FlowsheetData.isTurbo;
            PeltonTSButton.Checked = FlowsheetData.isPelton;
            argoAnalyzerToolStripButton.Checked = FlowsheetData.isArgoAnalyzer;
            argoConcToolStripButton.Checked = FlowsheetData.isArgoConc;

            if (Globals.IsTurboCharge)
                TurboTSButton.Checked = true;
            else
                TurboTSButton.Checked = false;

            if (Globals.IsAutoDesignCalculated)
            {
                viewToolStripMenuItem.Enabled = true;
                unitOpReportsToolStripMenuItem.Enabled = true;
                Globals.IsPexWexCalculated = true;
                Globals.IsEDICalculated = true;

                lblSysRecovery.Visible = true;
                txtSysRecovery.Visible = true;
                txtSysRecovery.Text = Globals.SystemRecovery;

            }

            // After the wizard the flowsheet takes the layout it chose. The flag is cleared first:
            // showing a control repaints the panel at once under Mono, which comes back here.
            if (Globals.IsWizardTemp) {
                Globals.IsWizardTemp = false;
                SetFlowSheetControls();
                MainPanel.Invalidate();
                DisplayChemicalName();
            }
        }

        private void DisplayChemicalName()
        {
            string _ChemName;

            lblChemAD.Text = lblChemIP.Text = lblChemP.Text = lblChemPD.Text = lblChemPP.Text = lblChemP1.Text = "None";
            Globals.Prod1Chem = Globals.ProdChem = Globals.PreProdChem = Globals.InterPassChem = Globals.FeedAfterChem = Globals.FeedPreChem = "None";

            DataRow dr = WinflowsData.Dosing.Rows.Find((int)ConstituentsHelper.CALCTYPE.FEED_PRE);
            if (dr != null)
            {
                _ChemName = Convert.ToString((MasterData.Chemicals.Rows.Find(dr["chemicalid"]))["ChemicalName"]);
                Globals.FeedPreChem = _ChemName;
            }

            dr = WinflowsData.Dosing.Rows.Find((int)ConstituentsHelper.CALCTYPE.FEED_AFTER);
            if (dr != null)
            {
                _ChemName = Convert.ToString((MasterData.Chemicals.Rows.Find(dr["chemicalid"]))["ChemicalName"]);
                Globals.FeedAfterChem = _ChemName;
            }

            dr = WinflowsData.Dosing.Rows.Find((int)ConstituentsHelper.CALCTYPE.INTER);
            if (dr != null)
            {
                _ChemName = Convert.ToString((MasterData.Chemicals.Rows.Find(dr["chemicalid"]))["ChemicalName"]);
                Globals.InterPassChem = _ChemName;
            }

            dr = WinflowsData.Dosing.Rows.Find((int)ConstituentsHelper.CALCTYPE.PREPRODUCT);
            if (dr != null)
            {
                _ChemName = Convert.ToString((MasterData.Chemicals.Rows.Find(dr["chemicalid"]))["ChemicalName"]);
                Globals.PreProdChem = _ChemName;
            }

            dr = WinflowsData.Dosing.Rows.Find((int)ConstituentsHelper.CALCTYPE.PRODUCT);
            if (dr != null)
            {
                _ChemName = Convert.ToString((MasterData.Chemicals.Rows.Find(dr["chemicalid"]))["ChemicalName"]);
                Globals.ProdChem = _ChemName;
            }
            
            dr = WinflowsData.Dosing.Rows.Find((int)ConstituentsHelper.CALCTYPE.PRODUCT1);
            if (dr != null)
            {
                _ChemName = Convert.ToString((MasterData.Chemicals.Rows.Find(dr["chemicalid"]))["ChemicalName"]);
                Globals.Prod1Chem = _ChemName;
            }

            dr = WinflowsData.Argo.Rows.Find((int)ConstituentsHelper.CALCTYPE.FEED_STREAM);
            if (dr != null)
                Globals.FeedAS = Convert.ToString(dr["AScalantName"]);

            dr = WinflowsData.Argo.Rows.Find((int)ConstituentsHelper.CALCTYPE.CONC_STREAM);
            if (dr != null)
                Globals.ConcAS = Convert.ToString(dr["AScalantName"]);

            //display
            lblChemPD.Text = Globals.FeedPreChem;
            lblChemAD.Text = Globals.FeedAfterChem;
            lblChemIP.Text = Globals.InterPassChem;
            lblChemPP.Text = Globals.PreProdChem;
            lblChemP.Text = Globals.ProdChem;
            lblChemP1.Text = Globals.Prod1Chem;
            lblFeedAS.Text = Globals.FeedAS;
            lblConcAS.Text = Globals.ConcAS;

        }

        private void ClearArgoInfo(int id) {
            DataRow dr = WinflowsData.Argo.Rows.Find(id);
            if (dr != null)
            {
                dr.Delete();
            }

            if (id == 1)
                lblFeedAS.Text = Globals.FeedAS = "Untreated";

            if (id == 2)
                lblConcAS.Text = Globals.ConcAS = "Untreated";
        }

        private void ClearChemicalInfo(int id)
        {
            DataRow dr = WinflowsData.Dosing.Rows.Find(id);
            if (dr != null)
            {
                dr.Delete();
            }
        }

        private void ClearStripperInfo(int type)
        {
            DataRow dr = WinflowsData.Stripping.Rows.Find(type);
            if (dr != null)
            {
                dr.Delete();
            }
        }

        private void ClearROInfo(int id)
        {
            DataRow dr = WinflowsData.ROData.Rows.Find(id);
            if (dr != null)
            {
                dr.Delete();
            }
            WinflowsData.FlowSpecification.Rows[0]["Recovery" + (id == 0 ? "" : Convert.ToString(id))] = 75;
            WinflowsData.WinflowsDataBase.AcceptChanges();
        }

        private void AlignChemLabels()
        {
            lblChemPD.Left = btnFeedPreDose.Left + btnFeedPreDose.Width / 2 - lblChemPD.Width / 2;
            lblChemAD.Left = btnFeedAfterDose.Left + btnFeedAfterDose.Width / 2 - lblChemAD.Width / 2;
            lblChemIP.Left = btnInterpassDosing.Left + btnInterpassDosing.Width / 2 - lblChemIP.Width / 2;
            lblChemPP.Left = btnPreProductDosing.Left + btnPreProductDosing.Width / 2 - lblChemPP.Width / 2;
            lblChemP.Left = btnProductDose.Left + btnProductDose.Width / 2 - lblChemP.Width / 2;
            lblChemP1.Left = btnProduct1Dose.Left + btnProduct1Dose.Width / 2 - lblChemP1.Width / 2;
            lblConcAS.Left = btnArgoConc.Left + btnArgoConc.Width / 2 - lblConcAS.Width / 2;
            lblFeedAS.Left = btnArgoAnalyzer.Left + btnArgoAnalyzer.Width / 2 - lblFeedAS.Width / 2;
        }
        private void txtArrRecovery1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void txtArrRecovery2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void txtArrRecovery3_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void txtSysRecovery_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void TurboTSButton_Click(object sender, EventArgs e)
        {
            IsMsgDone = false;
        }

    }
}
