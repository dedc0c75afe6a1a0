/*
 * Declares managed mirrors of Office formatting enumerations and COM interfaces so .NET code can
 * read and set theme, paragraph, shadow, reflection, soft-edge, picture-effect, SmartArt-layout
 * and text-frame properties on live Office objects. Each interface is marked ComImport with a
 * fixed Guid, and every accessor and method carries a DispId that names the member on the COM
 * side; a property's getter and setter share one DispId. Every enum here that has a Mixed member
 * gives it -2, outside the range of its ordinary values.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Reflection;

namespace Microsoft.Office.Core
{
	public enum MsoPresetTexture
	{
		/// <summary>
		/// At -2 it sits below the 1 to 24 range of real presets, so it can never be confused with
		/// an actual texture.
		/// </summary>
		msoPresetTextureMixed=-2,
		msoTexturePapyrus=1,
		msoTextureCanvas=2,
		msoTextureDenim=3,
		msoTextureWovenMat=4,
		msoTextureWaterDroplets=5,
		msoTexturePaperBag=6,
		msoTextureFishFossil=7,
		msoTextureSand=8,
		msoTextureGreenMarble=9,
		msoTextureWhiteMarble=10,
		msoTextureBrownMarble=11,
		msoTextureGranite=12,
		msoTextureNewsprint=13,
		msoTextureRecycledPaper=14,
		msoTextureParchment=15,
		msoTextureStationery=16,
		msoTextureBlueTissuePaper=17,
		msoTexturePinkTissuePaper=18,
		msoTexturePurpleMesh=19,
		msoTextureBouquet=20,
		msoTextureCork=21,
		msoTextureWalnut=22,
		msoTextureOak=23,
		msoTextureMediumWood=24,
	}

	/// <summary>
	/// Starts at 0, so default(MsoSegmentType) is msoSegmentLine.
	/// </summary>
	public enum MsoSegmentType
	{
		msoSegmentLine=0,
		msoSegmentCurve=1,
	}

	public enum MsoShadowStyle
	{
		msoShadowStyleMixed=-2,
		msoShadowStyleInnerShadow=1,
		msoShadowStyleOuterShadow=2,
	}

	public enum MsoShadowType
	{
		/// <summary>
		/// The numbered shadow types run contiguously from 1 to 43, so a value n in that range
		/// casts directly to msoShadow n.
		/// </summary>
		msoShadowMixed=-2,
		msoShadow1=1,
		msoShadow2=2,
		msoShadow3=3,
		msoShadow4=4,
		msoShadow5=5,
		msoShadow6=6,
		msoShadow7=7,
		msoShadow8=8,
		msoShadow9=9,
		msoShadow10=10,
		msoShadow11=11,
		msoShadow12=12,
		msoShadow13=13,
		msoShadow14=14,
		msoShadow15=15,
		msoShadow16=16,
		msoShadow17=17,
		msoShadow18=18,
		msoShadow19=19,
		msoShadow20=20,
		msoShadow21=21,
		msoShadow22=22,
		msoShadow23=23,
		msoShadow24=24,
		msoShadow25=25,
		msoShadow26=26,
		msoShadow27=27,
		msoShadow28=28,
		msoShadow29=29,
		msoShadow30=30,
		msoShadow31=31,
		msoShadow32=32,
		msoShadow33=33,
		msoShadow34=34,
		msoShadow35=35,
		msoShadow36=36,
		msoShadow37=37,
		msoShadow38=38,
		msoShadow39=39,
		msoShadow40=40,
		msoShadow41=41,
		msoShadow42=42,
		msoShadow43=43,
	}

	public enum MsoTextCaps
	{
		msoCapsMixed=-2,
		/// <summary>
		/// Because msoNoCaps is 0, an uninitialised MsoTextCaps field reads as no caps rather than
		/// as mixed.
		/// </summary>
		msoNoCaps=0,
		msoSmallCaps=1,
		msoAllCaps=2,
	}

	public enum MsoTextOrientation
	{
		msoTextOrientationMixed=-2,
		msoTextOrientationHorizontal=1,
		msoTextOrientationUpward=2,
		msoTextOrientationDownward=3,
		msoTextOrientationVerticalFarEast=4,
		msoTextOrientationVertical=5,
		msoTextOrientationHorizontalRotatedFarEast=6,
	}

	public enum MsoTextureType
	{
		msoTextureTypeMixed=-2,
		msoTexturePreset=1,
		msoTextureUserDefined=2,
	}

	public enum MsoThemeColorSchemeIndex
	{
		msoThemeDark1=1,
		msoThemeLight1=2,
		msoThemeDark2=3,
		msoThemeLight2=4,
		msoThemeAccent1=5,
		msoThemeAccent2=6,
		msoThemeAccent3=7,
		msoThemeAccent4=8,
		msoThemeAccent5=9,
		msoThemeAccent6=10,
		msoThemeHyperlink=11,
		msoThemeFollowedHyperlink=12,
	}

	public enum MsoTriState
	{
		/// <summary>
		/// True is -1, the COM convention where every bit is set, while msoCTrue is 1; a test such
		/// as value == msoTrue will not match msoCTrue, and default(MsoTriState) is msoFalse.
		/// </summary>
		msoTrue=-1,
		msoFalse=0,
		msoCTrue=1,
		msoTriStateToggle=-3,
		msoTriStateMixed=-2,
	}

	public enum MsoVerticalAnchor
	{
		msoVerticalAnchorMixed=-2,
		msoAnchorTop=1,
		msoAnchorTopBaseline=2,
		msoAnchorMiddle=3,
		msoAnchorBottom=4,
		msoAnchorBottomBaseLine=5,
	}

	public enum MsoWarpFormat
	{
		msoWarpFormatMixed=-2,
		/// <summary>
		/// Names are offset by one from their values: msoWarpFormat1 is 0 and msoWarpFormat37 is
		/// 36, so (MsoWarpFormat)5 yields msoWarpFormat6.
		/// </summary>
		msoWarpFormat1=0,
		msoWarpFormat2=1,
		msoWarpFormat3=2,
		msoWarpFormat4=3,
		msoWarpFormat5=4,
		msoWarpFormat6=5,
		msoWarpFormat7=6,
		msoWarpFormat8=7,
		msoWarpFormat9=8,
		msoWarpFormat10=9,
		msoWarpFormat11=10,
		msoWarpFormat12=11,
		msoWarpFormat13=12,
		msoWarpFormat14=13,
		msoWarpFormat15=14,
		msoWarpFormat16=15,
		msoWarpFormat17=16,
		msoWarpFormat18=17,
		msoWarpFormat19=18,
		msoWarpFormat20=19,
		msoWarpFormat21=20,
		msoWarpFormat22=21,
		msoWarpFormat23=22,
		msoWarpFormat24=23,
		msoWarpFormat25=24,
		msoWarpFormat26=25,
		msoWarpFormat27=26,
		msoWarpFormat28=27,
		msoWarpFormat29=28,
		msoWarpFormat30=29,
		msoWarpFormat31=30,
		msoWarpFormat32=31,
		msoWarpFormat33=32,
		msoWarpFormat34=33,
		msoWarpFormat35=34,
		msoWarpFormat36=35,
		msoWarpFormat37=36,
	}

	public enum MsoZOrderCmd
	{
		/// <summary>
		/// Values start at 0, so default(MsoZOrderCmd) is msoBringToFront.
		/// </summary>
		msoBringToFront=0,
		msoSendToBack=1,
		msoBringForward=2,
		msoSendBackward=3,
		msoBringInFrontOfText=4,
		msoSendBehindText=5,
	}

	/// <summary>
	/// COM interface of the Office interop: the Guid must match the one in the Office interop
	/// assembly exactly.
	/// </summary>
	[ComImport]
	[Guid("000C03A0-0000-0000-C000-000000000046")]
	public interface OfficeTheme : _IMsoDispObj
	{
		/// <summary>
		/// Read-only; the returned COM interface pointer is wrapped as a managed ThemeColorScheme.
		/// </summary>
		ThemeColorScheme ThemeColorScheme { [DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
	}

	[ComImport]
	[Guid("000C0399-0000-0000-C000-000000000046")]
	public interface ParagraphFormat2 : _IMsoDispObj
	{
		/// <summary>
		/// [param: In] marks the setter's value as passed only into the COM call, never copied
		/// back.
		/// </summary>
		MsoParagraphAlignment Alignment { [DispId(2)] get; [DispId(2)] [param: In] set; }
		MsoBaselineAlignment BaselineAlignment { [DispId(3)] get; [DispId(3)] [param: In] set; }
		/// <summary>
		/// Bullet has a getter only; formatting is changed through the returned object rather than
		/// by replacing it.
		/// </summary>
		BulletFormat2 Bullet { [DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		MsoTriState LineRuleAfter { [DispId(10)] get; [DispId(10)] [param: In] set; }
		MsoTriState LineRuleBefore { [DispId(11)] get; [DispId(11)] [param: In] set; }
		MsoTriState LineRuleWithin { [DispId(12)] get; [DispId(12)] [param: In] set; }
		float SpaceAfter { [DispId(14)] get; [DispId(14)] [param: In] set; }
		float SpaceBefore { [DispId(15)] get; [DispId(15)] [param: In] set; }
		float SpaceWithin { [DispId(16)] get; [DispId(16)] [param: In] set; }
		MsoTriState WordWrap { [DispId(19)] get; [DispId(19)] [param: In] set; }
	}

	[ComImport]
	[DefaultMember("Type")]
	[Guid("000C03D1-0000-0000-C000-000000000046")]
	public interface PictureEffect : _IMsoDispObj
	{
		/// <summary>
		/// DispId 0 is the dispatch default member, which is why DefaultMember names Type:
		/// late-bound access to the object itself reads this value.
		/// </summary>
		MsoPictureEffectType Type { [DispId(0)] get; }
		[DispId(2)]
		void Delete();
		EffectParameters EffectParameters { [DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
	}

	[ComImport]
	[Guid("000C03D2-0000-0000-C000-000000000046")]
	public interface PictureEffects : _IMsoDispObj, IEnumerable
	{
		/// <summary>
		/// The indexer also uses DispId 0, making it the collection's default member for late-bound
		/// callers.
		/// </summary>
		PictureEffect this[[In] int Index] { [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		int Count { [DispId(1)] get; }
		/// <summary>
		/// Position is optional; a caller that omits it passes -1.
		/// </summary>
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PictureEffect Insert([In]MsoPictureEffectType EffectType, [In, Optional, DefaultParameterValue(-1)]int Position);
	}

	[ComImport]
	[Guid("000C03BE-0000-0000-C000-000000000046")]
	public interface ReflectionFormat : _IMsoDispObj
	{
		MsoReflectionType Type { [DispId(1)] get; [DispId(1)] [param: In] set; }
		float Transparency { [DispId(2)] get; [DispId(2)] [param: In] set; }
		float Size { [DispId(3)] get; [DispId(3)] [param: In] set; }
		float Offset { [DispId(4)] get; [DispId(4)] [param: In] set; }
		float Blur { [DispId(5)] get; [DispId(5)] [param: In] set; }
	}

	public enum RibbonControlSize
	{
		RibbonControlSizeRegular=0,
		RibbonControlSizeLarge=1,
	}

	[ComImport]
	[Guid("000C031B-0000-0000-C000-000000000046")]
	public interface ShadowFormat : _IMsoDispObj
	{
		/// <summary>
		/// The setter marshals a managed ColorFormat back out as a COM interface pointer, matching
		/// how the getter receives one.
		/// </summary>
		ColorFormat ForeColor { [DispId(100)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(100)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
		MsoTriState Obscured { [DispId(101)] get; [DispId(101)] [param: In] set; }
		float OffsetX { [DispId(102)] get; [DispId(102)] [param: In] set; }
		float OffsetY { [DispId(103)] get; [DispId(103)] [param: In] set; }
		float Transparency { [DispId(104)] get; [DispId(104)] [param: In] set; }
		MsoShadowType Type { [DispId(105)] get; [DispId(105)] [param: In] set; }
		MsoTriState Visible { [DispId(106)] get; [DispId(106)] [param: In] set; }
		MsoShadowStyle Style { [DispId(107)] get; [DispId(107)] [param: In] set; }
		float Blur { [DispId(108)] get; [DispId(108)] [param: In] set; }
		float Size { [DispId(109)] get; [DispId(109)] [param: In] set; }
		MsoTriState RotateWithShape { [DispId(110)] get; [DispId(110)] [param: In] set; }
	}

	[ComImport]
	[Guid("000C03CA-0000-0000-C000-000000000046")]
	public interface SmartArtLayout : _IMsoDispObj
	{
		/// <summary>
		/// Both strings come back as BSTR values that the marshaler converts into managed strings.
		/// </summary>
		string Id { [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		string Name { [DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }
	}

	[ComImport]
	[DefaultMember("Item")]
	[Guid("000C03C9-0000-0000-C000-000000000046")]
	public interface SmartArtLayouts : _IMsoDispObj, IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard dispatch ID for a collection's enumerator; the custom
		/// marshaler wraps the returned COM enumerator as an IEnumerator, so foreach works over the
		/// layouts, and new hides the inherited IEnumerable.GetEnumerator.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
	}

	[ComImport]
	[Guid("000C03BC-0000-0000-C000-000000000046")]
	public interface SoftEdgeFormat : _IMsoDispObj
	{
		MsoSoftEdgeType Type { [DispId(1)] get; [DispId(1)] [param: In] set; }
		/// <summary>
		/// Radius is a plain float with no range check on this side; the COM object receives
		/// whatever value is set.
		/// </summary>
		float Radius { [DispId(2)] get; [DispId(2)] [param: In] set; }
	}

	[ComImport]
	[Guid("000C0398-0000-0000-C000-000000000046")]
	public interface TextFrame2 : _IMsoDispObj
	{
		/// <summary>
		/// Parent is marshaled as an untyped IDispatch object, so callers must cast it or use late
		/// binding to reach members of the owning object.
		/// </summary>
		object Parent { [DispId(1)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
	}

}
