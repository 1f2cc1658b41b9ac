/*
 * Runs the main window of a curve-fitting explorer and implements IView, so a presenter drives it
 * only through the four subscribable events and the two message methods. Opening a file fills the
 * data list. Selecting an entry, pressing Enter in a parameter box, or clicking Calculate reads
 * the text boxes into a CalculationParams, raises Calculate, and caches the returned point arrays
 * before filling the boxes, the flag and the graph. Draw, or Enter in a result box, raises Build
 * with the typed coefficients instead and replaces only the fitted curve. The graph is always
 * redrawn from the cached arrays, so toggling a series or a repaint needs no new calculation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using MinLMProcessor;

namespace MinLMExplorer
{
    public partial class MainForm : Form, IView
    {
        /// <summary>
        /// Combo box item that pairs a Jacobian method with its display text; ToString returns that
        /// text, so the ComboBox shows the label while the code reads Method from SelectedItem.
        /// </summary>
        private class MethodDescription
        {
            public LMProcessor.Method Method { get; private set; }
            public string Text { get; private set; }

            public MethodDescription(LMProcessor.Method method, string text)
            {
                Method = method;
                Text = text;
            }

            public override string ToString()
            {
                return Text;
            }
        }

        /// <summary>
        /// Built with new NumberFormatInfo(), which uses culture-independent settings with '.' as
        /// the decimal separator. ParseDoubleValue parses with it, so typed numbers are read the
        /// same way whatever the system culture is.
        /// </summary>
        private NumberFormatInfo NumberFormatInfo;
        /// <summary>
        /// The five arrays are the last calculation's curves, kept so DrawGraph can redraw without
        /// calling the presenter. RedrawWithCoeffs replaces only CalculatedData, and
        /// CtCorrectionData stays null when the result carries no Ct correction.
        /// </summary>
        private LMProcessor.Pt[] SourceData;
        private LMProcessor.Pt[] CalculatedData;
        private LMProcessor.Pt[] NormalizedDataForPlate;
        private LMProcessor.Pt[] NormalizedDataForRotor;
        private LMProcessor.Pt[] CtCorrectionData;
        /// <summary>
        /// Number of leading points the last calculation ignored; DrawGraph draws a vertical marker
        /// at that point index.
        /// </summary>
        private int CuttedPointsCount;
        /// <summary>
        /// Shared estimation settings, passed with every calculation and rebuild and handed to the
        /// filtration dialog.
        /// </summary>
        private LMProcessor.EstimationParams EstimationParams;
        /// <summary>
        /// Visibility of each series; the status-strip labels toggle them and DrawGraph skips a
        /// disabled series both when drawing and when computing the axis bounds.
        /// </summary>
        private bool EnableSourceGraph;
        private bool EnableCalculatedGraph;
        private bool EnablePlateGraph;
        private bool EnableRotorGraph;
        private bool EnableCtCorrectionGraph;
        /// <summary>
        /// Stays false (its default) until the first DisplayResults completes, and DisplayResults
        /// clears it while it writes controls. Setting MethodComboBox.SelectedIndex from code
        /// therefore does not trigger a recalculation that would loop back into DisplayResults.
        /// </summary>
        private bool enableControlReaction;
        /// <summary>
        /// Path of the last opened file; CalculateAllButton_Click derives the default CSV name and
        /// folder from it.
        /// </summary>
        private string FileName;
        /// <summary>
        /// Backing delegates for the events below; keeping them as fields lets the form check for
        /// null and use the handler's return value directly.
        /// </summary>
        private OpenDataFileEventHandler OpenDataFileEventHandler;
        private CalculateEventHandler CalculateEventHandler;
        private BuildEventHandler BuildGraphEventHandler;
        private CalculateAllToFileEventHandler CalculateAllToFileEventHandler;

        public MainForm()
        {
            NumberFormatInfo = new NumberFormatInfo();
            // Only the currency separator is set here; the number separator of a fresh
            // NumberFormatInfo is already '.'.
            NumberFormatInfo.CurrencyDecimalSeparator = ".";

            // The order matters: controls must exist before InitializeControls fills them, and
            // Initialize(null) then blanks every box and disables the inputs until a file is
            // opened.
            InitializeComponent();
            InitializeControls();
            Initialize(null);
        }

        public void ShowMessage(string message)
        {
            MessageBox.Show(message);
        }

        public void ShowError(string message)
        {
            MessageBox.Show(message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// With a multicast delegate, the value the form receives comes from the last subscriber,
        /// so one presenter subscription per event is expected.
        /// </summary>
        public event OpenDataFileEventHandler OpenDataFile
        {
            add { OpenDataFileEventHandler += value; }
            remove { OpenDataFileEventHandler -= value; }
        }

        public event CalculateEventHandler Calculate
        {
            add { CalculateEventHandler += value; }
            remove { CalculateEventHandler -= value; }
        }

        public event BuildEventHandler Build
        {
            add { BuildGraphEventHandler += value; }
            remove { BuildGraphEventHandler -= value; }
        }

        public event CalculateAllToFileEventHandler CalculateAllToFile
        {
            add { CalculateAllToFileEventHandler += value; }
            remove { CalculateAllToFileEventHandler -= value; }
        }

        /// <summary>
        /// Resets all displayed values and then loads the new entry names. A null array, as on
        /// startup or when the open handler returns null, leaves the inputs disabled. No entry is
        /// selected afterwards, so nothing is calculated until the user picks one.
        /// </summary>
        private void Initialize(string[] dataNames)
        {
            InitializeParameters();
            InitializeFlags();

            if (dataNames != null)
            {
                DataListBox.Items.AddRange(dataNames);
                EnableControls(true);
            }
            else
            {
                EnableControls(false);
            }
        }

        private void InitializeControls()
        {
            MethodComboBox.Items.Add(new MethodDescription(LMProcessor.Method.Digital, "Численно"));
            MethodComboBox.Items.Add(new MethodDescription(LMProcessor.Method.Analytical, "Аналитически"));
            // This raises MethodComboBox_SelectedIndexChanged, which returns at once because
            // enableControlReaction is still false.
            MethodComboBox.SelectedIndex = 0;

            EnableSourceGraph = true;
            EnableCalculatedGraph = true;
            EnablePlateGraph = true;
            EnableRotorGraph = true;
            EnableCtCorrectionGraph = true;

            EstimationParams = new LMProcessor.EstimationParams();
            OverallFlagDescriptionLabel.Text = string.Empty;

            var calculationParams = new LMProcessor.CalculationParams();
            // The designer limits this control to 0–8, and NumericUpDown throws if it is given a
            // value outside its range, so the library default must fall inside it.
            CuttedPointsMaxCountNumericUpDown.Value = calculationParams.CuttedPointsMaxCount;
        }

        /// <summary>
        /// Only SourceData and CalculatedData are cleared, but that is enough: DrawGraph requires
        /// both to be non-null, so after the Refresh below the panel paints blank.
        /// </summary>
        private void InitializeParameters()
        {
            SourceData = null;
            CalculatedData = null;

            // Any selection-change event this raises finds no selected item, so
            // CalculateAndDisplay returns without calling the presenter.
            DataListBox.Items.Clear();
            DataListBox.SelectedIndex = -1;

            CtTextBox.Text = string.Empty;
            RTextBox.Text = string.Empty;
            DTextBox.Text = string.Empty;
            AInitTextBox.Text = string.Empty;
            BInitTextBox.Text = string.Empty;
            CInitTextBox.Text = string.Empty;
            X0InitTextBox.Text = string.Empty;
            Y0InitTextBox.Text = string.Empty;
            AMinTextBox.Text = string.Empty;
            BMinTextBox.Text = string.Empty;
            CMinTextBox.Text = string.Empty;
            X0MinTextBox.Text = string.Empty;
            Y0MinTextBox.Text = string.Empty;
            AMaxTextBox.Text = string.Empty;
            BMaxTextBox.Text = string.Empty;
            CMaxTextBox.Text = string.Empty;
            X0MaxTextBox.Text = string.Empty;
            Y0MaxTextBox.Text = string.Empty;
            ATextBox.Text = string.Empty;
            BTextBox.Text = string.Empty;
            CTextBox.Text = string.Empty;
            X0TextBox.Text = string.Empty;
            Y0TextBox.Text = string.Empty;
            MinXLabel.Text = string.Empty;
            MaxXLabel.Text = string.Empty;
            MinYLabel.Text = string.Empty;
            MaxYLabel.Text = string.Empty;

            Refresh();
        }

        private void InitializeFlags()
        {
            OverallFlagLabel.BackColor = Color.Gray;
        }

        /// <summary>
        /// The cut-points spinner, the filtration button and the menu are not included and stay
        /// enabled.
        /// </summary>
        private void EnableControls(bool enable)
        {
            AInitTextBox.Enabled = enable;
            BInitTextBox.Enabled = enable;
            CInitTextBox.Enabled = enable;
            X0InitTextBox.Enabled = enable;
            Y0InitTextBox.Enabled = enable;
            AMinTextBox.Enabled = enable;
            BMinTextBox.Enabled = enable;
            CMinTextBox.Enabled = enable;
            X0MinTextBox.Enabled = enable;
            Y0MinTextBox.Enabled = enable;
            AMaxTextBox.Enabled = enable;
            BMaxTextBox.Enabled = enable;
            CMaxTextBox.Enabled = enable;
            X0MaxTextBox.Enabled = enable;
            Y0MaxTextBox.Enabled = enable;
            ATextBox.Enabled = enable;
            BTextBox.Enabled = enable;
            CTextBox.Enabled = enable;
            X0TextBox.Enabled = enable;
            Y0TextBox.Enabled = enable;
            DataListBox.Enabled = enable;
            MethodComboBox.Enabled = enable;
            CalculateButton.Enabled = enable;
            DrawButton.Enabled = enable;
            CalculateAllButton.Enabled = enable;
        }

        /// <summary>
        /// When useUserParams is false (a new list selection), the method and coefficient sets are
        /// sent as null so the handler picks them; estimation settings and the cut limit still come
        /// from the form. Any parse error or handler exception is shown in an error box, and the
        /// previous display is kept.
        /// </summary>
        private void CalculateAndDisplay(bool useUserParams)
        {
            if (DataListBox.SelectedItem == null || MethodComboBox.SelectedItem == null || CalculateEventHandler == null)
                return;

            try
            {
                // Parsing runs before the nulling below, so unparsable text in any box raises the
                // error even when a list selection would ignore that text.
                var calculationParams = GetCalculationParameters();

                if(!useUserParams)
                {
                    calculationParams.Method = null;
                    calculationParams.InitCoeffs = null;
                    calculationParams.MinCoeffs = null;
                    calculationParams.MaxCoeffs = null;
                }
  
                var result = CalculateEventHandler(DataListBox.SelectedIndex, calculationParams);

                // A null result leaves the cached arrays and every box unchanged.
                if (result == null)
                    return;

                SourceData = result.SourceData;
                CalculatedData = result.CalculationResult.CalculatedData;
                NormalizedDataForPlate = result.CalculationResult.NormalizedDataForPlate;
                NormalizedDataForRotor = result.CalculationResult.NormalizedDataForRotor;
                CtCorrectionData = result.CtCorrectionResult != null ? result.CtCorrectionResult.CtCorrectionData : null;
                CuttedPointsCount = result.CuttedPointsCount;

                // DisplayResults must run before DrawGraph only for the text boxes; the graph uses
                // the arrays assigned just above.
                DisplayResults(result);
                DisplayFlags(result.CalculationParams.EstimationParams, result.CalculationResult.EstimationResult);
                DrawGraph();
            }
            catch (Exception ex)
            {
                ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Evaluates the model with the coefficients typed into the result boxes (an empty box
        /// counts as 0) without refitting. Only the fitted curve, the flag and Ct/D/R change; the
        /// source and normalized curves stay from the last calculation.
        /// </summary>
        private void RedrawWithCoeffs()
        {
            if (DataListBox.SelectedItem == null || MethodComboBox.SelectedItem == null || BuildGraphEventHandler == null)
                return;

            try
            {
                var coeffs = GetCoeffs();
                var result = BuildGraphEventHandler(DataListBox.SelectedIndex, coeffs, EstimationParams);
                // Ct is shown here without the "raw / corrected" form, because this result type
                // carries no correction part.
                CalculatedData = result.CalculatedData;
                DisplayFlags(EstimationParams, result.EstimationResult);

                DrawGraph();

                CtTextBox.Text = DoubleToString(result.Ct);
                DTextBox.Text = DoubleToString(result.D);
                RTextBox.Text = DoubleToString(result.R, double.NaN);
            }
            catch (Exception ex)
            {
                ShowError(ex.Message);
            }
        }

        private void DisplayResults(LMProcessor.Result result)
        {
            // Keeps the combo assignment below from re-entering CalculateAndDisplay through
            // MethodComboBox_SelectedIndexChanged.
            enableControlReaction = false;

            // Uses the enum value as the combo index, which relies on Digital and Analytical
            // having the values 0 and 1, matching the order the items were added in
            // InitializeControls.
            MethodComboBox.SelectedIndex = (int)result.CalculationParams.Method;

            if (result.CtCorrectionResult == null)
            {
                CtTextBox.Text = DoubleToString(result.CalculationResult.Ct);
            }
            else
            {
                // Shows the uncorrected and corrected Ct side by side with two decimals, e.g.
                // "23.41 / 22.87".
                CtTextBox.Text = string.Format("{0} / {1}", result.CalculationResult.Ct.ToString("f2"), result.CtCorrectionResult.Ct.ToString("f2"));
            }

            DTextBox.Text = DoubleToString(result.CalculationResult.D);
            RTextBox.Text = DoubleToString(result.CalculationResult.R, double.NaN);

            AInitTextBox.Text = DoubleToString(result.CalculationParams.InitCoeffs.A);
            BInitTextBox.Text = DoubleToString(result.CalculationParams.InitCoeffs.B);
            CInitTextBox.Text = DoubleToString(result.CalculationParams.InitCoeffs.C);
            X0InitTextBox.Text = DoubleToString(result.CalculationParams.InitCoeffs.X0);
            Y0InitTextBox.Text = DoubleToString(result.CalculationParams.InitCoeffs.Y0);
            // Bounds equal to the double.MinValue or double.MaxValue sentinels show as empty
            // boxes. GetMinCoeffs and GetMaxCoeffs map an empty box back to the same sentinel, so
            // an unset bound survives a round trip.
            AMinTextBox.Text = DoubleToString(result.CalculationParams.MinCoeffs.A, double.MinValue);
            BMinTextBox.Text = DoubleToString(result.CalculationParams.MinCoeffs.B, double.MinValue);
            CMinTextBox.Text = DoubleToString(result.CalculationParams.MinCoeffs.C, double.MinValue);
            X0MinTextBox.Text = DoubleToString(result.CalculationParams.MinCoeffs.X0, double.MinValue);
            Y0MinTextBox.Text = DoubleToString(result.CalculationParams.MinCoeffs.Y0, double.MinValue);
            AMaxTextBox.Text = DoubleToString(result.CalculationParams.MaxCoeffs.A, double.MaxValue);
            BMaxTextBox.Text = DoubleToString(result.CalculationParams.MaxCoeffs.B, double.MaxValue);
            CMaxTextBox.Text = DoubleToString(result.CalculationParams.MaxCoeffs.C, double.MaxValue);
            X0MaxTextBox.Text = DoubleToString(result.CalculationParams.MaxCoeffs.X0, double.MaxValue);
            Y0MaxTextBox.Text = DoubleToString(result.CalculationParams.MaxCoeffs.Y0, double.MaxValue);

            ATextBox.Text = DoubleToString(result.Coeffs.A);
            BTextBox.Text = DoubleToString(result.Coeffs.B);
            CTextBox.Text = DoubleToString(result.Coeffs.C);
            X0TextBox.Text = DoubleToString(result.Coeffs.X0);
            Y0TextBox.Text = DoubleToString(result.Coeffs.Y0);

            enableControlReaction = true;
        }

        /// <summary>
        /// Formats with four decimals in the current culture, so the separator may be a comma.
        /// ParseDoubleValue turns commas back into dots, so text written here parses again.
        /// </summary>
        private string DoubleToString(double value)
        {
            return value.ToString("f4");
        }

        /// <summary>
        /// Returns an empty string when the value equals the sentinel. NaN needs its own test
        /// because NaN == NaN is false; e.g. an R of NaN with a NaN default gives "".
        /// </summary>
        private string DoubleToString(double value, double defaultValue)
        {
            if (double.IsNaN(value) && double.IsNaN(defaultValue))
            {
                return string.Empty;
            }

            if (value == defaultValue)
            {
                return string.Empty;
            }

            return DoubleToString(value);
        }

        /// <summary>
        /// Colours the overall flag by the estimation (green, yellow, orange) and labels it,
        /// appending the description in parentheses when there is one. Any other estimation value
        /// falls through to red.
        /// </summary>
        private void DisplayFlags(LMProcessor.EstimationParams estimationParams, LMProcessor.EstimationResult estimationResult)
        {
            var comment = estimationResult.Description ?? string.Empty;

            if(!string.IsNullOrEmpty(comment))
                comment = string.Format("({0})", comment);

            if (estimationResult.Estimation == LMProcessor.Estimation.Positive)
            {
                OverallFlagLabel.BackColor = Color.Green;
                OverallFlagDescriptionLabel.Text = "Положительный " + comment;
            }
            else if (estimationResult.Estimation == LMProcessor.Estimation.QuestionablePositive)
            {
                OverallFlagLabel.BackColor = Color.Yellow;
                OverallFlagDescriptionLabel.Text = "Сомнительный положительный " + comment;
            }
            else if (estimationResult.Estimation == LMProcessor.Estimation.QuestionableNegative)
            {
                OverallFlagLabel.BackColor = Color.Orange;
                OverallFlagDescriptionLabel.Text = "Сомнительный отрицательный " + comment;
            }
            else
            {
                OverallFlagLabel.BackColor = Color.Red;
                OverallFlagDescriptionLabel.Text = "Отрицательный " + comment;
            }
        }

        /// <summary>
        /// Rebuilds with the displayed coefficients only to refresh the flag; the graph and the
        /// text boxes are left untouched.
        /// </summary>
        private void UpdateFlags()
        {
            if (DataListBox.SelectedItem == null || MethodComboBox.SelectedItem == null || BuildGraphEventHandler == null)
                return;

            try
            {
                var result = BuildGraphEventHandler(DataListBox.SelectedIndex, GetCoeffs(), EstimationParams);
                DisplayFlags(EstimationParams, result.EstimationResult);
            }
            catch (Exception ex)
            {
                ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Entry point used by the toggles and Paint: does nothing until a calculation has filled
        /// the source, fitted and both normalized arrays, then draws with the current visibility
        /// flags.
        /// </summary>
        private void DrawGraph()
        {
            if (SourceData == null || CalculatedData == null || NormalizedDataForPlate == null || NormalizedDataForRotor == null)
                return;

            DrawGraph(SourceData, CalculatedData, NormalizedDataForPlate, NormalizedDataForRotor, CtCorrectionData, CuttedPointsCount, EnableSourceGraph, EnableCalculatedGraph, EnablePlateGraph, EnableRotorGraph, EnableCtCorrectionGraph);
        }

        /// <summary>
        /// Scales all enabled series into one frame and draws them. X pixels come from point index
        /// spacing, which is stepX per unit of X, and the Y range spans the min and max of all
        /// enabled, finite values.
        /// </summary>
        private void DrawGraph(LMProcessor.Pt[] sourceData, LMProcessor.Pt[] calculatedData, LMProcessor.Pt[] normalizedForPlateData, LMProcessor.Pt[] normalizedForRotorData, LMProcessor.Pt[] ctCorrectionData, int cuttedPointsCount, bool drawSource, bool drawCalculated, bool drawPlate, bool drawRotor, bool drawCtCorrection)
        {
            // When there are more source points than the panel is wide in pixels, nothing is
            // drawn.
            if (sourceData.Length > GraphPanel.Size.Width)
                return;

            var listX = new List<double>();
            var listY = new List<double>();
            var listMaxY = new List<double>();

            // The source bounds are taken without filtering NaN; the other series skip NaN values
            // before Min and Max.
            if(drawSource && sourceData != null)
            {
                listX.Add(sourceData.Min(o => o.X));
                listY.Add(sourceData.Min(o => o.Y));
                listMaxY.Add(sourceData.Max(o => o.Y));
            }

            if(drawCalculated && calculatedData != null)
            {
                listX.Add(calculatedData.Min(o => o.X));
                listY.Add(calculatedData.Where(o => !double.IsNaN(o.Y)).Min(o => o.Y));
                listMaxY.Add(calculatedData.Where(o => !double.IsNaN(o.Y)).Max(o => o.Y));
            }

            if (drawPlate && normalizedForPlateData != null)
            {
                listX.Add(normalizedForPlateData.Min(o => o.X));
                listY.Add(normalizedForPlateData.Where(o => !double.IsNaN(o.Y)).Min(o => o.Y));
                listMaxY.Add(normalizedForPlateData.Where(o => !double.IsNaN(o.Y)).Max(o => o.Y));
            }

            if (drawRotor && normalizedForRotorData != null)
            {
                listX.Add(normalizedForRotorData.Min(o => o.X));
                listY.Add(normalizedForRotorData.Where(o => !double.IsNaN(o.Y)).Min(o => o.Y));
                listMaxY.Add(normalizedForRotorData.Where(o => !double.IsNaN(o.Y)).Max(o => o.Y));
            }

            if (drawCtCorrection && ctCorrectionData != null)
            {
                listX.Add(ctCorrectionData.Min(o => o.X));
                listY.Add(ctCorrectionData.Where(o => !double.IsNaN(o.Y)).Min(o => o.Y));
                listMaxY.Add(ctCorrectionData.Where(o => !double.IsNaN(o.Y)).Max(o => o.Y));
            }
      
            // With every series hidden, the method returns before clearing, so the panel keeps its
            // last picture until the next repaint.
            if (listX.Count == 0)
                return;

            double minX = listX.Min();
            // Infinite bounds are dropped so that one infinite fitted value cannot stretch the
            // axis.
            double minNotInf = listY.Where(o => !double.IsInfinity(o)).Min();
            double maxNotInf = listMaxY.Where(o => !double.IsInfinity(o)).Max();
            double middleY = (maxNotInf - minNotInf) / 2.0 + minNotInf;
            
            // Pixels per unit of X. X is assumed to advance by 1 per point; e.g. width 594 and 50
            // points give 592/49 ≈ 12.08, so X from 1 to 50 maps to pixels 1 to 593.
            double stepX = (double)(this.GraphPanel.Size.Width - 2) / (sourceData.Length - 1);
            // Pixels per unit of Y across the combined range. Together with the mapping in
            // DrawCurve, the maximum lands on pixel 1 and the minimum on height − 1; for height
            // 424, that is 1 and 423.
            double stepY = (this.GraphPanel.Size.Height - 2) / (maxNotInf - minNotInf);
            var g = GraphPanel.CreateGraphics();
            g.Clear(Color.White);

            var greenBrush = new SolidBrush(Color.DarkGreen);
            var redBrush = new SolidBrush(Color.Red);
            var magentaBrush = new SolidBrush(Color.DarkMagenta);
            var blueBrush = new SolidBrush(Color.DarkBlue);
            var orangeBrush = new SolidBrush(Color.Orange);

            var greenPen = new Pen(greenBrush);
            var redPen = new Pen(redBrush);
            var magentaPen = new Pen(magentaBrush);
            var bluePen = new Pen(blueBrush);
            var orangePen = new Pen(orangeBrush);

            var middlePen = new Pen(Color.DarkGray);
            var cuttedPointsPen = new Pen(Color.LightSkyBlue);

            // The X labels come from the source data only, while the Y labels show the combined
            // bounds used for scaling.
            MinXLabel.Text = sourceData.Min(o => o.X).ToString();
            MaxXLabel.Text = sourceData.Max(o => o.X).ToString();
            MaxYLabel.Text = maxNotInf.ToString("f2");
            MinYLabel.Text = minNotInf.ToString("f2");

            // middleY*stepY + Height/2 equals (middleY − 0)*stepY + Height/2, the DrawCurve
            // mapping of Y = 0, so this grey line marks the zero level; it falls outside the panel
            // when 0 is outside the plotted range.
            int yMiddle = (int)Math.Round(middleY * stepY + GraphPanel.Size.Height / 2);
            g.DrawLine(middlePen, 0, yMiddle, GraphPanel.Size.Width - 1, yMiddle);

            // Vertical marker at the pixel of point index cuttedPointsCount; e.g. 3 cut points at
            // stepX 12.08 give x = 37, and 0 cut points put it at the left edge.
            int xCutted = (int)Math.Round(cuttedPointsCount * stepX) + 1;
            g.DrawLine(cuttedPointsPen, xCutted, 0, xCutted, GraphPanel.Size.Height - 1);

            // The drawing order sets the stacking: the fitted curve goes over the source and
            // normalized curves, and the Ct correction curve goes on top.
            if(drawSource && sourceData != null)
                DrawCurve(sourceData, g, stepX, stepY, minX, middleY, greenBrush, greenPen);

            if (drawPlate && normalizedForPlateData != null)
                DrawCurve(normalizedForPlateData, g, stepX, stepY, minX, middleY, magentaBrush, magentaPen);

            if (drawRotor && normalizedForRotorData != null)
                DrawCurve(normalizedForRotorData, g, stepX, stepY, minX, middleY, blueBrush, bluePen);

            if (drawCalculated && calculatedData != null)
                DrawCurve(calculatedData, g, stepX, stepY, minX, middleY, redBrush, redPen);

            if (drawCtCorrection && ctCorrectionData != null)
                DrawCurve(ctCorrectionData, g, stepX, stepY, minX, middleY, orangeBrush, orangePen);

            // Everything created above, including the Graphics from CreateGraphics, is disposed
            // here, because each redraw allocates new GDI objects.
            foreach (IDisposable disposable in new IDisposable[] { g, greenBrush, redBrush, magentaBrush, blueBrush, orangeBrush, greenPen, redPen, magentaPen, bluePen, orangePen, middlePen, cuttedPointsPen })
                disposable.Dispose();
        }

        /// <summary>
        /// Plots each finite point as a 3×3 square and joins consecutive finite points with lines.
        /// A NaN or infinite Y breaks the line, so the next finite point starts a new segment with
        /// no connector.
        /// </summary>
        private void DrawCurve(LMProcessor.Pt[] data, Graphics g, double dx, double dy, double minX, double middleY, Brush brush, Pen pen)
        {
            bool newSegment = true;
            int prevX = 0;
            int prevY = 0;

            foreach (var point in data)
            {
                if (double.IsNaN(point.Y) || double.IsInfinity(point.Y))
                {
                    newSegment = true;
                    continue;
                }

                int newX = (int)Math.Round((point.X - minX) * dx) + 1;
                // Inverts Y around the panel centre: values above middleY move up from Height/2,
                // values below move down.
                int newY = (int)Math.Round((middleY - point.Y) * dy) + GraphPanel.Size.Height / 2;
                g.FillRectangle(brush, newX - 1, newY - 1, 3, 3);

                if (newSegment)
                    newSegment = false;
                else
                    g.DrawLine(pen, prevX, prevY, newX, newY);

                prevX = newX;
                prevY = newY;
            }
        }

        /// <summary>
        /// Each Toggle method flips its series flag, greys or un-greys its status-strip caption,
        /// and redraws from the cached data.
        /// </summary>
        private void ToggleSourceGraph()
        {
            if (EnableSourceGraph)
            {
                EnableSourceGraph = false;
                this.SourceToolStripStatusLabel.ForeColor = Color.Gray;
            }
            else
            {
                EnableSourceGraph = true;
                this.SourceToolStripStatusLabel.ForeColor = Color.Black;
            }

            DrawGraph();
        }

        private void ToggleCalculatedGraph()
        {
            if (EnableCalculatedGraph)
            {
                EnableCalculatedGraph = false;
                this.CalculatedToolStripStatusLabel.ForeColor = Color.Gray;
            }
            else
            {
                EnableCalculatedGraph = true;
                this.CalculatedToolStripStatusLabel.ForeColor = Color.Black;
            }

            DrawGraph();
        }

        private void TogglePlateGraph()
        {
            if (EnablePlateGraph)
            {
                EnablePlateGraph = false;
                this.PlateToolStripStatusLabel.ForeColor = Color.Gray;
            }
            else
            {
                EnablePlateGraph = true;
                this.PlateToolStripStatusLabel.ForeColor = Color.Black;
            }

            DrawGraph();
        }

        private void ToggleRotorGraph()
        {
            if (EnableRotorGraph)
            {
                EnableRotorGraph = false;
                this.RotorToolStripStatusLabel.ForeColor = Color.Gray;
            }
            else
            {
                EnableRotorGraph = true;
                this.RotorToolStripStatusLabel.ForeColor = Color.Black;
            }

            DrawGraph();
        }

        private void ToggleCtCorrectionGraph()
        {
            if (EnableCtCorrectionGraph)
            {
                EnableCtCorrectionGraph = false;
                this.CtCorrectionToolStripStatusLabel.ForeColor = Color.Gray;
            }
            else
            {
                EnableCtCorrectionGraph = true;
                this.CtCorrectionToolStripStatusLabel.ForeColor = Color.Black;
            }

            DrawGraph();
        }

        /// <summary>
        /// Collects all user-entered calculation settings. The cast assumes a method is selected,
        /// which CalculateAndDisplay checks first; an unparsable box throws from here.
        /// </summary>
        private LMProcessor.CalculationParams GetCalculationParameters()
        {
            return new LMProcessor.CalculationParams()
            {
                Method = ((MethodDescription)MethodComboBox.SelectedItem).Method,
                InitCoeffs = GetInitCoeffs(),
                MinCoeffs = GetMinCoeffs(),
                MaxCoeffs = GetMaxCoeffs(),
                EstimationParams = EstimationParams,
                CuttedPointsMaxCount = (int)CuttedPointsMaxCountNumericUpDown.Value
            };
        }

        /// <summary>
        /// Empty result boxes become 0, unlike the init and bound boxes, which use the MinValue and
        /// MaxValue sentinels.
        /// </summary>
        private LMProcessor.FunctionCoeffs GetCoeffs()
        {
            return new LMProcessor.FunctionCoeffs()
            {
                A = ParseDoubleValue(ATextBox.Text, 0),
                B = ParseDoubleValue(BTextBox.Text, 0),
                C = ParseDoubleValue(CTextBox.Text, 0),
                X0 = ParseDoubleValue(X0TextBox.Text, 0),
                Y0 = ParseDoubleValue(Y0TextBox.Text, 0)
            };
        }

        /// <summary>
        /// An empty init box becomes double.MinValue, the same sentinel the min bounds use for an
        /// unset value.
        /// </summary>
        private LMProcessor.FunctionCoeffs GetInitCoeffs()
        {
            return new LMProcessor.FunctionCoeffs() 
            {
                A = ParseDoubleValue(AInitTextBox.Text, double.MinValue),
                B = ParseDoubleValue(BInitTextBox.Text, double.MinValue),
                C = ParseDoubleValue(CInitTextBox.Text, double.MinValue),
                X0 = ParseDoubleValue(X0InitTextBox.Text, double.MinValue),
                Y0 = ParseDoubleValue(Y0InitTextBox.Text, double.MinValue)
            };
        }

        private LMProcessor.FunctionCoeffs GetMinCoeffs()
        {
            return new LMProcessor.FunctionCoeffs()
            {
                A = ParseDoubleValue(AMinTextBox.Text, double.MinValue),
                B = ParseDoubleValue(BMinTextBox.Text, double.MinValue),
                C = ParseDoubleValue(CMinTextBox.Text, double.MinValue),
                X0 = ParseDoubleValue(X0MinTextBox.Text, double.MinValue),
                Y0 = ParseDoubleValue(Y0MinTextBox.Text, double.MinValue)
            };
        }

        private LMProcessor.FunctionCoeffs GetMaxCoeffs()
        {
            return new LMProcessor.FunctionCoeffs()
            {
                A = ParseDoubleValue(AMaxTextBox.Text, double.MaxValue),
                B = ParseDoubleValue(BMaxTextBox.Text, double.MaxValue),
                C = ParseDoubleValue(CMaxTextBox.Text, double.MaxValue),
                X0 = ParseDoubleValue(X0MaxTextBox.Text, double.MaxValue),
                Y0 = ParseDoubleValue(Y0MaxTextBox.Text, double.MaxValue)
            };
        }

        /// <summary>
        /// Parses with the current culture and throws an Exception whose message names the
        /// offending text; callers show it via ShowError.
        /// </summary>
        private int ParseIntegerValue(string text)
        {
            int value;
            if (int.TryParse(text, out value))
                return value;

            throw new Exception("Введено некорректно значение: " + text);
        }

        /// <summary>
        /// Empty or null text gives the default; anything else must parse or throw.
        /// </summary>
        private double ParseIntegerValue(string text, int defaultValue)
        {
            if (string.IsNullOrEmpty(text))
                return defaultValue;

            return ParseIntegerValue(text);
        }

        /// <summary>
        /// Commas become dots before parsing with the culture-independent format, so "1,5" reads as
        /// 1.5. A value with a group separator, such as "1,234.5", becomes "1.234.5", fails and
        /// throws.
        /// </summary>
        private double ParseDoubleValue(string text)
        {
            double value;
            if (double.TryParse(text.Replace(',', '.'), NumberStyles.Any, NumberFormatInfo, out value))
                return value;

            throw new Exception("Введено некорректно значение: " + text);
        }

        /// <summary>
        /// Only null or empty text takes the default; whitespace-only text still goes to parsing
        /// and throws.
        /// </summary>
        private double ParseDoubleValue(string text, double defaultValue)
        {
            if (string.IsNullOrEmpty(text))
                return defaultValue;

            return ParseDoubleValue(text);
        }

        /// <summary>
        /// A new selection always recalculates with handler-chosen method and coefficients,
        /// discarding what is typed in the parameter boxes.
        /// </summary>
        private void DataListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            CalculateAndDisplay(false);
        }

        private void MethodComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!enableControlReaction)
                return;

            CalculateAndDisplay(true);
        }

        /// <summary>
        /// Redraws on every repaint through its own Graphics, so the graph comes back after the
        /// window is resized or uncovered.
        /// </summary>
        private void GraphPanel_Paint(object sender, PaintEventArgs e)
        {
            DrawGraph();
        }

        /// <summary>
        /// Enter in a result coefficient box re-evaluates the typed coefficients without refitting.
        /// </summary>
        private void Coeff_KeyDown(object sender, KeyEventArgs e)
        {
            if (DataListBox.SelectedItem == null || MethodComboBox.SelectedItem == null)
                return;

            if (e.KeyCode == Keys.Enter)
            {
                RedrawWithCoeffs();
            }
        }

        /// <summary>
        /// Enter in an init or bound box reruns the full fit with the typed values.
        /// </summary>
        private void UserParams_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                CalculateAndDisplay(true);
            }
        }

        private void CalculateButton_Click(object sender, EventArgs e)
        {
            CalculateAndDisplay(true);
        }

        private void DrawButton_Click(object sender, EventArgs e)
        {
            RedrawWithCoeffs();
        }

        private void ToggleSourceGraph_Click(object sender, EventArgs e)
        {
            ToggleSourceGraph();
        }

        private void ToggleCalculatedGraph_Click(object sender, EventArgs e)
        {
            ToggleCalculatedGraph();
        }

        private void TogglePlateGraph_Click(object sender, EventArgs e)
        {
            TogglePlateGraph();
        }

        private void ToggleRotorGraph_Click(object sender, EventArgs e)
        {
            ToggleRotorGraph();
        }

        private void ToggleCtCorrectionGraph_Click(object sender, EventArgs e)
        {
            ToggleCtCorrectionGraph();
        }

        /// <summary>
        /// Stores the chosen path and passes the entry names the handler returns to Initialize; a
        /// null return leaves the form reset and disabled.
        /// </summary>
        private void OpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog();
            dialog.InitialDirectory = Environment.CurrentDirectory;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                FileName = dialog.FileName;

                if (OpenDataFileEventHandler != null)
                    Initialize(OpenDataFileEventHandler(FileName));
            }

            dialog.Dispose();
        }

        /// <summary>
        /// Enter or leaving the box only refreshes the flag through UpdateFlags; the same holds for
        /// the Mh handlers below.
        /// </summary>
        private void MlTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                UpdateFlags();
            }
        }

        private void MlTextBox_Leave(object sender, EventArgs e)
        {
            UpdateFlags();
        }

        private void MhTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                UpdateFlags();
            }
        }

        private void MhTextBox_Leave(object sender, EventArgs e)
        {
            UpdateFlags();
        }

        private void CalculateAllButton_Click(object sender, EventArgs e)
        {
            var dialog = new SaveFileDialog();
            // FileName is set by the time this runs, because the button is enabled only after an
            // open that returned entry names; the default output is the data file's name with a
            // .csv extension in the same folder.
            dialog.InitialDirectory = Path.GetDirectoryName(FileName);
            dialog.FileName = Path.GetFileNameWithoutExtension(FileName) + ".csv";

            if(dialog.ShowDialog() == DialogResult.OK)
            {
                if (CalculateAllToFileEventHandler != null)
                    CalculateAllToFileEventHandler(dialog.FileName);
            }

            dialog.Dispose();
        }

        /// <summary>
        /// Nothing here refreshes the flag afterwards; it changes on the next calculation, rebuild
        /// or UpdateFlags call.
        /// </summary>
        private void FiltrationParametersButton_Click(object sender, EventArgs e)
        {
            EstimationParamsForm.Show(EstimationParams);
        }

        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
