/*
 * Reads a user-chosen card file, writes each card element's XML to its own file in a fresh temp
 * folder, and hands those paths to the shape arranger to build picture slides. Separately, it
 * builds PowerPoint animations that deal a card from each group. OnOpenFileClicked reads and
 * normalizes the text, parses it, and makes a single BuildPictureSlides call only after every card
 * file is written. AddShapeAnimations visits the groups in dictionary order and links every effect
 * after the first to the previous one. It also leaves each group's end coordinates in its Tag and
 * its position in Order for the next call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Office.Interop.PowerPoint;
using System.Runtime.CompilerServices;
using App.Common;
using XmlDom;
using ShapeArrangement;
using Resources3;
using PowerPointClipboard;

namespace SlideTools
{
    internal partial class AnimationForm : TitleBarForm, Editing.IItemEditor
    {
        /// <summary>
        /// Runs only when the dialog returns OK; cancelling leaves everything untouched, and one
        /// file is chosen because Multiselect is off.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOpenFileClicked(object sender, EventArgs args)
        {
            OpenFileDialog opdlg = new OpenFileDialog();
            opdlg.Title = StringTable.GetString2(201200);
            opdlg.Multiselect = false;
            opdlg.Filter = StringTable.GetString2(201222);
            if (opdlg.ShowDialog() == DialogResult.OK)
            {
                string filepath = opdlg.FileName;
                // Encoding.Default is the system's default code page, so the file is decoded with
                // that code page rather than by detecting its encoding.
                StreamReader sr = new StreamReader(filepath, Encoding.Default);
                string xmlstr = sr.ReadToEnd().ToString();
                // Both replacements use the same substitute text and happen before parsing, so
                // LoadXml only sees the normalized markup.
                xmlstr = xmlstr.Replace(StringTable.GetString2(201252), StringTable.GetString2(64570));
                xmlstr = xmlstr.Replace(StringTable.GetString2(201260), StringTable.GetString2(64570));
                EncryptedXmlDocument cardsdoc = new EncryptedXmlDocument();
                // A null resolver stops the document from fetching external DTDs or entities while
                // loading.
                cardsdoc.XmlResolver = null;
                cardsdoc.LoadXml(xmlstr);
                if (cardsdoc != null)
                {
                    XmlNodeList nodelist = cardsdoc.GetElementsByTagName(StringTable.GetString2(64226));
                    if (nodelist != null && nodelist.Count > 0)
                    {
                        // Adding the current tick count to the folder name gives each import its
                        // own folder, so cards from an earlier import are not overwritten.
                        string tmpfilepath = PowerPointHelper2.GetTempSubFolder(StringTable.GetString2(201268) + DateTime.Now.Ticks.ToString());
                        string tmpfullpath = Path.GetFullPath(tmpfilepath);
                        List<String> cardpngpaths = new List<string>();
                        foreach (XmlNode node in nodelist)
                        {
                            if (node is XmlElement)
                            {
                                // Cards without a name attribute fall back to a new unique
                                // identifier, so each unnamed card gets its own path.
                                string cardname = Guid.NewGuid().ToString("N");
                                // A card's name attribute, when present, replaces the generated
                                // identifier, so two cards with the same name share one path and
                                // the later one overwrites the earlier file.
                                if (((XmlElement)node).HasAttribute(StringTable.GetString2(201280)))
                                {
                                    cardname = ((XmlElement)node).GetAttribute(StringTable.GetString2(201280));
                                }
                                string path = tmpfilepath + cardname + StringTable.GetString2(201290);
                                // Resolves the combined path and skips the card when it lands
                                // outside the temp folder, for example when the name contains
                                // relative segments that climb out of it.
                                if (!Path.GetFullPath(path).StartsWith(tmpfullpath, StringComparison.OrdinalIgnoreCase))
                                {
                                    continue;
                                }
                                // Each file holds the card element's full outer XML, and only
                                // files that were actually written are added to the list.
                                System.IO.File.WriteAllText(path, node.OuterXml);
                                cardpngpaths.Add(path);
                            }
                        }
                        // An import with no usable cards builds no slides.
                        if (cardpngpaths.Count > 0)
                        {
                            ShapeArranger.GetInstance().BuildPictureSlides(cardpngpaths, new SizeF(320f, 180f), 60);
                        }
                    }
                }
                // The reader is closed only after parsing, on the OK path.
                sr.Close();
                sr.Dispose();
            }
        }

        /// <summary>
        /// The trigger rule gives one click per call (none if startWithPrevious), and every later
        /// effect runs with the previous one. rowCenters must hold a key for each position 0 to
        /// count-1 and for each group's earlier Order. shapeIndex must point past an existing shape
        /// in every group.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddShapeAnimations(Slide slide, SizeF slideSize, Dictionary<ShapeGroup,float> groupValues, float totalValue, float scale, int shapeIndex, Dictionary<int, float> rowCenters, bool startWithPrevious)
        {
            int nTmp = 0;
            foreach (KeyValuePair<ShapeGroup, float> k in groupValues)
            {
                ShapeGroup nqq = k.Key;

                //向上出牌
                Effect effect = slide.TimeLine.MainSequence.AddEffect(nqq.FirstShape, MsoAnimEffect.msoAnimEffectPathUp, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                effect.Timing.Duration = 1f;
                // The first group starts on a click unless startWithPrevious is set, and every
                // later group starts with the previous one, so all groups move together.
                effect.Timing.TriggerType = (startWithPrevious || nTmp > 0) ? MsoAnimTriggerType.msoAnimTriggerWithPrevious : MsoAnimTriggerType.msoAnimTriggerOnPageClick;

                AnimationBehavior beW = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                beW.PropertyEffect.Property = MsoAnimProperty.msoAnimWidth;

                // Point times run from 0 to 1 as fractions of the effect's duration, so each
                // behavior here has a start and an end value.
                AnimationPoint bePW = beW.PropertyEffect.Points.Add();
                bePW.Time = 0;
                bePW.Value = StringTable.GetString2(57152);

                bePW = beW.PropertyEffect.Points.Add();
                bePW.Time = 1;

                // The group's share of the total, scaled. For example, 30 of 120 with scale 400
                // gives p = 100, and a 50-point-wide first shape ends at a width ratio of 100 / 50
                // = 2.
                float p = (k.Value / totalValue) * scale;

                // A share below 0.002 is replaced by 0.02 before it is divided by the shape width.
                if (p < 0.002f)
                {
                    p = 0.02f;
                }

                bePW.Value = StringTable.GetString2(57774) + (p / nqq.FirstShape.Width).ToString();

                AnimationBehavior beX = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                beX.PropertyEffect.Property = MsoAnimProperty.msoAnimX;

                AnimationPoint beXP = beX.PropertyEffect.Points.Add();
                beXP.Time = 0;
                beXP.Value = StringTable.GetString2(57768);
                beXP.Formula = StringTable.GetString2(201302);

                beXP = beX.PropertyEffect.Points.Add();
                beXP.Time = 1;
                beXP.Value =  StringTable.GetString2(57762);

                // Groups move to the row center matching their visiting position, not their stored
                // Order. The end point is stored as a fraction of slide height. For example, a
                // center of 270 with a shape top of 100 and a height of 40 (center 120) on a
                // 540-high slide gives 150 / 540 ≈ 0.278. The same value goes into the Tag in
                // invariant culture, together with (Left + p) divided by the slide width.
                float toY = rowCenters[nTmp];
                float destY = (toY - (nqq.FirstShape.Top + (nqq.FirstShape.Height / 2))) / slideSize.Height;

                string destY_str = StringTable.GetString2(57234) + destY.ToString();

                AnimationBehavior beY = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                beY.PropertyEffect.Property = MsoAnimProperty.msoAnimY;
                AnimationPoint beYP = beY.PropertyEffect.Points.Add();

                beYP.Time = 0;
                beYP.Value = StringTable.GetString2(56404);

                beYP = beY.PropertyEffect.Points.Add();
                beYP.Time = 1;
                beYP.Value = destY_str;

                //写入出牌结束坐标
                k.Key.Tag += string.Format(System.Globalization.CultureInfo.InvariantCulture, StringTable.GetString2(56906), (nqq.FirstShape.Left + p) / slideSize.Width, destY);

                // Behaviors are 1-based, so this removes the behavior AddEffect created ahead of
                // the added property behaviors; the empty catch tolerates an effect that has none.
                try { effect.Behaviors[1].Delete(); }
                catch { }

                //向下移动桌面的牌
                Effect outEffect = slide.TimeLine.MainSequence.AddEffect(nqq.SecondShape, MsoAnimEffect.msoAnimEffectPathUp, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                // The second shape slides by the same vertical offset at the same time, so the two
                // shapes stay aligned.
                outEffect.Timing.Duration = 1f;
                outEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;

                AnimationBehavior beYOut = outEffect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                beYOut.PropertyEffect.Property = MsoAnimProperty.msoAnimY;

                AnimationPoint anipY_out = beYOut.PropertyEffect.Points.Add();
                anipY_out.Time = 0;
                anipY_out.Value = StringTable.GetString2(56404);

                anipY_out = beYOut.PropertyEffect.Points.Add();
                anipY_out.Time = 1;
                anipY_out.Value = destY_str;

                try { outEffect.Behaviors[1].Delete(); }
                catch { }

                //渐显下一张牌
                Shape lastShape = nqq.Shapes[shapeIndex - 1];
                // The next card appears where the previous one sits and slides to its own place,
                // so it seems to come out of the previous card.
                Shape nextShape = nqq.Shapes[shapeIndex];

                Effect FadeNextEffect = slide.TimeLine.MainSequence.AddEffect(nextShape, MsoAnimEffect.msoAnimEffectFade, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);

                FadeNextEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                FadeNextEffect.Timing.Duration = 0.5f;
                // The half-second delay plus half-second duration ends together with the
                // one-second move above.
                FadeNextEffect.Timing.TriggerDelayTime = 0.5f;

                //水平方向使用最后一张排k中的牌的坐标
                AnimationBehavior beX1 = FadeNextEffect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                beX1.PropertyEffect.Property = MsoAnimProperty.msoAnimX;

                AnimationPoint beX1P = beX1.PropertyEffect.Points.Add();
                beX1P.Time = 0;
                // The start offset is the gap between the two centers as a fraction of slide
                // width. For example, centers at 300 and 400 on a 960-wide slide give -100 / 960 ≈
                // -0.104.
                beX1P.Value = StringTable.GetString2(57216) + ((lastShape.Left + (lastShape.Width / 2)-(nextShape.Left + (nextShape.Width / 2))) / slideSize.Width);

                beX1P = beX1.PropertyEffect.Points.Add();
                beX1P.Time = 1;
                beX1P.Value = StringTable.GetString2(56556);

                beY = FadeNextEffect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                beY.PropertyEffect.Property = MsoAnimProperty.msoAnimY;

                beYP = beY.PropertyEffect.Points.Add();
                beYP.Time = 0;
                // The start row uses the group's Order from the previous call, which is read here
                // before being overwritten below.
                beYP.Value = StringTable.GetString2(57234) + ((rowCenters[nqq.Order] - (nqq.FirstShape.Top + (nqq.FirstShape.Height / 2))) / slideSize.Height);

                beYP = beY.PropertyEffect.Points.Add();
                beYP.Time = 1;
                beYP.Value = destY_str;

                //淡化上一张澡
                Effect FadeLastEffect = slide.TimeLine.MainSequence.AddEffect(lastShape, MsoAnimEffect.msoAnimEffectFade, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);

                FadeLastEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                // Marked as an exit, so the previous card is hidden after fading while moving
                // toward the next card's position.
                FadeLastEffect.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
                FadeLastEffect.Timing.Duration = 0.8f;
                FadeLastEffect.Timing.TriggerDelayTime = 0.2f;

                //水平方向使用最后一张排k中的牌的坐标
                AnimationBehavior beX2 = FadeLastEffect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                beX2.PropertyEffect.Property = MsoAnimProperty.msoAnimX;

                AnimationPoint beX2P = beX2.PropertyEffect.Points.Add();
                beX2P.Time = 0;
                beX2P.Value = StringTable.GetString2(56346);

                beX2P = beX2.PropertyEffect.Points.Add();
                beX2P.Time = 1;
                // This offset mirrors the next card's start offset with the sign reversed, so the
                // outgoing and incoming cards cross paths.
                beX2P.Value = StringTable.GetString2(57216) + ((nextShape.Left + (nextShape.Width / 2) - (lastShape.Left + (lastShape.Width / 2))) / slideSize.Width);

                beY = FadeLastEffect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                beY.PropertyEffect.Property = MsoAnimProperty.msoAnimY;

                beYP = beY.PropertyEffect.Points.Add();
                beYP.Time = 0;
                beYP.Value = StringTable.GetString2(56404);

                beYP = beY.PropertyEffect.Points.Add();
                beYP.Time = 1;
                beYP.Value = destY_str;
                // Records this visiting position so the next call starts the new card from this
                // group's current row.
                nqq.Order = nTmp;
                nTmp++;
            }
        }
    }
}
