/*
 * Holds five fixed 3D presets and applies them to PowerPoint shapes. Each preset covers bevel,
 * lighting, material and light angle, and one of them also sets reflection and contour.
 * GetThreeDSettings maps each VisualShapeType to a preset and throws for any type it does not
 * list. ApplyThreeDSettings then compares the ShapeData's ThreeD snapshot with that preset. It
 * writes only the properties that differ, through CachedThreeD or the shape's Reflection.
 * SetReflectionNone and Set3DVisibilityHidden switch effects off, and they too write only when the
 * current value differs.
 */
using System;
using System.Drawing;
using NetOffice.PowerPointApi;
using NetOffice.OfficeApi.Enums;
using LORBEREL.Common;

namespace LORBEREL.Drivers.PptComApi.Renderers
{
    public class ThreeDUtils
    {
        /// <summary>
        /// Band and block preset; it differs from the task preset only in its three-point lighting
        /// rig and its deeper bevel (1.5 against 1).
        /// </summary>
        private static readonly ThreeD ThreeDSettingsTimeband = new ThreeD
        {
            BevelTopType = MsoBevelType.msoBevelCircle,
            PresetLighting = MsoLightRigType.msoLightRigThreePoint,
            PresetMaterial = MsoPresetMaterial.msoMaterialWarmMatte,
            BevelTopInset = 13,
            BevelTopDepth = 1.5f,
            LightAngle = 145f
        };

        /// <summary>
        /// This is the only preset that sets reflection and contour. The other presets leave
        /// ReflectionType, ContourWidth and ContourColor at ThreeD's defaults. ApplyThreeDSettings
        /// compares those fields too, so applying another preset writes the defaults wherever the
        /// shape differs.
        /// </summary>
        private static readonly ThreeD ThreeDSettingsMultipleTimeband = new ThreeD
        {
            BevelTopType = MsoBevelType.msoBevelCircle,
            PresetLighting = MsoLightRigType.msoLightRigBalanced,
            PresetMaterial = MsoPresetMaterial.msoMaterialMatte,
            BevelTopInset = 10f,
            BevelTopDepth = 3f,
            LightAngle = 20f,
            ReflectionType = MsoReflectionType.msoReflectionTypeNone,
            ContourWidth = 0.2f,
            ContourColor = ColorTranslator.FromHtml("#E1E1E1"),
        };

        /// <summary>
        /// Task preset: balanced lighting with the same inset and light angle as the band preset,
        /// but a shallower bevel.
        /// </summary>
        private static readonly ThreeD ThreeDSettingsTask = new ThreeD
        {
            BevelTopType = MsoBevelType.msoBevelCircle,
            PresetLighting = MsoLightRigType.msoLightRigBalanced,
            PresetMaterial = MsoPresetMaterial.msoMaterialWarmMatte,
            BevelTopInset = 13,
            BevelTopDepth = 1f,
            LightAngle = 145f
        };

        /// <summary>
        /// Milestone preset: a smaller bevel inset of 6 and a light angle of 0, suited to the many
        /// small shape types mapped to it.
        /// </summary>
        private static readonly ThreeD ThreeDSettingsMilestone = new ThreeD
        {
            BevelTopType = MsoBevelType.msoBevelCircle,
            PresetLighting = MsoLightRigType.msoLightRigThreePoint,
            PresetMaterial = MsoPresetMaterial.msoMaterialWarmMatte,
            BevelTopInset = 6,
            BevelTopDepth = 1f,
            LightAngle = 0f
        };

        /// <summary>
        /// Elapsed-time preset: the bevel depth of 11 is far larger than the inset of 1, the
        /// reverse of the other presets.
        /// </summary>
        private static readonly ThreeD ThreeDSettingsElapsedTime = new ThreeD
        {
            BevelTopType = MsoBevelType.msoBevelCircle,
            PresetLighting = MsoLightRigType.msoLightRigThreePoint,
            PresetMaterial = MsoPresetMaterial.msoMaterialWarmMatte,
            BevelTopInset = 1,
            BevelTopDepth = 11,
            LightAngle = 0
        };

        /// <summary>
        /// The reflection type is read first and written only if it isn't already None, which
        /// avoids a needless COM write.
        /// </summary>
        public static void SetReflectionNone(ShapeData shapeData)
        {
            shapeData.Shape.Reflection.Use(reflection =>
            {
                if (reflection.Type != MsoReflectionType.msoReflectionTypeNone)
                {
                    reflection.Type = MsoReflectionType.msoReflectionTypeNone;
                }
            });
        }

        /// <summary>
        /// Both msoTrue and a mixed state lead to the write; only a shape that is already msoFalse
        /// is skipped.
        /// </summary>
        public static void Set3DVisibilityHidden(ShapeData shapeData)
        {
            var threeD = shapeData.CachedThreeD;
            if (threeD.Visible != MsoTriState.msoFalse)
            {
                threeD.Visible = MsoTriState.msoFalse;
            }
        }

        public static void ApplyThreeDSettings(ShapeData shapeData, ThreeD expectedSettings)
        {
            // When the whole snapshot already equals the preset, the method returns without
            // touching CachedThreeD or Reflection.
            if (shapeData.ThreeD.Equals(expectedSettings))
            {
                return;
            }

            // currentThreeD is the snapshot used for comparing; threeD is the COM format object
            // that receives the writes.
            var currentThreeD = shapeData.ThreeD;
            var threeD = shapeData.CachedThreeD;

            if (currentThreeD.BevelTopType != expectedSettings.BevelTopType)
            {
                threeD.BevelTopType = expectedSettings.BevelTopType;
            }

            if (currentThreeD.PresetLighting != expectedSettings.PresetLighting)
            {
                threeD.PresetLighting = expectedSettings.PresetLighting;
            }

            if (currentThreeD.PresetMaterial != expectedSettings.PresetMaterial)
            {
                threeD.PresetMaterial = expectedSettings.PresetMaterial;
            }

            // Float settings are compared with SafeEquals, while enum settings use !=.
            if (!currentThreeD.BevelTopInset.SafeEquals(expectedSettings.BevelTopInset))
            {
                threeD.BevelTopInset = expectedSettings.BevelTopInset;
            }

            if (!currentThreeD.BevelTopDepth.SafeEquals(expectedSettings.BevelTopDepth))
            {
                threeD.BevelTopDepth = expectedSettings.BevelTopDepth;
            }

            if (!currentThreeD.LightAngle.SafeEquals(expectedSettings.LightAngle))
            {
                threeD.LightAngle = expectedSettings.LightAngle;
            }

            // Reflection is a property of the shape rather than of the 3D format, so it is written
            // through Shape.Reflection.
            if (currentThreeD.ReflectionType != expectedSettings.ReflectionType)
            {
                shapeData.Shape.Reflection.Use(reflection =>

                {
                    reflection.Type = expectedSettings.ReflectionType;
                });
            }

            if (!currentThreeD.ContourWidth.SafeEquals(expectedSettings.ContourWidth))
            {
                threeD.ContourWidth = expectedSettings.ContourWidth;
            }

            // The contour color is compared as a System.Drawing.Color and written as an OLE RGB
            // integer.
            if (currentThreeD.ContourColor != expectedSettings.ContourColor)
            {
                threeD.ContourColor.Use(contourColor => { contourColor.RGB = ColorTranslator.ToOle(expectedSettings.ContourColor); });
            }
        }

        /// <summary>
        /// Every VisualShapeType used with 3D must appear in one of these groups; a type missing
        /// here reaches the default case and throws ArgumentOutOfRangeException.
        /// </summary>
        public static ThreeD GetThreeDSettings(VisualShapeType shapeType)
        {
            switch (shapeType)
            {
                case VisualShapeType.PolygonBand:
                case VisualShapeType.Block:
                case VisualShapeType.MultipleBand:
                case VisualShapeType.ColumnHeaderShape:
                case VisualShapeType.Band:
                    return ThreeDSettingsTimeband;
                case VisualShapeType.StartBand:
                case VisualShapeType.EndBand:
                case VisualShapeType.MidBand:
                    return ThreeDSettingsMultipleTimeband;
                case VisualShapeType.Range:
                case VisualShapeType.Arrow:
                case VisualShapeType.Task:
                case VisualShapeType.Callout:
                case VisualShapeType.ThresholdMarker:
                case VisualShapeType.PrimaryBaselineRange:
                case VisualShapeType.SecondaryBaselineRange:
                case VisualShapeType.Chevron:
                case VisualShapeType.Ribbon:
                    return ThreeDSettingsTask;
                case VisualShapeType.Milestone:
                case VisualShapeType.GroupMilestone:
                case VisualShapeType.Rectangle:
                case VisualShapeType.RoundedRectangle:
                case VisualShapeType.DecisionPoint:
                case VisualShapeType.Round:
                case VisualShapeType.SegmentArrow:
                case VisualShapeType.ProjectedBand:
                case VisualShapeType.ProjectedBand2:
                case VisualShapeType.Triangle:
                case VisualShapeType.InvertedTriangle:
                case VisualShapeType.Diamond:
                case VisualShapeType.Star:
                case VisualShapeType.Flag:
                case VisualShapeType.Circle:
                case VisualShapeType.Square:
                case VisualShapeType.ArrowUp:
                case VisualShapeType.ArrowDown:
                case VisualShapeType.Cross:
                case VisualShapeType.Heart:
                    return ThreeDSettingsMilestone;
                case VisualShapeType.FlowArrow:
                case VisualShapeType.Hexagon:
                case VisualShapeType.Pentagon:
                case VisualShapeType.Trapezoid:
                case VisualShapeType.Pentagon2:
                    return ThreeDSettingsElapsedTime;
                default:
                    throw new ArgumentOutOfRangeException(nameof(shapeType));
            }
        }
    }
}
