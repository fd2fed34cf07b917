// Stand-in for the CAD host's API: only the members that the YZQYk plug-in calls, with the drawing kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mrx.Plugin
{
	public struct Point
	{
		public double X, Y, Z;
		public Point(double x, double y, double z)
		{
			X = x; Y = y; Z = z;
		}
	}

	public class DrawingObject
	{
		public List<Point> Points;
		public Dictionary<string, string> XData = new Dictionary<string, string>();
		public (byte R, byte G, byte B) Color;
	}

	public static unsafe class CCreateObject
	{
		public static readonly SortedDictionary<ulong, DrawingObject> Objects = new SortedDictionary<ulong, DrawingObject>();
		static ulong lastId;

		static List<T> Read<T>(ref T first, int count) where T : unmanaged
		{
			fixed (T* items = &first)
			{
				List<T> list = new List<T>();
				for (int n = 0; n < count; n++) list.Add(items[n]);
				return list;
			}
		}
		static ulong Add(List<Point> points)
		{
			Objects[++lastId] = new DrawingObject { Points = points };
			return lastId;
		}
		static ulong Merge(List<ulong> ids)
		{
			return Add(ids.SelectMany(id => Objects[id].Points).ToList());
		}
		static void Map(ulong id, Func<Point, Point> f)
		{
			Objects[id].Points = Objects[id].Points.Select(f).ToList();
		}
		public static ulong CreatePline(ref Point first, int count, bool closed)
		{
			return Add(Read(ref first, count));
		}
		public static ulong LoftSolid(ref ulong first, int count)
		{
			return Merge(Read(ref first, count));
		}
		public static ulong BoolUnion(ref ulong first, int count)
		{
			List<ulong> ids = Read(ref first, count);
			ulong union = Merge(ids);
			ids.ForEach(ObjectDelete);
			return union;
		}
		public static void ObjectDelete(ulong id)
		{
			Objects.Remove(id);
		}
		public static void ObjectTransform_Z(ulong id, double angle)
		{
			double a = angle * Math.PI / 180, cos = Math.Cos(a), sin = Math.Sin(a);
			Map(id, p => new Point(p.X * cos - p.Y * sin, p.X * sin + p.Y * cos, p.Z));
		}
		public static void ObjectMove(ulong id, Point from, Point to)
		{
			Map(id, p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));
		}
	}

	public static class Tools
	{
		public static void AddXData(ulong id, string name, string value)
		{
			CCreateObject.Objects[id].XData[name] = value;
		}
		public static void SetObjectColor(ulong id, byte r, byte g, byte b)
		{
			CCreateObject.Objects[id].Color = (r, g, b);
		}
	}
}

namespace MainFormWithIterface
{
	public interface IDrawMethod
	{
		(string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod();
	}

	public static class VolumeDiff
	{
		public static readonly List<(IDrawMethod Method, ulong Id, double Station, string Kind, bool Flag)> Entries = new List<(IDrawMethod, ulong, double, string, bool)>();

		public static void SetDiffOption(IDrawMethod method, ulong id, double station, string kind, bool flag)
		{
			Entries.Add((method, id, station, kind, flag));
		}
	}
}
