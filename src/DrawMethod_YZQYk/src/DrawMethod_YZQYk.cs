/*
 * Builds a skewed cap-beam solid from named dimensions and places it in the drawing. Draw derives
 * profile coordinates from d, then makes four blocks the same way: it draws two closed polylines,
 * one at x = l and one at x = l + m, lofts them into a solid and deletes the profiles. The four
 * solids are unioned into one object, which is rotated about Z, moved to the given position,
 * tagged with every input entry as extended data, coloured and registered for volume comparison.
 * Every key read from d, plus "color" from s, must be present or the indexer throws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using MainFormWithIterface;
using Mrx.Plugin;
using Point = Mrx.Plugin.Point;

namespace DrawMethod_YZQYk
{
    public class DrawMethod_YZQYk : IDrawMethod
    {
        /// <summary>
        /// Registers Draw under the single key "YZQYk"; the caller supplies string options, numeric
        /// dimensions and a list of ids.
        /// </summary>
        public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
        {
            return (new[] { "YZQYk" }, Draw);
        }
        void Draw(Dictionary<string, string> s, Dictionary<string, double> d, List<ulong> tempIds)
        {
			double designHeight = d["h"];//设计高
            double b2 = d["H2"];//盖梁2高
            double cd = d["H1"];//盖梁1高
            double e = d["H3"];//盖梁3高
            double f = d["H4"];//盖梁4高
            double ce = d["H5"];//盖梁5高
            double m1 = d["W1"];//盖梁1宽
			double n = d["W2"];//盖梁2宽
			double o = d["W3"];//盖梁3宽
			double p = d["W4"];//盖梁4宽
            double po = d["L1"];//盖梁1长
            double q = d["L2"];//桥墩净距
            // Both angles arrive in degrees and are converted to radians for Math.Cos and
            // Math.Tan.
            double r = d["ha"]*Math.PI/180;//斜交角度
            double crossSlope = d["va"]*Math.PI/180;//横断面坡度
            double w = 0.01;
            double x = d["ZPH"];//支座地脚螺栓凸起高度
            double y = d["ZPL"];//支座地脚螺栓凸起长度
            // Block width is m1 less 0.1; g is then the side margin, chosen so that z/2 - g equals
            // n/2.
            double z = m1-10*w;//垫块宽度
            double g = (z-n)/2;//墩帽宽度 底部两侧宽度
            // The skew puts the lateral centre at i = (l+m)·tan(r). With po = 10, q = 2 and r = 0
            // this gives l = 10 and i = 0, and h equals designHeight when the slope is zero.
            double l = po*Math.Cos(r);
            double m = q;
            double h = l*Math.Tan(crossSlope)+designHeight;
            double i = (l+m)*Math.Tan(r);
            double k = m1;
            double s1 = (l+m)*Math.Tan(r);
            double t = (l+m+y)*Math.Tan(r);
            double posX = d["x"];
            double posY = d["y"];
            double posZ = d["z"];
            double northAngle = d["北偏角"];
            // The two profiles of each block share their y and z coordinates and differ only in x,
            // so the loft runs along x over length m.
            Point[] pts = new Point[]
			{
				new Point(l,i-p/2,h),
				new Point(l,i-p/2,h-ce),
				new Point(l,i+p/2,h-ce),
				new Point(l,i+p/2,h),
			};
			Point[] pts1 = new Point[]
			{
				new Point(l+m,i-p/2,h),
				new Point(l+m,i-p/2,h-ce),
				new Point(l+m,i+p/2,h-ce),
				new Point(l+m,i+p/2,h),
			};
			ulong id1 = CCreateObject.CreatePline(ref pts[0], pts.Length,true);
			ulong id2 = CCreateObject.CreatePline(ref pts1[0], pts1.Length,true);
			
			ulong[] ids = {id1, id2};
			ulong id = CCreateObject.LoftSolid(ref ids[0], ids.Length);
			
			CCreateObject.ObjectDelete(id1);
			CCreateObject.ObjectDelete(id2);
			
			Point[] pts2 = new Point[]
			{
				new Point(l,i-z/2,h+cd),
				new Point(l,i-z/2,h+f),
				
				new Point(l,i-z/2+o,h),
				
				new Point(l,i-n/2,h),
				new Point(l,i-n/2,h+e),
				
				new Point(l,i+n/2,h+e),
				new Point(l,i+n/2,h),
				
				new Point(l,i+z/2-o,h),
				
				new Point(l,i+z/2,h+f),
				new Point(l,i+z/2,h+cd),
				
			};
			// i - z/2 + g reduces to i - n/2, so this profile matches pts2 point for point.
			Point[] pts3 = new Point[]
			{
				new Point(l+m,i-z/2,h+cd),
				new Point(l+m,i-z/2,h+f),
				
				new Point(l+m,i-z/2+o,h),
				new Point(l+m,i-z/2+g,h),
				new Point(l+m,i-z/2+g,h+e),
				
				new Point(l+m,i+z/2-g,h+e),
				new Point(l+m,i+z/2-g,h),
				
				new Point(l+m,i+z/2-o,h),
				new Point(l+m,i+z/2,h+f),
				new Point(l+m,i+z/2,h+cd),
			};
			ulong id3 = CCreateObject.CreatePline(ref pts2[0], pts2.Length,true);
			ulong id4 = CCreateObject.CreatePline(ref pts3[0], pts3.Length,true);
			
			ulong[] ids1 = {id3, id4};
			ulong id5 = CCreateObject.LoftSolid(ref ids1[0], ids1.Length);
			
			CCreateObject.ObjectDelete(id3);
			CCreateObject.ObjectDelete(id4);
			
			
			
			
			Point[] pts4 = new Point[]
			{
				new Point(l, i-m1/2,h+cd+ b2),
				new Point(l, i-m1/2,h+cd), //两侧胡子端
				
				new Point(l, i+m1/2,h+cd),
				new Point(l, i+m1/2, h+cd+ b2),
				
			};
			Point[] pts5 = new Point[]
			{
				new Point(l+m, i-m1/2,h+cd+ b2),
				new Point(l+m, i-m1/2,h+cd), //两侧胡子端
				
				new Point(l+m, i+m1/2,h+cd),
				new Point(l+m, i+m1/2, h+cd+ b2),
				
			};
			ulong id6 = CCreateObject.CreatePline(ref pts4[0], pts4.Length,true);
			ulong id7 = CCreateObject.CreatePline(ref pts5[0], pts5.Length,true);
			
			ulong[] ids2 = {id6, id7};
			ulong id8 = CCreateObject.LoftSolid(ref ids2[0], ids2.Length);

			CCreateObject.ObjectDelete(id6);
			CCreateObject.ObjectDelete(id7);
			
			// The bolt-boss profiles start just before x = l + m and are centred on s1 and t. Both
			// come from the same tan(r), so the block follows the skew line as x grows by y.
			Point[] pts6 = new Point[]
			{
				new Point(l+m-0.1*w, s1-k/2,h+x),
				new Point(l+m-0.1*w, s1-k/2,h),
				new Point(l+m-0.1*w, s1+k/2,h),
				new Point(l+m-0.1*w, s1+k/2,h+x),
				
			};
			
			Point[] pts7 = new Point[]
			{
				
				new Point(l+m+y,t-k/2,h+x),
				new Point(l+m+y,t-k/2,h),
				new Point(l+m+y,t+k/2,h),
				new Point(l+m+y,t+k/2,h+x),
			};
			
			ulong id9 = CCreateObject.CreatePline(ref pts6[0], pts6.Length,true);
			ulong id10 = CCreateObject.CreatePline(ref pts7[0], pts7.Length,true);
			
			ulong[] ids3 = {id9, id10};
			ulong id11 = CCreateObject.LoftSolid(ref ids3[0], ids3.Length);

			CCreateObject.ObjectDelete(id9);
			CCreateObject.ObjectDelete(id10);
			
			
			
			// The union of the four solids yields the single object that all later steps act on.
			ulong[] ids4 = {id, id5, id8,id11 };
			ulong id12 = CCreateObject.BoolUnion(ref ids4[0],ids4.Length);
			
			
			
			// Rotation comes before the move, so the solid turns about the origin where it was
			// modelled; moving first would swing it around the origin away from its target.
			CCreateObject.ObjectTransform_Z(id12, northAngle);
			CCreateObject.ObjectMove(id12, new Point(0, 0, 0), new Point(posX, posY, posZ));
			
			foreach (KeyValuePair<string, string> kv in s)
			{
				Tools.AddXData(id12, kv.Key, kv.Value);
			}
			
			// Numeric inputs are stored as text through ToString.
			foreach (KeyValuePair<string, double> kv in d)
			{
				Tools.AddXData(id12, kv.Key, kv.Value.ToString());
			}
			// WebColorConverter accepts colour names or "#RRGGBB" strings; only the R, G and B
			// channels are passed on.
			Color c = (Color)new System.Web.UI.WebControls.WebColorConverter().ConvertFromString(s["color"]);
			Tools.SetObjectColor(id12, c.R, c.G, c.B);
			
			VolumeDiff.SetDiffOption(this, id12, d["桩号"], "路基", false);//放在最后
        }
    }
}
