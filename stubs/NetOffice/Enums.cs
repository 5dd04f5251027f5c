// Stand-in for NetOffice's Office and PowerPoint enums: the members its callers use, with Office's values.
namespace NetOffice.OfficeApi.Enums
{
    public enum MsoTriState { msoTrue = -1, msoFalse = 0, msoCTrue = 1, msoTriStateToggle = -3, msoTriStateMixed = -2 }

    public enum MsoShapeType { msoShapeTypeMixed = -2, msoAutoShape = 1, msoFreeform = 5, msoGroup = 6, msoLine = 9, msoTextBox = 17 }

    public enum MsoAutoShapeType
    {
        msoShapeMixed = -2, msoShapeRectangle = 1, msoShapeParallelogram = 2, msoShapeDiamond = 4, msoShapeRoundedRectangle = 5,
        msoShapeIsoscelesTriangle = 7, msoShapeOval = 9, msoShapeCross = 11, msoShapeHeart = 21, msoShapeRightArrow = 33,
        msoShapeUpArrow = 35, msoShapeDownArrow = 36, msoShapeLeftRightArrow = 37, msoShapePentagon = 51, msoShapeChevron = 52,
        msoShapeFlowchartManualOperation = 69, msoShapeFlowchartMerge = 74, msoShape5pointStar = 92, msoShape8pointStar = 93,
        msoShapeWave = 103, msoShapeNotPrimitive = 138, msoShapeRound2SameRectangle = 152, msoShapeRound2DiagRectangle = 153,
        msoShapeSnip2DiagRectangle = 157, msoShapeTear = 160
    }

    public enum MsoArrowheadLength { msoArrowheadShort = 1, msoArrowheadLengthMedium = 2, msoArrowheadLong = 3 }

    public enum MsoArrowheadStyle { msoArrowheadNone = 1, msoArrowheadTriangle = 2, msoArrowheadOpen = 3 }

    public enum MsoArrowheadWidth { msoArrowheadNarrow = 1, msoArrowheadWidthMedium = 2, msoArrowheadWide = 3 }

    public enum MsoAutoSize { msoAutoSizeNone = 0, msoAutoSizeShapeToFitText = 1, msoAutoSizeTextToFitShape = 2 }

    public enum MsoBevelType { msoBevelNone = 1, msoBevelCircle = 3 }

    public enum MsoBulletType { msoBulletNone = 0, msoBulletUnnumbered = 1, msoBulletNumbered = 2 }

    public enum MsoConnectorType { msoConnectorStraight = 1, msoConnectorElbow = 2, msoConnectorCurve = 3 }

    public enum MsoEditingType { msoEditingAuto = 0, msoEditingCorner = 1 }

    public enum MsoFillType { msoFillSolid = 1, msoFillPatterned = 2, msoFillGradient = 3, msoFillBackground = 5 }

    public enum MsoFlipCmd { msoFlipHorizontal = 0, msoFlipVertical = 1 }

    public enum MsoFontLanguageIndex { msoThemeLatin = 1, msoThemeComplexScript = 2, msoThemeEastAsian = 3 }

    public enum MsoGradientStyle { msoGradientHorizontal = 1, msoGradientVertical = 2 }

    public enum MsoHorizontalAnchor { msoAnchorNone = 1, msoAnchorCenter = 2 }

    public enum MsoLightRigType { msoLightRigThreePoint = 13, msoLightRigBalanced = 14 }

    public enum MsoLineDashStyle
    {
        msoLineSolid = 1, msoLineSquareDot = 2, msoLineRoundDot = 3, msoLineDash = 4, msoLineDashDot = 5, msoLineDashDotDot = 6,
        msoLineLongDash = 7, msoLineLongDashDot = 8, msoLineLongDashDotDot = 9, msoLineSysDash = 10
    }

    public enum MsoLineStyle { msoLineSingle = 1, msoLineThinThin = 2 }

    public enum MsoParagraphAlignment { msoAlignLeft = 1, msoAlignCenter = 2, msoAlignRight = 3, msoAlignJustify = 4 }

    public enum MsoPresetMaterial { msoMaterialMatte = 1, msoMaterialWarmMatte = 8 }

    public enum MsoReflectionType { msoReflectionTypeNone = 0, msoReflectionType5 = 5 }

    public enum MsoSegmentType { msoSegmentLine = 0, msoSegmentCurve = 1 }

    public enum MsoTextOrientation { msoTextOrientationHorizontal = 1, msoTextOrientationUpward = 2 }

    public enum MsoTextUnderlineType { msoNoUnderline = 0, msoUnderlineSingleLine = 2 }

    public enum MsoThemeColorIndex
    {
        msoNotThemeColor = 0, msoThemeColorDark1 = 1, msoThemeColorLight1 = 2, msoThemeColorDark2 = 3, msoThemeColorLight2 = 4,
        msoThemeColorAccent1 = 5, msoThemeColorAccent2 = 6, msoThemeColorAccent3 = 7, msoThemeColorAccent4 = 8,
        msoThemeColorAccent5 = 9, msoThemeColorAccent6 = 10, msoThemeColorHyperlink = 11, msoThemeColorFollowedHyperlink = 12
    }

    public enum MsoThemeColorSchemeIndex
    {
        msoThemeDark1 = 1, msoThemeLight1 = 2, msoThemeDark2 = 3, msoThemeLight2 = 4, msoThemeAccent1 = 5, msoThemeAccent2 = 6,
        msoThemeAccent3 = 7, msoThemeAccent4 = 8, msoThemeAccent5 = 9, msoThemeAccent6 = 10, msoThemeHyperlink = 11,
        msoThemeFollowedHyperlink = 12
    }

    public enum MsoVerticalAnchor { msoAnchorTop = 1, msoAnchorMiddle = 3, msoAnchorBottom = 4 }

    public enum MsoZOrderCmd { msoBringToFront = 0, msoSendToBack = 1, msoBringForward = 2, msoSendBackward = 3 }
}

namespace NetOffice.PowerPointApi.Enums
{
    public enum PpMouseActivation { ppMouseClick = 1, ppMouseOver = 2 }

    public enum PpSlideLayout { ppLayoutTitle = 1, ppLayoutText = 2, ppLayoutBlank = 12 }
}
