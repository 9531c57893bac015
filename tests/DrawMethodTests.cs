/*
 * Runs the UT_Z_BQ_R_0 draw method once with fixed dimensions and a colour string, then checks
 * that exactly one solid remains in the drawing. That solid must have 16 points, the colour parsed
 * from the string, every input copied to XData, and four sample points at their expected
 * turned-and-moved coordinates.
 */
using System.Collections.Generic;
using System.Drawing;
using Mrx.Plugin;
using Xunit;

public class DrawMethodTests
{
    [Fact]
    public void DrawsTheSupportBlockTurnedAndMoved()
    {
        var (names, draw) = new DrawMethod_UT_Z_BQ_R_0.DrawMethod_UT_Z_BQ_R_0().DrawMethod();
        var d = new Dictionary<string, double>
        {
            ["BQH1"] = 1, ["BQH2"] = 2, ["BQL1"] = 3, ["BQL2"] = 1, ["BQL3"] = 4, ["BQW1"] = 2, ["BQW2"] = 1, ["TMH1"] = 4,
            ["BP"] = 0.5, ["P"] = 60, ["W"] = 10, ["a"] = 150, ["x"] = 100, ["y"] = 200, ["z"] = 50, ["北偏角"] = 90,
        };
        draw(new Dictionary<string, string> { ["color"] = "#123456" }, d, new List<ulong>());

        Assert.Equal(new[] { "UT_Z_BQ_R_0" }, names);
        // Objects is static and shared, so Single passes only if nothing else has added objects in
        // this run and any objects used to build the solid were removed afterwards.
        MrxObject solid = Assert.Single(CCreateObject.Objects).Value;
        Assert.Equal("solid", solid.Kind);
        Assert.Equal(16, solid.Points.Length);
        Assert.Equal(Color.FromArgb(0x12, 0x34, 0x56), solid.Color);
        Assert.Equal("#123456", solid.XData["color"]);
        foreach (var kvp in d)
            Assert.Equal(kvp.Value.ToString(), solid.XData[kvp.Key]);
        // By hand, r = √3: TP = 5 + 14r, TP1 = 5 + 16r, BQZR = 3r, BQYR = 2r; turned 90°, moved by (x, y, z).
        double[,] expected =
        {
            { 4, 119.196152, 197, 70.248711 },
            { 9, 105.464102, 198, 76.712813 },
            { 11, 109.464102, 198, 75.712813 },
            { 13, 111.464102, 198, 73.712813 },
        };
        for (int i = 0; i < 4; i++)
        {
            // Column 0 picks the point index, and the other columns are compared after rounding to
            // five decimal places.
            var p = solid.Points[(int)expected[i, 0]];
            Assert.Equal(expected[i, 1], p.X, 5);
            Assert.Equal(expected[i, 2], p.Y, 5);
            Assert.Equal(expected[i, 3], p.Z, 5);
        }
    }
}
