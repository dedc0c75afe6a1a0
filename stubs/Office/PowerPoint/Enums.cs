// Stands in for the enums of the Microsoft.Office.Interop.PowerPoint interop assembly: PowerPoint is
// the host and NuGet serves no PowerPoint interop. Only the enums the add-in uses, with the values of
// the PowerPoint object model.

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum MsoAnimAccumulate
    {
        msoAnimAccumulateNone = 1,
        msoAnimAccumulateAlways = 2
    }

    public enum MsoAnimAdditive
    {
        msoAnimAdditiveAddBase = 1,
        msoAnimAdditiveAddSum = 2
    }

    public enum MsoAnimAfterEffect
    {
        msoAnimAfterEffectMixed = -1,
        msoAnimAfterEffectNone = 0,
        msoAnimAfterEffectDim = 1,
        msoAnimAfterEffectHide = 2,
        msoAnimAfterEffectHideOnNextClick = 3
    }

    public enum MsoAnimCommandType
    {
        msoAnimCommandTypeEvent = 0,
        msoAnimCommandTypeCall = 1,
        msoAnimCommandTypeVerb = 2
    }

    public enum MsoAnimDirection
    {
        msoAnimDirectionNone = 0,
        msoAnimDirectionUp = 1,
        msoAnimDirectionRight = 2,
        msoAnimDirectionDown = 3,
        msoAnimDirectionLeft = 4,
        msoAnimDirectionOrdinalMask = 5,
        msoAnimDirectionUpLeft = 6,
        msoAnimDirectionUpRight = 7,
        msoAnimDirectionDownRight = 8,
        msoAnimDirectionDownLeft = 9,
        msoAnimDirectionTop = 10,
        msoAnimDirectionBottom = 11,
        msoAnimDirectionTopLeft = 12,
        msoAnimDirectionTopRight = 13,
        msoAnimDirectionBottomRight = 14,
        msoAnimDirectionBottomLeft = 15,
        msoAnimDirectionHorizontal = 16,
        msoAnimDirectionVertical = 17,
        msoAnimDirectionAcross = 18,
        msoAnimDirectionIn = 19,
        msoAnimDirectionOut = 20,
        msoAnimDirectionClockwise = 21,
        msoAnimDirectionCounterclockwise = 22,
        msoAnimDirectionHorizontalIn = 23,
        msoAnimDirectionHorizontalOut = 24,
        msoAnimDirectionVerticalIn = 25,
        msoAnimDirectionVerticalOut = 26,
        msoAnimDirectionSlightly = 27,
        msoAnimDirectionCenter = 28,
        msoAnimDirectionInSlightly = 29,
        msoAnimDirectionInCenter = 30,
        msoAnimDirectionInBottom = 31,
        msoAnimDirectionOutSlightly = 32,
        msoAnimDirectionOutCenter = 33,
        msoAnimDirectionOutBottom = 34,
        msoAnimDirectionFontBold = 35,
        msoAnimDirectionFontItalic = 36,
        msoAnimDirectionFontUnderline = 37,
        msoAnimDirectionFontStrikethrough = 38,
        msoAnimDirectionFontShadow = 39,
        msoAnimDirectionFontAllCaps = 40,
        msoAnimDirectionInstant = 41,
        msoAnimDirectionGradual = 42,
        msoAnimDirectionCycleClockwise = 43,
        msoAnimDirectionCycleCounterclockwise = 44
    }

    public enum MsoAnimEffect
    {
        msoAnimEffectCustom = 0,
        msoAnimEffectAppear = 1,
        msoAnimEffectFly = 2,
        msoAnimEffectBlinds = 3,
        msoAnimEffectBox = 4,
        msoAnimEffectCheckerboard = 5,
        msoAnimEffectCircle = 6,
        msoAnimEffectCrawl = 7,
        msoAnimEffectDiamond = 8,
        msoAnimEffectDissolve = 9,
        msoAnimEffectFade = 10,
        msoAnimEffectFlashOnce = 11,
        msoAnimEffectPeek = 12,
        msoAnimEffectPlus = 13,
        msoAnimEffectRandomBars = 14,
        msoAnimEffectSpiral = 15,
        msoAnimEffectSplit = 16,
        msoAnimEffectStretch = 17,
        msoAnimEffectStrips = 18,
        msoAnimEffectSwivel = 19,
        msoAnimEffectWedge = 20,
        msoAnimEffectWheel = 21,
        msoAnimEffectWipe = 22,
        msoAnimEffectZoom = 23,
        msoAnimEffectRandomEffects = 24,
        msoAnimEffectBoomerang = 25,
        msoAnimEffectBounce = 26,
        msoAnimEffectColorReveal = 27,
        msoAnimEffectCredits = 28,
        msoAnimEffectEaseIn = 29,
        msoAnimEffectFloat = 30,
        msoAnimEffectGrowAndTurn = 31,
        msoAnimEffectLightSpeed = 32,
        msoAnimEffectPinwheel = 33,
        msoAnimEffectRiseUp = 34,
        msoAnimEffectSwish = 35,
        msoAnimEffectThinLine = 36,
        msoAnimEffectUnfold = 37,
        msoAnimEffectWhip = 38,
        msoAnimEffectAscend = 39,
        msoAnimEffectCenterRevolve = 40,
        msoAnimEffectFadedSwivel = 41,
        msoAnimEffectDescend = 42,
        msoAnimEffectSling = 43,
        msoAnimEffectSpinner = 44,
        msoAnimEffectStretchy = 45,
        msoAnimEffectZip = 46,
        msoAnimEffectArcUp = 47,
        msoAnimEffectFadedZoom = 48,
        msoAnimEffectGlide = 49,
        msoAnimEffectExpand = 50,
        msoAnimEffectFlip = 51,
        msoAnimEffectShimmer = 52,
        msoAnimEffectFold = 53,
        msoAnimEffectChangeFillColor = 54,
        msoAnimEffectChangeFont = 55,
        msoAnimEffectChangeFontColor = 56,
        msoAnimEffectChangeFontSize = 57,
        msoAnimEffectChangeFontStyle = 58,
        msoAnimEffectGrowShrink = 59,
        msoAnimEffectChangeLineColor = 60,
        msoAnimEffectSpin = 61,
        msoAnimEffectTransparency = 62,
        msoAnimEffectBoldFlash = 63,
        msoAnimEffectBlast = 64,
        msoAnimEffectBoldReveal = 65,
        msoAnimEffectBrushOnColor = 66,
        msoAnimEffectBrushOnUnderline = 67,
        msoAnimEffectColorBlend = 68,
        msoAnimEffectColorWave = 69,
        msoAnimEffectComplementaryColor = 70,
        msoAnimEffectComplementaryColor2 = 71,
        msoAnimEffectContrastingColor = 72,
        msoAnimEffectDarken = 73,
        msoAnimEffectDesaturate = 74,
        msoAnimEffectFlashBulb = 75,
        msoAnimEffectFlicker = 76,
        msoAnimEffectGrowWithColor = 77,
        msoAnimEffectLighten = 78,
        msoAnimEffectStyleEmphasis = 79,
        msoAnimEffectTeeter = 80,
        msoAnimEffectVerticalGrow = 81,
        msoAnimEffectWave = 82,
        msoAnimEffectMediaPlay = 83,
        msoAnimEffectMediaPause = 84,
        msoAnimEffectMediaStop = 85,
        msoAnimEffectPathCircle = 86,
        msoAnimEffectPathRightTriangle = 87,
        msoAnimEffectPathDiamond = 88,
        msoAnimEffectPathHexagon = 89,
        msoAnimEffectPath5PointStar = 90,
        msoAnimEffectPathCrescentMoon = 91,
        msoAnimEffectPathSquare = 92,
        msoAnimEffectPathTrapezoid = 93,
        msoAnimEffectPathHeart = 94,
        msoAnimEffectPathOctagon = 95,
        msoAnimEffectPath6PointStar = 96,
        msoAnimEffectPathFootball = 97,
        msoAnimEffectPathEqualTriangle = 98,
        msoAnimEffectPathParallelogram = 99,
        msoAnimEffectPathPentagon = 100,
        msoAnimEffectPath4PointStar = 101,
        msoAnimEffectPath8PointStar = 102,
        msoAnimEffectPathTeardrop = 103,
        msoAnimEffectPathPointyStar = 104,
        msoAnimEffectPathCurvedSquare = 105,
        msoAnimEffectPathCurvedX = 106,
        msoAnimEffectPathVerticalFigure8 = 107,
        msoAnimEffectPathCurvyStar = 108,
        msoAnimEffectPathLoopdeLoop = 109,
        msoAnimEffectPathBuzzsaw = 110,
        msoAnimEffectPathHorizontalFigure8 = 111,
        msoAnimEffectPathPeanut = 112,
        msoAnimEffectPathFigure8Four = 113,
        msoAnimEffectPathNeutron = 114,
        msoAnimEffectPathSwoosh = 115,
        msoAnimEffectPathBean = 116,
        msoAnimEffectPathPlus = 117,
        msoAnimEffectPathInvertedTriangle = 118,
        msoAnimEffectPathInvertedSquare = 119,
        msoAnimEffectPathLeft = 120,
        msoAnimEffectPathTurnRight = 121,
        msoAnimEffectPathArcDown = 122,
        msoAnimEffectPathZigzag = 123,
        msoAnimEffectPathSCurve2 = 124,
        msoAnimEffectPathSineWave = 125,
        msoAnimEffectPathBounceLeft = 126,
        msoAnimEffectPathDown = 127,
        msoAnimEffectPathTurnUp = 128,
        msoAnimEffectPathArcUp = 129,
        msoAnimEffectPathHeartbeat = 130,
        msoAnimEffectPathSpiralRight = 131,
        msoAnimEffectPathWave = 132,
        msoAnimEffectPathCurvyLeft = 133,
        msoAnimEffectPathDiagonalDownRight = 134,
        msoAnimEffectPathTurnDown = 135,
        msoAnimEffectPathArcLeft = 136,
        msoAnimEffectPathFunnel = 137,
        msoAnimEffectPathSpring = 138,
        msoAnimEffectPathBounceRight = 139,
        msoAnimEffectPathSpiralLeft = 140,
        msoAnimEffectPathDiagonalUpRight = 141,
        msoAnimEffectPathTurnUpRight = 142,
        msoAnimEffectPathArcRight = 143,
        msoAnimEffectPathSCurve1 = 144,
        msoAnimEffectPathDecayingWave = 145,
        msoAnimEffectPathCurvyRight = 146,
        msoAnimEffectPathStairsDown = 147,
        msoAnimEffectPathUp = 148,
        msoAnimEffectPathRight = 149,
        msoAnimEffectMediaPlayFromBookmark = 150,
        msoAnimEffect3DArrive = 151,
        msoAnimEffect3DTurntable = 152,
        msoAnimEffect3DSwing = 153,
        msoAnimEffect3DJumpAndTurn = 154
    }

    public enum MsoAnimEffectRestart
    {
        msoAnimEffectRestartAlways = 1,
        msoAnimEffectRestartWhenOff = 2,
        msoAnimEffectRestartNever = 3
    }

    public enum MsoAnimFilterEffectSubtype
    {
        msoAnimFilterEffectSubtypeNone = 0,
        msoAnimFilterEffectSubtypeInVertical = 1,
        msoAnimFilterEffectSubtypeOutVertical = 2,
        msoAnimFilterEffectSubtypeInHorizontal = 3,
        msoAnimFilterEffectSubtypeOutHorizontal = 4,
        msoAnimFilterEffectSubtypeHorizontal = 5,
        msoAnimFilterEffectSubtypeVertical = 6,
        msoAnimFilterEffectSubtypeIn = 7,
        msoAnimFilterEffectSubtypeOut = 8,
        msoAnimFilterEffectSubtypeAcross = 9,
        msoAnimFilterEffectSubtypeFromLeft = 10,
        msoAnimFilterEffectSubtypeFromRight = 11,
        msoAnimFilterEffectSubtypeFromTop = 12,
        msoAnimFilterEffectSubtypeFromBottom = 13,
        msoAnimFilterEffectSubtypeDownLeft = 14,
        msoAnimFilterEffectSubtypeUpLeft = 15,
        msoAnimFilterEffectSubtypeDownRight = 16,
        msoAnimFilterEffectSubtypeUpRight = 17,
        msoAnimFilterEffectSubtypeSpokes1 = 18,
        msoAnimFilterEffectSubtypeSpokes2 = 19,
        msoAnimFilterEffectSubtypeSpokes3 = 20,
        msoAnimFilterEffectSubtypeSpokes4 = 21,
        msoAnimFilterEffectSubtypeSpokes8 = 22,
        msoAnimFilterEffectSubtypeLeft = 23,
        msoAnimFilterEffectSubtypeRight = 24,
        msoAnimFilterEffectSubtypeDown = 25,
        msoAnimFilterEffectSubtypeUp = 26
    }

    public enum MsoAnimFilterEffectType
    {
        msoAnimFilterEffectTypeNone = 0,
        msoAnimFilterEffectTypeBarn = 1,
        msoAnimFilterEffectTypeBlinds = 2,
        msoAnimFilterEffectTypeBox = 3,
        msoAnimFilterEffectTypeCheckerboard = 4,
        msoAnimFilterEffectTypeCircle = 5,
        msoAnimFilterEffectTypeDiamond = 6,
        msoAnimFilterEffectTypeDissolve = 7,
        msoAnimFilterEffectTypeFade = 8,
        msoAnimFilterEffectTypeImage = 9,
        msoAnimFilterEffectTypePixelate = 10,
        msoAnimFilterEffectTypePlus = 11,
        msoAnimFilterEffectTypeRandomBar = 12,
        msoAnimFilterEffectTypeSlide = 13,
        msoAnimFilterEffectTypeStretch = 14,
        msoAnimFilterEffectTypeStrips = 15,
        msoAnimFilterEffectTypeWedge = 16,
        msoAnimFilterEffectTypeWheel = 17,
        msoAnimFilterEffectTypeWipe = 18
    }

    public enum MsoAnimProperty
    {
        msoAnimNone = 0,
        msoAnimX = 1,
        msoAnimY = 2,
        msoAnimWidth = 3,
        msoAnimHeight = 4,
        msoAnimOpacity = 5,
        msoAnimRotation = 6,
        msoAnimColor = 7,
        msoAnimVisibility = 8,
        msoAnimTextFontBold = 100,
        msoAnimTextFontColor = 101,
        msoAnimTextFontEmboss = 102,
        msoAnimTextFontItalic = 103,
        msoAnimTextFontName = 104,
        msoAnimTextFontShadow = 105,
        msoAnimTextFontSize = 106,
        msoAnimTextFontSubscript = 107,
        msoAnimTextFontSuperscript = 108,
        msoAnimTextFontUnderline = 109,
        msoAnimTextFontStrikeThrough = 110,
        msoAnimTextBulletCharacter = 111,
        msoAnimTextBulletFontName = 112,
        msoAnimTextBulletNumber = 113,
        msoAnimTextBulletColor = 114,
        msoAnimTextBulletRelativeSize = 115,
        msoAnimTextBulletStyle = 116,
        msoAnimTextBulletType = 117,
        msoAnimShapePictureContrast = 1000,
        msoAnimShapePictureBrightness = 1001,
        msoAnimShapePictureGamma = 1002,
        msoAnimShapePictureGrayscale = 1003,
        msoAnimShapeFillOn = 1004,
        msoAnimShapeFillColor = 1005,
        msoAnimShapeFillOpacity = 1006,
        msoAnimShapeFillBackColor = 1007,
        msoAnimShapeLineOn = 1008,
        msoAnimShapeLineColor = 1009,
        msoAnimShapeShadowOn = 1010,
        msoAnimShapeShadowType = 1011,
        msoAnimShapeShadowColor = 1012,
        msoAnimShapeShadowOpacity = 1013,
        msoAnimShapeShadowOffsetX = 1014,
        msoAnimShapeShadowOffsetY = 1015
    }

    public enum MsoAnimTextUnitEffect
    {
        msoAnimTextUnitEffectMixed = -1,
        msoAnimTextUnitEffectByParagraph = 0,
        msoAnimTextUnitEffectByCharacter = 1,
        msoAnimTextUnitEffectByWord = 2
    }

    public enum MsoAnimTriggerType
    {
        msoAnimTriggerMixed = -1,
        msoAnimTriggerNone = 0,
        msoAnimTriggerOnPageClick = 1,
        msoAnimTriggerWithPrevious = 2,
        msoAnimTriggerAfterPrevious = 3,
        msoAnimTriggerOnShapeClick = 4,
        msoAnimTriggerOnMediaBookmark = 5
    }

    public enum MsoAnimType
    {
        msoAnimTypeMixed = -2,
        msoAnimTypeNone = 0,
        msoAnimTypeMotion = 1,
        msoAnimTypeColor = 2,
        msoAnimTypeScale = 3,
        msoAnimTypeRotation = 4,
        msoAnimTypeProperty = 5,
        msoAnimTypeCommand = 6,
        msoAnimTypeFilter = 7,
        msoAnimTypeSet = 8
    }

    public enum MsoAnimateByLevel
    {
        msoAnimateLevelMixed = -1,
        msoAnimateLevelNone = 0,
        msoAnimateTextByAllLevels = 1,
        msoAnimateTextByFirstLevel = 2,
        msoAnimateTextBySecondLevel = 3,
        msoAnimateTextByThirdLevel = 4,
        msoAnimateTextByFourthLevel = 5,
        msoAnimateTextByFifthLevel = 6,
        msoAnimateChartAllAtOnce = 7,
        msoAnimateChartByCategory = 8,
        msoAnimateChartByCategoryElements = 9,
        msoAnimateChartBySeries = 10,
        msoAnimateChartBySeriesElements = 11,
        msoAnimateDiagramAllAtOnce = 12,
        msoAnimateDiagramDepthByNode = 13,
        msoAnimateDiagramDepthByBranch = 14,
        msoAnimateDiagramBreadthByNode = 15,
        msoAnimateDiagramBreadthByLevel = 16,
        msoAnimateDiagramClockwise = 17,
        msoAnimateDiagramClockwiseIn = 18,
        msoAnimateDiagramClockwiseOut = 19,
        msoAnimateDiagramCounterClockwise = 20,
        msoAnimateDiagramCounterClockwiseIn = 21,
        msoAnimateDiagramCounterClockwiseOut = 22,
        msoAnimateDiagramInByRing = 23,
        msoAnimateDiagramOutByRing = 24,
        msoAnimateDiagramUp = 25,
        msoAnimateDiagramDown = 26
    }

    public enum PpActionType
    {
        ppActionMixed = -2,
        ppActionNone = 0,
        ppActionNextSlide = 1,
        ppActionPreviousSlide = 2,
        ppActionFirstSlide = 3,
        ppActionLastSlide = 4,
        ppActionLastSlideViewed = 5,
        ppActionEndShow = 6,
        ppActionHyperlink = 7,
        ppActionRunMacro = 8,
        ppActionRunProgram = 9,
        ppActionNamedSlideShow = 10,
        ppActionOLEVerb = 11,
        ppActionPlay = 12
    }

    public enum PpAdvanceMode
    {
        ppAdvanceModeMixed = -2,
        ppAdvanceOnClick = 1,
        ppAdvanceOnTime = 2
    }

    public enum PpAutoSize
    {
        ppAutoSizeMixed = -2,
        ppAutoSizeNone = 0,
        ppAutoSizeShapeToFitText = 1
    }

    public enum PpBorderType
    {
        ppBorderTop = 1,
        ppBorderLeft = 2,
        ppBorderBottom = 3,
        ppBorderRight = 4,
        ppBorderDiagonalDown = 5,
        ppBorderDiagonalUp = 6
    }

    public enum PpChartUnitEffect
    {
        ppAnimateChartMixed = -2,
        ppAnimateBySeries = 1,
        ppAnimateByCategory = 2,
        ppAnimateBySeriesElements = 3,
        ppAnimateByCategoryElements = 4,
        ppAnimateChartAllAtOnce = 5
    }

    public enum PpColorSchemeIndex
    {
        ppSchemeColorMixed = -2,
        ppNotSchemeColor = 0,
        ppBackground = 1,
        ppForeground = 2,
        ppShadow = 3,
        ppTitle = 4,
        ppFill = 5,
        ppAccent1 = 6,
        ppAccent2 = 7,
        ppAccent3 = 8
    }

    public enum PpEntryEffect
    {
        ppEffectMixed = -2,
        ppEffectNone = 0,
        ppEffectCut = 257,
        ppEffectCutThroughBlack = 258,
        ppEffectRandom = 513,
        ppEffectBlindsHorizontal = 769,
        ppEffectBlindsVertical = 770,
        ppEffectCheckerboardAcross = 1025,
        ppEffectCheckerboardDown = 1026,
        ppEffectCoverLeft = 1281,
        ppEffectCoverUp = 1282,
        ppEffectCoverRight = 1283,
        ppEffectCoverDown = 1284,
        ppEffectCoverLeftUp = 1285,
        ppEffectCoverRightUp = 1286,
        ppEffectCoverLeftDown = 1287,
        ppEffectCoverRightDown = 1288,
        ppEffectDissolve = 1537,
        ppEffectFade = 1793,
        ppEffectUncoverLeft = 2049,
        ppEffectUncoverUp = 2050,
        ppEffectUncoverRight = 2051,
        ppEffectUncoverDown = 2052,
        ppEffectUncoverLeftUp = 2053,
        ppEffectUncoverRightUp = 2054,
        ppEffectUncoverLeftDown = 2055,
        ppEffectUncoverRightDown = 2056,
        ppEffectRandomBarsHorizontal = 2305,
        ppEffectRandomBarsVertical = 2306,
        ppEffectStripsUpLeft = 2561,
        ppEffectStripsUpRight = 2562,
        ppEffectStripsDownLeft = 2563,
        ppEffectStripsDownRight = 2564,
        ppEffectStripsLeftUp = 2565,
        ppEffectStripsRightUp = 2566,
        ppEffectStripsLeftDown = 2567,
        ppEffectStripsRightDown = 2568,
        ppEffectWipeLeft = 2817,
        ppEffectWipeUp = 2818,
        ppEffectWipeRight = 2819,
        ppEffectWipeDown = 2820,
        ppEffectBoxOut = 3073,
        ppEffectBoxIn = 3074,
        ppEffectFlyFromLeft = 3329,
        ppEffectFlyFromTop = 3330,
        ppEffectFlyFromRight = 3331,
        ppEffectFlyFromBottom = 3332,
        ppEffectFlyFromTopLeft = 3333,
        ppEffectFlyFromTopRight = 3334,
        ppEffectFlyFromBottomLeft = 3335,
        ppEffectFlyFromBottomRight = 3336,
        ppEffectPeekFromLeft = 3337,
        ppEffectPeekFromDown = 3338,
        ppEffectPeekFromRight = 3339,
        ppEffectPeekFromUp = 3340,
        ppEffectCrawlFromLeft = 3341,
        ppEffectCrawlFromUp = 3342,
        ppEffectCrawlFromRight = 3343,
        ppEffectCrawlFromDown = 3344,
        ppEffectZoomIn = 3345,
        ppEffectZoomInSlightly = 3346,
        ppEffectZoomOut = 3347,
        ppEffectZoomOutSlightly = 3348,
        ppEffectZoomCenter = 3349,
        ppEffectZoomBottom = 3350,
        ppEffectStretchAcross = 3351,
        ppEffectStretchLeft = 3352,
        ppEffectStretchUp = 3353,
        ppEffectStretchRight = 3354,
        ppEffectStretchDown = 3355,
        ppEffectSwivel = 3356,
        ppEffectSpiral = 3357,
        ppEffectSplitHorizontalOut = 3585,
        ppEffectSplitHorizontalIn = 3586,
        ppEffectSplitVerticalOut = 3587,
        ppEffectSplitVerticalIn = 3588,
        ppEffectFlashOnceFast = 3841,
        ppEffectFlashOnceMedium = 3842,
        ppEffectFlashOnceSlow = 3843,
        ppEffectAppear = 3844,
        ppEffectCircleOut = 3845,
        ppEffectDiamondOut = 3846,
        ppEffectCombHorizontal = 3847,
        ppEffectCombVertical = 3848,
        ppEffectFadeSmoothly = 3849,
        ppEffectNewsflash = 3850,
        ppEffectPlusOut = 3851,
        ppEffectPushDown = 3852,
        ppEffectPushLeft = 3853,
        ppEffectPushRight = 3854,
        ppEffectPushUp = 3855,
        ppEffectWedge = 3856,
        ppEffectWheel1Spoke = 3857,
        ppEffectWheel2Spokes = 3858,
        ppEffectWheel3Spokes = 3859,
        ppEffectWheel4Spokes = 3860,
        ppEffectWheel8Spokes = 3861,
        ppEffectWheelReverse1Spoke = 3862,
        ppEffectVortexLeft = 3863,
        ppEffectVortexUp = 3864,
        ppEffectVortexRight = 3865,
        ppEffectVortexDown = 3866,
        ppEffectRippleCenter = 3867,
        ppEffectRippleRightUp = 3868,
        ppEffectRippleLeftUp = 3869,
        ppEffectRippleLeftDown = 3870,
        ppEffectRippleRightDown = 3871,
        ppEffectGlitterDiamondLeft = 3872,
        ppEffectGlitterDiamondUp = 3873,
        ppEffectGlitterDiamondRight = 3874,
        ppEffectGlitterDiamondDown = 3875,
        ppEffectGlitterHexagonLeft = 3876,
        ppEffectGlitterHexagonUp = 3877,
        ppEffectGlitterHexagonRight = 3878,
        ppEffectGlitterHexagonDown = 3879,
        ppEffectGalleryLeft = 3880,
        ppEffectGalleryRight = 3881,
        ppEffectConveyorLeft = 3882,
        ppEffectConveyorRight = 3883,
        ppEffectDoorsVertical = 3884,
        ppEffectDoorsHorizontal = 3885,
        ppEffectWindowVertical = 3886,
        ppEffectWindowHorizontal = 3887,
        ppEffectWarpIn = 3888,
        ppEffectWarpOut = 3889,
        ppEffectFlyThroughIn = 3890,
        ppEffectFlyThroughOut = 3891,
        ppEffectFlyThroughInBounce = 3892,
        ppEffectFlyThroughOutBounce = 3893,
        ppEffectRevealSmoothLeft = 3894,
        ppEffectRevealSmoothRight = 3895,
        ppEffectRevealBlackLeft = 3896,
        ppEffectRevealBlackRight = 3897,
        ppEffectHoneycomb = 3898,
        ppEffectFerrisWheelLeft = 3899,
        ppEffectFerrisWheelRight = 3900,
        ppEffectSwitchLeft = 3901,
        ppEffectSwitchUp = 3902,
        ppEffectSwitchRight = 3903,
        ppEffectSwitchDown = 3904,
        ppEffectFlipLeft = 3905,
        ppEffectFlipUp = 3906,
        ppEffectFlipRight = 3907,
        ppEffectFlipDown = 3908,
        ppEffectFlashbulb = 3909,
        ppEffectShredStripsIn = 3910,
        ppEffectShredStripsOut = 3911,
        ppEffectShredRectangleIn = 3912,
        ppEffectShredRectangleOut = 3913,
        ppEffectCubeLeft = 3914,
        ppEffectCubeUp = 3915,
        ppEffectCubeRight = 3916,
        ppEffectCubeDown = 3917,
        ppEffectRotateLeft = 3918,
        ppEffectRotateUp = 3919,
        ppEffectRotateRight = 3920,
        ppEffectRotateDown = 3921,
        ppEffectBoxLeft = 3922,
        ppEffectBoxUp = 3923,
        ppEffectBoxRight = 3924,
        ppEffectBoxDown = 3925,
        ppEffectOrbitLeft = 3926,
        ppEffectOrbitUp = 3927,
        ppEffectOrbitRight = 3928,
        ppEffectOrbitDown = 3929,
        ppEffectPanLeft = 3930,
        ppEffectPanUp = 3931,
        ppEffectPanRight = 3932,
        ppEffectPanDown = 3933,
        ppEffectFallOverLeft = 3934,
        ppEffectFallOverRight = 3935,
        ppEffectDrapeLeft = 3936,
        ppEffectDrapeRight = 3937,
        ppEffectCurtains = 3938,
        ppEffectWindLeft = 3939,
        ppEffectWindRight = 3940,
        ppEffectPrestige = 3941,
        ppEffectFracture = 3942,
        ppEffectCrush = 3943,
        ppEffectPeelOffLeft = 3944,
        ppEffectPeelOffRight = 3945,
        ppEffectPageCurlSingleLeft = 3946,
        ppEffectPageCurlSingleRight = 3947,
        ppEffectPageCurlDoubleLeft = 3948,
        ppEffectPageCurlDoubleRight = 3949,
        ppEffectAirplaneLeft = 3950,
        ppEffectAirplaneRight = 3951,
        ppEffectOrigamiLeft = 3952,
        ppEffectOrigamiRight = 3953,
        ppEffectMorphByObject = 3954,
        ppEffectMorphByWord = 3955,
        ppEffectMorphByChar = 3956
    }

    public enum PpExportMode
    {
        ppRelativeToSlide = 1,
        ppClipRelativeToSlide = 2,
        ppScaleToFit = 3,
        ppScaleXY = 4
    }

    public enum PpGuideOrientation
    {
        ppHorizontalGuide = 1,
        ppVerticalGuide = 2
    }

    public enum PpMediaTaskStatus
    {
        ppMediaTaskStatusNone = 0,
        ppMediaTaskStatusInProgress = 1,
        ppMediaTaskStatusQueued = 2,
        ppMediaTaskStatusDone = 3,
        ppMediaTaskStatusFailed = 4
    }

    public enum PpMediaType
    {
        ppMediaTypeMixed = -2,
        ppMediaTypeOther = 1,
        ppMediaTypeSound = 2,
        ppMediaTypeMovie = 3
    }

    public enum PpMouseActivation
    {
        ppMouseClick = 1,
        ppMouseOver = 2
    }

    public enum PpParagraphAlignment
    {
        ppAlignmentMixed = -2,
        ppAlignLeft = 1,
        ppAlignCenter = 2,
        ppAlignRight = 3,
        ppAlignJustify = 4,
        ppAlignDistribute = 5,
        ppAlignThaiDistribute = 6,
        ppAlignJustifyLow = 7
    }

    public enum PpPasteDataType
    {
        ppPasteDefault = 0,
        ppPasteBitmap = 1,
        ppPasteEnhancedMetafile = 2,
        ppPasteMetafilePicture = 3,
        ppPasteGIF = 4,
        ppPasteJPG = 5,
        ppPastePNG = 6,
        ppPasteText = 7,
        ppPasteHTML = 8,
        ppPasteRTF = 9,
        ppPasteOLEObject = 10,
        ppPasteShape = 11,
        ppPasteSVG = 12
    }

    public enum PpPlaceholderType
    {
        ppPlaceholderMixed = -2,
        ppPlaceholderTitle = 1,
        ppPlaceholderBody = 2,
        ppPlaceholderCenterTitle = 3,
        ppPlaceholderSubtitle = 4,
        ppPlaceholderVerticalTitle = 5,
        ppPlaceholderVerticalBody = 6,
        ppPlaceholderObject = 7,
        ppPlaceholderChart = 8,
        ppPlaceholderBitmap = 9,
        ppPlaceholderMediaClip = 10,
        ppPlaceholderOrgChart = 11,
        ppPlaceholderTable = 12,
        ppPlaceholderSlideNumber = 13,
        ppPlaceholderHeader = 14,
        ppPlaceholderFooter = 15,
        ppPlaceholderDate = 16,
        ppPlaceholderVerticalObject = 17,
        ppPlaceholderPicture = 18
    }

    public enum PpSaveAsFileType
    {
        ppSaveAsPresentation = 1,
        ppSaveAsPowerPoint7 = 2,
        ppSaveAsPowerPoint4 = 3,
        ppSaveAsPowerPoint3 = 4,
        ppSaveAsTemplate = 5,
        ppSaveAsRTF = 6,
        ppSaveAsShow = 7,
        ppSaveAsAddIn = 8,
        ppSaveAsPowerPoint4FarEast = 10,
        ppSaveAsDefault = 11,
        ppSaveAsHTML = 12,
        ppSaveAsHTMLv3 = 13,
        ppSaveAsHTMLDual = 14,
        ppSaveAsMetaFile = 15,
        ppSaveAsGIF = 16,
        ppSaveAsJPG = 17,
        ppSaveAsPNG = 18,
        ppSaveAsBMP = 19,
        ppSaveAsWebArchive = 20,
        ppSaveAsTIF = 21,
        ppSaveAsPresForReview = 22,
        ppSaveAsEMF = 23,
        ppSaveAsOpenXMLPresentation = 24,
        ppSaveAsOpenXMLPresentationMacroEnabled = 25,
        ppSaveAsOpenXMLTemplate = 26,
        ppSaveAsOpenXMLTemplateMacroEnabled = 27,
        ppSaveAsOpenXMLShow = 28,
        ppSaveAsOpenXMLShowMacroEnabled = 29,
        ppSaveAsOpenXMLAddin = 30,
        ppSaveAsOpenXMLTheme = 31,
        ppSaveAsPDF = 32,
        ppSaveAsXPS = 33,
        ppSaveAsXMLPresentation = 34,
        ppSaveAsOpenDocumentPresentation = 35,
        ppSaveAsOpenXMLPicturePresentation = 36,
        ppSaveAsWMV = 37,
        ppSaveAsStrictOpenXMLPresentation = 38,
        ppSaveAsMP4 = 39,
        ppSaveAsAnimatedGIF = 40,
        ppSaveAsExternalConverter = 64000
    }

    public enum PpSelectionType
    {
        ppSelectionNone = 0,
        ppSelectionSlides = 1,
        ppSelectionShapes = 2,
        ppSelectionText = 3
    }

    public enum PpShapeFormat
    {
        ppShapeFormatGIF = 0,
        ppShapeFormatJPG = 1,
        ppShapeFormatPNG = 2,
        ppShapeFormatBMP = 3,
        ppShapeFormatWMF = 4,
        ppShapeFormatEMF = 5
    }

    public enum PpSlideLayout
    {
        ppLayoutMixed = -2,
        ppLayoutTitle = 1,
        ppLayoutText = 2,
        ppLayoutTwoColumnText = 3,
        ppLayoutTable = 4,
        ppLayoutTextAndChart = 5,
        ppLayoutChartAndText = 6,
        ppLayoutOrgchart = 7,
        ppLayoutChart = 8,
        ppLayoutTextAndClipart = 9,
        ppLayoutClipartAndText = 10,
        ppLayoutTitleOnly = 11,
        ppLayoutBlank = 12,
        ppLayoutTextAndObject = 13,
        ppLayoutObjectAndText = 14,
        ppLayoutLargeObject = 15,
        ppLayoutObject = 16,
        ppLayoutTextAndMediaClip = 17,
        ppLayoutMediaClipAndText = 18,
        ppLayoutObjectOverText = 19,
        ppLayoutTextOverObject = 20,
        ppLayoutTextAndTwoObjects = 21,
        ppLayoutTwoObjectsAndText = 22,
        ppLayoutTwoObjectsOverText = 23,
        ppLayoutFourObjects = 24,
        ppLayoutVerticalText = 25,
        ppLayoutClipArtAndVerticalText = 26,
        ppLayoutVerticalTitleAndText = 27,
        ppLayoutVerticalTitleAndTextOverChart = 28,
        ppLayoutTwoObjects = 29,
        ppLayoutObjectAndTwoObjects = 30,
        ppLayoutTwoObjectsAndObject = 31,
        ppLayoutCustom = 32,
        ppLayoutSectionHeader = 33,
        ppLayoutComparison = 34,
        ppLayoutContentWithCaption = 35,
        ppLayoutPictureWithCaption = 36
    }

    public enum PpSlideSizeType
    {
        ppSlideSizeOnScreen = 1,
        ppSlideSizeLetterPaper = 2,
        ppSlideSizeA4Paper = 3,
        ppSlideSize35MM = 4,
        ppSlideSizeOverhead = 5,
        ppSlideSizeBanner = 6,
        ppSlideSizeCustom = 7,
        ppSlideSizeLedgerPaper = 8,
        ppSlideSizeA3Paper = 9,
        ppSlideSizeB4ISOPaper = 10,
        ppSlideSizeB5ISOPaper = 11,
        ppSlideSizeB4JISPaper = 12,
        ppSlideSizeB5JISPaper = 13,
        ppSlideSizeHagakiCard = 14,
        ppSlideSizeOnScreen16x9 = 15,
        ppSlideSizeOnScreen16x10 = 16
    }

    public enum PpSoundEffectType
    {
        ppSoundEffectsMixed = -2,
        ppSoundNone = 0,
        ppSoundStopPrevious = 1,
        ppSoundFile = 2
    }

    public enum PpTransitionSpeed
    {
        ppTransitionSpeedMixed = -2,
        ppTransitionSpeedSlow = 1,
        ppTransitionSpeedMedium = 2,
        ppTransitionSpeedFast = 3
    }

    public enum PpViewType
    {
        ppViewSlide = 1,
        ppViewSlideMaster = 2,
        ppViewNotesPage = 3,
        ppViewHandoutMaster = 4,
        ppViewNotesMaster = 5,
        ppViewOutline = 6,
        ppViewSlideSorter = 7,
        ppViewTitleMaster = 8,
        ppViewNormal = 9,
        ppViewPrintPreview = 10,
        ppViewThumbnails = 11,
        ppViewMasterThumbnails = 12
    }
}
