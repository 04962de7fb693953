// Stand-in for the host platform's units of measure (Beldavia.Core.Uom): a field's unit comes from
// the data file (uom=<ID> on the field line); UomReader converts between units of one kind.
using System;
using System.Collections.Generic;
using Beldavia.Core.Internals;
using Beldavia.Core.Security.ApplicationUser;

namespace Beldavia.Core.Uom
{
    public partial class Uom
    {
        internal Uom(string id) { ID = id; }
        public string ID { get; private set; }
        public override string ToString() { return ID; }
    }

    public partial class UomReader
    {
        // Each unit: its kind, and a (scale, offset) that turns it into the kind's base unit.
        private static readonly Dictionary<string, Tuple<string, double, double>> Units =
            new Dictionary<string, Tuple<string, double, double>>(StringComparer.OrdinalIgnoreCase)
        {
            { "MM", Tuple.Create("length", 0.001, 0.0) },
            { "CM", Tuple.Create("length", 0.01, 0.0) },
            { "M", Tuple.Create("length", 1.0, 0.0) },
            { "IN", Tuple.Create("length", 0.0254, 0.0) },
            { "FT", Tuple.Create("length", 0.3048, 0.0) },
            { "DEG C", Tuple.Create("temperature", 1.0, 273.15) },
            { "DEG F", Tuple.Create("temperature", 5.0 / 9.0, 273.15 - 32.0 * 5.0 / 9.0) },
            { "K", Tuple.Create("temperature", 1.0, 0.0) },
            { "PA", Tuple.Create("pressure", 1.0, 0.0) },
            { "KPA", Tuple.Create("pressure", 1000.0, 0.0) },
            { "MPA", Tuple.Create("pressure", 1000000.0, 0.0) },
            { "BAR", Tuple.Create("pressure", 100000.0, 0.0) },
            { "PSI", Tuple.Create("pressure", 6894.757293168, 0.0) },
            { "KSI", Tuple.Create("pressure", 6894757.293168, 0.0) },
        };

        private UomReader() { }

        public static UomReader CreateInstance(ApplicationUser user) { return new UomReader(); }

        /// <summary>The value in the unit "to"; both units must be of one kind.</summary>
        public double ConvertValue(double value, string from, string to)
        {
            Tuple<string, double, double> source, target;
            if (!Units.TryGetValue(from.Trim(), out source)) throw new BeldaviaException("Unknown unit of measure " + from + ".");
            if (!Units.TryGetValue(to.Trim(), out target)) throw new BeldaviaException("Unknown unit of measure " + to + ".");
            if (source.Item1 != target.Item1) throw new BeldaviaException("Cannot convert " + from + " to " + to + ".");
            double standard = value * source.Item2 + source.Item3;
            return (standard - target.Item3) / target.Item2;
        }
    }
}
