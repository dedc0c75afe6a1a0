/*
 * Keeps the slide color form's entry list, color picker and the current slide's
 * NIMBLESLIDEVIEWALIGN tag in step. Each entry rides in its list item's Tag and is written to that
 * slide tag as semicolon-separated SlideIndex,ShapeIndex,Name triples, where ShapeIndex holds a
 * color converted by ToBgrHex. One handler gives every entry a random color, one rewrites the tag
 * from the picked color, and one passes the selected entries' slide indices to the animator before
 * calling RefreshTags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.PowerPoint;

namespace SlideTagging {

    internal partial class SlideColorForm : App.Common.TitleBarForm {

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SyncColorFromPicker(object sender, EventArgs e) {
            List<ColorEntry> entries;
            ColorEntry entry;
            Color color;
            string tagValue;

            entries = new List<ColorEntry>();
            foreach (ListItems.TagListItem item in colorList.Items) {
                entry = (ColorEntry)item.Tag;
                // Each item gets a new random color, and both the RGB column and the entry's
                // ShapeIndex come from that same Color, so the two agree.
                color = Conversion.ColorMatcher.RandomColor();
                item.SubItems[2].Text = String.Format("{0}, {1}, {2}", color.R, color.G, color.B);
                entry.ShapeIndex = Conversion.ColorMatcher.ToBgrHex(color);
                // The updated entry goes back into the item's Tag and into entries, which supplies
                // the tag string below.
                item.Tag = entry;
                entries.Add(entry);
            }
            {
                // Joins the triples with ';'. For example, entries for slides 1 and 2 named A and
                // B give "1,x,A;2,y,B", where x and y are the ShapeIndex text. An empty list
                // writes an empty tag.
                tagValue = "";
                foreach (ColorEntry current in entries) {
                    if (tagValue == "") {
                        tagValue = current.SlideIndex.ToString() + ',' + current.ShapeIndex.ToString() + ',' + current.Name;
                    } else {
                        tagValue = tagValue + ';' + current.SlideIndex.ToString() + ',' + current.ShapeIndex.ToString() + ',' + current.Name;
                    }
                }
                PowerPointTools2.PowerPointHelpers.SetSlideTag(CurrentSlide, "NIMBLESLIDEVIEWALIGN", tagValue);
                // The picker is refreshed only when its current entry's Name matches a list entry.
                // The first match by name supplies the new color, converted back with FromBgrHex.
                ColorEntry selected = (ColorEntry)colorPicker.Tag;
                if (entries.FindIndex(delegate (ColorEntry candidate) { return candidate.Name == selected.Name; }) != -1) {
                    colorPicker.Value = Conversion.ColorMatcher.FromBgrHex(entries[entries.FindIndex(delegate (ColorEntry candidate) { return candidate.Name == selected.Name; })].ShapeIndex);
                    colorPicker.Tag = selected;
                    hexLabel.Text = selected.Name;
                    hexLabel.Tag = selected;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplySelectedMappings(object sender, EventArgs e) {
            // Without a current slide nothing is collected or applied.
            if (CurrentSlide == null) return;

            List<int> slideIndices = new List<int>();
            ColorEntry entry;
            foreach (ListItems.TagListItem item in colorList.SelectedItems) {
                entry = (ColorEntry)item.Tag;
                slideIndices.Add(entry.SlideIndex);
            }
            // With no selected items, the animator is not called and the tags are not refreshed.
            if (slideIndices.Count > 0) {
                SlideAnimation.SlideAnimator.GetInstance().ApplyColorMappings(CurrentSlide, slideIndices);
                RefreshTags(true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyPickedColor(object sender, EventArgs e) {
            if (CurrentSlide == null) return;
            ColorEntry entry;

            // hexLabel.Tag holds the entry being edited, and SyncColorFromPicker sets it along
            // with the picker.
            ColorEntry edited = (ColorEntry)hexLabel.Tag;
            Dictionary<int, ColorEntry> entriesBySlide = ParseShapeTags(CurrentSlide);
            // The tag is rewritten only when the tags parsed from the current slide have no key
            // for the edited entry's SlideIndex. If that key exists, the handler changes nothing.
            if (!entriesBySlide.ContainsKey(edited.SlideIndex)) {
                entriesBySlide.Clear();
                foreach (ListItems.TagListItem item in colorList.Items) {
                    entry = (ColorEntry)item.Tag;
                    // Every list item sharing the edited SlideIndex takes the label text as Name
                    // and the picker color as ShapeIndex.
                    if (entry.SlideIndex == edited.SlideIndex) {
                        item.SubItems[0].Text = hexLabel.Text;
                        item.SubItems[2].Text = string.Format("{0}, {1}, {2}", colorPicker.Value.R, colorPicker.Value.G, colorPicker.Value.B);
                        entry.ShapeIndex = Conversion.ColorMatcher.ToBgrHex(colorPicker.Value);
                        entry.Name = hexLabel.Text;
                        item.Tag = entry;
                    }
                    // The rebuilt dictionary keeps only the first entry per SlideIndex, so
                    // duplicate slide indices in the list become one triple in the tag.
                    if (!entriesBySlide.ContainsKey(entry.SlideIndex)) {
                        entriesBySlide.Add(entry.SlideIndex, entry);
                    }
                }
                {
                    // Uses the same SlideIndex,ShapeIndex,Name triple format as
                    // SyncColorFromPicker, with the dictionary key standing in for SlideIndex.
                    string tagValue = "";
                    foreach (KeyValuePair<int, ColorEntry> pair in entriesBySlide) {
                        if (tagValue == "") {
                            tagValue = pair.Key.ToString() + ',' + pair.Value.ShapeIndex.ToString() + ',' + pair.Value.Name;
                        } else {
                            tagValue = tagValue + ';' + pair.Key.ToString() + ',' + pair.Value.ShapeIndex.ToString() + ',' + pair.Value.Name;
                        }
                    }
                    PowerPointTools2.PowerPointHelpers.SetSlideTag(CurrentSlide, "NIMBLESLIDEVIEWALIGN", tagValue);
                }
            }
        }
    }
}
