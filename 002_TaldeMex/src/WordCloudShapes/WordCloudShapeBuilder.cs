/*
 * Requests a word cloud layout from a remote service and places the result on the selected
 * PowerPoint slide. FetchCloudLayout uploads the cloud settings, parses the returned XML placement
 * list into a ShapeItemList, and attaches the returned thumbnail and, when a tint is set, a
 * preview image. InsertWordCloudShapes and InsertWordCloudPicture take such a list. Both first
 * call CenterOnSlide, which stores the left and top offsets in items.Rows and items.Capacity, and
 * they tag every shape they insert with the same animation_id value. HasMixedColors,
 * HasMixedColorsInGroup and IsRecolorableShape only inspect shapes, while ApplyColor recolors
 * pasted copies. Coordinates from the service are treated as 96-dpi pixels and converted to points
 * with the factor 72/96.
 */
namespace WordCloudShapes
{
    using ActivityLogging;
    using ApiClient;
    using Conversion;
    using Downloads;
    using MachineId;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.PowerPoint;
    using Newtonsoft.Json;
    using TaldeMex.PocketUIDlgs.PocketWordCloud;
    using PowerPointClipboard;
    using PowerPointTools2;
    using PowerPointWordCloud;
    using PresentationCollections;
    using PresentationSettings;
    using PresentationShapes;
    using SyvoMex;
    using RemoteConfig;
    using Resources3;
    using ShapeArrangement;
    using SlideAnimation2;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Xml;

    /// <summary>
    /// Holds only static methods and no fields, so the only state carried between calls is what is
    /// written into the ShapeItemList passed in and held by the singletons it calls.
    /// </summary>
    internal class WordCloudShapeBuilder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static BaseResult FetchCloudLayout(ShapeSettings settings, out ShapeItemList items)
        {
            // items is assigned before any return, so callers always get a list object, even on
            // failure, when it is simply empty.
            items = new ShapeItemList();
            // Without a connection the settings are not examined at all, and the else branch
            // returns the offline message.
            if (FileDownloader.IsInternetConnected())
            {
                // When Visible is set, Title must name an existing file, because that path is
                // passed to the upload. Otherwise the call fails with a message formatted around
                // the path.
                if (settings.Visible && !File.Exists(settings.Title))
                {
                    return new BaseResult(false, string.Format(StringTable.GetString2(415198), settings.Title));
                }
                // When Visible is clear, Label is required instead, and it is later added as an
                // extra form parameter.
                if (!settings.Visible && string.IsNullOrEmpty(settings.Label))
                {
                    return new BaseResult(false, StringTable.GetString2(415226));
                }
                try
                {
                    // Each value is turned into text with ToString or the settings' own
                    // ColorsToString and GetZoom helpers. Every key except the literal "color"
                    // comes from StringTable.
                    Dictionary<string, string> parameters = new Dictionary<string, string>
                    {
                        { StringTable.GetString2(415252), settings.Opacity.ToString() },
                        { StringTable.GetString2(415276), settings.Width.ToString() },
                        { StringTable.GetString2(415294), settings.Margin.ToString() },
                        { StringTable.GetString2(415312), settings.Thickness.ToString() },
                        { StringTable.GetString2(121838), settings.Spacing.ToString() },
                        { StringTable.GetString2(130042), settings.Height.ToString() },
                        { StringTable.GetString2(130056), settings.Radius.ToString() },
                        { StringTable.GetString2(415328), settings.GetZoom().ToString() },
                        { "color", settings.ColorsToString() },
                        { StringTable.GetString2(95354), settings.Scale.ToString() },
                        { StringTable.GetString2(415350), settings.StartAngle.ToString() },
                        { StringTable.GetString2(415368), settings.SweepAngle.ToString() },
                        { StringTable.GetString2(415386), settings.Padding.ToString() },
                        { StringTable.GetString2(415398), settings.FrameRate.ToString() }
                    };
                    if (!settings.Visible)
                    {
                        parameters.Add(StringTable.GetString2(75942), settings.Label);
                    }
                    // The client id from the update manager is sent only when it is non-empty.
                    if (!string.IsNullOrEmpty(UpdateService.UpdateManager.GetInstance().ClientId))
                    {
                        parameters.Add(StringTable.GetString2(113028), UpdateService.UpdateManager.GetInstance().ClientId);
                    }
                    UpdateService.UpdateManager updateManager = UpdateService.UpdateManager.GetInstance();
                    // When no installer args are stored yet, the machine id is stored as them
                    // first. The parameter added next therefore carries the machine id on first
                    // use and the stored value after that.
                    if (updateManager.GetInstallerArgs() == "")
                    {
                        updateManager.SetInstallerArgs(HardwareIdentifier.GetMachineId());
                    }
                    parameters.Add(StringTable.GetString2(113002), updateManager.GetInstallerArgs());
                    // Names and Indexes are each joined with the same StringTable separator. A
                    // null or empty list is left out of the form entirely.
                    if ((settings.Names != null) && (settings.Names.Count > 0))
                    {
                        parameters.Add(StringTable.GetString2(415412), string.Join(StringTable.GetString2(57982), settings.Names.ToArray()));
                    }
                    // Tint is sent only when it is set. The same test later decides whether
                    // mask_image is read from the reply.
                    if (settings.Tint != Color.Empty)
                    {
                        parameters.Add(StringTable.GetString2(415426), settings.TintToString());
                    }
                    if ((settings.Indexes != null) && (settings.Indexes.Count > 0))
                    {
                        parameters.Add(StringTable.GetString2(415452), string.Join<int>(StringTable.GetString2(57982), settings.Indexes.ToArray()));
                    }
                    // The upload receives settings.Title, a value from
                    // SettingsLoader.GetTertiaryText(), the form parameters and the Tags array.
                    // The reply string is then read as a JSON object.
                    string responseString = RequestHelper.UploadMultipartForm(settings.Title, SettingsLoader.GetTertiaryText(), parameters, null, settings.Tags.ToArray());
                    Dictionary<string, object> dictionary3 = JsonConvert.DeserializeObject<Dictionary<string, object>>(responseString);
                    int statusCode = 0;
                    // Success requires a "result" entry that parses as the integer 200. A missing
                    // or non-numeric entry leaves statusCode at 0, and control falls to the error
                    // branch.
                    if (dictionary3.ContainsKey("result") && int.TryParse(dictionary3["result"].ToString(), out statusCode) && (statusCode == 200))
                    {
                        byte[] buffer3;
                        // "contents" holds a second JSON document stored as a string, so it is
                        // deserialized a second time.
                        Dictionary<string, object> dictionary = JsonConvert.DeserializeObject<Dictionary<string, object>>(dictionary3["contents"].ToString());
                        if (dictionary.ContainsKey("image_info"))
                        {
                            XmlDocument document = new XmlDocument();
                            // image_info is an XML string in which each child element of the root
                            // describes one placed item.
                            document.LoadXml(dictionary["image_info"].ToString());
                            XmlElement documentElement = document.DocumentElement;
                            if ((documentElement != null) && documentElement.HasChildNodes)
                            {
                                // The loop walks sibling elements. A non-element sibling, such as
                                // a comment or text node, ends it, because the as-cast yields
                                // null.
                                XmlElement firstChild = documentElement.FirstChild as XmlElement;
                                while (firstChild != null)
                                {
                                    // The id attribute is 1-based. Subtracting 1 gives the shared
                                    // index into settings.Tags, Names and Indexes. An id outside
                                    // Tags throws, and the outer catch turns that into a failed
                                    // result.
                                    int tagIndex = int.Parse(firstChild.GetAttribute("id")) - 1;
                                    // Each coordinate is parsed with the invariant culture,
                                    // truncated to int, then scaled from pixels to points with
                                    // integer arithmetic. For example, ox "133.7" gives 133, and
                                    // 133*72/96 = 99. The angle attribute is stored in ZOrder and
                                    // is later applied, negated, as the rotation.
                                    ShapeItem item = new ShapeItem
                                    {
                                        Text = settings.Tags[tagIndex],
                                        Left = (int) float.Parse(firstChild.GetAttribute("ox"), CultureInfo.InvariantCulture) * 72 / 96,
                                        Top = (int) float.Parse(firstChild.GetAttribute("oy"), CultureInfo.InvariantCulture) * 72 / 96,
                                        ZOrder = int.Parse(firstChild.GetAttribute("angle")),
                                        Size = new Size((int) float.Parse(firstChild.GetAttribute(StringTable.GetString2(130042)), CultureInfo.InvariantCulture) * 72 / 96, (int) float.Parse(firstChild.GetAttribute(StringTable.GetString2(130056)), CultureInfo.InvariantCulture) * 72 / 96)
                                    };
                                    ShapeItem item2 = item;
                                    bool isWords = false;
                                    // The iswords attribute wins when it parses as a boolean.
                                    // Otherwise the item is marked when Names has an entry at this
                                    // index equal to "words".
                                    if (!bool.TryParse(firstChild.GetAttribute("iswords"), out isWords))
                                    {
                                        isWords = (settings.Names != null) && (settings.Names.Count > tagIndex) && (settings.Names[tagIndex] == "words");
                                    }
                                    item2.IsSelected = isWords;
                                    // Level is copied only when Indexes reaches this index.
                                    // Otherwise it keeps ShapeItem's default.
                                    if ((settings.Indexes != null) && (settings.Indexes.Count > tagIndex))
                                    {
                                        item2.Level = settings.Indexes[tagIndex];
                                    }
                                    // MaxSize becomes the drawn size on insert. Without w and h it
                                    // equals Size, which makes the centering offset applied on
                                    // insert zero.
                                    if (firstChild.HasAttribute("w") && firstChild.HasAttribute("h"))
                                    {
                                        item2.MaxSize = new Size((int) float.Parse(firstChild.GetAttribute("w"), CultureInfo.InvariantCulture) * 72 / 96, (int) float.Parse(firstChild.GetAttribute("h"), CultureInfo.InvariantCulture) * 72 / 96);
                                    }
                                    else
                                    {
                                        item2.MaxSize = new Size(item2.Size.Width, item2.Size.Height);
                                    }
                                    int red = 0;
                                    int green = 0;
                                    int blue = 0;
                                    // color is read as "r,g,b", so "255,128,0" gives orange. With
                                    // fewer than three parts, or parts that fail to parse, the
                                    // components stay 0 and the item is black. Color.FromArgb
                                    // throws for a component outside 0-255, which ends the whole
                                    // parse through the outer catch.
                                    string[] strArray = firstChild.GetAttribute("color").Split(new char[] { ',' });
                                    if (strArray.Length >= 3)
                                    {
                                        int.TryParse(strArray[0], out red);
                                        int.TryParse(strArray[1], out green);
                                        int.TryParse(strArray[2], out blue);
                                    }
                                    item2.Color = Color.FromArgb(red, green, blue);
                                    firstChild = firstChild.NextSibling as XmlElement;
                                    items.Add(item2);
                                }
                            }
                        }
                        // Images arrive base64-encoded. The decoded bitmap is copied with new
                        // Bitmap before the stream is disposed, because a GDI+ bitmap loaded from
                        // a stream needs that stream for its lifetime.
                        if (dictionary.ContainsKey("src_image"))
                        {
                            buffer3 = Convert.FromBase64String(dictionary["src_image"].ToString());
                            using (MemoryStream stream3 = new MemoryStream(buffer3))
                            {
                                using (Bitmap bitmap3 = new Bitmap(stream3))
                                {
                                    items.SetThumbnail(new Bitmap(bitmap3));
                                }
                            }
                        }
                        // The mask image is taken only when a tint was requested. It becomes the
                        // list's preview, which InsertWordCloudShapes inserts before the word
                        // shapes.
                        if ((settings.Tint != Color.Empty) && dictionary.ContainsKey("mask_image"))
                        {
                            buffer3 = Convert.FromBase64String(dictionary["mask_image"].ToString());
                            using (MemoryStream stream4 = new MemoryStream(buffer3))
                            {
                                using (Bitmap bitmap4 = new Bitmap(stream4))
                                {
                                    items.SetPreview(new Bitmap(bitmap4));
                                }
                            }
                        }
                        // true converts implicitly to a successful BaseResult.
                        return true;
                    }
                    // Reached with any status other than 200, including 0 when "result" is missing
                    // or unparsable. The server's "message" is included in the text when present.
                    if (statusCode != 200)
                    {
                        string message = dictionary3.ContainsKey("message") ? string.Format(StringTable.GetString2(415592), statusCode, dictionary3["message"].ToString()) : string.Format(StringTable.GetString2(415560), statusCode);
                        string contents = dictionary3.ContainsKey("contents") ? dictionary3["contents"].ToString() : "";
                        // Non-empty contents of a failed reply are written to the activity log
                        // before the failure is returned.
                        if (!string.IsNullOrEmpty(contents))
                        {
                            XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(415622), contents, false);
                        }
                        return new BaseResult(false, message);
                    }
                }
                catch (Exception exception)
                {
                    // Any exception, whether from JSON, XML, number parsing, indexing or image
                    // decoding, becomes a failed result carrying the exception.
                    return new BaseResult(false, exception.Message, exception);
                }
            }
            else
            {
                return new BaseResult(false, StringTable.GetString2(415640));
            }
            return false;
        }

        /// <summary>
        /// Places each item on the first selected slide. The source is an existing shape, a
        /// template loaded from the file named in Tag, or a picture file named in Text, in that
        /// order of preference. Fails with a StringTable message when no slide is selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BaseResult InsertWordCloudShapes(ShapeItemList items, ShapeSettings settings, int animationIndex = -1, string animationId = "")
        {
            try
            {
                if (PowerPointHelpers.HasSelectedSlides(null))
                {
                    // The undo entry is started before any slide change, so every shape added
                    // below falls after it.
                    PowerPointHelpers.StartUndoEntry();
                    // CenterOnSlide fills items.Rows and items.Capacity, which act as the left and
                    // top offsets for every shape placed below.
                    CenterOnSlide(ref items);
                    List<Microsoft.Office.Interop.PowerPoint.Shape> insertedShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                    // Office collections are 1-based, so [1] is the first selected slide.
                    Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
                    // Caches template shapes loaded from Tag files, keyed by lower-cased path, so
                    // a file shared by several items is loaded into the slide once.
                    Dictionary<string, Microsoft.Office.Interop.PowerPoint.Shape> dictionary = new Dictionary<string, Microsoft.Office.Interop.PowerPoint.Shape>();
                    foreach (ShapeItem shapeItem in items)
                    {
                        // An inaccessible shape reference is dropped, so the item falls back to
                        // its Tag file or to a picture.
                        if ((shapeItem.Shape != null) && !PowerPointHelpers.IsShapeAccessible(shapeItem.Shape))
                        {
                            shapeItem.Shape = null;
                        }
                        if (((shapeItem.Shape == null) && !string.IsNullOrEmpty(shapeItem.Tag)) && File.Exists(shapeItem.Tag))
                        {
                            string item = shapeItem.Tag.ToLower();
                            if (dictionary.ContainsKey(item))
                            {
                                shapeItem.Shape = dictionary[item];
                            }
                            else
                            {
                                // A file that fails to load is ignored. The item is then inserted
                                // as a picture from its Text path.
                                try
                                {
                                    Microsoft.Office.Interop.PowerPoint.Shape shape = PowerPointHelper2.LoadPackageIntoSlide(slide, item);
                                    if (shape != null)
                                    {
                                        shapeItem.Shape = shape;
                                        dictionary.Add(item, shape);
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    // The caller's animationId is reused when given. Otherwise a fresh GUID in the
                    // 32-digit "N" format is generated.
                    string cloudId = string.IsNullOrEmpty(animationId) ? Guid.NewGuid().ToString("N") : animationId;
                    string shapeType = WordCloudType.IconShape.ToString();
                    string serializedSettings = settings.Serialize();
                    // When a preview exists, it is saved to a uniquely named temp PNG and inserted
                    // at the cloud offsets at its size in points. The temp file is then deleted on
                    // a best-effort basis. The preview gets the same tags as the words, plus
                    // pocket_color.
                    if (items.GetPreview() != null)
                    {
                        string shapePic = WordCloudHelper.GetTempFolder() + "ValneLin_Pocket_" + Guid.NewGuid().ToString("N") + ".png";
                        items.GetPreview().Save(shapePic);
                        Microsoft.Office.Interop.PowerPoint.Shape shape2 = ShapeArranger.GetInstance().AddPictureFromFile(shapePic, items.Rows, items.Capacity, items.GetPreview().Width * 72 / 96, items.GetPreview().Height * 72 / 96, false);
                        if (File.Exists(shapePic))
                        {
                            try
                            {
                                File.Delete(shapePic);
                            }
                            catch
                            {
                            }
                        }
                        PowerPointHelpers.SetShapeTag(shape2, "animation_id", cloudId);
                        PowerPointHelpers.SetShapeTag(shape2, "pocket_shape_type", shapeType);
                        PowerPointHelpers.SetShapeTag(shape2, "pocket_sheet_type", serializedSettings);
                        PowerPointHelpers.SetShapeTag(shape2, "pocket_color", settings.TintToString());
                        PowerPointHelpers.SetShapeTag(shape2, "animation_index", animationIndex.ToString());
                        // animation_info joins Columns, Rows and Capacity with underscores, for
                        // example "0_180_120".
                        PowerPointHelpers.SetShapeTag(shape2, "animation_info", string.Format("{0}_{1}_{2}", items.Columns, items.Rows, items.Capacity));
                        insertedShapes.Add(shape2);
                    }
                    // Maps a source identifier (the original shape's Id, or the lower-cased
                    // picture file name) to a group GUID, so all copies of one source share one
                    // pocket_group id.
                    Dictionary<string, string> dictionary2 = new Dictionary<string, string>();
                    foreach (ShapeItem shapeItem in items)
                    {
                        try
                        {
                            Microsoft.Office.Interop.PowerPoint.Shape shape3 = null;
                            string itemId = "";
                            string groupId = "";
                            SizeF emptyF = SizeF.Empty;
                            if ((shapeItem.Shape != null) && PowerPointHelpers.IsShapeAccessible(shapeItem.Shape))
                            {
                                // Existing shapes are pasted as copies. Items marked as words keep
                                // their colors, and all others take the color from the layout.
                                shape3 = PowerPointHelper2.PasteShapeToSlide(slide, shapeItem.Shape, false, false);
                                if (shape3 == null)
                                {
                                    // A paste that yields no shape skips only this item.
                                    continue;
                                }
                                if (!shapeItem.IsSelected)
                                {
                                    ApplyColor(shape3, shapeItem.Color, true);
                                }
                                // The source's size is captured before the copy is resized, so
                                // pocket_group records the original dimensions.
                                emptyF = new SizeF(shapeItem.Shape.Width, shapeItem.Shape.Height);
                                itemId = shapeItem.Shape.Id.ToString();
                            }
                            else
                            {
                                // Without a usable shape, Text is used as a picture file path.
                                // Width and height of -1 insert the picture at its native size.
                                shape3 = slide.Shapes.AddPicture(shapeItem.Text, MsoTriState.msoFalse, MsoTriState.msoTrue, 0f, 0f, -1f, -1f);
                                string fileName = Path.GetFileNameWithoutExtension(shapeItem.Text).ToLower();
                                itemId = fileName;
                                emptyF = new SizeF(shape3.Width, shape3.Height);
                            }
                            if (shape3 != null)
                            {
                                // The MaxSize box is centered inside the Size box using integer
                                // division. For example, Size width 100, MaxSize width 80, Left 50
                                // and Rows 180 place the shape at 180+50+10 = 240, 80 points wide.
                                shape3.Left = (items.Rows + shapeItem.Left) + ((shapeItem.Size.Width - shapeItem.MaxSize.Width) / 2);
                                shape3.Top = (items.Capacity + shapeItem.Top) + ((shapeItem.Size.Height - shapeItem.MaxSize.Height) / 2);
                                shape3.Width = shapeItem.MaxSize.Width;
                                shape3.Height = shapeItem.MaxSize.Height;
                                // Rotation is the layout angle stored in ZOrder, negated.
                                shape3.Rotation = -shapeItem.ZOrder;
                                if (!string.IsNullOrEmpty(itemId))
                                {
                                    if (!dictionary2.ContainsKey(itemId))
                                    {
                                        groupId = Guid.NewGuid().ToString("N");
                                        dictionary2.Add(itemId, groupId);
                                    }
                                    else
                                    {
                                        groupId = dictionary2[itemId];
                                    }
                                }
                                PowerPointHelpers.SetShapeTag(shape3, "animation_id", cloudId);
                                PowerPointHelpers.SetShapeTag(shape3, "pocket_shape_type", shapeType);
                                PowerPointHelpers.SetShapeTag(shape3, "pocket_sheet_type", serializedSettings);
                                PowerPointHelpers.SetShapeTag(shape3, "animation_index", animationIndex.ToString());
                                PowerPointHelpers.SetShapeTag(shape3, "animation_info", string.Format("{0}_{1}_{2}", items.Columns, items.Rows, items.Capacity));
                                if (!string.IsNullOrEmpty(groupId))
                                {
                                    // pocket_group joins the group id, the words flag, the level
                                    // and the original width and height with underscores, for
                                    // example "<guid>_False_2_120_40".
                                    PowerPointHelpers.SetShapeTag(shape3, "pocket_group", string.Format("{0}_{1}_{2}_{3}_{4}", new object[] { groupId, shapeItem.IsSelected, shapeItem.Level, emptyF.Width, emptyF.Height }));
                                }
                                insertedShapes.Add(shape3);
                            }
                        }
                        catch
                        {
                        }
                    }
                    // Items whose Tag file was loaded as a template lose their Shape reference
                    // before the templates are deleted, so they don't keep a deleted shape. Items
                    // that pointed at pre-existing shapes keep them.
                    foreach (ShapeItem shapeItem in items)
                    {
                        if (!string.IsNullOrEmpty(shapeItem.Tag))
                        {
                            string key = shapeItem.Tag.ToLower();
                            if (dictionary.ContainsKey(key))
                            {
                                shapeItem.Shape = null;
                            }
                        }
                    }
                    // Template shapes were added to the slide only as paste sources, so they are
                    // removed once every copy exists.
                    foreach (KeyValuePair<string, Microsoft.Office.Interop.PowerPoint.Shape> pair in dictionary)
                    {
                        pair.Value.Delete();
                    }
                    // The new shapes are selected. When an animation index is given, they are
                    // animated and an Office command is run afterwards.
                    ShapeArranger.GetInstance().SelectShapes(insertedShapes);
                    if (animationIndex != -1)
                    {
                        ShapeAnimator.GetInstance().AnimateShapes(slide, insertedShapes, animationIndex);
                        PowerPointHelpers.RunOfficeCommand();
                    }
                    return true;
                }
                return new BaseResult(false, StringTable.GetString2(415992));
            }
            catch (Exception exception)
            {
                return new BaseResult(false, exception.Message, exception);
            }
        }

        /// <summary>
        /// Inserts the whole cloud as one picture made from the thumbnail, at the offsets
        /// CenterOnSlide stores and at native size. It tags that picture with animation_id, an
        /// IconPicture pocket_shape_type and pocket_color. A missing thumbnail or an insertion
        /// error gives a failed result with only the message. A null shape is simply left untagged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static BaseResult InsertWordCloudPicture(ShapeItemList items, ShapeSettings settings, string animationId = "")
        {
            try
            {
                CenterOnSlide(ref items);
                string cloudId = string.IsNullOrEmpty(animationId) ? Guid.NewGuid().ToString("N") : animationId;
                string shapeType = WordCloudType.IconPicture.ToString();
                string shapePic = WordCloudHelper.GetTempFolder() + "ValneLin_Pocket_" + Guid.NewGuid().ToString("N") + ".png";
                items.GetThumbnail().Save(shapePic);
                Microsoft.Office.Interop.PowerPoint.Shape shape = ShapeArranger.GetInstance().AddPictureFromFile(shapePic, items.Rows, items.Capacity, -1f, -1f, false);
                if (File.Exists(shapePic))
                {
                    try
                    {
                        File.Delete(shapePic);
                    }
                    catch
                    {
                    }
                }
                if (shape != null)
                {
                    PowerPointHelpers.SetShapeTag(shape, "animation_id", cloudId);
                    PowerPointHelpers.SetShapeTag(shape, "pocket_shape_type", shapeType);
                    PowerPointHelpers.SetShapeTag(shape, "pocket_color", settings.TintToString());
                }
            }
            catch (Exception exception)
            {
                return new BaseResult(false, exception.Message);
            }
            return true;
        }

        /// <summary>
        /// Acts only when items.Columns is 0. It then centers the thumbnail, converted from pixels
        /// to points, on the slide, storing the left offset in Rows and the top offset in Capacity.
        /// For example, a 960x540-point slide and an 800x400-pixel thumbnail (600x300 points) give
        /// Rows 180 and Capacity 120. Only Capacity is clamped at zero. With no selected slide,
        /// both are set to 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CenterOnSlide(ref ShapeItemList items)
        {
            if (items.Columns == 0)
            {
                if (PowerPointHelpers.HasSelectedSlides(null))
                {
                    SizeF ef = PowerPointHelpers.GetSlideSize();
                    items.Rows = (int) (ef.Width - items.GetThumbnail().Width * 72 / 96) / 2;
                    items.Capacity = (int) (ef.Height - items.GetThumbnail().Height * 72 / 96) / 2;
                    if (items.Capacity < 0)
                    {
                        items.Capacity = 0;
                    }
                }
                else
                {
                    items.Rows = 0;
                    items.Capacity = 0;
                }
            }
        }

        /// <summary>
        /// Reports whether ApplyColor-style recoloring is meaningful for a shape. A null or
        /// inaccessible shape gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsRecolorableShape(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            if ((shape != null) && PowerPointHelpers.IsShapeAccessible(shape))
            {
                // Media and web video never count as recolorable.
                if ((shape.Type == MsoShapeType.msoMedia) || (shape.Type == MsoShapeType.msoWebVideo))
                {
                    return false;
                }
                switch (shape.Type)
                {
                    case MsoShapeType.msoMedia:
                    case MsoShapeType.msoWebVideo:
                        return false;

                    // These types are recolorable only when they carry editable text or a visible
                    // fill or line.
                    case MsoShapeType.msoAutoShape:
                    case MsoShapeType.msoFreeform:
                    case MsoShapeType.msoPlaceholder:
                    case MsoShapeType.msoTextBox:
                        return ShapeArranger.GetInstance().HasEditableText(shape) || (shape.Fill.Visible == MsoTriState.msoTrue) || (shape.Line.Visible == MsoTriState.msoTrue);

                    case MsoShapeType.msoShapeTypeMixed:
                    case MsoShapeType.msoCallout:
                    case MsoShapeType.msoCanvas:
                    case MsoShapeType.msoChart:
                    case MsoShapeType.msoComment:
                    case MsoShapeType.msoContentApp:
                    case MsoShapeType.msoDiagram:
                    case MsoShapeType.msoEmbeddedOLEObject:
                    case MsoShapeType.msoFormControl:
                    case MsoShapeType.msoGroup:
                    case MsoShapeType.msoInk:
                    case MsoShapeType.msoInkComment:
                    case MsoShapeType.msoLine:
                    case MsoShapeType.msoLinkedOLEObject:
                    case MsoShapeType.msoLinkedPicture:
                    case MsoShapeType.msoOLEControlObject:
                    case MsoShapeType.msoPicture:
                    case MsoShapeType.msoSlicer:
                    case MsoShapeType.msoSmartArt:
                    case MsoShapeType.msoTable:
                    case MsoShapeType.msoTextEffect:
                    case MsoShapeType.msoScriptAnchor:
                    // Every other type, including groups, pictures, charts and tables, counts as
                    // recolorable.
                    default:
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs the group-aware check with the group's own format included and discards the
        /// detected color.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasMixedColors(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            int rgb;
            return HasMixedColorsInGroup(shape, out rgb, true);
        }

        /// <summary>
        /// Reports whether a shape shows more than one color. Through rgb it returns the single
        /// color found, or -1 when none is known. A null or inaccessible shape gives false and -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasMixedColorsInGroup(Microsoft.Office.Interop.PowerPoint.Shape shape, out int rgb, bool checkGroupFormat = true)
        {
            rgb = -1;
            if ((shape != null) && PowerPointHelpers.IsShapeAccessible(shape))
            {
                if (shape.Type == MsoShapeType.msoGroup)
                {
                    if (checkGroupFormat)
                    {
                        // The group's own fill, line or text being mixed ends the check at once.
                        if (shape.Fill.Visible == MsoTriState.msoTrue)
                        {
                            if ((shape.Fill.Type == MsoFillType.msoFillMixed) || (shape.Fill.ForeColor.Type == MsoColorType.msoColorTypeMixed))
                            {
                                return true;
                            }
                        }
                        if ((shape.Line.Visible == MsoTriState.msoTrue) && (shape.Line.ForeColor.Type == MsoColorType.msoColorTypeMixed))
                        {
                            return true;
                        }
                        if (ShapeArranger.GetInstance().HasEditableText(shape) && (shape.TextFrame2.TextRange.Font.Fill.ForeColor.Type == MsoColorType.msoColorTypeMixed))
                        {
                            return true;
                        }
                        // With checkGroupFormat false, the recursive call skips this block and
                        // reads the group's own fill, line and text as a leaf, which seeds rgb.
                        bool groupMixed = HasMixedColorsInGroup(shape, out rgb, false);
                        if (!groupMixed)
                        {
                            int childRgb;
                            // Children are checked with checkGroupFormat false, so a nested group
                            // is judged by its own format, not its children. The first known color
                            // becomes rgb, and any later known color that differs marks the group
                            // mixed. For example, children red, unknown, blue give rgb red, skip
                            // the unknown, and return true at blue. A picture child makes the
                            // group mixed immediately.
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape child in shape.GroupItems)
                            {
                                groupMixed = HasMixedColorsInGroup(child, out childRgb, false);
                                if (groupMixed)
                                {
                                    break;
                                }
                                if (rgb == -1)
                                {
                                    rgb = childRgb;
                                }
                                else if (childRgb != -1)
                                {
                                    groupMixed = rgb != childRgb;
                                }
                                if (groupMixed)
                                {
                                    break;
                                }
                            }
                        }
                        return groupMixed;
                    }
                }
                // Pictures always report mixed. Their pixels are not examined.
                if ((shape.Type == MsoShapeType.msoPicture) || (shape.Type == MsoShapeType.msoLinkedPicture))
                {
                    return true;
                }
                // Fill and line colors count only when visible and not mixed, and text color only
                // when the shape has editable text. Each unknown color is -1.
                int fillRgb = ((shape.Fill.Visible == MsoTriState.msoTrue) && (shape.Fill.Type != MsoFillType.msoFillMixed) && (shape.Fill.ForeColor.Type != MsoColorType.msoColorTypeMixed)) ? PowerPointHelpers.ResolveColorRgb(shape.Fill.ForeColor) : -1;
                int lineRgb = ((shape.Line.Visible == MsoTriState.msoTrue) && (shape.Line.ForeColor.Type != MsoColorType.msoColorTypeMixed)) ? PowerPointHelpers.ResolveColorRgb(shape.Line.ForeColor) : -1;
                int textRgb = ShapeArranger.GetInstance().HasEditableText(shape) ? PowerPointHelpers.ResolveCoreColorRgb(shape.TextFrame2.TextRange.Font.Fill.ForeColor) : -1;
                bool mixed = false;
                if (((fillRgb != -1) || (lineRgb != -1)) || (textRgb != -1))
                {
                    // rgb takes the first known of fill, line and text, and any other known color
                    // that differs sets mixed. For example, fill 0xFF0000 and text 0x000000 give
                    // rgb 0xFF0000 and true.
                    rgb = (fillRgb == -1) ? ((lineRgb == -1) ? textRgb : lineRgb) : fillRgb;
                    if (!mixed && (fillRgb != -1))
                    {
                        mixed = rgb != fillRgb;
                    }
                    if (!mixed && (lineRgb != -1))
                    {
                        mixed = rgb != lineRgb;
                    }
                    if (!mixed && (textRgb != -1))
                    {
                        mixed = rgb != textRgb;
                    }
                }
                return mixed;
            }
            return false;
        }

        /// <summary>
        /// Recolors a shape's fill, line and text to one color, leaving pictures untouched. For a
        /// group, the group's own format is set first, because recurseGroup false routes it to the
        /// leaf branch. Each child is then handled with recursion on, so nested groups are covered
        /// too.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ApplyColor(Microsoft.Office.Interop.PowerPoint.Shape shape, System.Drawing.Color color, bool recurseGroup = true)
        {
            if ((shape.Type != MsoShapeType.msoPicture) && (shape.Type != MsoShapeType.msoLinkedPicture))
            {
                if ((shape.Type == MsoShapeType.msoGroup) && (recurseGroup != false))
                {
                    ApplyColor(shape, color, false);
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape child in shape.GroupItems)
                    {
                        ApplyColor(child, color, true);
                    }
                }
                else
                {
                    // Errors are swallowed, so a failure partway through leaves the earlier
                    // changes in place.
                    try
                    {
                        // Only a visible, non-mixed fill is replaced. It is made solid first, so a
                        // gradient or pattern becomes the single color.
                        if ((shape.Fill.Visible == MsoTriState.msoTrue) && (shape.Fill.Type != MsoFillType.msoFillMixed))
                        {
                            shape.Fill.Solid();
                            shape.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(color);
                        }
                        // ColorMatcher.ToBgrHex converts the color into the integer form the
                        // Office RGB properties take.
                        if ((shape.Line.Visible == MsoTriState.msoTrue) && (shape.Line.ForeColor.Type != MsoColorType.msoColorTypeMixed))
                        {
                            shape.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(color);
                        }
                        // Text frames lose their margins and wrapping, and are set to shrink text
                        // to fit the shape, before the font color is set.
                        if (shape.HasTextFrame == MsoTriState.msoTrue)
                        {
                            shape.TextFrame2.MarginLeft = 0f;
                            shape.TextFrame2.MarginRight = 0f;
                            shape.TextFrame2.MarginTop = 0f;
                            shape.TextFrame2.MarginBottom = 0f;
                            shape.TextFrame2.WordWrap = MsoTriState.msoFalse;
                            shape.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeTextToFitShape;
                            shape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(color);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
