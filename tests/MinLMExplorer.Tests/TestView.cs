/*
 * Implements IView for the tests: each Raise method invokes the matching event directly and
 * returns its result, so a Presenter must be subscribed before any Raise call. Errors are
 * collected for the assertions and messages are dropped. The static helpers build noisy sigmoid
 * series, turn them into points at x = 1..n, and write tab-separated data files in the temporary
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MinLMProcessor;

// LMProcessor.Instance один на всех, как в программе: тесты идут по очереди
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace MinLMExplorer.Tests
{
    // IView, поднимающий события Presenter так же, как MainForm
    class TestView : IView
    {
        /// <summary>
        /// Each ShowError call adds one entry, so tests can check that there are none or exactly
        /// one.
        /// </summary>
        public readonly List<string> Errors = new List<string>();

        /// <summary>
        /// Messages are ignored; only errors are recorded.
        /// </summary>
        public void ShowMessage(string message)
        {
        }

        public void ShowError(string message)
        {
            Errors.Add(message);
        }

        public event OpenDataFileEventHandler OpenDataFile;

        public event CalculateEventHandler Calculate;

        public event BuildEventHandler Build;

        public event CalculateAllToFileEventHandler CalculateAllToFile;

        /// <summary>
        /// The event is invoked without a null check, so raising it with no subscriber throws.
        /// </summary>
        public string[] RaiseOpenDataFile(string fileName)
        {
            return OpenDataFile(fileName);
        }

        public LMProcessor.Result RaiseCalculate(int dataIndex, LMProcessor.CalculationParams parameters)
        {
            return Calculate(dataIndex, parameters);
        }

        public LMProcessor.CalculationResult RaiseBuild(int dataIndex, LMProcessor.FunctionCoeffs coeffs, LMProcessor.EstimationParams estimationParams)
        {
            return Build(dataIndex, coeffs, estimationParams);
        }

        public void RaiseCalculateAllToFile(string fileName)
        {
            CalculateAllToFile(fileName);
        }

        // ряд по формуле с небольшим фиксированным шумом, x = 1..count
        public static double[] Series(double a, double b, double c, double x0, double y0, int count = 40)
        {
            // The noise term 0.3 sin(7x) is fixed and not random, so every run sees the same data.
            return Enumerable.Range(1, count)
                .Select(x => y0 + c * x + a * Math.Exp(b * (x - x0)) / (1 + Math.Exp(b * (x - x0))) + 0.3 * Math.Sin(7 * x))
                .ToArray();
        }

        public static LMProcessor.Pt[] Points(double[] ys)
        {
            // Points get X = 1, 2, ... in input order, matching the x used by Series.
            return ys.Select((y, i) => new LMProcessor.Pt() { X = i + 1, Y = y }).ToArray();
        }

        // файл данных: первая строка - имена рядов, далее по значению каждого ряда в строке
        public static string WriteDataFile(string[] names, params double[][] series)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            var lines = new List<string> { string.Join("\t", names) };
            // Each line holds the j-th value of every series, formatted with the current culture;
            // every series must have at least as many values as the first one.
            for (int j = 0; j < series[0].Length; j++)
                lines.Add(string.Join("\t", series.Select(s => s[j].ToString())));
            File.WriteAllLines(path, lines);
            return path;
        }
    }
}
