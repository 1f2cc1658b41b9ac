/*
 * Connects an IView to the LMProcessor singleton by subscribing handlers to the view's four events
 * in the constructor. A whitespace-separated text file is parsed into one DataItem per column and
 * kept in SourceDataList, and the column names go back to the view. Calculate and Build look up an
 * item by index; Calculate stores its result in CurrentResult, and Build reads that result's
 * CuttedPointsCount. CalculateAllToFile runs the parameterless calculation on every item and
 * writes a semicolon-and-tab table. Handler exceptions are passed to View.ShowError, and handlers
 * with a return value then return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MinLMProcessor;

namespace MinLMExplorer
{
    public class Presenter
    {
        private IView View;

        private List<DataItem> SourceDataList;

        /// <summary>
        /// Last successful Calculate result, shared with the Build handler; a failed Calculate
        /// leaves the previous value in place.
        /// </summary>
        LMProcessor.Result CurrentResult;

        public Presenter(IView view)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            View = view;
            Initialize();
        }

        private void Initialize()
        {
            View.OpenDataFile += new OpenDataFileEventHandler((fileName) =>
                {
                    try
                    {
                        SourceDataList = OpenFile(fileName);
                        return SourceDataList.Select(o => o.Name).ToArray();
                    }
                    catch (Exception e)
                    {
                        // After a failed load, Calculate, Build and CalculateAllToFile meet a null
                        // list inside their try blocks and report the exception through ShowError.
                        SourceDataList = null;

                        View.ShowError(e.Message);
                        return null;
                    }
                });

            View.Calculate += new CalculateEventHandler((dataIndex, parameters) =>
                {
                    try
                    {
                        // Index is the column position assigned in OpenFile; an unknown index
                        // returns null without showing an error.
                        DataItem dataItem = SourceDataList.FirstOrDefault(o => o.Index == dataIndex);

                        if (dataItem == null)
                            return null;

                        CurrentResult = LMProcessor.Instance.Calculate(dataItem.Data, parameters);

                        return CurrentResult;
                    }
                    catch (Exception e)
                    {
                        View.ShowError(e.Message);
                        return null;
                    }
                });

            View.Build += new BuildEventHandler((dataIndex, coeffs, estimationParams) =>
                {
                    try
                    {
                        DataItem dataItem = SourceDataList.FirstOrDefault(o => o.Index == dataIndex);

                        if (dataItem == null)
                            return null;

                        // Stays zero until a Calculate has succeeded, so Build can run before any
                        // calculation.
                        int cuttedPointsCount = 0;

                        if (CurrentResult != null)
                            cuttedPointsCount = CurrentResult.CuttedPointsCount;                        

                        return LMProcessor.Instance.PrepareCalculatedData(dataItem.Data, coeffs, cuttedPointsCount, estimationParams);
                    }
                    catch (Exception e)
                    {
                        View.ShowError(e.Message);
                        return null;
                    }
                });

            View.CalculateAllToFile += new CalculateAllToFileEventHandler((fileName) =>
                {
                    try
                    {
                        CalculateAllToFile(fileName);
                    }
                    catch (Exception e)
                    {
                        View.ShowError(e.Message);
                        return;
                    }
                });
        }

        private List<DataItem> OpenFile(string path)
        {
            List<DataItem> result = new List<DataItem>();

            using (System.IO.StreamReader file = new System.IO.StreamReader(path))
            {
                // The first line holds the column names; removing empty entries lets runs of
                // spaces or tabs act as one separator. An empty file makes ReadLine return null,
                // and the resulting exception reaches the handler.
                string[] names = file.ReadLine().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                double[][] values = new double[names.Length][];
                
                List<string> streamValues = new List<string>();

                string line;
                // Rows are buffered first so each column array can be sized to the row count;
                // blank or whitespace-only lines are skipped.
                while ((line = file.ReadLine()) != null)
                    if (!string.IsNullOrWhiteSpace(line))
                        streamValues.Add(line);
                
                for (int i = 0; i < names.Length; i++)
                    values[i] = new double[streamValues.Count];

                for (int j = 0; j < streamValues.Count; j++)
                {
                    string strValues = streamValues[j];
                    string[] splittedValues = strValues.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);

                    // Every data row must have exactly one value per header name, otherwise
                    // loading stops with an exception.
                    if (splittedValues.Length != names.Length)
                        throw new Exception(string.Format("Число значений в строке \"{0}\" не совпадает с числом рядов ({1})", strValues, names.Length));

                    int i = 0;
                    // Commas become dots and parsing uses the invariant culture, so "3,5" and
                    // "3.5" both give 3.5. Value k of row j lands in column k, which turns rows
                    // into per-column series.
                    foreach (double number in splittedValues.Select(o => double.Parse(o.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture)))
                    {
                        values[i++][j] = number;
                    }
                }

                for (int i = 0; i < names.Length; i++)
                {
                    LMProcessor.Pt[] data = new LMProcessor.Pt[values[i].Length];

                    for (int j = 0; j < values[i].Length; j++)
                    {
                        // X is the 1-based row position, so the third data row gets X = 3.
                        data[j] = new LMProcessor.Pt()
                        {
                            X = j + 1,
                            Y = values[i][j]
                        };                        
                    }

                    DataItem item = new DataItem(i, names[i], data);
                    result.Add(item);
                }
            }

            return result;
        }

        private void CalculateAllToFile(string fileName)
        {
            // FileMode.Create overwrites an existing file.
            using (System.IO.FileStream file = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
            {
                using (System.IO.StreamWriter w = new System.IO.StreamWriter(file))
                {
                    w.WriteLine("Name;\ta;\tb;\tc;\tx0;\ty0;\tr;\tAmplitude;\tEstimation;");

                    foreach (DataItem item in SourceDataList)
                    {
                        try
                        {
                            // Uses the Calculate overload without parameters, unlike the
                            // interactive handler; CurrentResult is not touched here.
                            var res = LMProcessor.Instance.Calculate(item.Data);

                            // The Amplitude column is max Y minus min Y; Y values from 2 to 7 give
                            // 5. Estimation is written without rounding.
                            var minY = item.Data.Min(o => o.Y);
                            var maxY = item.Data.Max(o => o.Y);

                            w.WriteLine(string.Format("{0};\t{1};\t{2};\t{3};\t{4};\t{5};\t{6};\t{7};\t{8};",
                                item.Name, Math.Round(res.Coeffs.A, 4), Math.Round(res.Coeffs.B, 4), Math.Round(res.Coeffs.C, 4), Math.Round(res.Coeffs.X0, 4), Math.Round(res.Coeffs.Y0, 4), Math.Round(res.CalculationResult.R, 4), Math.Round(maxY - minY, 4), res.CalculationResult.EstimationResult.Estimation));
                        }
                        catch (Exception e)
                        {
                            // A failing item writes a blank line, the exception text and another
                            // blank line, and the loop moves on to the next item.
                            w.WriteLine();
                            w.WriteLine(e.ToString());
                            w.WriteLine();
                        }
                    }
                }

            }
        }
    }

    /// <summary>
    /// Holds one parsed column; properties are set only in the constructor, and ToString returns
    /// Name.
    /// </summary>
    class DataItem
    {
        public DataItem(int index, string name, LMProcessor.Pt[] data)
        {
            Index = index;
            Name = name;            
            Data = data;
        }

        public int Index { get; private set; }

        public string Name { get; private set; }

        public LMProcessor.Pt[] Data { get; private set; }

        public override string ToString()
        {
            return this.Name;
        }
    }

    /// <summary>
    /// Returns the column names of the loaded file, or null when loading failed.
    /// </summary>
    public delegate string[] OpenDataFileEventHandler(string fileName);

    public delegate LMProcessor.Result CalculateEventHandler(int dataIndex, LMProcessor.CalculationParams parameters);

    public delegate LMProcessor.CalculationResult BuildEventHandler(int dataIndex, LMProcessor.FunctionCoeffs coeffs, LMProcessor.EstimationParams estimationParams);

    public delegate void CalculateAllToFileEventHandler(string fileName);

    public interface IView
    {
        void ShowMessage(string message);

        void ShowError(string message);

        event OpenDataFileEventHandler OpenDataFile;

        event CalculateEventHandler Calculate;

        event BuildEventHandler Build;

        event CalculateAllToFileEventHandler CalculateAllToFile;        
    }
}
