using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace ColorPalette3
{
    /// <summary>
    /// All results live in static fields, so each extraction overwrites the previous one. Calls
    /// from several threads would share that state.
    /// </summary>
    class PaletteExtractor2
    {
        static int currentColorKey;
        static Dictionary<int, int> colorCounts;

        public static List<Color> ResultColors
        {
            get { return resultColors; }
            private set { resultColors = value; }
        }

        public static List<int> ResultCounts
        {
            get { return resultCounts; }
            private set { resultCounts = value; }
        }

        public static Color DominantColor
        {
            get { return dominantColor; }
            private set { dominantColor = value; }
        }

        public static int DominantCount
        {
            get { return dominantCount; }
            private set { dominantCount = value; }
        }

        /// <summary>
        /// Pixels are counted by their RGB value, then shades within the similarity distance of a
        /// more frequent shade are merged away. The top maxColors remaining colors are stored with
        /// their counts.
        /// </summary>
        public static void ExtractDominantColors(Bitmap image, int maxColors)
        {
            ResultColors = new List<Color>();
            ResultCounts = new List<int>();
            DominantColor = Color.Empty;
            DominantCount = 0;
            colorCounts = new Dictionary<int, int>();
            int x = 0;
            for (; x < image.Size.Width; x++)
            {
                int y = 0;
                for (; y < image.Size.Height; y++)
                {
                    Color pixel = image.GetPixel(x, y);
                    // Fully transparent pixels are skipped entirely. Partly transparent ones count
                    // by their RGB value alone.
                    if (pixel.A != 0)
                    {
                        //Remove the alpha bits since are only checking RGB values
                        currentColorKey = Conversion.ColorMatcher.ToBgrHex(pixel);
                        // Contains on Keys goes through LINQ, so this check runs once for every
                        // opaque pixel.
                        if
                        (
                            colorCounts
                            .Keys
                            .Contains(currentColorKey)
                        )
                        {
                            colorCounts[currentColorKey]++;
                        }
                        else
                        {
                            colorCounts.Add(currentColorKey, 1);
                        }
                    }
                }
            }
            //Threshold used to decide when two colors are similar
            int similarityThreshold = 10;
            List<KeyValuePair<int, int>> sortedColors =
            colorCounts
            .OrderByDescending(entry => entry.Value)
            .ToList();

            // The list shrinks as neighbours are merged, so both bounds are checked on every pass.
            // Only the first maxColors entries act as primaries; shades after them are never
            // merged with each other.
            for (int i = 0; i < maxColors && i < sortedColors.Count; i++)
            {
                //Get the color of the current entry
                int primaryKey = sortedColors[i].Key;
                Color primaryColor = Conversion.ColorMatcher.FromBgrHex(primaryKey);

                //Setup a list to store the colors to remove at the end
                List<int> removeIndices = new List<int>();

                for
                (
                    int j = i + 1;
                    j < sortedColors.Count;
                    j++
                )
                {
                    //Only compare colors other than the primary one
                    if (primaryKey != sortedColors[j].Key)
                    {
                        //Get the color to compare
                        Color compareColor = Conversion.ColorMatcher.FromBgrHex(sortedColors[j].Key);

                        //Determine if the two colors are similar to each other
                        int distance =
                        Math.Abs(compareColor.R - primaryColor.R) +
                        Math.Abs(compareColor.G - primaryColor.G) +
                        Math.Abs(compareColor.B - primaryColor.B);

                        //Determine if the colors pass the threshold to be removed
                        if (Math.Abs(distance) <= (similarityThreshold * 4))
                        {
                            //the current items color in the list passed the threshold so it should be added to the
                            //removal list to take care of near identical pixels that show up in a lot of images
                            if (j > i)
                            {
                                removeIndices.Add(j);
                            }
                        }
                    }
                }

                //Now that we are done with our pass, lets sort the list and remove the colors we added
                removeIndices.Sort();
                // Removing from the highest index down keeps the lower indices in the list valid
                // while RemoveAt shifts later items.
                removeIndices.Reverse();

                foreach (int index in removeIndices)
                {
                    sortedColors.RemoveAt(index);
                }
            }
            //Sort the list from highest to lowest
            Dictionary<int, int> sortedResult =
            sortedColors
            .OrderByDescending(entry => entry.Value)
            .ToDictionary(entry => entry.Key, entry => entry.Value);

            //Pull out the top colors
            foreach (KeyValuePair<int, int> entry in sortedResult.Take(maxColors))
            {
                //Add the colors to the output lists
                ResultColors.Add(Conversion.ColorMatcher.FromBgrHex(entry.Key));

                ResultCounts.Add(entry.Value);
            }
            //Calculate the primary color
            //Fill in the primary color and quantity
            if (sortedResult.Count > 0)
            {
                KeyValuePair<int, int> topEntry = sortedResult.First();
                DominantColor = Conversion.ColorMatcher.FromBgrHex(topEntry.Key);
                DominantCount = sortedResult.First().Value;
            }
        }

        /// <summary>
        /// This fills only ResultColors. ResultCounts and the dominant values keep whatever the
        /// last ExtractDominantColors call left.
        /// </summary>
        public static void ExtractDistinctColors(Bitmap image, int maxColors)
        {
            Dictionary<Color, long> pixelCounts = new Dictionary<Color, long>();
            int x = 0;
            for (; x < image.Size.Width; x++)
            {
                int y = 0;
                for (; y < image.Size.Height; y++)
                {
                    Color pixel = image.GetPixel(x, y);
                    if (pixel.A != 0)
                    {
                        if (pixelCounts.Keys.Contains(pixel))
                        {
                            pixelCounts[pixel] += 1;
                        }
                        else
                        {
                            pixelCounts.Add(pixel, 1);
                        }
                    }
                }
            }

            //Sort the colors from most to least frequent
            pixelCounts =
            pixelCounts
            .OrderByDescending(entry => entry.Value)
            .ToDictionary(entry => entry.Key, entry => entry.Value);

            int colorCount4 = maxColors;
            int deltaH4 = 10;
            float satThreshold4 = (float).1;
            float briThreshold4 =
            (float).1;

            ResultColors = SelectDistinctColors(
            pixelCounts.Keys
            .ToList(),
            colorCount4,
            deltaH4,
            satThreshold4,
            briThreshold4
            );
        }

        /// <summary>
        /// Colors are accepted greedily in input order. A color is kept only if it differs from
        /// every color already kept in hue, saturation and brightness. The result can be shorter
        /// than count when the input runs out.
        /// </summary>
        static List<Color> SelectDistinctColors(List<Color> colors, int count, float hueDelta, float brightnessThreshold, float saturationThreshold)
        {
            //Setup the color list that will be returned
            List<Color> selected = new List<Color>();

            //Loop until the color count the user asked for is found or the input runs out
            for (int index = 0; selected.Count < count && index < colors.Count; index++)
            {
                //Setup a bool to check if the current color is a match
                bool accepted = true;

                //Grab the color from the input list that will serve as our comparing color
                Color candidate = colors[index];

                //Store our comparing hsb values in a variable
                float brightness = candidate.GetBrightness();
                float saturation = candidate.GetSaturation();
                float hue = candidate.GetHue();

                //Loop through the final color list to see if the new color is similar to the ones found
                for (int k = 0; k < selected.Count; k++)
                {
                    //Get the hsb values from the current color in the final list
                    float otherBrightness = selected[k].GetBrightness();
                    float otherSaturation = selected[k].GetSaturation();
                    float otherHue = selected[k].GetHue();

                    // Hue is on a 0–360 circle, so the larger hue is shifted down by 360 to get
                    // the short way round. For 350 and 10, hue becomes -10 and the difference is
                    // 20 rather than 340. The shift changes the candidate's own hue variable, so a
                    // shifted value carries over into the next comparison.
                    if (hue - otherHue > 180f)
                        hue -= 360f;
                    if (otherHue - hue > 180f)
                        otherHue -= 360f;

                    //Compare the two color brightness
                    float brightnessDiff = Math.Abs(brightness - otherBrightness);
                    //Compare the two color saturation
                    float saturationDiff = Math.Abs(saturation - otherSaturation);
                    //Compare the two color hue
                    float hueDiff = Math.Abs(hue - otherHue);

                    int matches = 0;

                    //Check if the color passes the brightness test
                    if (brightnessDiff <= brightnessThreshold)
                        matches++;

                    //Check if the color passes the saturation test
                    if (saturationDiff <= saturationThreshold)
                        matches++;

                    //Check if the color passes the hue test
                    if (hueDiff <= hueDelta)
                        matches++;

                    // One matching channel out of three is enough to reject the candidate. A pair
                    // whose saturations differ by exactly 1 (one fully grey, one fully saturated)
                    // is never rejected, even if its hue or brightness match.
                    if (matches != 0 && saturationDiff != 1f)
                    {
                        accepted = false;
                        break;
                    }
                }

                //Check if the current pixel color passed, if so add it to our output list
                if (accepted)
                    selected.Add(candidate);
            }
            return selected;
        }

        public static Color FindNearestNamedColor(double red, double green, double blue)
        {
            // The named colors are gathered by reflection only on the first call and are cached in
            // the static field afterwards.
            if (namedColors == null)
            {
                namedColors = LoadNamedColors();
            }

            // The largest possible distance between RGB values in 0–255 is about 441.7, so
            // starting at 500 ensures a match for any input in that range. If the inputs are
            // further out, the result stays Color.Empty.
            double bestDistance = 500;
            Color nearest = Color.Empty;

            double distance, redPart, greenPart, bluePart;

            foreach (Color color in namedColors)
            {

                redPart = Math.Pow(Convert.ToDouble(color.R) - red, 2.0);
                greenPart = Math.Pow(Convert.ToDouble(color.G) - green, 2.0);
                bluePart = Math.Pow(Convert.ToDouble(color.B) - blue, 2.0);
                // This is the straight-line distance in RGB space. Ties keep the first named color
                // found, because the comparison is strict.
                distance = Math.Sqrt(bluePart + greenPart + redPart);

                if (distance < bestDistance)
                {
                    bestDistance = distance;
                    nearest = color;
                }
            }
            return nearest;
        }
        static List<Color> resultColors;
        static List<Color> namedColors;
        static List<int> resultCounts;
        static Color dominantColor;
        static int dominantCount;

        static List<Color> LoadNamedColors()
        {
            List<string> excludedNames =
            new List<string>
            {
                Resources3.StringTable.GetString2(95848)
            };
            Type colorType = typeof(Color);
            System.Reflection.PropertyInfo[] properties =
            colorType
            .GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);

            List<Color> colors =
            new List<Color>();
            foreach
            (
                System.Reflection.PropertyInfo property
                in
                properties
            )
            {
                // Only Color-typed static properties are read, which skips the other public static
                // members on Color.
                if
                (
                    property
                    .PropertyType
                    .Equals
                    (
                        typeof(Color)
                    )
                )
                {
                    Color color =
                    (Color)
                    property
                    .GetValue
                    (
                        typeof(Color),
                        null
                    );

                    // Names are lowercased before the lookup, so the entries in the exclusion list
                    // must be lowercase to match.
                    if
                    (
                        !
                        excludedNames
                        .Contains
                        (
                            color
                            .Name
                            .ToLower()
                        )
                    )
                    {
                        colors
                        .Add(color);
                    }
                }
            }

            return colors;
        }
    }
}
