/*
 * Builds the animation effect picker for the library panel. Two collapsible groups are created on
 * the slide, and an ordered table pairs each animation kind with a localized label. One
 * AnimationButton is made per table entry. Each button takes its image from a resource named after
 * its kind, with fallbacks when no such resource exists, and its click, mouse-up and double-click
 * events go to the panel's shape-item handlers. A button goes into the second group when its
 * kind's name contains a looked-up substring and into the first group otherwise, and every button
 * is also appended to shapeItems.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AnimationLibraryUi
{
    partial class AnimationLibraryPanel: LibraryUi.LibraryPanel
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its caller, so it always runs as
        /// its own stack frame. The method has no path that returns false. It returns true once
        /// every table entry has a button, and any failure along the way surfaces as an exception
        /// from the calls inside.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool BuildEffectItems()
		{
			// The first group receives every kind not routed to the second group. Both groups get
			// the same Tag value and the default item size for Grid layout mode, so they are
			// configured identically apart from their localized titles.
			App.Animation.Items.CollapsiblePanel effectGroup = CreateGroupItem(this, slide, Resources3.StringTable.GetString2(177984));
			effectGroup.Tag = 1;
			effectGroup.ContentSize = GetDefaultItemSize(Enums2.LayoutMode.Grid);
			// The second group receives only the kinds whose enum names contain the substring
			// tested inside the loop below.
			App.Animation.Items.CollapsiblePanel flashGroup = CreateGroupItem(this, slide, Resources3.StringTable.GetString2(177996));
			flashGroup.Tag = 1;
			flashGroup.ContentSize = GetDefaultItemSize(Enums2.LayoutMode.Grid);
			// The table drives the order of the buttons. With only Add calls and no removals, a
			// Dictionary enumerates in insertion order in practice, so autoFlow becomes button
			// "0", scaleFromAnim becomes "1", and so on down the list. Add throws
			// ArgumentException on a repeated key, so each kind may be listed only once. The label
			// in each pair is the text shown on the button.
			Dictionary<SlideAnimationTools.AnimationButton.AnimationKind, KeyValuePair<string, Bitmap>> dictionary = new Dictionary<SlideAnimationTools.AnimationButton.AnimationKind, KeyValuePair<string, Bitmap>>();
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.autoFlow, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178008), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.scaleFromAnim, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178020), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.increaseNum, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178032), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.decreaseNum, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178046), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.strongShowAnim, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178060), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.stepShowAnim, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178072), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.StepScaleAnim, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178084), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.pkShowAnim, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178096), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.dataWillAnim, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178108), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.hotCircle, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178118), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.stepLineShow, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178130), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.stepLineShow1, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178144), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.showInCenter, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178158), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.moveCureLine, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178170), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.fadeWipeAnim, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178180), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.fadeToShowAnim, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178192), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.pictureTurn, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178204), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.pictureTurn2, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178216), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.pictureTurnH, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178228), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.pictureTurnV, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178240), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.frameImage, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178252), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.ribble, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178264), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.contentScale, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178276), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.firstInCenter, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178288), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.horseLampH, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178300), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.horseLampV, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178314), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.fromToScaleCure, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178328), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.fromToScaleLine, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178344), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.lineFlyIn, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178360), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.lineFlyOut, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178372), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.shapeShadow, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178384), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.shapeParticle, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178396), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.onePicToTop, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178408), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.shapeMoveFirst, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178420), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.shapePhoto, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178432), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.shapeStepPhoto, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178444), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.shapeBackToOri, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178456), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.shapeBackToCustom, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178468), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.shapeTipShow, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178480), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.shapePageShow, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178492), App.Images.ImageResources2.LoadImage02()));
			// From here the kinds start with the same prefix. At run time, which group receives
			// each one depends only on the substring check in the loop, not on its position in
			// this table.
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.flashSimplex, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178504), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.flashSscale, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178516), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.flashWipeLeft, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178528), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.flashWipeRight, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178542), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.flashMShakeUD, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178556), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.flashMShakeLR, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178568), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.flashMShakeScale, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178580), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.flashMFadeScale, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178592), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.flashKeyWord, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178604), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.flashSplitChar, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178614), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.flashSplitWord, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178626), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.flashSplitWordInScren, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178638), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.flashSplitCharInScren, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178650), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.flashBlackWhiteScren, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178662), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.flashShapeBig, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178672), App.Images.ImageResources2.LoadImage02()));
			dictionary.Add(SlideAnimationTools.AnimationButton.AnimationKind.flashShapeSmall, new KeyValuePair<string, Bitmap>(Resources3.StringTable.GetString2(178684), App.Images.ImageResources2.LoadImage02()));
			// The counter advances once per entry through the post-increment in the SetContent
			// call. Buttons in both groups therefore share one running sequence, so the second
			// group's numbers carry on from the first group's rather than restarting at zero.
			int num = 0;
			foreach (KeyValuePair<SlideAnimationTools.AnimationButton.AnimationKind, KeyValuePair<string, Bitmap>> keyValuePair in dictionary)
			{
				// A fresh button is created for every entry, so no button instance is shared
				// between groups or between kinds.
				SlideAnimationTools.AnimationButton button = new SlideAnimationTools.AnimationButton();
				Bitmap bitmap = null;
				// The resource key is the enum member's name, for example "hotCircle", looked up
				// with ImageResources2.Culture. GetObject returns null when no resource of that
				// name exists, which selects the fallback branch below.
				object @object = App.Images.ImageResources2.ResourceManager.GetObject(keyValuePair.Key.ToString(), App.Images.ImageResources2.Culture);
				if (@object == null)
				{
					// Kinds without their own resource start with the default image. Kinds whose
					// names contain the routing substring then switch to the flash image, so the
					// two groups get different generic images.
					bitmap = App.Images.ImageResources2.LoadImage02();
					// This is the same substring test that picks the target group further down, so
					// the fallback image and the group always agree for a given kind.
					if (keyValuePair.Key.ToString().Contains(Resources3.StringTable.GetString2(13896)))
					{
						bitmap = App.Images.ImageResources2.flash;
					}
				}
				else
				{
					// The direct cast throws InvalidCastException if a resource with this name
					// exists but is not a Bitmap, and the exception ends the whole build.
					bitmap = (Bitmap)@object;
				}
				// The first argument is the running index as a string, for example "0" for the
				// first entry. The label is passed twice, and the kind is passed last. The palette
				// always comes from the first group, including for buttons placed in the second
				// group.
				button.SetContent(num++.ToString(), keyValuePair.Value.Key, effectGroup.GetPalette(), bitmap, keyValuePair.Value.Key, keyValuePair.Key);
				// The kind is set again after SetContent, which already received it, so that
				// CurrentAnimation reflects this entry.
				button.CurrentAnimation = keyValuePair.Key;
				// Buttons are made visible before they are added, so a group shows them as soon as
				// they are inserted.
				button.Visible = true;
				// Click, MouseUp and DoubleClick each go to a separate panel handler, and all
				// three receive MouseEventArgs. The handlers are attached once per button, so each
				// event reaches its handler exactly once per firing.
				button.Click += new EventHandler<MouseEventArgs>(OnBaseShapeItemClick);
				button.MouseUp += new EventHandler<MouseEventArgs>(OnBaseShapeItemDbClick);
				button.DoubleClick += new EventHandler<MouseEventArgs>(OnBaseShapeItemAction);
				// The substring is fetched from the string table on every pass and matched
				// case-sensitively against the enum name with String.Contains. A kind whose name
				// only differs in letter case from the substring goes to the first group.
				if (keyValuePair.Key.ToString().Contains(Resources3.StringTable.GetString2(13896)))
				{
					flashGroup.AddItem(button);
				}
				else
				{
					effectGroup.AddItem(button);
				}
				// Every button is appended to shapeItems whichever group it joined, in table
				// order. The list's length therefore grows by the number of table entries on each
				// call, and repeated calls add another full set.
				shapeItems.Add(button);
			}
			// Reaching this line means every table entry produced exactly one button that now sits
			// in one group and in shapeItems.
			return true;
		}
    }
}
