/*
 * Nested helper types for ShapeArranger: small data holders, a static font registry, and a line
 * class whose static methods build a cubic Bezier fillet for a corner. The font registry keeps two
 * lazily filled static dictionaries: a name-to-file map read once from a registry key under
 * LocalMachine, and an alias table. IsFontInstalled and GetFontFile fill both maps on first use,
 * then look up an uppercased name directly or through an alias. ComputeFillet chains AngleBetween,
 * PointAt, CircumCenter and SolveLinear to find the tangent points and arc centre, then searches
 * for the control points whose curve midpoint lies on the arc.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Layout;
using MotionPathEditing;

namespace ShapeArrangement
{

    internal partial class ShapeArranger
    {
        /// <summary>
        /// Pairs a measured segment with a start value, an end value and a length, all set once by
        /// the constructor.
        /// </summary>
        private class SegmentSpan
        {
            public float Start;

            public float End;

            public float Length;

            public MotionPathEditor.MeasuredSegment Segment;

            public SegmentSpan(float start, float end, float length, MotionPathEditor.MeasuredSegment segment)
            {
                Start = start;

                End = end;

                Length = length;

                Segment = segment;
            }
        }

        //存储point的数据结构
        public class PathSection
        {
            public enum SectionKind
            {
                Section_Line,

                Section_Curve,

                Section_Poly
            }

            public SectionKind Kind;

            public List<PointF> Points;

            public PathSection(SectionKind kind, List<PointF> points)
            {
                Points = points;

                Kind = kind;
            }
        }

        /// <summary>
        /// Pairs a rectangle with a tint colour.
        /// </summary>
        public class BoundsColor
        {
            public Rectangle Bounds;

            public Color Tint;

            public BoundsColor(Rectangle bounds, Color tint)
            {
                Bounds = bounds;

                Tint = tint;
            }
        }

        /// <summary>
        /// Static font lookup and install helpers; the name-to-file map and the alias map live in
        /// static fields, so every caller in the process shares them.
        /// </summary>
        internal class FontRegistry
        {
            /// <summary>
            /// Imported from kernel32; InstallFont uses it to record the font under a section and
            /// key name taken from the string table.
            /// </summary>
            [DllImport("kernel32.dll", EntryPoint = "WriteProfileString", SetLastError = true)]
            private extern static Int32 WriteProfileString(string p0, string p1, string p2);

            [DllImport("user32.dll", EntryPoint = "SendMessage")]
            public extern static Int32 SendMessage(Int32 hWnd, UInt32 Msg, Int32 wParam, Int32 lParam);

            /// <summary>
            /// Imported from gdi32; adds the copied font file to the system font table so it can be
            /// used without a restart.
            /// </summary>
            [DllImport("gdi32.dll", EntryPoint = "AddFontResource")]
            public extern static Int32 AddFontResource(string p0);

            //安装本机字体
            public static bool InstallFont(string sourcePath, string fileName, string fontName)
            {
                // The target path is built by formatting a table string with an environment
                // variable's value and the bare file name.
                string fontPath = System.String.Format(Resources3.StringTable.GetString2(65190), System.Environment.GetEnvironmentVariable(Resources3.StringTable.GetString2(65220)), fileName);
                try
                {
                    // Copies only when the target file is absent and the source exists; if the
                    // target already exists, nothing is registered and the method still returns
                    // true.
                    if (!System.IO.File.Exists(fontPath) && System.IO.File.Exists(sourcePath))
                    {
                        System.IO.File.Copy(sourcePath, fontPath, true);
                        ShapeArranger.FontRegistry.AddFontResource(fontPath);
                        // Called with fixed arguments after the font is added, before the profile
                        // entry is written; its return value, like that of AddFontResource, is not
                        // checked.
                        ShapeArranger.FontRegistry.SendMessage(65535, 29u, 0, 0);
                        ShapeArranger.FontRegistry.WriteProfileString(Resources3.StringTable.GetString2(65236), fontName + Resources3.StringTable.GetString2(65250), fileName);
                    }
                }
                catch
                {
                    // Any exception from the copy or the native calls makes the method return
                    // false; reaching the end without one counts as success.
                    return false;
                }
                return true;
            }

            //本地字库 K是name V是path
            private static Dictionary<string, string> fontFiles = new Dictionary<string, string>();
            /// <summary>
            /// Returns the shared cached dictionary once it has any entry, so fonts installed later
            /// through InstallFont are not picked up by later calls.
            /// </summary>
            public static Dictionary<string, string> GetInstalledFonts()
            {
                if (fontFiles.Count > 0)
                {
                    return fontFiles;
                }
                RegistryKey registryKey = Registry.LocalMachine;
                // Each value under this subkey names a font and its data is the font file, either
                // as a full path or as a name needing a prefix.
                RegistryKey fontsKey = registryKey.OpenSubKey(Resources3.StringTable.GetString2(65274));
                string[] valueNames = fontsKey.GetValueNames();
                string[] array = valueNames;
                foreach (string valueName in array)
                {
                    string filePath = fontsKey.GetValue(valueName).ToString();
                    string fontName = valueName;
                    // For a value name such as "Arial (TrueType)", bracketIndex is 6 and
                    // Substring(0, 5) gives "Arial", which also drops the character just before
                    // the bracket.
                    if (System.Linq.Enumerable.Contains<char>(valueName, '(') && System.Linq.Enumerable.Contains<char>(valueName, ')'))
                    {
                        int bracketIndex = valueName.LastIndexOf('(');
                        fontName = valueName.Substring(0, bracketIndex - 1);
                    }
                    // A file value that does not exist as given is treated as relative and gets a
                    // fixed table prefix.
                    if (!System.IO.File.Exists(filePath))
                    {
                        filePath = Resources3.StringTable.GetString2(65378) + filePath;
                    }
                    // A value naming several fonts joined by '&', such as "A & B", yields the
                    // trimmed keys "A" and "B", both mapped to the same file.
                    string[] names = fontName.Split(new char[]
                    {
                        '&'
                    });
                    if (names.Length > 0)
                    {
                        string[] nameArray = names;
                        for (int j = 0; j < nameArray.Length; j++)
                        {
                            string rawName = nameArray[j];
                            string name = rawName.Trim();
                            // Keys are stored uppercased; when a later registry value gives the
                            // same name, its path replaces the earlier one.
                            if (!fontFiles.ContainsKey(name.ToUpper()))
                            {
                                fontFiles.Add(name.ToUpper(), filePath);
                            }
                            else
                            {
                                fontFiles[name.ToUpper()] = filePath;
                            }
                        }
                    }
                    else
                    {
                        if (!fontFiles.ContainsKey(fontName.ToUpper()))
                        {
                            fontFiles.Add(fontName.ToUpper(), filePath);
                        }
                        else
                        {
                            fontFiles[fontName.ToUpper()] = filePath;
                        }
                    }
                }
                fontsKey.Close();
                return fontFiles;
            }

            /// <summary>
            /// Alias pairs filled by InitAliases; ResolveAlias reads them in both directions.
            /// </summary>
            private  static Dictionary<string, string> fontAliases = new Dictionary<string, string>();

            /// <summary>
            /// Adds the twelve fixed pairs from the string table, and only when the map is empty,
            /// so repeated calls add nothing.
            /// </summary>
            private  static void InitAliases()
            {
                if (fontAliases.Count == 0)
                {
                    fontAliases.Add(Resources3.StringTable.GetString2(65416), Resources3.StringTable.GetString2(65428));
                    fontAliases.Add(Resources3.StringTable.GetString2(65448), Resources3.StringTable.GetString2(65458));
                    fontAliases.Add(Resources3.StringTable.GetString2(65476), Resources3.StringTable.GetString2(65486));
                    fontAliases.Add(Resources3.StringTable.GetString2(65506), Resources3.StringTable.GetString2(65514));
                    fontAliases.Add(Resources3.StringTable.GetString2(65530), Resources3.StringTable.GetString2(65540));
                    fontAliases.Add(Resources3.StringTable.GetString2(62406), Resources3.StringTable.GetString2(65558));
                    fontAliases.Add(Resources3.StringTable.GetString2(62398), Resources3.StringTable.GetString2(65578));
                    fontAliases.Add(Resources3.StringTable.GetString2(65592), Resources3.StringTable.GetString2(65614));
                    fontAliases.Add(Resources3.StringTable.GetString2(65648), Resources3.StringTable.GetString2(65670));
                    fontAliases.Add(Resources3.StringTable.GetString2(65698), Resources3.StringTable.GetString2(65712));
                    fontAliases.Add(Resources3.StringTable.GetString2(65752), Resources3.StringTable.GetString2(65764));
                    fontAliases.Add(Resources3.StringTable.GetString2(65798), Resources3.StringTable.GetString2(65806));
                }
            }

            /// <summary>
            /// Maps a key to its value, or a value back to the first key holding it; a name found
            /// on neither side is returned unchanged.
            /// </summary>
            private static string ResolveAlias(string alias)
            {
                if (fontAliases.Count == 0)
                {
                    FontRegistry.InitAliases();
                }
                if (fontAliases.ContainsKey(alias))
                {
                    return fontAliases[alias];
                }
                if (fontAliases.ContainsValue(alias))
                {
                    foreach (System.Collections.Generic.KeyValuePair<string, string> current in fontAliases)
                    {
                        if (current.Value == alias)
                            return current.Key;
                    }
                }
                return alias;
            }

            //匹配某个字体名
            public static bool IsFontInstalled(string name)
            {
                // Loads the font map and the alias table if they are empty, so it may be called
                // before any other registry method.
                if (fontFiles.Count <= 0)
                {
                    ShapeArranger.FontRegistry.GetInstalledFonts();
                }
                if (fontAliases.Count == 0)
                {
                    FontRegistry.InitAliases();
                }
                // Uppercasing matches the keys built by GetInstalledFonts; the alias table is
                // searched with the same uppercased name.
                name = name.ToUpper();
                if (fontFiles.ContainsKey(name))
                {
                    return true;
                }
                // Only when the name takes part in an alias pair is its counterpart checked
                // against the font map.
                if (fontAliases.ContainsKey(name) || fontAliases.ContainsValue(name))
                {
                    name = ShapeArranger.FontRegistry.ResolveAlias(name);
                    return fontFiles.ContainsKey(name);
                }
                return false;
            }

            //查找某个字体名，并获取其路径
            public static string GetFontFile(string name)
            {
                if (fontFiles.Count <= 0)
                {
                    ShapeArranger.FontRegistry.GetInstalledFonts();
                }
                if (fontAliases.Count == 0)
                {
                    FontRegistry.InitAliases();
                }
                // Same lookup order as IsFontInstalled: direct name first, then the alias
                // counterpart.
                name = name.ToUpper();
                if (fontFiles.ContainsKey(name))
                {
                    return fontFiles[name];
                }
                if (fontAliases.ContainsKey(name) || fontAliases.ContainsValue(name))
                {
                    name = ShapeArranger.FontRegistry.ResolveAlias(name);
                    if (!fontFiles.ContainsKey(name))
                    {
                        // An empty string, not null, is returned whenever no file is found.
                        return "";
                    }
                    return fontFiles[name];
                }
                return "";
            }
        }

        /// <summary>
        /// A straight line from StartPoint to EndPoint; ComputeFillet takes two of these, and its
        /// tangent-point step assumes both start at the corner being rounded.
        /// </summary>
        private class BezierFitter
        {
            private PointF startPoint;
            private PointF endPoint;
            private double slope;
            private double deltaX;
            private double deltaY;
            /// <summary>
            /// deltaX, deltaY and angle are set only in the constructor; changing StartPoint or
            /// EndPoint afterwards updates slope but leaves those three as they were.
            /// </summary>
            private double angle;

            
            public double GetAngle()
            {
                return angle;
            }

            public double DeltaY
            {
                get
                {
                    return deltaY;
                }
            }

            public double DeltaX
            {
                get
                {
                    return deltaX;
                }
            }

            public double GetSlope()
            {
                return slope;
            }

            public PointF EndPoint
            {
                get
                {
                    return endPoint;
                }
                set
                {
                    endPoint = value;
                    // For a vertical line (equal X values) slope keeps its previous value, which
                    // is 0 for a new instance.
                    if (startPoint.X != endPoint.X)
                    {
                        slope = (double)((endPoint.Y - startPoint.Y) / (endPoint.X - startPoint.X));
                    }
                }
            }

            public PointF StartPoint
            {
                get
                {
                    return startPoint;
                }
                set
                {
                    startPoint = value;
                    if (startPoint.X != endPoint.X)
                    {
                        slope = (double)((endPoint.Y - startPoint.Y) / (endPoint.X - startPoint.X));
                    }
                }
            }

            public BezierFitter(PointF start, PointF end)
            {
                // Both fields are zeroed first because each setter reads the other point; the
                // StartPoint setter sees an end of (0,0) until EndPoint is assigned.
                startPoint = new PointF(0f, 0f);
                endPoint = new PointF(0f, 0f);
                StartPoint = start;
                EndPoint = end;
                deltaX = EndPoint.X - StartPoint.X;
                deltaY = EndPoint.Y - StartPoint.Y;
                if (startPoint.X != endPoint.X)
                {
                    slope = (double)((endPoint.Y - startPoint.Y) / (endPoint.X - startPoint.X));
                }
                // The angle is in degrees from the positive x axis, derived from the stored
                // deltas.
                angle = BezierFitter.ComputeAngle(deltaX, deltaY);
            }

            /// <summary>
            /// Returns degrees in the range [0, 360) for a direction vector, choosing the quadrant
            /// from the signs of dx and dy; the zero vector gives 0.
            /// </summary>
            public static double ComputeAngle(double dx, double dy)
            {
                bool positiveX = dx > 0;
                if (positiveX)
                {
                    bool positiveY = dy > 0;
                    double result;
                    if (positiveY)
                    {
                        result = Math.Atan(dy / dx) / Math.PI * 180;
                    }
                    else
                    {
                        bool zeroY = dy == 0;
                        if (zeroY)
                        {
                            result = 0;
                        }
                        else
                        {
                            // For dx = 1, dy = -1, Atan gives -45 degrees and adding 360 gives
                            // 315.
                            result = Math.Atan(dy / dx) / Math.PI * 180 + 360;
                        }
                    }
                    return result;
                }
                // Vertical vectors give 90 for positive dy and 270 for negative dy.
                bool zeroX = dx == 0;
                if (zeroX)
                {
                    bool positiveY = dy > 0;
                    double result;
                    if (positiveY)
                    {
                        result = 90;
                    }
                    else
                    {
                        bool zeroY = dy == 0;
                        if (zeroY)
                        {
                            result = 0;
                        }
                        else
                        {
                            result = 270;
                        }
                    }
                    return result;
                }
                bool positiveY2 = dy > 0;
                double result2;
                if (positiveY2)
                {
                    // Both branches for negative dx add 180; for dx = -1, dy = -1, Atan(1) is 45
                    // and the result is 225.
                    result2 = Math.Atan(dy / dx) / Math.PI * 180 + 180;
                }
                else
                {
                    bool zeroY = dy == 0;
                    if (zeroY)
                    {
                        result2 = 180;
                    }
                    else
                    {
                        result2 = Math.Atan(dy / dx) / Math.PI * 180 + 180;
                    }
                }
                return result2;
            }

            /// <summary>
            /// Returns the unsigned angle between the two direction vectors in radians, in [0, π],
            /// from the normalised dot product; a zero-length line makes the result NaN.
            /// </summary>
            public static double AngleBetween(BezierFitter first, BezierFitter second)
            {
                double dot = first.DeltaX * second.DeltaX + first.DeltaY * second.DeltaY;
                double lengths = Math.Sqrt(first.DeltaX * first.DeltaX + first.DeltaY * first.DeltaY) * Math.Sqrt(second.DeltaX * second.DeltaX + second.DeltaY * second.DeltaY);
                double cosine = dot / lengths;
                return Math.Acos(cosine);
            }

            /// <summary>
            /// Linear interpolation by arc length: distance 0 gives StartPoint, the line's length
            /// gives EndPoint, and larger values continue past the end.
            /// </summary>
            public PointF PointAt(double distance)
            {
                double length = GeometryHelper.GetPointDistance(startPoint, endPoint);
                double x = (double)startPoint.X + (double)(endPoint.X - startPoint.X) * distance / length;
                double y = (double)startPoint.Y + (double)(endPoint.Y - startPoint.Y) * distance / length;
                return new PointF((float)x, (float)y);
            }

            /// <summary>
            /// Signed turn from this line's direction to the other's. Differences above 180 are
            /// wrapped to negative values, and differences below -180 to positive values.
            /// </summary>
            public double AngleDifference(BezierFitter other)
            {
                double difference = 0;
                double ownAngle = this.GetAngle();
                double otherAngle = other.GetAngle();
                // With an own angle of 350 and another of 10, the raw difference -340 is wrapped
                // to +20.
                difference = otherAngle - ownAngle;
                if (difference > 180)
                {
                    difference -= 360;
                }
                else if (difference < -180)
                {
                    difference += 360;
                }
                return difference;
            }

            /// <summary>
            /// Despite the name, the second equation makes the squared distance to third equal the
            /// squared distance to first plus the squared first-to-third distance, a right angle at
            /// first. The result is the point equidistant from first and second whose radius at
            /// first is perpendicular to the line from first to third, which is a fillet circle's
            /// centre when third is the corner.
            /// </summary>
            public static PointF CircumCenter(PointF first, PointF second, PointF third)
            {
                PointF center = default(PointF);
                double x = (double)first.X;
                double y = (double)first.Y;
                double x2 = (double)third.X;
                double y2 = (double)third.Y;
                double x3 = (double)second.X;
                double y3 = (double)second.Y;
                // First equation (a1·x + b1·y + c1 = 0): equal distance from first and second.
                double c1 = Math.Pow(x, 2.0) - Math.Pow(x3, 2.0) + (Math.Pow(y, 2.0) - Math.Pow(y3, 2.0));
                double a1 = -2.0 * (x - x3);
                double b1 = -2.0 * (y - y3);
                // Second equation (a2·x + b2·y + c2 = 0): by Pythagoras the centre is farther from
                // third than from first by exactly the first-to-third distance.
                double distanceSquared = Math.Pow(x - x2, 2.0) + Math.Pow(y - y2, 2.0);
                double c2 = distanceSquared + (Math.Pow(x, 2.0) - Math.Pow(x2, 2.0)) + (Math.Pow(y, 2.0) - Math.Pow(y2, 2.0));
                double a2 = -2.0 * (x - x2);
                double b2 = -2.0 * (y - y2);
                center = BezierFitter.SolveLinear(a1, b1, c1, a2, b2, c2);
                return new PointF(center.X, center.Y);
            }

            /// <summary>
            /// Solves a1·x + b1·y + c1 = 0 and a2·x + b2·y + c2 = 0, using special cases where a
            /// coefficient is zero before falling back to Cramer's rule.
            /// </summary>
            public static PointF SolveLinear(double a1, double b1, double c1, double a2, double b2, double c2)
            {
                double x = 0;
                double y = 0;
                if (a1 == 0 & b1 != 0)
                {
                    y = (0 - c1) / b1;
                    if (a2 != 0)
                    {
                        x = (0 - (c2 + b2 * y)) / a2;
                        return new PointF((float)x, (float)y);
                    }
                }
                if (b1 == 0)
                {
                    x = (0 - c1) / a1;
                    if (b2 != 0)
                    {
                        y = (0 - (a2 * x + c2)) / b2;
                        return new PointF((float)x, (float)y);
                    }
                }
                if (a2 == 0 & b2 != 0)
                {
                    y = (0 - c2) / b2;
                    x = (0 - (c1 + b1 * y)) / a1;
                    return new PointF((float)x, (float)y);
                }
                // General case: y comes from Cramer's rule and x is substituted back into the
                // first equation.
                if (a2 * b1 - a1 * b2 != 0)
                {
                    y = (a1 * c2 - a2 * c1) / (a2 * b1 - a1 * b2);
                    x = (0 - (b1 * y + c1)) / a1;
                    return new PointF((float)x, (float)y);
                }
                // Reached when no branch returns, for example parallel equations, giving whatever
                // x and y the earlier branches set, or (0,0).
                return new PointF((float)x, (float)y);
            }

            /// <summary>
            /// Returns four points, tangent1, control1, control2, tangent2, forming a cubic Bezier
            /// that approximates an arc of the given radius rounding the corner between the two
            /// lines.
            /// </summary>
            public static List<PointF> ComputeFillet(PointF corner, BezierFitter first, BezierFitter second, double radius)
            {
                List<PointF> filletPoints = new List<PointF>();
                double angleBetween = BezierFitter.AngleBetween(first, second);
                // The tangent points lie radius / tan(θ/2) from the corner along each line; for a
                // right angle and radius 10 this distance is 10.
                double tangentLength = radius / Math.Tan(angleBetween / 2.0);
                PointF tangent1 = first.PointAt(tangentLength);
                PointF tangent2 = second.PointAt(tangentLength);
                PointF chordStart = tangent1;
                PointF chordEnd = tangent2;
                // Passing corner as the third point places the centre where the radius meets the
                // first line at a right angle.
                PointF center = BezierFitter.CircumCenter(chordStart, chordEnd, corner);
                double step = 0.001;
                double steps = 1.0 / step;
                double controlX1 = 0.0;
                double controlY1 = 0.0;
                double controlX2 = 0.0;
                double controlY2 = 0.0;
                double midX = 0.0;
                double midY = 0.0;
                double distance = 0.0;
                // 1001 candidates: each control point slides from its tangent point toward the
                // corner in steps of 0.001 of tangentLength, from 0 to the whole length.
                double[] errors = new double[(int)(steps + 1.0)];
                double offset = 0.0;
                int index = 0;
                while ((double)index < steps + 1.0)
                {
                    // The control-point formulas divide by tangentLength, so offset equals the
                    // true distance moved only when each tangent point lies tangentLength from the
                    // corner.
                    offset = (double)index * step * tangentLength;
                    controlX1 = (double)tangent1.X + (double)(corner.X - tangent1.X) / tangentLength * offset;
                    controlY1 = (double)tangent1.Y + (double)(corner.Y - tangent1.Y) / tangentLength * offset;
                    controlX2 = (double)tangent2.X + (double)(corner.X - tangent2.X) / tangentLength * offset;
                    controlY2 = (double)tangent2.Y + (double)(corner.Y - tangent2.Y) / tangentLength * offset;
                    // The curve's point at t = 0.5 is (P0 + 3·P1 + 3·P2 + P3) / 8, hence the
                    // weights 0.125 and 0.375.
                    midX = 0.125 * (double)tangent1.X + 0.375 * controlX1 + 0.375 * controlX2 + 0.125 * (double)tangent2.X;
                    midY = 0.125 * (double)tangent1.Y + 0.375 * controlY1 + 0.375 * controlY2 + 0.125 * (double)tangent2.Y;
                    distance = Math.Sqrt((midX - (double)center.X) * (midX - (double)center.X) + (midY - (double)center.Y) * (midY - (double)center.Y));
                    // The error is the midpoint's distance from the centre minus the radius, so a
                    // perfect arc would give zero.
                    errors[index] = distance - radius;
                    index++;
                }
                int bestIndex = 0;
                double bestError = Math.Abs(errors[bestIndex]);
                int firstIndex = 1;
                int lastIndex = errors.Length - 1;
                for (int i = firstIndex; i <= lastIndex; i++)
                {
                    // The strict comparison keeps the earliest index when two errors tie.
                    if (Math.Abs(errors[i]) < bestError)
                    {
                        bestError = Math.Abs(errors[i]);
                        bestIndex = i;
                    }
                }
                // Right-angle example with the corner at the origin, radius 10, tangents (10,0)
                // and (0,10) and centre (10,10): the midpoint distance is √2·(5 + 0.375·offset),
                // which reaches 10 near offset 5.523, so bestIndex is 552.
                offset = (double)bestIndex * step * tangentLength;
                PointF control1 = new PointF((float)((double)tangent1.X + (double)(corner.X - tangent1.X) / tangentLength * offset), (float)((double)tangent1.Y + (double)(corner.Y - tangent1.Y) / tangentLength * offset));
                PointF control2 = new PointF((float)((double)tangent2.X + (double)(corner.X - tangent2.X) / tangentLength * offset), (float)((double)tangent2.Y + (double)(corner.Y - tangent2.Y) / tangentLength * offset));
                filletPoints.Add(tangent1);
                filletPoints.Add(control1);
                filletPoints.Add(control2);
                filletPoints.Add(tangent2);
                return filletPoints;
            }
        }
    }
}
