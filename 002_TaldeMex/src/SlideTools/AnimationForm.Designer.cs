using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Office.Interop.PowerPoint;
namespace SlideTools
{
	internal partial class AnimationForm : App.Common.TitleBarForm, Editing.IItemEditor
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static object GetNestedProperty(object target, string propertyName)
		{
			object value = target.GetType().InvokeMember(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(202868), BindingFlags.GetProperty, null, target, new object[]
			{
				propertyName
			});
			return value.GetType().InvokeMember(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(71970), BindingFlags.GetProperty, null, value, new object[0]);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void SetNestedProperty(object target, string propertyName, object newValue)
		{
			object value = target.GetType().InvokeMember(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(202868), BindingFlags.GetProperty, null, target, new object[]
			{
				propertyName
			});
			value.GetType().InvokeMember(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(71970), BindingFlags.SetProperty, null, value, new object[]
			{
				newValue
			});
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTagSlidesClick(object sender, EventArgs e)
		{
			bool appendToNotes = PowerPointTools2.PowerPointHelpers.IsAltPressed();
			Presentation presentation = PowerPointTools2.PowerPointHelpers.GetActivePresentation();
			string headerLabel = RemoteConfig.SettingsLoader.GetHeaderLabel();
			string nameAffix = sEtNPwvyKAOc71L5vH6.StringTable.GetString2(202880);
			if ((String.IsNullOrEmpty(searchBox.Text) ? 1 : 0) == 0 && PowerPointTools2.PowerPointHelpers.IsControlPressed())
			{
				nameAffix = sEtNPwvyKAOc71L5vH6.StringTable.GetString2(71710) + searchBox.Text + sEtNPwvyKAOc71L5vH6.StringTable.GetString2(69270);
			}
			if ((presentation != null ? 1 : 0) != 0)
			{
				foreach (Slide slide in presentation.Slides)
				{
					string notesText = sEtNPwvyKAOc71L5vH6.StringTable.GetString2(202906) + headerLabel + sEtNPwvyKAOc71L5vH6.StringTable.GetString2(202960);
					if (appendToNotes)
					{
						notesText = slide.NotesPage.Shapes.Placeholders[2].TextFrame2.TextRange.Text + sEtNPwvyKAOc71L5vH6.StringTable.GetString2(56770) + notesText;
					}
					slide.NotesPage.Shapes.Placeholders[2].TextFrame2.TextRange.Text = notesText;
					foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
					{
						PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, sEtNPwvyKAOc71L5vH6.StringTable.GetString2(201506), sEtNPwvyKAOc71L5vH6.StringTable.GetString2(201398) + headerLabel);
						ShapeArrangement.ShapeArranger.TagShapeName(shape, -1, sEtNPwvyKAOc71L5vH6.StringTable.GetString2(60354));
						if (PowerPointTools2.PowerPointHelpers.IsShiftPressed())
						{
							shape.Name = nameAffix + sEtNPwvyKAOc71L5vH6.StringTable.GetString2(56450) + shape.Name;
						}
						else
						{
							shape.Name = shape.Name + sEtNPwvyKAOc71L5vH6.StringTable.GetString2(56450) + nameAffix;
						}
						try
						{
							shape.AlternativeText = sEtNPwvyKAOc71L5vH6.StringTable.GetString2(201398) + headerLabel;
						}
						catch
						{
						}
					}
				}
				foreach (Microsoft.Office.Interop.PowerPoint.Shape shape2 in presentation.SlideMaster.Shapes)
				{
					PowerPointTools2.PowerPointHelpers.SetShapeTag(shape2, sEtNPwvyKAOc71L5vH6.StringTable.GetString2(201506), sEtNPwvyKAOc71L5vH6.StringTable.GetString2(201398) + headerLabel);
					ShapeArrangement.ShapeArranger.TagShapeName(shape2, -1, sEtNPwvyKAOc71L5vH6.StringTable.GetString2(60354));
					if (PowerPointTools2.PowerPointHelpers.IsShiftPressed())
					{
						shape2.Name = nameAffix + sEtNPwvyKAOc71L5vH6.StringTable.GetString2(56450) + shape2.Name;
					}
					else
					{
						shape2.Name = shape2.Name + sEtNPwvyKAOc71L5vH6.StringTable.GetString2(56450) + nameAffix;
					}
					try
					{
						shape2.AlternativeText = sEtNPwvyKAOc71L5vH6.StringTable.GetString2(201398) + headerLabel;
					}
					catch
					{
					}
				}
				foreach (CustomLayout customLayout in presentation.SlideMaster.CustomLayouts)
				{
					foreach (Microsoft.Office.Interop.PowerPoint.Shape shape3 in customLayout.Shapes)
					{
						PowerPointTools2.PowerPointHelpers.SetShapeTag(shape3, sEtNPwvyKAOc71L5vH6.StringTable.GetString2(201506), sEtNPwvyKAOc71L5vH6.StringTable.GetString2(201398) + headerLabel);
						ShapeArrangement.ShapeArranger.TagShapeName(shape3, -1, sEtNPwvyKAOc71L5vH6.StringTable.GetString2(60354));
						if (PowerPointTools2.PowerPointHelpers.IsShiftPressed())
						{
							shape3.Name = nameAffix + sEtNPwvyKAOc71L5vH6.StringTable.GetString2(56450) + shape3.Name;
						}
						else
						{
							shape3.Name = shape3.Name + sEtNPwvyKAOc71L5vH6.StringTable.GetString2(56450) + nameAffix;
						}
						try
						{
							shape3.AlternativeText = sEtNPwvyKAOc71L5vH6.StringTable.GetString2(201398) + headerLabel;
						}
						catch
						{
						}
					}
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CollectTaggedElements(XmlNode node, ref Dictionary<XmlNode, int> result)
		{
			if (node.NodeType == XmlNodeType.Element && ((XmlElement)node).HasAttribute(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(65014)))
			{
				if (((XmlElement)node).HasAttribute(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203016)) || ((XmlElement)node).HasAttribute(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203030)) || ((XmlElement)node).HasAttribute(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(77964)))
				{
					int matchMask = 0;
					if (((XmlElement)node).HasAttribute(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203016)))
					{
						string attribute = ((XmlElement)node).GetAttribute(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203016));
						for (int i = 0; i < attribute.Length; i++)
						{
							char c = attribute[i];
							if (Regex.IsMatch(c.ToString(), sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203050)))
							{
								matchMask++;
								break;
							}
						}
					}
					if (((XmlElement)node).HasAttribute(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203030)))
					{
						string attribute2 = ((XmlElement)node).GetAttribute(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203030));
						for (int j = 0; j < attribute2.Length; j++)
						{
							char c2 = attribute2[j];
							if (Regex.IsMatch(c2.ToString(), sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203050)))
							{
								matchMask += 2;
								break;
							}
						}
					}
					if (((XmlElement)node).HasAttribute(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(77964)))
					{
						string attribute3 = ((XmlElement)node).GetAttribute(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(77964));
						for (int k = 0; k < attribute3.Length; k++)
						{
							char c3 = attribute3[k];
							if (Regex.IsMatch(c3.ToString(), sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203050)))
							{
								matchMask += 4;
								break;
							}
						}
					}
					result.Add(node, matchMask);
				}
			}
			if (node.HasChildNodes)
			{
				foreach (XmlNode childNode in node.ChildNodes)
				{
					CollectTaggedElements(childNode, ref result);
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnProcessFilesClick(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203084);
			openFileDialog.FilterIndex = 1;
			openFileDialog.Multiselect = true;
			openFileDialog.Title = sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203164);
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				foreach (string fileName in openFileDialog.FileNames)
				{
					string text = "";
					string text2 = "";
					string text3 = "";
					string outputPath = Path.GetDirectoryName(fileName) + sEtNPwvyKAOc71L5vH6.StringTable.GetString2(64546) + DateTime.Now.Ticks.ToString() + sEtNPwvyKAOc71L5vH6.StringTable.GetString2(55952) + Path.GetFileName(fileName);
					string path = Path.GetDirectoryName(fileName) + sEtNPwvyKAOc71L5vH6.StringTable.GetString2(64546) + Path.GetFileNameWithoutExtension(fileName) + sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203184);
					XmlDocument xmlDocument = new XmlDocument();
					xmlDocument.XmlResolver = null;
					xmlDocument.Load(fileName);
					if (xmlDocument != null)
					{
						Dictionary<XmlNode, int> taggedElements = new Dictionary<XmlNode, int>();
						if (xmlDocument.HasChildNodes)
						{
							CollectTaggedElements(xmlDocument.DocumentElement, ref taggedElements);
						}
						if (taggedElements.Count > 0)
						{
							foreach (KeyValuePair<XmlNode, int> keyValuePair in taggedElements)
							{
								if (((XmlElement)keyValuePair.Key).HasAttribute(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(65014)))
								{
									string attribute = ((XmlElement)keyValuePair.Key).GetAttribute(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(65014));
									if ((keyValuePair.Value & 1) != 0 && ((XmlElement)keyValuePair.Key).HasAttribute(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203016)) && keyValuePair.Key.Name != sEtNPwvyKAOc71L5vH6.StringTable.GetString2(35330))
									{
										string attribute2 = ((XmlElement)keyValuePair.Key).GetAttribute(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203016));
										string text5 = sEtNPwvyKAOc71L5vH6.StringTable.GetString2(112994);
										string text6 = PowerPointTools2.PowerPointHelpers.FindMatchingEntry(attribute2, ref text5, sEtNPwvyKAOc71L5vH6.StringTable.GetString2(202582));
										string text7 = text6.Replace(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(55938), "").Replace(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(57982), "").Replace(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(80434), "").Replace(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(122678), "").Replace(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(107254), "").Replace(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203202), "").Replace(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(80440), "").Replace(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(64570), "");
										int retriesLeft = 30;
										while (String.IsNullOrEmpty(text6) && retriesLeft-- > 0)
										{
											Thread.Sleep(150);
											text6 = PowerPointTools2.PowerPointHelpers.FindMatchingEntry(attribute2, ref text5, sEtNPwvyKAOc71L5vH6.StringTable.GetString2(202582));
											text7 = text6.Replace(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(55938), "").Replace(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(57982), "").Replace(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(80434), "").Replace(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(122678), "").Replace(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(107254), "").Replace(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203202), "").Replace(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(80440), "").Replace(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(64570), "");
										}
										if (String.IsNullOrEmpty(text6))
										{
											text7 = attribute2;
										}
										string str = sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203208) + attribute + sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203224) + text7 + sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203260);
										Translations.TranslationCache.GetInstance().AddTranslation(text7, sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203274), text7, sEtNPwvyKAOc71L5vH6.StringTable.GetString2(57756));
										Translations.TranslationCache.GetInstance().AddTranslation(text7, sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203274), attribute2, sEtNPwvyKAOc71L5vH6.StringTable.GetString2(57762));
										((XmlElement)keyValuePair.Key).RemoveAttribute(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203016));
										((XmlElement)keyValuePair.Key).SetAttribute(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203300), sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203320));
										text = text + str + sEtNPwvyKAOc71L5vH6.StringTable.GetString2(56770);
									}
									if ((keyValuePair.Value & 2) != 0 && ((XmlElement)keyValuePair.Key).HasAttribute(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203030)) && keyValuePair.Key.Name != sEtNPwvyKAOc71L5vH6.StringTable.GetString2(35330))
									{
										string attribute3 = ((XmlElement)keyValuePair.Key).GetAttribute(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203030));
										string text8 = sEtNPwvyKAOc71L5vH6.StringTable.GetString2(112994);
										string text9 = PowerPointTools2.PowerPointHelpers.FindMatchingEntry(attribute3, ref text8, sEtNPwvyKAOc71L5vH6.StringTable.GetString2(202582));
										string str2 = text9.Replace(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(55944), sEtNPwvyKAOc71L5vH6.StringTable.GetString2(55938));
										int retriesLeft = 30;
										while (String.IsNullOrEmpty(text9) && retriesLeft-- > 0)
										{
											Thread.Sleep(150);
											text9 = PowerPointTools2.PowerPointHelpers.FindMatchingEntry(attribute3, ref text8, sEtNPwvyKAOc71L5vH6.StringTable.GetString2(202582));
											str2 = text9.Replace(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(55944), sEtNPwvyKAOc71L5vH6.StringTable.GetString2(55938));
										}
										if (String.IsNullOrEmpty(text9))
										{
											str2 = attribute3;
										}
										string str3 = sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203208) + attribute + sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203224) + str2 + sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203340);
										Translations.TranslationCache.GetInstance().AddTranslation(str2, sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203358), str2, sEtNPwvyKAOc71L5vH6.StringTable.GetString2(57756));
										Translations.TranslationCache.GetInstance().AddTranslation(str2, sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203358), attribute3, sEtNPwvyKAOc71L5vH6.StringTable.GetString2(57762));
										((XmlElement)keyValuePair.Key).RemoveAttribute(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203030));
										((XmlElement)keyValuePair.Key).SetAttribute(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203390), sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203416));
										text2 = text2 + str3 + sEtNPwvyKAOc71L5vH6.StringTable.GetString2(56770);
									}
									if ((keyValuePair.Value & 4) != 0 && ((XmlElement)keyValuePair.Key).HasAttribute(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(77964)) && keyValuePair.Key.Name != sEtNPwvyKAOc71L5vH6.StringTable.GetString2(35330))
									{
										string attribute4 = ((XmlElement)keyValuePair.Key).GetAttribute(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(77964));
										string text10 = sEtNPwvyKAOc71L5vH6.StringTable.GetString2(112994);
										string text11 = PowerPointTools2.PowerPointHelpers.FindMatchingEntry(attribute4, ref text10, sEtNPwvyKAOc71L5vH6.StringTable.GetString2(202582));
										string str4 = text11.Replace(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(55944), sEtNPwvyKAOc71L5vH6.StringTable.GetString2(55938));
										int retriesLeft = 30;
										while (String.IsNullOrEmpty(text11) && retriesLeft-- > 0)
										{
											Thread.Sleep(150);
											text11 = PowerPointTools2.PowerPointHelpers.FindMatchingEntry(attribute4, ref text10, sEtNPwvyKAOc71L5vH6.StringTable.GetString2(202582));
											str4 = text11.Replace(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(55944), sEtNPwvyKAOc71L5vH6.StringTable.GetString2(55938));
										}
										if (String.IsNullOrEmpty(text11))
										{
											str4 = attribute4;
										}
										string str5 = sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203208) + attribute + sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203224) + str4 + sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203340);
										Translations.TranslationCache.GetInstance().AddTranslation(str4, sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203442), str4, sEtNPwvyKAOc71L5vH6.StringTable.GetString2(57756));
										Translations.TranslationCache.GetInstance().AddTranslation(str4, sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203442), attribute4, sEtNPwvyKAOc71L5vH6.StringTable.GetString2(57762));
										((XmlElement)keyValuePair.Key).RemoveAttribute(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(77964));
										((XmlElement)keyValuePair.Key).SetAttribute(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203468), sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203488));
										text3 = text3 + str5 + sEtNPwvyKAOc71L5vH6.StringTable.GetString2(56770);
									}
								}
							}
							xmlDocument.Save(outputPath);
							StreamWriter streamWriter = new StreamWriter(path, true);
							try
							{
								streamWriter.WriteLine(DateTime.Now.ToString());
								streamWriter.WriteLine(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203508));
								streamWriter.WriteLine(text);
								streamWriter.WriteLine(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203520));
								streamWriter.WriteLine(text3);
								streamWriter.WriteLine(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(203532));
								streamWriter.WriteLine(text2);
							}
							finally
							{
								if (streamWriter != null)
								{
									((IDisposable)streamWriter).Dispose();
								}
							}
						}
					}
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if ((disposing ? 1 : 0) != 0 && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
