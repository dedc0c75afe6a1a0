/*
 * Stores size limits for a PowerPoint shape in the shape's own tags and enforces them. The
 * constructor reads the lock flag from a tag. Each Set* method writes one value as text and turns
 * the lock on; the min and max setters also clear the fixed value on the same axis by storing 0.
 * Each Get* method reads a tag back and gives 0 when the tag is missing, will not parse, or the
 * read throws. The Has* methods treat a value within 1e-05 of 0 as no limit, and ApplyConstraints
 * resizes the shape from the stored values only while the lock flag is set.
 */
using System.Globalization;
using Layout;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointTools2;
using Resources3;

namespace ShapeSizing
{
    sealed class ShapeDimensions
    {
        /// <summary>
        /// The wrapped shape. Every tag read, tag write and resize goes to this object, so the
        /// limits are kept on the shape itself.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Shape shCurrent;
        private bool miLocked = false;

        public bool Locked
        {
            get { return miLocked; }
            // Besides the field, this stores value.ToString() in the lock tag, so the setting
            // stays with the shape. ApplyConstraints checks the field.
            set
            {
                miLocked = value;
                PowerPointHelpers.SetShapeTag(shCurrent, StringTable.GetString2(255712), value.ToString());
            }
        }

        // конструктор
        public ShapeDimensions(Microsoft.Office.Interop.PowerPoint.Shape sh)
        {
            SetCurrent(sh);
            // Assigns the field directly, so constructing writes no tag. The flag is true only
            // when the lock tag exists and its lowered text equals StringTable.GetString2(57888);
            // any other text, or no tag, leaves it false.
            miLocked = PowerPointHelpers.ShapeHasTag(shCurrent, StringTable.GetString2(255712)) && PowerPointHelpers.GetShapeTagValue(shCurrent, StringTable.GetString2(255712)).ToLower() == StringTable.GetString2(57888);
        }
        //геттер для получения текущего объекта
        public Microsoft.Office.Interop.PowerPoint.Shape GetShape()
        {
            return shCurrent;
        }

        //сеттер для установки текущего объекта.
        private void SetCurrent(Microsoft.Office.Interop.PowerPoint.Shape sh)
        {
            shCurrent = sh;
        }

        // Reads a stored limit whether it was written with a decimal point or a decimal comma.
        private static bool TryParseLimit(string s, out double value)
        {
            // A null input reaches TryParse as null, which fails and leaves value at 0. Commas are
            // replaced before parsing with the invariant culture, so a stored 12,5 reads back as
            // 12.5.
            return double.TryParse(s == null ? null : s.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        //сеттер для включения ограничений размеров
        public void Lock(bool value = true)
        {
            Locked = value;
            PowerPointHelpers.SetShapeTag(shCurrent, StringTable.GetString2(255712), value.ToString());
        }

        public double GetMinWidth()
        {
            double w = 0;			// Min limit W
            try
            {
                // The parsed number is returned only when the tag exists and parses. A failed
                // parse falls through to return 0, so a malformed tag reads as no minimum.
                if (PowerPointHelpers.ShapeHasTag(shCurrent, StringTable.GetString2(255750)) && TryParseLimit(PowerPointHelpers.GetShapeTagValue(shCurrent, StringTable.GetString2(255750)), out w))
                    return w;
            }
            catch
            {
                    // something wrong
            }

            return 0;
        }

        public void SetMinWidth(double minW = -1)
        {
            // -1 is the default and means "use the current size": SetMinWidth() on a shape 200
            // wide stores 200. The tolerance is 1e-05, so any value that close to -1 is treated
            // the same way.
            if(GeometryHelper.DoubleApproxEqual(minW, -1, 1e-05))
                minW = shCurrent.Width;

            Lock(true);
            // ToString uses the current culture and may write a decimal comma, which TryParseLimit
            // also accepts.
            PowerPointHelpers.SetShapeTag(shCurrent, StringTable.GetString2(255750), minW.ToString());
            // Stores 0 as the fixed width, because ApplyConstraints ignores min and max whenever a
            // nonzero fixed width is present.
            SetFixedWidth(0);
        }

        public double GetMaxWidth()
        {
            double maxW = 0;		// Max Limit W
            try
            {
                if (PowerPointHelpers.ShapeHasTag(shCurrent, StringTable.GetString2(255772)) && TryParseLimit(PowerPointHelpers.GetShapeTagValue(shCurrent, StringTable.GetString2(255772)), out maxW))
                    return maxW;
            }
            catch
            {
                // something wrong
            }

            return 0;
        }

        public void SetMaxWidth(double maxW = -1)
        {
            if(GeometryHelper.DoubleApproxEqual(maxW, -1, 1e-05))
                maxW = shCurrent.Width;

            Lock();
            PowerPointHelpers.SetShapeTag(shCurrent, StringTable.GetString2(255772), maxW.ToString());
            SetFixedWidth(0);
        }

        public double GetMinHeight()
        {
            double h = 0;			// Min limit H
            try
            {
                if (PowerPointHelpers.ShapeHasTag(shCurrent, StringTable.GetString2(255792)) && TryParseLimit(PowerPointHelpers.GetShapeTagValue(shCurrent, StringTable.GetString2(255792)), out h))
                    return h;
            }
            catch
            {
                // something wrong
            }

            return 0;
        }

        public void SetMinHeight(double minH = -1)
        {
            if(GeometryHelper.DoubleApproxEqual(minH, -1, 1e-05))
                minH = shCurrent.Height;

            Lock();
            PowerPointHelpers.SetShapeTag(shCurrent, StringTable.GetString2(255792), minH.ToString());
            // As with width, a new height bound drops any fixed height so that the min and max can
            // take effect.
            SetFixedHeight(0);
        }

        public double GetMaxHeight()
        {
            double h = 0;			// Max limit H
            try
            {
                if (PowerPointHelpers.ShapeHasTag(shCurrent, StringTable.GetString2(255816)) && TryParseLimit(PowerPointHelpers.GetShapeTagValue(shCurrent, StringTable.GetString2(255816)), out h))
                    return h;
            }
            catch
            {
                // something wrong
            }

            return 0;
        }

        public void SetMaxHeight(double maxH = -1)
        {
            if(GeometryHelper.DoubleApproxEqual(maxH, -1, 1e-05))
                maxH = shCurrent.Height;

            Lock();
            PowerPointHelpers.SetShapeTag(shCurrent, StringTable.GetString2(255816), maxH.ToString());
            SetFixedHeight(0);
        }

        public double GetFixedWidth()
        {
            double fixedW = 0;		// Fixed W
            try
            {
                if (PowerPointHelpers.ShapeHasTag(shCurrent, StringTable.GetString2(255838)) && TryParseLimit(PowerPointHelpers.GetShapeTagValue(shCurrent, StringTable.GetString2(255838)), out fixedW))
                    return fixedW;
            }
            catch
            {
                // something wrong
            }

            return 0;
        }

        /// <summary>
        /// Unlike the min and max setters, this leaves those tags untouched. They stay stored but
        /// are skipped while the fixed value is nonzero.
        /// </summary>
        public void SetFixedWidth(double fixedW = -1)
        {
            if(GeometryHelper.DoubleApproxEqual(fixedW, -1, 1e-05))
                fixedW = shCurrent.Width;

            Lock();
            PowerPointHelpers.SetShapeTag(shCurrent, StringTable.GetString2(255838), fixedW.ToString());
        }

        public double GetFixedHeight()
        {
            double fixedH = 0;		// Fixed H
            try
            {
                if (PowerPointHelpers.ShapeHasTag(shCurrent, StringTable.GetString2(255860)) && TryParseLimit(PowerPointHelpers.GetShapeTagValue(shCurrent, StringTable.GetString2(255860)), out fixedH))
                    return fixedH;
            }
            catch
            {
                // something wrong
            }

            return 0;
        }

        public void SetFixedHeight(double fixedH = -1)
        {
            if(GeometryHelper.DoubleApproxEqual(fixedH, -1, 1e-05))
                fixedH = shCurrent.Height;

            Lock();
            PowerPointHelpers.SetShapeTag(shCurrent, StringTable.GetString2(255860), fixedH.ToString());
        }

        public bool HasMinWidth()
        {
            try
            {
                // A stored value counts as present when it is not within 1e-05 of 0. An explicit 0
                // and a missing tag look the same, while a negative value counts as present.
                return !GeometryHelper.DoubleApproxEqual(GetMinWidth(), 0, 1e-05);
            }
            catch
            {

            }
            return false;
        }

        public bool HasMaxWidth()
        {
            try
            {
                return !GeometryHelper.DoubleApproxEqual(GetMaxWidth(), 0, 1e-05);
            }
            catch
            {

            }
            return false;
        }

        public bool HasFixedWidth()
        {
            try
            {
                return !GeometryHelper.DoubleApproxEqual(GetFixedWidth(), 0, 1e-05);
            }
            catch
            {
            }
            return false;
        }

        public bool HasMinHeight()
        {
            try
            {
                return !GeometryHelper.DoubleApproxEqual(GetMinHeight(), 0, 1e-05);
            }
            catch
            {
            }
            return false;
        }

        public bool HasMaxHeight()
        {
            try
            {
                return !GeometryHelper.DoubleApproxEqual(GetMaxHeight(), 0, 1e-05);
            }
            catch
            {
            }
            return false;
        }

        public bool HasFixedHeight()
        {
            try
            {
                return !GeometryHelper.DoubleApproxEqual(GetFixedHeight(), 0, 1e-05);
            }
            catch
            {
            }
            return false;
        }


        // приводит размер текущего объекта к заданным ограничениям.
        public void ApplyConstraints()
        {
            // When unlocked, the size is left alone, but DoEvents below still runs. Each of the
            // six values that reads as 0 means no bound.
            if (Locked)
            {
                double w = GetMinWidth();
                double wMax = GetMaxWidth();
                double wFixed = GetFixedWidth();
                double h = GetMinHeight();
                double hMax = GetMaxHeight();
                double hFixed = GetFixedHeight();

                // A nonzero fixed width wins outright and min and max are not consulted. Width and
                // Height are single precision, hence the conversion.
                if (!GeometryHelper.DoubleApproxEqual(wFixed, 0, 1e-05))
                    shCurrent.Width = System.Convert.ToSingle(wFixed);
                else
                {
                    // Min is applied before max, so conflicting bounds end at the max. A width of
                    // 30 with min 50 and max 40 becomes 50, then 40.
                    if (!GeometryHelper.DoubleApproxEqual(w, 0, 1e-05) && shCurrent.Width < w)	// элемент меньше допустимого
                        shCurrent.Width = System.Convert.ToSingle(w);

                    if (!GeometryHelper.DoubleApproxEqual(wMax, 0, 1e-05) && shCurrent.Width > wMax)	// элемент больше допустимого
                        shCurrent.Width = System.Convert.ToSingle(wMax);
                }

                // Height follows the same rules independently of width, so one axis can be fixed
                // while the other is clamped.
                if (!GeometryHelper.DoubleApproxEqual(hFixed, 0, 1e-05))
                    shCurrent.Height = System.Convert.ToSingle(hFixed);
                else
                {
                    if (!GeometryHelper.DoubleApproxEqual(h, 0, 1e-05) && shCurrent.Height < h)	// элемент меньше допустимого
                        shCurrent.Height = System.Convert.ToSingle(h);

                    if (!GeometryHelper.DoubleApproxEqual(hMax, 0, 1e-05) && shCurrent.Height > hMax)	// элемент больше допустимого
                        shCurrent.Height = System.Convert.ToSingle(hMax);
                }
            }

            // Lets Windows Forms process pending messages after any resize, whether or not the
            // shape was locked.
            System.Windows.Forms.Application.DoEvents();
        }
    }
}
