/*
 * Models a cubic Bézier segment as a start point, an end point and two control points, measures
 * its length and cuts it into pieces through GeometryHelper. The static Tween builds in-between
 * frames from one path of such segments to another. It maps each path's segment joints to rounded
 * percentages of that path's total length and merges both percentage sets. It then cuts both paths
 * at every merged percentage so their pieces line up one to one, and linearly interpolates the
 * four points of matching pieces.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Layout;

namespace SyvoMex
{
    /// <summary>
    /// 三次贝塞尔曲线
    /// </summary>
    public class BezierCurve
    {
        /// <summary>
        /// poA and poB are the end points and ctA and ctB the control points; the constructor takes
        /// them in curve order: start, control A, control B, end.
        /// </summary>
        private PointF poA;
        private PointF poB;
        private PointF ctA;
        private PointF ctB;
        public BezierCurve() { }
        public BezierCurve(PointF poA, PointF ctA, PointF ctB, PointF poB)
        {
            this.poA = poA;
            this.ctA = ctA;
            this.ctB = ctB;
            this.poB = poB;
        }

        /// <summary>
        /// 第一个点
        /// </summary>
        public PointF StartPoint
        {
            get { return poA; }
            set { poA = value; }
        }
        /// <summary>
        /// 第二个点
        /// </summary>
        public PointF EndPoint
        {
            get { return poB; }
            set { poB = value; }
        }
        /// <summary>
        /// 第一个左右调和点
        /// </summary>
        public PointF ControlA
        {
            get { return ctA; }
            set { ctA = value; }
        }
        /// <summary>
        /// 第二个左右调和点
        /// </summary>
        public PointF ControlB
        {
            get { return ctB; }
            set { ctB = value; }
        }

        /// <summary>
        /// 计算贝塞尔曲线长度
        /// </summary>
        internal float GetLength()
        {
            //两点连线的长度
            double l = Math.Sqrt((poB.X - poA.X) * (poB.X - poA.X) + (poB.Y - poA.Y) * (poB.Y - poA.Y));
            // The straight-line distance between the two end points, truncated to an int, is
            // passed as the last argument to the length routine.
            return (float)GeometryHelper.GetBezierLength(poA, ctA, ctB, poB, (int)l);
        }

        /// <summary>
        /// 将一条贝塞尔曲线按照比例分为两条，前一条长度占总长度比例为percentage
        /// </summary>
        /// <param name="percentage"></param>
        internal List<BezierCurve> Split(float percentage)
        {
            List<BezierCurve> curves = new List<BezierCurve>();
            List<PointF> p01, p02;
            List<PointF> pp = new List<PointF>();
            // The point order start, ControlA, ControlB, end matches the constructor, so each
            // four-point list returned by the helper maps straight back to a curve.
            pp.Add(StartPoint);
            pp.Add(ControlA);
            pp.Add(ControlB);
            pp.Add(EndPoint);
            GeometryHelper.SplitBezier(pp, out p01, out p02, percentage);
            curves.Add(new BezierCurve(p01[0], p01[1], p01[2], p01[3]));
            curves.Add(new BezierCurve(p02[0], p02[1], p02[2], p02[3]));
            return curves;
        }

        /// <summary>
        /// 将一条贝塞尔曲线根据比例拆分
        /// </summary>
        internal List<BezierCurve> SubdivideAt(float[] percentages)
        {
            List<BezierCurve> curves = new List<BezierCurve>();
            // With no cut positions, the list holds this same instance rather than a copy.
            if (percentages.Length == 0)
            {
                curves.Add(this);
                return curves;
            }

            List<List<PointF>> list = new List<List<PointF>>();
            List<PointF> pp = new List<PointF>();
            pp.Add(StartPoint);
            pp.Add(ControlA);
            pp.Add(ControlB);
            pp.Add(EndPoint);
            list = GeometryHelper.SplitBezierAt(pp, percentages);
            foreach (List<PointF> p0 in list)
            {
                curves.Add(new BezierCurve(p0[0], p0[1], p0[2], p0[3]));
            }
            return curves;
        }

        /// <summary>
        /// 根据两组贝塞尔曲线做渐变过渡
        /// </summary>
        internal static List<List<BezierCurve>> Tween(List<BezierCurve> bc1, List<BezierCurve> bc2, int count)
        {
            float length1 = 0;
            float length2 = 0;
            //getlist比例
            Dictionary<float, float> dicpercentage1 = GetPercentageList(bc1, out length1);
            Dictionary<float, float> dicpercentage2 = GetPercentageList(bc2, out length2);
            // Both percentage tables get the same sorted key set, so both paths are later cut at
            // the same relative positions.
            List<float> arrayper = new List<float>();

            //以这个两个列表创建一个列表集
            foreach (float per1 in dicpercentage1.Keys)
            {
                float ff = per1;
                if (!arrayper.Contains(ff))
                {
                    arrayper.Add(ff);
                }
            }
            foreach (float per2 in dicpercentage2.Keys)
            {
                float ff = per2;
                if (!arrayper.Contains(ff))
                {
                    arrayper.Add(ff);
                }
            }

            //以这个列表集从每个比例列表中查找该比例处的长度，查不到就推算一个
            arrayper.Sort();
            foreach (float ff in arrayper)
            {
                float per = ff;

                //推算短的那个列表在此位置的长度值
                if (!dicpercentage1.ContainsKey(per))
                {
                    float len = length1 * per / 100;
                    dicpercentage1.Add(per, len);
                }
                if (!dicpercentage2.ContainsKey(per))
                {
                    float len = length2 * per / 100;
                    dicpercentage2.Add(per, len);
                }
            }
            //再以这个列表集从两个贝塞尔集合中按长度批量拆分并返回拆分后的集合
            List<BezierCurve> dic1 = SplitPercentage(bc1, dicpercentage1, length1);
            List<BezierCurve> dic2 = SplitPercentage(bc2, dicpercentage2, length2);
            //然后这两个集合可以做渐变了
            List<List<BezierCurve>> curvesFinaleList = new List<List<BezierCurve>>();
            // Returns count frames: frame 0 is bc1 and the last frame is bc2, the same list
            // instances. count 1 yields only bc1 and count 0 or less yields an empty list.
            for (int j = 0; j < count; j++)
            {
                List<BezierCurve> bcsss = new List<BezierCurve>();
                if (j == 0)
                {
                    curvesFinaleList.Add(bc1);
                }
                else if (j == count - 1)
                {
                    curvesFinaleList.Add(bc2);
                }
                else
                {
                    for (int i = 0; i < Math.Max(dic1.Count, dic2.Count); i++)
                    {
                        BezierCurve bcc1 = i < dic1.Count ? dic1[i] : dic1[dic1.Count - 1];
                        BezierCurve bcc2 = i < dic2.Count ? dic2[i] : dic2[dic2.Count - 1];
                        BezierCurve bccFinal = new BezierCurve();
                        // The blend factor is j/(count-1); with count 5 and j 2 it is 0.5, giving
                        // the midpoint of each matching point pair.
                        bccFinal.StartPoint = GetCenter(bcc1.StartPoint, bcc2.StartPoint, (float)(j) / (count - 1));
                        bccFinal.EndPoint = GetCenter(bcc1.EndPoint, bcc2.EndPoint, (float)(j) / (count - 1));
                        bccFinal.ControlA = GetCenter(bcc1.ControlA, bcc2.ControlA, (float)(j) / (count - 1));
                        bccFinal.ControlB = GetCenter(bcc1.ControlB, bcc2.ControlB, (float)(j) / (count - 1));
                        bcsss.Add(bccFinal);
                    }
                    curvesFinaleList.Add(bcsss);
                }
            }
            return curvesFinaleList;
        }
        /// <summary>
        /// 获取各段累计长度所占的百分比
        /// </summary>
        private static Dictionary<float, float> GetPercentageList(List<BezierCurve> bc, out float totallength)
        {
            // Keys are percentages of the total length on a 0 to 100 scale; values are the
            // cumulative length at that joint.
            Dictionary<float, float> ppss = new Dictionary<float, float>();//key=>%，value=>长度
            List<float> arrayPer = new List<float>();
            List<float> arrayCalc = new List<float>();
            float fullCalc = 0; // 贝塞尔长度

            float indexLen;
            foreach (BezierCurve bcc in bc)
            {
                float item = bcc.GetLength();
                // Segments with no positive length add no joint and no length.
                if (item <= 0) { continue; }
                fullCalc += item;
                arrayCalc.Add(item);
                indexLen = fullCalc;
                arrayPer.Add(indexLen);
            }

            {
                for (int i = 0; i < arrayPer.Count; i++)
                {
                    // Lengths 30 and 70 give cumulative 30 and 100, hence keys 30.0 and 100.0. If
                    // two joints round to the same key, the first one is kept.
                    float per = GetRound(arrayPer[i] / fullCalc * 100, 1);
                    if (!ppss.ContainsKey(per))
                    {
                        ppss.Add(per, arrayPer[i]);
                    }
                }
            }
            totallength = fullCalc;
            return ppss;
        }

        private static float GetRound(float a, int r)
        {
            // Rounds a positive value to r decimals. For r 1, 33.367 becomes 3336; the last digit
            // 6 is removed, giving 3330; because 6 is at least 5, 10 is added, giving 3340, which
            // returns 33.4.
            float temp = (float)Math.Pow(10, r + 1);
            int nndata = (int)(a * temp);
            string temps = nndata.ToString();
            temps = temps.Substring(temps.Length - 1, 1);
            int ss = int.Parse(temps);
            nndata += nndata > 0 ? -ss : ss;
            if (ss >= 5)
            {
                nndata += 10;
            }
            a = nndata / temp;
            return a;
        }

        private static List<BezierCurve> SplitPercentage(List<BezierCurve> bc, Dictionary<float, float> ppss, float maxLen)
        {
            List<BezierCurve> returnBCS = new List<BezierCurve>();
            List<float> percent = new List<float>(ppss.Keys);
            percent.Sort();

            int bccidx = 0;
            // procValue is the cumulative path length through the end of the current segment, and
            // pers collects cut positions inside that segment.
            float procValue = bc[bccidx].GetLength();
            List<float> pers = new List<float>();

            for (int z = 0; z < percent.Count; z++)
            {
                float per = percent[z];
                float curLen = ppss[per];
                // A key at or past the current segment's end closes the segment. The segment is
                // cut at the collected positions and the walk moves to the next segment with
                // positive length.
                if (procValue <= curLen)
                {
                    List<BezierCurve> curs = bc[bccidx].SubdivideAt(pers.ToArray());
                    returnBCS.AddRange(curs);
                    pers.Clear();
                    bccidx++;
                    if (bccidx >= bc.Count) { break; }
                    float i = bc[bccidx].GetLength();
                    while (i <= 0)
                    {
                        bccidx++;
                        if (bccidx >= bc.Count) { break; }
                        i = bc[bccidx].GetLength();
                    }
                    if (bccidx >= bc.Count) { break; }
                    procValue += i;
                }
                else if (procValue > curLen)
                {
                    // A key inside the segment becomes a fraction of the segment's length, added
                    // to the previous fraction. With segments 30 and 70 and keys at lengths 20,
                    // 30, 60 and 100, the first segment is cut at 20/30, about 0.667, and the
                    // second at (60-30)/70, about 0.429, giving four pieces.
                    float yu = curLen - (z > 0 ? ppss[percent[z - 1]] : 0);
                    float per2 = yu / bc[bccidx].GetLength();
                    per2 += pers.Count > 0 ? pers[pers.Count - 1] : 0;
                    pers.Add(per2);
                }
            }
            // Cuts still pending when the keys run out, for example after rounding, are applied to
            // the current segment here.
            if (pers.Count > 0)
            {
                List<BezierCurve> curs = bc[bccidx].SubdivideAt(pers.ToArray());
                returnBCS.AddRange(curs);
                pers.Clear();
            }
            return returnBCS;
        }

        /// <summary>
        /// 获取两点中间点
        /// </summary>
        private static PointF GetCenter(PointF point1, PointF point2, float per)
        {
            // This is linear interpolation: per 0 returns point1, per 1 returns point2, and only
            // per 0.5 gives the midpoint.
            float dx = point1.X + (point2.X - point1.X) * per;
            float dy = point1.Y + (point2.Y - point1.Y) * per;
            return new PointF(dx, dy);
        }
    }
}
