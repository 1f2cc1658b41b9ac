/*
 * Wraps an LMProcessor.EstimationParams object so its eighteen estimation settings can be edited
 * as plain properties with attribute metadata. The constructor copies every value out of the given
 * object and keeps a reference to it. Edits then change only this wrapper's properties.
 * UpdateSourceObject must be called to copy them back; until then the wrapped object keeps its old
 * values.
 */
using System.ComponentModel;
using System.Windows.Forms;
using MinLMProcessor;

namespace MinLMExplorer
{
    public class EstimationParamsExtended
    {
        /// <summary>
        /// Set once in the constructor and never reassigned; UpdateSourceObject writes into this
        /// same object.
        /// </summary>
        private LMProcessor.EstimationParams SourceObject;

        /// <summary>
        /// DefaultValue here and on the other properties is only metadata and assigns nothing: A1
        /// gets its value from the constructor. A tool that reads the attribute compares the
        /// current value with 0.0.
        /// </summary>
        [DefaultValue(0.0)]
        [Description("a < A1")]
        public double A1 { get; set; }

        [DefaultValue(0.1)]
        [Description("a < A2")]
        public double A2 { get; set; }

        [DefaultValue(5.0)]
        [Description("a > amp / A3")]
        public double A3 { get; set; }

        [DefaultValue(4.0)]
        [Description("a > amp / A4")]
        public double A4 { get; set; }

        [DefaultValue(3.0)]
        [Description("a > d * A5")]
        public double A5 { get; set; }

        [DefaultValue(2.0)]
        [Description("a > d * A6")]
        public double A6 { get; set; }

        [DefaultValue(0.1)]
        [Description("b > B1")]
        public double B1 { get; set; }

        [DefaultValue(0.3)]
        [Description("b > B2")]
        public double B2 { get; set; }

        [DefaultValue(2.0)]
        [Description("b > B3")]
        public double B3 { get; set; }

        [DefaultValue(0.2)]
        [Description("b > B4")]
        public double B4 { get; set; }

        [DefaultValue(3.0)]
        [Description("z > Z")]
        public double Z { get; set; }

        [DefaultValue(0.0)]
        [Description("c > C1")]
        public double C1 { get; set; }

        [DefaultValue(0.0)]
        [Description("c > C2")]
        public double C2 { get; set; }

        [DefaultValue(2.0)]
        [Description("tg < Tg1")]
        public double Tg1 { get; set; }

        [DefaultValue(2.0)]
        [Description("tg < Tg2")]
        public double Tg2 { get; set; }

        [DefaultValue(0.98)]
        [Description("R^2 < R")]
        public double R { get; set; }

        [DefaultValue(100.0)]
        [Description("Значение Y верхней граници если исходные данные лимитированы. Если не лимитированы - следует задать NaN.")]
        public double UpperLimit { get; set; }

        /// <summary>
        /// The default is an int literal because this property is int, unlike the other properties,
        /// which are double.
        /// </summary>
        [DefaultValue(3)]
        [Description("Минимальное количество идущих подряд точек, у которых значения Y равны верхней границе.")]
        public int UpperLimitPointsCount { get; set; }

        /// <summary>
        /// Copies all eighteen values from ep, so the wrapper starts out equal to the source rather
        /// than to the DefaultValue figures. For example, if ep.A2 is 0.5, A2 starts at 0.5, not
        /// 0.1.
        /// </summary>
        public EstimationParamsExtended(LMProcessor.EstimationParams ep)
        {
            this.SourceObject = ep;
            this.A1 = ep.A1;
            this.A2 = ep.A2;
            this.A3 = ep.A3;
            this.A4 = ep.A4;
            this.A5 = ep.A5;
            this.A6 = ep.A6;
            this.B1 = ep.B1;
            this.B2 = ep.B2;
            this.B3 = ep.B3;
            this.B4 = ep.B4;
            this.Z = ep.Z;
            this.C1 = ep.C1;
            this.C2 = ep.C2;
            this.Tg1 = ep.Tg1;
            this.Tg2 = ep.Tg2;
            this.R = ep.R;
            this.UpperLimit = ep.UpperLimit;
            this.UpperLimitPointsCount = ep.UpperLimitPointsCount;
        }
        /// <summary>
        /// Overwrites all eighteen source fields at once, with no range checks. A value such as NaN
        /// in UpperLimit passes through as is, and any change made directly on the source since
        /// construction is lost.
        /// </summary>
        public void UpdateSourceObject()
        {
            this.SourceObject.A1 = this.A1;
            this.SourceObject.A2 = this.A2;
            this.SourceObject.A3 = this.A3;
            this.SourceObject.A4 = this.A4;
            this.SourceObject.A5 = this.A5;
            this.SourceObject.A6 = this.A6;
            this.SourceObject.B1 = this.B1;
            this.SourceObject.B2 = this.B2;
            this.SourceObject.B3 = this.B3;
            this.SourceObject.B4 = this.B4;
            this.SourceObject.Z = this.Z;
            this.SourceObject.C1 = this.C1;
            this.SourceObject.C2 = this.C2;
            this.SourceObject.Tg1 = this.Tg1;
            this.SourceObject.Tg2 = this.Tg2;
            this.SourceObject.R = this.R;
            this.SourceObject.UpperLimit = this.UpperLimit;
            this.SourceObject.UpperLimitPointsCount = this.UpperLimitPointsCount;

        }
    }
}
