// Stand-in for the Mrx CAD API: keeps one drawing in memory and does the geometry itself.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public class MrxObject
    {
        public string Kind;
        public Point[] Points;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public Color Color;
    }

    public static class CCreateObject
    {
        public static readonly Dictionary<ulong, MrxObject> Objects = new Dictionary<ulong, MrxObject>();
        static ulong lastId;

        static ulong Add(string kind, Point[] points)
        {
            Objects[++lastId] = new MrxObject { Kind = kind, Points = points };
            return lastId;
        }

        static unsafe T[] Read<T>(ref T first, int count) where T : unmanaged
        {
            var items = new T[count];
            fixed (T* p = &first)
            {
                for (int i = 0; i < count; i++)
                    items[i] = p[i];
            }
            return items;
        }

        public static ulong CreatePline(ref Point first, int count, bool closed) =>
            Add("polyline", Read(ref first, count));

        public static ulong LoftSolid(ref ulong firstProfile, int count) =>
            Add("solid", Read(ref firstProfile, count).SelectMany(id => Objects[id].Points).ToArray());

        public static void ObjectDelete(ulong id) =>
            Objects.Remove(id);

        public static void ObjectTransform_Z(ulong id, double angle)
        {
            double cos = Math.Cos(angle * Math.PI / 180), sin = Math.Sin(angle * Math.PI / 180);
            Objects[id].Points = Objects[id].Points.Select(p => new Point(p.X * cos - p.Y * sin, p.X * sin + p.Y * cos, p.Z)).ToArray();
        }

        public static void ObjectMove(ulong id, Point from, Point to) =>
            Objects[id].Points = Objects[id].Points.Select(p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z)).ToArray();
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value) =>
            CCreateObject.Objects[id].XData[key] = value;

        public static void SetObjectColor(ulong id, int r, int g, int b) =>
            CCreateObject.Objects[id].Color = Color.FromArgb(r, g, b);
    }
}
