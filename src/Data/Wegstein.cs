/*
 * Drives a recycle loop toward convergence by comparing a guessed stream with the stream
 * calculated from it and, when they differ, writing a new guess back into WinflowsData.streams.
 * WegsteinM speeds up the ion composition with Wegstein's method after a first direct-substitution
 * step. RecycleConvergence always uses direct substitution but also checks species totals, flow
 * and pressure. Both methods share the iteration counter and the XOld/YOld history, and nothing
 * but the WegIterations setter lowers the counter. A return of true means stop: either converged,
 * or the iteration limit was passed and an error was set.
 */
using System;
using System.Diagnostics;
using AppUI.Utility;

namespace AppUI.Data
{
	    public class Wegstein
    {
        /// <summary>
        /// Counts calls that produced a new guess; the constructor starts it at 1.
        /// </summary>
        private int nWegIters;
        private int nDirect = 2;
        private int nMaxIters = 25;
        private double floatDamp = 1d;
        /// <summary>
        /// The Wegstein factor q is clamped to [floatLBound, floatUBound], which is -1 to 0 as set
        /// in the constructor.
        /// </summary>
        private double floatUBound;
        private double floatLBound = -1d;
        private double floatTolerance = 0.001d;
        /// <summary>
        /// Computed values at or below this are skipped in the convergence test, which also avoids
        /// dividing by zero.
        /// </summary>
        private double floatIgnore = 0.01d;
        private double[] static_Wegstein_Ynew = new double[34];
        private double[] YNew = new double[34];
        private double[] YOld = new double[34];
        private double[] XGuess = new double[34];
        private double[] XNew = new double[34];
        private double[] XOld = new double[34];
        private double[] XNewTOT = new double[19];
        private double[] YNewTOT = new double[19];
        private double[] static_Wegstein_Yold = new double[34];
        private double[] static_Wegstein_Xguess = new double[34];
        private double[] static_Wegstein_Xnew = new double[34];
        private double[] static_Wegstein_Xold = new double[34];
        public Wegstein()
        {
            nWegIters = 1;
            nDirect = 2;
            // Overrides the field initializer of 25, so the limit is 50 iterations.
            nMaxIters = 50;
            floatDamp = 1d;
            floatUBound = 0d;
            floatLBound = -1d;
            floatTolerance = 0.001d;
            floatIgnore = 0.01d;
        }
        public int WegIterations
        {
            get
            {
                return this.nWegIters;
            }
            set
            {
                this.nWegIters = value;
            }
        }
        public bool WegsteinM(int nGuess, int nCalc)
        {
            bool result = false;
            double num = 0d;
            double num2 = 0d;
            double num3 = 0d;
            double num4 = 0d;
            result = true;
            // Both tolerances are reset on every call, so values set elsewhere do not persist.
            this.floatIgnore = 1E-16;
            this.floatTolerance = 1E-3;
            if (nWegIters > this.nMaxIters)
            {
                ErrorHelper.SetError(ErrorHelper.ErrorTypes.MaxIterationsExceeded);
                return result;
            }
            this.XNew = StreamsHelper.GetStreamComposition(nGuess);
            this.YNew = StreamsHelper.GetStreamComposition(nCalc);
            // Converged when every component whose computed value is above floatIgnore differs
            // from the guess by at most 0.1% relative to the computed value.
            for (int i = 0; i <= 33; i++)
            {
                if (this.YNew[i] > this.floatIgnore && Math.Abs((this.XNew[i] - this.YNew[i]) / this.YNew[i]) > this.floatTolerance)
                {
                    result = false;
                    break;
                }
            }
            if (result)
            {
                return result;
            }
            // Flow, temperature, pressure, pH and SDI are copied straight from the calculated
            // stream without acceleration.
            WinflowsData.streams[nGuess].Flow = StreamsHelper.GetStreamFlow(nCalc);
            WinflowsData.streams[nGuess].Temperature = StreamsHelper.GetStreamTemperature(nCalc);
            WinflowsData.streams[nGuess].Pressure = StreamsHelper.GetStreamPressure(nCalc);
            WinflowsData.streams[nGuess].PH = StreamsHelper.GetStreampH(nCalc);
            WinflowsData.streams[nGuess].SDI = StreamsHelper.GetStreamSDI(nCalc);
            // With nDirect at 2 and the counter starting at 1, only the first call takes this
            // branch and does plain substitution with factor 1. floatDamp applies only if
            // WegIterations has been set to 0 or less.
            if (this.nWegIters < this.nDirect)
            {
                if (this.nWegIters == 1)
                {
                    num4 = 1d;
                }
                else
                {
                    num4 = this.floatDamp;
                }
                for (int j = 0; j <= 33; j++)
                {
                    this.XGuess[j] = this.YNew[j] * num4 + this.XNew[j] * (1d - num4);
                }
            }
            else
            {
                // Slope s = dY/dX from the last two iterates, q = s/(s-1), clamped to [-1, 0],
                // then new X = q*X + (1-q)*Y. Example: s = 0.5 gives q = -1 and X' = 2Y - X; s = 3
                // gives q = 1.5, which is clamped to 0 and becomes plain substitution.
                for (int k = 0; k <= 33; k++)
                {
                    num2 = this.YNew[k] - this.YOld[k];
                    num3 = this.XNew[k] - this.XOld[k];
                    // A zero step in X and a slope of exactly 1 are nudged so the divisions never
                    // hit zero.
                    if (num3 == 0d)
                    {
                        num3 = 0.0001d;
                    }
                    num = num2 / num3;
                    if (num == 1d)
                    {
                        num = 1.0001d;
                    }
                    num4 = num / (num - 1d);
                    if (num4 > this.floatUBound)
                    {
                        num4 = this.floatUBound;
                    }
                    if (num4 < this.floatLBound)
                    {
                        num4 = this.floatLBound;
                    }
                    this.XGuess[k] = this.XNew[k] * num4 + this.YNew[k] * (1d - num4);
                }
            }
            // Copying element by element keeps the saved history separate from the arrays returned
            // on the next call.
            for (int l = 0; l <= 33; l++)
            {
                WinflowsData.streams[nGuess].Ions[l] = this.XGuess[l];
                this.XOld[l] = this.XNew[l];
                this.YOld[l] = this.YNew[l];
            }
            result = false;
            nWegIters++;
            Trace.WriteLine("Wegsteinn : " + nWegIters);
            return result;
        }
        public bool RecycleConvergence(int nGuess, int nCalc)
        {
            bool result = false;
            result = true;
            this.floatIgnore = 1E-16;
            this.floatTolerance = 1E-3;
            if (nWegIters > this.nMaxIters)
            {
                ErrorHelper.SetError(ErrorHelper.ErrorTypes.MaxIterationsExceeded);
                return result;
            }
            this.XNew = StreamsHelper.GetStreamComposition(nGuess);
            this.YNew = StreamsHelper.GetStreamComposition(nCalc);
            this.XNewTOT = StreamsHelper.GetTotalSpecies(this.XNew);
            this.YNewTOT = StreamsHelper.GetTotalSpecies(this.YNew);
            // Compares the 19 species totals from GetTotalSpecies rather than the 34 components,
            // then also requires flow and pressure to agree within 0.1%; temperature is not
            // checked.
            for (int i = 0; i <= 18; i++)
            {
                if (this.YNewTOT[i] > this.floatIgnore && Math.Abs(this.XNewTOT[i] - this.YNewTOT[i]) / this.YNewTOT[i] > this.floatTolerance)
                {
                    result = false;
                    break;
                }
            }
            double streamFlow = StreamsHelper.GetStreamFlow(nGuess);
            double streamFlow2 = StreamsHelper.GetStreamFlow(nCalc);
            if (Math.Abs(streamFlow - streamFlow2) / streamFlow2 > this.floatTolerance)
            {
                result = false;
            }
            double streamPressure = StreamsHelper.GetStreamPressure(nGuess);
            double streamPressure2 = StreamsHelper.GetStreamPressure(nCalc);
            if (Math.Abs(streamPressure - streamPressure2) / streamPressure2 > this.floatTolerance)
            {
                result = false;
            }
            if (result)
            {
                return result;
            }
            WinflowsData.streams[nGuess].Flow = StreamsHelper.GetStreamFlow(nCalc);
            WinflowsData.streams[nGuess].Temperature = StreamsHelper.GetStreamTemperature(nCalc);
            WinflowsData.streams[nGuess].Pressure = StreamsHelper.GetStreamPressure(nCalc);
            WinflowsData.streams[nGuess].PH = StreamsHelper.GetStreampH(nCalc);
            WinflowsData.streams[nGuess].SDI = StreamsHelper.GetStreamSDI(nCalc);
            // Direct substitution: the next guess is the calculated composition unchanged.
            for (int j = 0; j <= 33; j++)
            {
                this.XGuess[j] = this.YNew[j];
            }
            for (int k = 0; k <= 33; k++)
            {
                WinflowsData.streams[nGuess].Ions[k] = this.XGuess[k];
                this.XOld[k] = this.XNew[k];
                this.YOld[k] = this.YNew[k];
            }
            result = false;
            nWegIters++;
            Trace.WriteLine("Recycle Iteration : " + nWegIters);
            return result;
        }
    }

}
