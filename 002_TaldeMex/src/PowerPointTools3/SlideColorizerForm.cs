/*
 * Fills the form's panels from the PowerPoint selection. RefreshTagList works out which slide and
 * shapes are current, lists every tag on them as one row each, shows the first row's value and
 * then calls RefreshColorList. RefreshColorList reads the current slide's color map and picks what
 * to preselect from the slide's solid background and two slide tags. It then fills both the color
 * grid and the theme combo from that map. The two methods share CurrentSlide and SelectedShapes,
 * so RefreshColorList relies on RefreshTagList having set a non-null CurrentSlide first.
 * OnTagItemClick and ShowTagValue copy a row's tag value into the name box, and OnScopeChanged
 * rebuilds the second-level item combo from the chosen scope.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace PowerPointTools3
{
	partial class SlideColorizerForm : App.Common.TitleBarForm
	{
		/// <summary>
		/// 刷新对象标签控件
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void RefreshTagList()
		{
			// Nothing is refreshed while the apply box is unchecked, so both lists keep whatever
			// they last showed.
			if (!this.ApplyCheckBox.Checked)
				return;
			// Selection is tested from narrowest to widest: shapes inside groups first, then whole
			// shapes, then slides. If none matches, the previous CurrentSlide and SelectedShapes
			// stay and the lists are rebuilt from them.
			if (PowerPointTools2.PowerPointHelpers.SelectionHasChildShapes())
			{
				Microsoft.Office.Interop.PowerPoint.ShapeRange r = PowerPointTools2.PowerPointHelpers.GetSelectedLeafShapeRange();
				if (r != this.SelectedShapes)
				{
					this.SelectedShapes = r;
					// The slide comes from the range's Parent through an as-cast, which gives null
					// when that parent is not a Slide; a null CurrentSlide skips the whole rebuild
					// below.
					this.CurrentSlide = this.SelectedShapes.Parent as Microsoft.Office.Interop.PowerPoint.Slide;
				}
			}
			else if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
			{
				Microsoft.Office.Interop.PowerPoint.ShapeRange r = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
				if (r != this.SelectedShapes)
				{
					this.SelectedShapes = r;
					this.CurrentSlide = this.SelectedShapes.Parent as Microsoft.Office.Interop.PowerPoint.Slide;
				}
			}
			else if (PowerPointTools2.PowerPointHelpers.HasSelectedSlides(null))
			{
				// PowerPoint collections are 1-based, so index 1 is the first selected slide.
				// Clearing SelectedShapes switches the list to whole-slide mode.
				if (PowerPointTools2.PowerPointHelpers.GetSelectedSlides()[1] != this.CurrentSlide)
					this.CurrentSlide = PowerPointTools2.PowerPointHelpers.GetSelectedSlides()[1];
				this.SelectedShapes = null;
			}
			// Everything below, including RefreshColorList, needs a slide; without one, both
			// panels are left as they were.
			if (this.CurrentSlide != null)
			{
				// 设定标签名显示文本
				if (this.SelectedShapes != null)
					this.OffsetControl.Text = Resources3.StringTable.GetString2(361214);
				else
					this.OffsetControl.Text = Resources3.StringTable.GetString2(361236);
				// 清除对象标签列表
				this.PreviewHost.Items.Clear();
				// 清除列表Tag
				this.PreviewHost.ClearSelection();
				// 扫描对象标签
				if (this.SelectedShapes != null)
				{
					// 多选模式跟随组元素序列
					foreach (Microsoft.Office.Interop.PowerPoint.Shape s in this.SelectedShapes)
					{
						// One row is added per tag, not per shape, so a shape with three tags
						// gives three rows and an untagged shape gives none.
						Microsoft.Office.Interop.PowerPoint.Tags gtgs = s.Tags;
						if (gtgs.Count > 0)
						{
							// Indices run from 1 to Count as in the COM Tags collection. The
							// sub-items show helper-formatted text, while the entry keeps the raw
							// name and value pair.
							for (int j = 1; j <= gtgs.Count; j++)
							{
								ListItems.TagListItem item = new ListItems.TagListItem();
								item.Text = PowerPointTools2.PowerPointHelpers.GetShapeDisplayName(s);
								item.SubItems.Add(PowerPointTools2.PowerPointHelpers.GetTagName(gtgs, j));
								item.SubItems.Add(PowerPointTools2.PowerPointHelpers.GetTagValueAt(gtgs, j));
								item.Tag = new SlideShapeEntry
									{
										SourceShape = s,
										Tag = new System.Collections.Generic.KeyValuePair<string, string>(gtgs.Name(j), gtgs.Value(j))
									};
								this.PreviewHost.Items.AddItem(item);
							}
						}
						// 添加组内元素TAG列表
						if (s.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
						{
							// Group members get rows of their own. Their label is a prefix string
							// plus the parent group's display name, while the entry points at the
							// member gs, so several members of one group show the same label.
							foreach (Microsoft.Office.Interop.PowerPoint.Shape gs in s.GroupItems)
							{
								gtgs = gs.Tags;
								if (gtgs.Count > 0)
								{
									for (int j = 1; j <= gtgs.Count; j++)
									{
										ListItems.TagListItem item = new ListItems.TagListItem();
										item.Text = Resources3.StringTable.GetString2(238092) + PowerPointTools2.PowerPointHelpers.GetShapeDisplayName(s);
										item.SubItems.Add(PowerPointTools2.PowerPointHelpers.GetTagName(gtgs, j));
										item.SubItems.Add(PowerPointTools2.PowerPointHelpers.GetTagValueAt(gtgs, j));
										item.Tag = new SlideShapeEntry
											{
												SourceShape = gs,
												Tag = new System.Collections.Generic.KeyValuePair<string, string>(gtgs.Name(j), gtgs.Value(j))
											};
										this.PreviewHost.Items.AddItem(item);
									}
								}
							}
						}
					}
				}
				else
				{
					// 扫描对象标签
					Microsoft.Office.Interop.PowerPoint.Tags slideTags = this.CurrentSlide.Tags;
					// The slide's own tags are listed first, with SourceSlide set and SourceShape
					// left unset, so an entry tells slide rows from shape rows.
					if (slideTags.Count > 0)
					{
						for (int j = 1; j <= slideTags.Count; j++)
						{
							ListItems.TagListItem item = new ListItems.TagListItem();
							item.Text = PowerPointTools2.PowerPointHelpers.NormalizeSlideName(this.CurrentSlide.SlideIndex, this.CurrentSlide.Name);
							item.SubItems.Add(PowerPointTools2.PowerPointHelpers.GetTagName(slideTags, j));
							item.SubItems.Add(PowerPointTools2.PowerPointHelpers.GetTagValueAt(slideTags, j));
							item.Tag = new SlideShapeEntry
								{
									SourceSlide = this.CurrentSlide,
									Tag = new System.Collections.Generic.KeyValuePair<string, string>(slideTags.Name(j), slideTags.Value(j))
								};
							this.PreviewHost.Items.AddItem(item);
						}
					}
					// 幻灯单元序列
					foreach (Microsoft.Office.Interop.PowerPoint.Shape s in this.CurrentSlide.Shapes)
					{
						// Every shape on the slide is scanned in the order of the slide's Shapes
						// collection, and only tagged shapes add rows.
						Microsoft.Office.Interop.PowerPoint.Tags gsTgs = s.Tags;
						if (gsTgs.Count > 0)
						{
							for (int j = 1; j <= gsTgs.Count; j++)
							{
								ListItems.TagListItem item = new ListItems.TagListItem();
								item.Text = PowerPointTools2.PowerPointHelpers.GetShapeDisplayName(s);
								item.SubItems.Add(PowerPointTools2.PowerPointHelpers.GetTagName(gsTgs, j));
								item.SubItems.Add(PowerPointTools2.PowerPointHelpers.GetTagValueAt(gsTgs, j));
								item.Tag = new SlideShapeEntry
									{
										SourceShape = s,
										Tag = new System.Collections.Generic.KeyValuePair<string, string>(gsTgs.Name(j), gsTgs.Value(j))
									};
								this.PreviewHost.Items.AddItem(item);
							}
						}
						// 添加组内元素TAG列表
						if (s.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
						{
							foreach (Microsoft.Office.Interop.PowerPoint.Shape gs in s.GroupItems)
							{
								gsTgs = gs.Tags;
								if (gsTgs.Count > 0)
								{
									for (int j = 1; j <= gsTgs.Count; j++)
									{
										ListItems.TagListItem item = new ListItems.TagListItem();
										item.Text = Resources3.StringTable.GetString2(238092) + PowerPointTools2.PowerPointHelpers.GetShapeDisplayName(s);
										item.SubItems.Add(PowerPointTools2.PowerPointHelpers.GetTagName(gsTgs, j));
										item.SubItems.Add(PowerPointTools2.PowerPointHelpers.GetTagValueAt(gsTgs, j));
										item.Tag = new SlideShapeEntry
											{
												SourceShape = gs,
												Tag = new System.Collections.Generic.KeyValuePair<string, string>(gsTgs.Name(j), gsTgs.Value(j))
											};
										this.PreviewHost.Items.AddItem(item);
									}
								}
							}
						}
					}
				}
				// 刷新对象标签列表
				this.PreviewHost.RefreshItems();
				// 执行对象标签赋值
				if (this.PreviewHost.Items.Count > 0)
				{
					// The first row is selected and shown so the name box matches the list after
					// each rebuild; an empty list leaves the name box holding its previous text.
					this.PreviewHost.Items.SelectIndex(0);
					this.ShowTagValue(this.PreviewHost.Items[0]);
				}
				// The color panel is rebuilt on every tag refresh, after the tag list is complete.
				this.RefreshColorList();
			}
		}

		/// <summary>
		/// 刷新幻灯页背景色面板
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void RefreshColorList()
		{
			// 清除背景色列表
			this.ColorGrid.Items.Clear();
			// 清除列表Tag
			this.ColorGrid.ClearSelection();
			// ThemeCombo is cleared together with the grid because both are refilled from the same
			// map below.
			this.ThemeCombo.Items.Clear();

			// Each key is the color passed to FromBgrHex, and each value is the number shown in
			// the list and compared with the tag value and with selectedColor.
			System.Collections.Generic.Dictionary<int, int> colorMap = this.ReadColorMap(this.CurrentSlide);
			// -1 means the background is not a solid fill. A tagged non-theme color is applied
			// only when a solid fill has put a value here.
			int selectedColor = -1;
			if (this.CurrentSlide.Background.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
				selectedColor = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(this.CurrentSlide.Background.Fill.ForeColor);
			// 提取背景色自定义属性
			if (PowerPointTools2.PowerPointHelpers.SlideHasTag(this.CurrentSlide, Resources3.StringTable.GetString2(75550)) && PowerPointTools2.PowerPointHelpers.SlideHasTag(this.CurrentSlide, Resources3.StringTable.GetString2(75528)))
			{
				SlideAnimation.SlideAnimator.ColorChoice.ColorKind rawType = SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Mixed;
				int rawValue = -1;
				// Both tags must parse, and the kind must not be Color_Mixed. Otherwise
				// selectedColor keeps the background color and the mode combo is not touched.
				if (Enum.TryParse<SlideAnimation.SlideAnimator.ColorChoice.ColorKind>(PowerPointTools2.PowerPointHelpers.GetSlideTagValue(this.CurrentSlide, Resources3.StringTable.GetString2(75550)), out rawType) && rawType != SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Mixed
				    && int.TryParse(PowerPointTools2.PowerPointHelpers.GetSlideTagValue(this.CurrentSlide, Resources3.StringTable.GetString2(75528)), out rawValue))
				{
					// 标记是否已应用自定义背景色
					bool applied = false;
					// 原始属性为主题模式且被支持
					if (rawType == SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme && colorMap.ContainsValue(rawValue))
					{
						// Worked case: kind Color_Theme with value tag 3 and a map entry {K: 3}
						// gives selectedColor 3, the picker set to the color from K, and mode
						// index 1.
						foreach (KeyValuePair<int, int> color in colorMap)
						{
							if (color.Value == rawValue)
							{
								selectedColor  = color.Value;
								this.ColorValuePicker.Value = Conversion.ColorMatcher.FromBgrHex(color.Key);
								applied = true;
								this.ColorModeCombo.SelectedIndex = 1;
								break;
							}
						}
					}
					// 不处于上面这种主题模式被支持时,把元素自定义的值赋给selectedColor
					if (!applied && selectedColor != -1)
					{
						// This branch runs for a non-theme kind, or for a theme value missing from
						// the map, which gets mode index 0. selectedColor now holds the tag's raw
						// number, so the theme combo below is preselected only if that number is
						// also a map value.
						selectedColor = rawValue;
						// 根据类型把相应下拉框索引设置为对应类型
						if (rawType == SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Rand)
							this.ColorModeCombo.SelectedIndex = 2;
						else if (rawType == SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_RGB)
							this.ColorModeCombo.SelectedIndex = 3;
						else
							this.ColorModeCombo.SelectedIndex = 0;
						// 应用背景色
						this.ColorValuePicker.Value = Conversion.ColorMatcher.FromBgrHex(selectedColor);
					}
				}
			}
			// 填充背景色列表方案
			this.ColorGrid.Tag = null;
			if (colorMap.Count > 0)
			{
				// A non-empty map is kept on the grid's Tag. An empty one leaves the Tag null, and
				// the grid and combo stay empty.
				this.ColorGrid.Tag = colorMap;
				foreach (KeyValuePair<int, int> color in colorMap)
				{
					// 列表清单
					ListItems.TagListItem item = new ListItems.TagListItem();
					item.Text = string.Format(Resources3.StringTable.GetString2(361258), color.Value);
					Color acolor = Conversion.ColorMatcher.FromBgrHex(color.Key);
					item.SubItems.Add(string.Format(Resources3.StringTable.GetString2(237876), acolor.R, acolor.G, acolor.B));
					// The row's pair is (number, color), the reverse of the map's (color, number);
					// the combo item below carries the same pair.
					item.Tag = new KeyValuePair<int, int>(color.Value, color.Key);
					this.ColorGrid.Items.AddItem(item);
					// 下拉框清单
					AnimationModels.ValueItem comiteam = new AnimationModels.ValueItem(color.Value, Resources3.StringTable.GetString2(361280) + color.Value, null);
					comiteam.SetTag(new KeyValuePair<int, int>(color.Value, color.Key));
					this.ThemeCombo.Items.Add(comiteam);
					// Only the entry whose number equals selectedColor is preselected; if none
					// matches, ThemeCombo has no selection.
					if (color.Value == selectedColor)
						this.ThemeCombo.SelectedItem = comiteam;
				}
			}
			// 刷新背景色列表
			this.ColorGrid.RefreshItems();
			// 执行背景色面板数据赋值
			if (this.ColorGrid.Items.Count > 0)
			{
				// As with the tag list, the first color row is selected and shown after each
				// rebuild.
				this.ColorGrid.Items.SelectIndex(0);
				this.ShowColorPairValue(this.ColorGrid.Items[0]);
			}
		}

		/// <summary>
		/// 点击列表项时更新显示
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void OnTagItemClick(object sender, SyvoMex.ClickEventArgs e)
		{
			// e.ItemIndex is used directly as the index into PreviewHost's rows.
			this.ShowTagValue(this.PreviewHost.Items[e.ItemIndex]);
		}

		/// <summary>
		/// 修改值时更新显示
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void ShowTagValue(ListItems.TagListItem listItem)
		{
			// A row whose Tag is not a SlideShapeEntry is ignored and leaves the name box
			// unchanged.
			SlideShapeEntry item = listItem.Tag as SlideShapeEntry;
			if (item != null)
			{
				this.NameTextBox.Text = item.Tag.Value;
				// The entry is stored on the text box's Tag so the shape or slide and the tag name
				// stay paired with the value shown.
				this.NameTextBox.Tag = listItem.Tag;
			}
		}

		/// <summary>
		/// 二级列表下拉变更事件
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void OnScopeChanged(object sender, EventArgs e)
		{
			AnimationModels.ValueItem item = ScopeCombo.SelectedItem as AnimationModels.ValueItem;
			// ItemCombo is emptied and disabled first, so a scope with no match leaves it empty
			// and disabled.
			ItemCombo.Items.Clear();
			ItemCombo.Enabled = false;
			if (item != null && item.ObjValue != null)
			{
				// 字符串模式仅支持几个经典动效
				if (item.ObjValue is string)
				{
					// String scopes are matched against fixed resource strings and fill ItemCombo
					// with plain strings. Enum scopes add ValueItems instead, so code reading
					// ItemCombo can receive either type.
					string tmp = item.ObjValue as string;
					if (tmp == Resources3.StringTable.GetString2(361154))
					{
						ItemCombo.Items.Add(Resources3.StringTable.GetString2(361166));
						ItemCombo.Items.Add(Resources3.StringTable.GetString2(361296));
						ItemCombo.Enabled = true;
					}
					else if (tmp == Resources3.StringTable.GetString2(361178))
					{
						ItemCombo.Items.Add(Resources3.StringTable.GetString2(361310));
						ItemCombo.Enabled = true;
					}
					else if (tmp == Resources3.StringTable.GetString2(361130))
					{
						ItemCombo.Items.Add(Resources3.StringTable.GetString2(241800));
						ItemCombo.Enabled = true;
					}
					else if (tmp == Resources3.StringTable.GetString2(361190))
					{
						ItemCombo.Items.Add(Resources3.StringTable.GetString2(361326));
						ItemCombo.Enabled = true;
					}
					else if (tmp == Resources3.StringTable.GetString2(361202))
					{
						ItemCombo.Items.Add(Resources3.StringTable.GetString2(361202));
						ItemCombo.Enabled = true;
					}
				}
				else
				{
					// Any non-string ObjValue must be a boxed FillScope, or the unboxing cast
					// throws InvalidCastException. A FillScope value with no case below leaves the
					// combo empty and disabled.
					SlideAnimation.SlideAnimator.FillScope effectType = (SlideAnimation.SlideAnimator.FillScope)item.ObjValue;
					switch (effectType)
					{
						case SlideAnimation.SlideAnimator.FillScope.SceneText:
							ItemCombo.Items.Add(new AnimationModels.ValueItem(SlideAnimation.SlideAnimator.SceneKind.SceneTitleText, Resources3.StringTable.GetString2(238224), null));
							ItemCombo.Items.Add(new AnimationModels.ValueItem(SlideAnimation.SlideAnimator.SceneKind.SceneContenText, Resources3.StringTable.GetString2(238236), null));
							ItemCombo.Enabled = true;
							break;
						case SlideAnimation.SlideAnimator.FillScope.SceneNumber:
							ItemCombo.Items.Add(new AnimationModels.ValueItem(SlideAnimation.SlideAnimator.SceneKind.SceneTextNumber, Resources3.StringTable.GetString2(238248), null));
							ItemCombo.Items.Add(new AnimationModels.ValueItem(SlideAnimation.SlideAnimator.SceneKind.SceneComplexNumber, Resources3.StringTable.GetString2(361338), null));
							ItemCombo.Enabled = true;
							break;
						// 形状动效
						case SlideAnimation.SlideAnimator.FillScope.SceneShape:
							ItemCombo.Items.Add(new AnimationModels.ValueItem(SlideAnimation.SlideAnimator.SceneKind.ScenePicShape, Resources3.StringTable.GetString2(194088), null));
							ItemCombo.Items.Add(new AnimationModels.ValueItem(SlideAnimation.SlideAnimator.SceneKind.SceneTurntable, Resources3.StringTable.GetString2(361350), null));
							ItemCombo.Items.Add(new AnimationModels.ValueItem(SlideAnimation.SlideAnimator.SceneKind.SceneSimpleShape, Resources3.StringTable.GetString2(361362), null));
							ItemCombo.Enabled = true;
							break;
					}
				}
				// The first item is selected whenever at least one was added.
				if (ItemCombo.Items.Count > 0)
					ItemCombo.SelectedIndex = 0;
			}

		}
	}
}
