/*
 * Rewrites the timing or the values of a PowerPoint AnimationPoints collection and reports the
 * result as a SyvoMex.HRESULT. SpreadAnimationPoints sets each point's Time to evenly spaced or
 * sorted random fractions from 0 to 1. ReversePoints swaps Value and Formula end to end. Both read
 * Count once, index the collection from 1, and return S_FAILED before touching any point when
 * there are too few.
 */
using System;
using System.Collections.Generic;

using Microsoft.Office.Interop.PowerPoint;

namespace AnimationSpacing
{
    class PointAnimator
    {

        [Flags]
        public enum SpacingMode
        {
            EvenChange,
            RandomChange
        }

        /// <summary>
        /// Either mode needs more than two points; the first point gets Time 0 and the last ends at
        /// 1.
        /// </summary>
        public static SyvoMex.HRESULT SpreadAnimationPoints(AnimationPoints points, SpacingMode mode)
        {
            int i = points.Count;

            switch (mode)
            {
                case SpacingMode.EvenChange:
                    if (i <= 2)
                        return SyvoMex.HRESULT.S_FAILED;
                    else
                    {
                        // With 5 points tem is 0.25 and the loop writes 0, 0.25, 0.5, 0.75 and 1
                        // to points 1 to 5.
                        float tem = 1 / (float)(i - 1);
                        for (int j = 0; j < i; ++j)
                        {
                            points[j + 1].Time = tem * j;
                        } 
                    }
                    break;
                case SpacingMode.RandomChange:
                    if (i <= 2)
                        return SyvoMex.HRESULT.S_FAILED;
                    else
                    {
                        List<float> list = new List<float>();

                        Random ra = new Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());


                        // One interior value is drawn per point between the first and last; a draw
                        // of 0, 1 or a repeat is rejected and p is bumped back so another draw
                        // replaces it.
                        int p = i - 2;
                        while(p-- > 0)
                        {
                            float pt = Convert.ToSingle(ra.NextDouble());

                            if (pt != 1 && pt != 0 && list.IndexOf(pt) == -1)
                                list.Add(pt);
                            else
                                p++;
                        }

                        // Sorting keeps the interior Times ascending between the fixed 0 and 1.
                        list.Sort();


                        points[1].Time = 0;
                        int k = 2;
                        foreach (float kt in list)
                        {
                            float var = (float)kt;
                            points[k++].Time = var;
                        }


                        points[points.Count].Time = 1;
                    }
                    break;
            } 

            return SyvoMex.HRESULT.S_OK;
        }

        public enum PointOrder
        {
            LToR,
            RToL,
            TToB,
            BToT
        }


        /// <summary>
        /// Only BToT changes anything; the other orders return S_OK and leave the points as they
        /// were.
        /// </summary>
        public static SyvoMex.HRESULT ReversePoints(AnimationPoints points, PointOrder order)
        {
            int i = points.Count;

            if (i < 2)
                return SyvoMex.HRESULT.S_FAILED;

            switch (order)
            {
                case PointOrder.LToR:
                    break;
                case PointOrder.RToL:
                    break;
                case PointOrder.TToB:
                    break;
                case PointOrder.BToT:

                    // Swaps Value and Formula of point j with point Count - j + 1 and leaves Time
                    // in place; with 5 points, 1 swaps with 5, 2 with 4, and 3 stays.
                    for (int k = points.Count / 2, j = 1; j <= k; j++)
                    {
                        object obj = points[j].Value;
                        string s = points[j].Formula;

                        points[j].Value = points[points.Count - j + 1].Value;
                        points[j].Formula = points[points.Count - j + 1].Formula;
                        points[points.Count - j + 1].Value = obj;
                        points[points.Count - j + 1].Formula = s;
                    }

                    break;
            }

            return SyvoMex.HRESULT.S_OK;
        }
    }
}
