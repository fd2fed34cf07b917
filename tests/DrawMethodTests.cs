/*
 * Runs the YZQYk draw action with one full set of parameters and checks what it leaves behind. The
 * in-memory drawing must hold exactly one object with the expected bounding box, red colour and
 * every parameter copied as extended data. One volume-difference entry must name that same method,
 * object and station. A second draw with ha set to 10 then compares two ten-point runs of the
 * newest object. The test relies on the static Objects and Entries collections starting empty, so
 * earlier draws in the same process would break both Assert.Single calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MainFormWithIterface;
using Mrx.Plugin;
using Point = Mrx.Plugin.Point;
using Xunit;

namespace Tests
{
	public class DrawMethodTests
	{
		[Fact]
		public void DrawBuildsOneColouredTaggedSolidAndRegistersItsVolume()
		{
			DrawMethod_YZQYk.DrawMethod_YZQYk method = new DrawMethod_YZQYk.DrawMethod_YZQYk();
			var (names, draw) = method.DrawMethod();
			Assert.Equal(new[] { "YZQYk" }, names);

			Dictionary<string, string> s = new Dictionary<string, string> { { "color", "Red" } };
			Dictionary<string, double> d = new Dictionary<string, double>
			{
				{ "h", 10 }, { "H1", 1.2 }, { "H2", 0.3 }, { "H3", 0.5 }, { "H4", 0.8 }, { "H5", 1.5 },
				{ "W1", 2 }, { "W2", 1 }, { "W3", 0.3 }, { "W4", 1.2 }, { "L1", 5 }, { "L2", 20 },
				{ "ha", 0 }, { "va", 0 }, { "ZPH", 0.1 }, { "ZPL", 0.4 },
				{ "x", 100 }, { "y", 200 }, { "z", 0 }, { "北偏角", 0 }, { "桩号", 1250 },
			};
			draw(s, d, new List<ulong>());

			KeyValuePair<ulong, DrawingObject> solid = Assert.Single(CCreateObject.Objects);
			List<Point> p = solid.Value.Points;
			// Rounding to nine decimals absorbs floating-point error, so exact-looking bounds such
			// as 125.4 can be compared with Equal.
			Assert.Equal(new[] { 105, 125.4, 199, 201, 8.5, 11.5 }, new[] { p.Min(q => q.X), p.Max(q => q.X), p.Min(q => q.Y), p.Max(q => q.Y), p.Min(q => q.Z), p.Max(q => q.Z) }.Select(v => Math.Round(v, 9)));
			Assert.Equal(((byte)255, (byte)0, (byte)0), solid.Value.Color);
			// Both sides are compared as ordered sequences: text parameters first, then numeric
			// ones in insertion order, with each number turned into text by double.ToString.
			Assert.Equal(s.Concat(d.Select(kv => new KeyValuePair<string, string>(kv.Key, kv.Value.ToString()))), solid.Value.XData);

			var entry = Assert.Single(VolumeDiff.Entries);
			Assert.Same(method, entry.Method);
			Assert.Equal(solid.Key, entry.Id);
			Assert.Equal(1250, entry.Station);
			Assert.Equal("路基", entry.Kind);

			d["ha"] = 10;
			draw(s, d, new List<ulong>());
			// The second draw adds to the same drawing. Ids only grow, so Last in the sorted
			// dictionary is the object this draw created.
			List<Point> skewed = CCreateObject.Objects.Last().Value.Points;
			// Zero-based points 8 to 17 and 18 to 27 must match pairwise in rounded Y and exact Z,
			// while their X values are free to differ.
			Assert.Equal(skewed.Skip(8).Take(10).Select(q => (Math.Round(q.Y, 9), q.Z)), skewed.Skip(18).Take(10).Select(q => (Math.Round(q.Y, 9), q.Z)));
		}
	}
}
