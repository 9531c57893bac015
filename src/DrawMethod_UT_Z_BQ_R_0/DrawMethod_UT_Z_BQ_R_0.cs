/*
 * Builds one solid registered under the name "UT_Z_BQ_R_0" by lofting between two closed
 * eight-point profiles whose coordinates are derived from the numeric dictionary. It first
 * computes slope-adjusted heights and skew-stretched lengths. It then creates both polylines,
 * lofts them and deletes them. Finally it turns and moves the solid, copies every string and
 * numeric entry onto it as extended data, and colours it from the "color" entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Mrx.Plugin;
using MainFormWithIterface;
using Point = Mrx.Plugin.Point;

namespace DrawMethod_UT_Z_BQ_R_0
{
    public class DrawMethod_UT_Z_BQ_R_0 : IDrawMethod
    {
        public ValueTuple<string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>> DrawMethod()
        {
            // Each input is read with the indexer, so a missing key throws KeyNotFoundException.
            return (new string[] { "UT_Z_BQ_R_0" }, (s, d, tempIds) => {
                double BQH1 = d["BQH1"];
                double BQH2 = d["BQH2"];
                double BQL1 = d["BQL1"];
                double BQL2 = d["BQL2"];
                double BQL3 = d["BQL3"];
                double BQW1 = d["BQW1"];
                double BQW2 = d["BQW2"];
                double TMH1 = d["TMH1"];
                double l = 5;// 延伸长度
                double BP = d["BP"];
                double BW = BQW1 + BQW2;//托盘尺寸
                // "P" and "a" arrive in degrees and are converted to radians.
                double P = d["P"] * Math.PI / 180;
                double W = d["W"];// 管道宽度
                double alpha = d["a"] * Math.PI / 180;/* 与垂直方向的夹角 */
                // Cos(|π/2 − alpha|) equals sin(alpha), so lengths are stretched along the skew;
                // at a = 90 the factor is 1, while at a = 30 it is 0.5 and lengths double.
                double TP1 = l + (W / Math.Cos(Math.Abs(Math.PI / 2 - alpha)) - BQW1 / Math.Cos(Math.Abs(Math.PI / 2 - alpha))) * Math.Tan(P);// A 点高度
                // TP drops below TP1 by the slope rise across the extra width from BQW1 to BW.
                double TP = TP1 - (BW / Math.Cos(Math.Abs(Math.PI / 2 - alpha)) - BQW1 / Math.Cos(Math.Abs(Math.PI / 2 - alpha))) * Math.Tan(P);// BW 托盘尺寸
                double BQLR1 = BQL1 / Math.Cos(Math.Abs(Math.PI / 2 - alpha));
                double BQLR2 = BQL2 / Math.Cos(Math.Abs(Math.PI / 2 - alpha));
                double BQLR3 = BQL3 / Math.Cos(Math.Abs(Math.PI / 2 - alpha));
                // Adds the horizontal run of height BQH2 at slope BP; BP = 0 makes this infinite.
                double BQX = BQLR1 + BQH2 / (BP * Math.Cos(Math.Abs(Math.PI / 2 - alpha)));// 支墩底边长 
                // Each profile's y offset grows with its x distance from the origin; at a = 90
                // both offsets are 0.
                double BQYR = BQW1 * Math.Tan(Math.Abs(Math.PI / 2 - alpha));
                double BQZR = BW * Math.Tan(Math.Abs(Math.PI / 2 - alpha));
                double BP_X = d["x"];
                double BP_Y = d["y"];
                double BP_Z = d["z"];
                double north = d["北偏角"];
                // The outer profile lies in plane x = -BW and the inner one in plane x = -BQW1,
                // with matching vertex order so the loft pairs the vertices one to one.
                Point[] outerPoints = new Point[8] { new Point(-BW, -BQZR, -l + TP - TMH1 + BQH2 + BQH1), new Point(-BW, -BQZR - BQLR2, -l + TP - TMH1 + BQH2 + BQH1), new Point(-BW, -BQZR - BQLR2, -l + TP - TMH1 + BQH2), new Point(-BW, -BQZR - BQLR1, -l + TP - TMH1 + BQH2), new Point(-BW, -BQZR - BQX, -l + TP - TMH1), new Point(-BW, -BQZR - BQLR3, -l + TP - TMH1), new Point(-BW, -BQZR - BQLR3, -l + TP), new Point(-BW, -BQZR, -l + TP) };
                Point[] innerPoints = new Point[8] { new Point(-BQW1, -BQYR, -l + TP1 - TMH1 + BQH2 + BQH1), new Point(-BQW1, -BQYR - BQLR2, -l + TP1 - TMH1 + BQH2 + BQH1), new Point(-BQW1, -BQYR - BQLR2, -l + TP1 - TMH1 + BQH2), new Point(-BQW1, -BQYR - BQLR1, -l + TP1 - TMH1 + BQH2), new Point(-BQW1, -BQYR - BQX, -l + TP1 - TMH1), new Point(-BQW1, -BQYR - BQLR3, -l + TP1 - TMH1), new Point(-BQW1, -BQYR - BQLR3, -l + TP1), new Point(-BQW1, -BQYR, -l + TP1) };
                ulong outerPlineId = CCreateObject.CreatePline(ref outerPoints[0], outerPoints.Length, true);
                ulong innerPlineId = CCreateObject.CreatePline(ref innerPoints[0], innerPoints.Length, true);
                ulong[] profileIDs = new ulong[2] { outerPlineId, innerPlineId };
                ulong block = CCreateObject.LoftSolid(ref profileIDs[0], profileIDs.Length);
                // Only the lofted solid is kept, so the profile curves are removed.
                CCreateObject.ObjectDelete(outerPlineId);
                CCreateObject.ObjectDelete(innerPlineId);

                // The turn is applied while the solid still sits at the origin, before the move.
                CCreateObject.ObjectTransform_Z(block, north);
                CCreateObject.ObjectMove(block, new Point(0, 0, 0), new Point(BP_X, BP_Y, BP_Z));
                foreach (var kvp in s)
                {
                    Tools.AddXData(block, kvp.Key, kvp.Value);
                }
                foreach (var kvp in d)
                {
                    // Numbers are stored as text via ToString, which uses the current culture.
                    Tools.AddXData(block, kvp.Key, kvp.Value.ToString());
                }
                // An unrecognised colour string makes the converter throw after the solid already
                // exists.
                Color c = (Color)new System.Web.UI.WebControls.WebColorConverter().ConvertFromString(s["color"]);
                Tools.SetObjectColor(block, c.R, c.G, c.B);
            });
        }
    }
}
