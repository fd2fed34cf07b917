/*
 * Sorts each key=value argument into a text parameter set or a numeric parameter set, then runs
 * the YZQYk draw action once on them. It then prints the per-axis extent, colour and extended data
 * of every object left in the in-memory drawing. Last, it prints every volume-difference entry
 * recorded during the draw.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using MainFormWithIterface;
using Mrx.Plugin;

namespace Example
{
	class Program
	{
		static void Main(string[] args)
		{
			Dictionary<string, string> s = new Dictionary<string, string>();
			Dictionary<string, double> d = new Dictionary<string, double>();
			foreach (string arg in args)
			{
				// A limit of 2 keeps any later '=' inside the value, and every argument needs at
				// least one '=' or kv[1] is out of range.
				string[] kv = arg.Split(new[] { '=' }, 2);
				double value;
				// Invariant culture makes "1.5" parse the same in any locale, and a value that is
				// not a number, such as color=Red, goes to the text set. A repeated key keeps its
				// last value.
				if (double.TryParse(kv[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
					d[kv[0]] = value;
				else
					s[kv[0]] = kv[1];
			}
			var (names, draw) = new DrawMethod_YZQYk.DrawMethod_YZQYk().DrawMethod();
			Console.WriteLine("draw method: " + string.Join(", ", names));
			// The draw action is the step that adds objects to CCreateObject.Objects and entries
			// to VolumeDiff.Entries, so both loops below print only what it produced.
			draw(s, d, new List<ulong>());
			foreach (KeyValuePair<ulong, DrawingObject> o in CCreateObject.Objects)
			{
				List<Point> p = o.Value.Points;
				// Min and Max over the points give the object's bounding box, one range per axis.
				Console.WriteLine("object {0}: x {1}..{2}, y {3}..{4}, z {5}..{6}", o.Key, p.Min(q => q.X), p.Max(q => q.X), p.Min(q => q.Y), p.Max(q => q.Y), p.Min(q => q.Z), p.Max(q => q.Z));
				Console.WriteLine("  colour {0},{1},{2}", o.Value.Color.R, o.Value.Color.G, o.Value.Color.B);
				Console.WriteLine("  xdata " + string.Join(" ", o.Value.XData.Select(x => x.Key + "=" + x.Value)));
			}
			foreach (var e in VolumeDiff.Entries)
				Console.WriteLine("volume diff: object {0}, station {1}, {2}, {3}", e.Id, e.Station, e.Kind, e.Flag);
		}
	}
}
