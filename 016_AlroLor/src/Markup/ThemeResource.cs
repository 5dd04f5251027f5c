using System.Windows;

namespace AlroLor.Markup
{
    // This enum names the theme resources of the app, each of which
    // has a light and a dark theme value.
    public enum ThemeResource
    {
        Unknown,  

        #region Fluent 2 tokens

        #region Sets of semantic color tokens  

        #region FillColor set of tokens
        TextPrimaryDefault,
        TextPrimarySecondary,
        /// <summary>
        /// #111111 / #FFFFFF
        /// </summary>
        FillColorTextPrimary,
        /// <summary>
        /// #424242 / #D1D1D1
        /// </summary>
        FillColorTextSecondary,
        /// <summary>
        /// #616161 / #A1A1A1
        /// </summary>
        FillColorTextTertiary,
        /// <summary>
        /// #BDBDBD 60% opacity / #757575 60% opacity
        /// </summary>
        FillColorTextDisabled,
        /// <summary>
        /// #FFFFFF / #000000
        /// </summary>
        FillColorTextSolid,
        /// <summary>
        /// #111111 / #FFFFFF
        /// </summary>
        FillColorTextPrimaryDefault,
        /// <summary>
        /// #0F6CBD / #479EF5
        /// </summary>
        FillColorAccentTextPrimary,
        /// <summary>
        /// #115EA3 / #62ABF5
        /// </summary>
        FillColorAccentTextSecondary,
        /// <summary>
        /// #115EA3 / #62ABF5
        /// </summary>
        FillColorAccentTextTertiary,
        /// <summary>
        /// #6FB3F7 / #376B9E
        /// </summary>
        FillColorAccentQuarternary,
        /// <summary>
        /// #BDBDBD 60% opacity / #757575 60% opacity
        /// </summary>
        FillColorAccentTextDisabled,
        /// <summary>
        /// #FFFFFF / #000000
        /// </summary>
        FillColorTextOnAccentPrimary,
        /// <summary>
        /// #FFFFFF / #000000
        /// </summary>
        FillColorTextOnAccentSecondary,
        /// <summary>
        /// #FFFFFF / #000000
        /// </summary>
        FillColorTextOnAccentDisabled,
        /// <summary>
        /// #0F6CBD / #479EF5
        /// </summary>
        FillColorAccentDefault,
        /// <summary>
        /// #115EA3 / #62ABF5
        /// </summary>
        FillColorAccentSecondary,
        /// <summary>
        /// #0C3B5E / #96C6F6
        /// </summary>
        FillColorAccentTertiary,
        /// <summary>
        /// #BDBDBD / #292929
        /// </summary>
        FillColorAccentDisabled,
        /// <summary>
        /// #FFFFFF / #000000
        /// </summary>
        FillColorTextOnAccentSelectedText,
        /// <summary>
        /// #FFFFFF 70% opacity / #2B2B2B 70% opacity
        /// </summary>
        FillColorControlDefault,
        /// <summary>
        /// #F9F9F9 50% opacity / #323232 50% opacity
        /// </summary>
        FillColorControlSecondary,
        /// <summary>
        /// #F9F9F9 30% opacity / #242424 30% opacity
        /// </summary>
        FillColorControlTertiary,
        /// <summary>
        /// #F9F9F9 0% opacity / #2E2E2E 0% opacity
        /// </summary>
        FillColorControlQuarternary,
        /// <summary>
        /// #FFFFFF / #1C1C1C
        /// </summary>
        FillColorControlInputActive,
        /// <summary>
        /// #F9F9F9 30% opacity / #252525 30% opacity
        /// </summary>
        FillColorControlDisabled,
        /// <summary>
        /// #616161 / #ADADAD
        /// </summary>
        FillColorControlStrongDefault,
        /// <summary>
        /// #BDBDBD / #595959
        /// </summary>
        FillColorControlStrongDisabled,
        /// <summary>
        /// #F9F9F9 100% opacity / #42424288 100% opacity
        /// </summary>
        FillColorControlStrongDefaultSolid,
        /// <summary>
        /// #111111 0% opacity / #FFFFFF 0% opacity
        /// </summary>
        FillColorSubtleTransparent,
        /// <summary>
        /// #11111105 5% opacity / #FFFFFF09 9% opacity
        /// </summary>
        FillColorSubtleSecondary,
        /// <summary>
        /// #11111109 9% opacity / #FFFFFF12 12% opacity
        /// </summary>
        FillColorSubtleTertiary,
        /// <summary>
        /// #11111105 5% opacity / #FFFFFF09 9% opacity
        /// </summary>
        FillColorSubtleDisabled,
        /// <summary>
        /// #FFFFFF 80% opacity / #323232 100% opacity
        /// </summary>
        FillColorControlSolidDefault,
        /// <summary>
        /// #F9F9F9 90% opacity / #28212c 100% opacity
        /// </summary>
        FillColorControlAltSecondary,
        /// <summary>
        /// #FFFFFF 100% opacity / #1C1C1C 100% opacity
        /// </summary>
        FillColorControlAltTertiary,
        /// <summary>
        /// #FFFFFF 70% opacity / #1C1C1C 100% opacity
        /// </summary>
        FillColorControlAltQuarternary,
        /// <summary>
        /// #FFFFFF 50% opacity / #2e2933 100% opacity
        /// </summary>
        FillColorControlAltQuini,
        /// <summary>
        /// #333333 100% opacity / #323232 100% opacity
        /// </summary>
        FillColorControlSolid,
        /// <summary>
        /// #0F6CBD / #0067C0
        /// </summary>
        FillColorAccentSelectedTextBackground,
        /// <summary>
        /// #1C5E45 / #6CCB5F
        /// </summary>
        FillColorSystemAttention,
        /// <summary>
        /// #C42B1C / #FF99A4
        /// </summary>
        FillColorSystemCritical,
        /// <summary>
        /// #D83B01 / #FF9A8B
        /// </summary>
        FillColorSystemCaution,
        /// <summary>
        /// #107C10 / #6CCB5F
        /// </summary>
        FillColorSystemSuccess,
        /// <summary>
        /// #73AA24 30% opacity / #054B16 20% opacity
        /// </summary>
        FillColorSystemAttentionBackground,
        /// <summary>
        /// #dff6dd / #054B16
        /// </summary>
        FillColorSystemSolidAttentionBackground,
        /// <summary>
        /// #107C10 30% opacity / #0F7B0F 20% opacity
        /// </summary>
        FillColorSystemSuccessBackground,
        /// <summary>
        /// #CA5010 30% opacity / #7A2F0620 20% opacity
        /// </summary>
        FillColorSystemCautionBackground,
        /// <summary>
        /// #E74856 30% opacity / #E4001220 20% opacity
        /// </summary>
        FillColorSystemCriticalBackground,
        /// <summary>
        /// #0f6cbd20 12% opacity / #033f6e40 25% opacity
        /// </summary>
        FillColorAccentShades8Percent,
        /// <summary>
        /// #0f6cbd19 10% opacity / #033f6e61 38% opacity
        /// </summary>
        FillColorAccentShades16Percent,
        /// <summary>
        /// #0f6cbdCC 80% opacity / #033f6eEB 92% opacity
        /// </summary>
        FillColorAccentShades72Percent,
        #endregion


        #region Elevation set of tokens
        /// <summary>
        /// #00000066 40% opacity / #FFFFFF52 32% opacity
        /// </summary>
        ElevationControlBorder,
        /// <summary>
        /// #000000 6% opacity / #FFFFFF14 8% opacity
        /// </summary>
        ElevationCircleBorder,
        /// <summary>
        /// #00000066 40% opacity / #FFFFFF29 16% opacity
        /// </summary>
        ElevationTextControlBorder,
        /// <summary>
        /// #00000066 40% opacity / #FFFFFF14 8% opacity
        /// </summary>
        ElevationAccentControlBorder,
        #endregion

        #region Stroke set of tokens
        /// <summary>
        /// #F0F0F0 15% opacity / #67676729 16% opacity
        /// </summary>
        StrokeDefault,
        /// <summary>
        /// #000000 5% opacity / #FFFFFF14 8% opacity
        /// </summary>
        StrokeTertiary,
        /// <summary>
        /// #BDBDBD 60% opacity / #75757560 38% opacity
        /// </summary>
        StrokeDisabled,
        /// <summary>
        /// #616161 40% opacity / #8a8a8a52 32% opacity
        /// </summary>
        StrokeColorControlStrokeDefault,
        /// <summary>
        /// #6161617a 48% opacity / #8a8a8a66 40% opacity
        /// </summary>
        StrokeColorControlStrokeSecondary,
        /// <summary>
        /// #FFFFFF1F 12% opacity / #000000 14% opacity
        /// </summary>
        StrokeColorControlStrokeOnAccentDefault,
        /// <summary>
        /// #FFFFFF12 7% opacity / #000000 9% opacity
        /// </summary>
        StrokeColorControlStrokeOnAccentTertiary,
        /// <summary>
        /// #616161aD 68% opacity / #adadad 55% opacity
        /// </summary>
        StrokeColorControlStrongStrokeDefault,
        /// <summary>
        /// #BDBDBD 60% opacity / #75757560 38% opacity
        /// </summary>
        StrokeColorControlStrongStrokeDisabled,
        /// <summary>
        /// #F9f9f96B 42% opacity / #44444470 44% opacity
        /// </summary>
        StrokeColorCardStrokeDefault,
        /// <summary>
        /// #00000014 8% opacity / #FFFFFF14 8% opacity
        /// </summary>
        StrokeColorSurfaceStrokeDefault,
        /// <summary>
        /// #0000000F 6% opacity / #FFFFFF 6% opacity
        /// </summary>
        StrokeColorDividerStrokeDefault,
        /// <summary>
        /// #0000000F 6% opacity / #FFFFFF12 7% opacity
        /// </summary>
        StrokeColorSurfaceStrokeFlyout,
        /// <summary>
        /// #111111 / #FFFFFF
        /// </summary>
        StrokeColorFocusStrokeOuter,
        /// <summary>
        /// #FFFFFF / #000000
        /// </summary>
        StrokeColorFocusStrokeInner,
        /// <summary>
        /// #9E9E9E / #6E6E6E
        /// </summary>
        StrokeColorControlStrokeSolid,
        #endregion

        #region BackgroundFillColorCardBackgroundDefault
        /// <summary>
        /// #FFFFFF5F 37% opacity / #3A372D2E 18% opacity
        /// </summary>
        BackgroundFillColorCardBackgroundDefault,
        /// <summary>
        /// #F9f9f980 50% opacity / #44414870 44% opacity
        /// </summary>
        BackgroundFillColorCardBackgroundSecondary,
        /// <summary>
        /// #f6f6f6 / #46414d
        /// </summary>
        BackgroundFillColorCardBackgroundSecondarySolid,
        /// <summary>
        /// #425266 / #25425236 84% opacity
        /// </summary>
        BackgroundFillColorCardBackgroundTertiary,
        /// <summary>
        /// #99c9ef 75% opacity / #7b9dbe 72% opacity
        /// </summary>
        BackgroundFillColorCardBackgroundQuarternary,
        /// <summary>
        /// #3D50654D 30% opacity / #1c1c1c99 60% opacity
        /// </summary>
        BackgroundFillColorSmokeDefault,
        #endregion

        #region BackgroundFillColorHierarchicalBackgroundBrush
        /// <summary>
        /// #f3f3f3 10% opacity / #201c1c 2% opacity
        /// </summary>
        BackgroundFillColorMicaBackgroundBase,
        /// <summary>
        /// #F9F9F9 40% opacity / #302c2c 0% opacity
        /// </summary>
        BackgroundFillColorLayerOnMicaBaseAltSecondary,
        /// <summary>
        /// #411c1c1c 26% opacity / #302c2c 80% opacity
        /// </summary>
        BackgroundFillColorLayerDefault,
        /// <summary>
        /// #02000000 2% opacity / #11FFFFFF 7% opacity
        /// </summary>
        BackgroundFillColorLayerAlt,
        #endregion
        #region BackgroundFillColorSolidBackgroundBrush
        /// <summary>
        /// #f3f3f3 / #1c1c1c 97% opacity
        /// </summary>
        BackgroundFillColorAcrylicBackgroundDefault,
        /// <summary>
        /// #f3f3f3 / #1c1c1c
        /// </summary>
        BackgroundFillColorSolidBackgroundDefault,
        /// <summary>
        /// #f9f9f9 / #1c1c1c
        /// </summary>
        BackgroundFillColorSolidBackgroundSecondary,
        /// <summary>
        /// #ffffff / #2b3038
        /// </summary>
        BackgroundFillColorSolidBackgroundTertiary,
        /// <summary>
        /// #ffffff / #303030
        /// </summary>
        BackgroundFillColorSolidBackgroundSenary,
        /// <summary>
        /// #ffffff / #323232
        /// </summary>
        BackgroundFillColorSolidBackgroundQuarternary,
        #endregion

        #region Shadows
        /// <summary>
        /// #0000000C 5% opacity / #00000026 15% opacity
        /// </summary>
        ShadowsDialog,
        /// <summary>
        /// #0000000C 5% opacity / #00000026 15% opacity
        /// </summary>
        ShadowsTooltip,
        #endregion

        #region Shell resources
        /// <summary>
        /// #000000e4 89% opacity / #ffffffe4 89% opacity
        /// </summary>
        ShellFillColorCaptionCloseTextPrimary,
        /// <summary>
        /// #616161 / #a1a1a1 100% opacity
        /// </summary>
        ShellFillColorCaptionCloseTextSecondary,
        /// <summary>
        /// #0000000a 4% opacity / #ffffff13 8% opacity
        /// </summary>
        ShellFillColorCaptionControlCloseFillPrimary,
        /// <summary>
        /// #00000066 40% opacity / #ffffff4d 30% opacity
        /// </summary>
        ShellFillColorCaptionControlCloseFillSecondary,
        #endregion

        #endregion

        #region Sets of fonts tokens and brushes tokens
        /// <summary>
        /// #ff2890eb 100% opacity / #ff4BB3FF 100% opacity
        /// </summary>
        DismissButtonHoverBackground,
        /// <summary>
        /// #E6E6E6 / #1C1C1C
        /// </summary>
        SurfaceBackgroundTertiary,
        /// <summary>
        /// #FFFF00FF / #28212CFF
        /// </summary>
        PurpleDark,
        /// <summary>
        /// #0066ff 100% opacity / #0066ff 100% opacity
        /// </summary>
        Blue,

        #endregion

        #endregion
    }
}
