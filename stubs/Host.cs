// Stand-in for the host program: IDrawMethod, and a start that runs a plug-in and prints the drawing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Mrx.Plugin;

namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        ValueTuple<string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>> DrawMethod();
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            var s = new Dictionary<string, string>();
            var d = new Dictionary<string, double>();
            foreach (string[] kv in args.Skip(2).Select(a => a.Split('=')))
            {
                if (double.TryParse(kv[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double v))
                    d[kv[0]] = v;
                else
                    s[kv[0]] = kv[1];
            }
            var draw = Assembly.LoadFrom(args[0]).GetTypes()
                .Where(t => typeof(IDrawMethod).IsAssignableFrom(t))
                .Select(t => ((IDrawMethod)Activator.CreateInstance(t)).DrawMethod())
                .FirstOrDefault(m => m.Item1.Contains(args[1])).Item2;
            if (draw == null)
            {
                Console.WriteLine("Unknown draw method: " + args[1]);
                return 1;
            }
            draw(s, d, new List<ulong>());
            foreach (var o in CCreateObject.Objects)
            {
                Console.WriteLine($"{o.Key} {o.Value.Kind} {o.Value.Color}");
                Console.WriteLine("  " + string.Join(", ", o.Value.XData));
                foreach (Point p in o.Value.Points)
                    Console.WriteLine($"  ({p.X:F3}, {p.Y:F3}, {p.Z:F3})");
            }
            return 0;
        }
    }
}
