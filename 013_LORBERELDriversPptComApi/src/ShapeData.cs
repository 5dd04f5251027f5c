using System;
using System.Diagnostics;
using NetOffice.OfficeApi;
using NetOffice.OfficeApi.Enums;
using NetOffice.PowerPointApi;
using LORBEREL.Common;
using LORBEREL.Common.Dom;
using LORBEREL.Core;
using Color = LORBEREL.Common.Dom.Color;
using Font = NetOffice.PowerPointApi.Font;
using Hyperlink = LORBEREL.Common.Dom.Hyperlink;
using Point = LORBEREL.Core.Point;
using Size = LORBEREL.Common.Size;
using Shape = NetOffice.PowerPointApi.Shape;
using FillFormat = NetOffice.PowerPointApi.FillFormat;
using LineFormat = NetOffice.PowerPointApi.LineFormat;
using ShadowFormat = NetOffice.PowerPointApi.ShadowFormat;
using ThreeDFormat = NetOffice.PowerPointApi.ThreeDFormat;
using TextFrame2 = NetOffice.PowerPointApi.TextFrame2;
using TextRange2 = NetOffice.OfficeApi.TextRange2;
using Font2 = NetOffice.OfficeApi.Font2;

namespace LORBEREL.Drivers.PptComApi
{
    /// <summary>
    /// Holds relevant information about a slide's shape in a different way.
    /// </summary>
    [DebuggerDisplay("Name={Name}")]
    public class ShapeData
    {
        #region Fields

        /// <summary>
        /// The shape's name.
        /// </summary>
        public string Name;

        
        /// <summary>
        /// Shape's type.
        /// </summary>
        public MsoShapeType ShapeType;

        /// <summary>
        /// Contains information bout a AutoShape on a slide.
        /// </summary>
        public MsoAutoShapeType AutoShapeType;

        /// <summary>
        /// its shape
        /// </summary>
        public Shape Shape;

        private FillFormat _cachedFill;
        private LineFormat _cachedLine;
        private ShadowFormat _cachedShadow;
        private ThreeDFormat _cachedThreeD;
        private TextFrame2 _cachedTextFrame2;
        private TextRange2 _cachedTextRange;
        private Font2 _cachedFont;

        #endregion

        #region Properties

        /// <summary>
        /// True for brabetro shapes; false for user designed shapes (i.e. pictures).
        /// </summary>
        public bool IsBrabetroShape { get; set; }

        /// <summary>
        /// Keeps track of the shape's usage.
        /// </summary>
        public bool IsInUse { get; set; }

        /// <summary>
        /// Shape is unused and can be freed.
        /// </summary>
        public bool IsUnused => !IsInUse;

        /// <summary>
        /// Is shape a text box.
        /// </summary>
        public bool IsTextBox => ShapeType == MsoShapeType.msoTextBox;

        /// <summary>
        /// Is this shape a line.
        /// </summary>
        public bool IsLine => ShapeType == MsoShapeType.msoLine;

        /// <summary>
        /// Is shape freeform.
        /// </summary>
        public bool IsFreeForm => ShapeType == MsoShapeType.msoFreeform;

        #region Coordinates and sizes

        /// <summary>
        /// The shape's position.
        /// </summary>
        public Point Position { get; set; }

        /// <summary>
        /// size of the shape
        /// </summary>
        public Size Size { get; set; }

        #endregion

        #region Visibility

        /// <summary>
        /// Shape is visible or not.
        /// </summary>
        public MsoTriState Visible { get; set; }
        #endregion

        /// <summary>
        /// Sets the text frame settings.
        /// </summary>
        public TextFrameSettings TextFrame { get; set; }


        public Hyperlink Hyperlink { get; set; } = new Hyperlink {Address = string.Empty, SubAddress = string.Empty};

        /// <summary>
        /// Sets the shape's background color
        /// </summary>
        public BackgroundColorSettings BackgroundSettings { get; set; }

        /// <summary>
        /// Shape's border settings.
        /// </summary>
        public bool IsBorderVisible { get; set; }

        public float BorderWeightInPoints { get; set; }

        public MsoLineStyle BorderStyle { get; set; }

        public MsoLineDashStyle BorderDashStyle { get; set; }

        public Color BorderColor { get; set; }

        /// <summary>
        /// Should shadows be visible?
        /// </summary>
        public bool ShadowVisible { get; set; }

        public ThreeD ThreeD { get; private set; } = new ThreeD();
        
        internal FillFormat CachedFill => _cachedFill ?? (_cachedFill = Shape.Fill);
        internal LineFormat CachedLine => _cachedLine?? (_cachedLine = Shape.Line);
        internal ShadowFormat CachedShadow => _cachedShadow ?? (_cachedShadow = Shape.Shadow);
        internal ThreeDFormat CachedThreeD => _cachedThreeD ?? (_cachedThreeD = Shape.ThreeD);
        internal TextFrame2 CachedTextFrame2 => _cachedTextFrame2 ?? (_cachedTextFrame2 = Shape.TextFrame2);
        internal TextRange2 CachedTextRange => _cachedTextRange ?? (_cachedTextRange = CachedTextFrame2.TextRange);
        internal Font2 CachedFont => _cachedFont ?? (_cachedFont = CachedTextRange.Font);

        #endregion
        #region Methods

        internal void ClearCachedProxies()
        {
            _cachedFill = null;
            _cachedLine = null;
            _cachedShadow = null;
            _cachedThreeD = null;
            _cachedFont = null;
            _cachedTextRange = null;
            _cachedTextFrame2 = null;
        }
        /// <summary>
        /// Updates (if needed) a shape's property.
        /// </summary>
        /// <typeparam name="T">Property type that should be updated.</typeparam>
        /// <param name="getter">A function that returns the current value of the property</param>
        /// <param name="setter">A function that sets the value of the property.</param>
        /// <param name="newValue">The new value of the property.</param>
        /// <remarks>This is to avoid making too many queries to a slide.</remarks>
        public void Update<T>(Func<ShapeData,T> getter, Action<Shape, T> setter, T newValue)
        {
            T currentValue = getter.Invoke(this);
            
            if (Equals(currentValue, newValue))
                return;

            setter.Invoke(Shape, newValue);
        }

        public void UpdateIfDelta(Func<ShapeData, double> getter, Action<Shape, double> setter, double newValue)
        {
            var currentValue = getter.Invoke(this);
            int delta = 2;
            if (Math.Abs(currentValue - newValue) < delta)
                return;

            setter.Invoke(Shape, newValue);
        }

        public bool ShapeHasFontNameNull => string.IsNullOrEmpty(TextFrame.TextRange.Font.FontName);

        #endregion
    }

    public class ThreeD
    {
        public MsoBevelType BevelTopType { get; set; }
        public MsoLightRigType PresetLighting { get; set; }
        public MsoPresetMaterial PresetMaterial { get; set; }
        public float BevelTopInset { get; set; }
        public float BevelTopDepth { get; set; }
        public float LightAngle { get; set; }
        public MsoReflectionType ReflectionType { get; set; }
        public float ContourWidth  { get; set; }
        public System.Drawing.Color ContourColor { get; set; }


        public override bool Equals(object obj)
        {
            var other = obj as ThreeD;
            return other != null &&
                   BevelTopType == other.BevelTopType &&
                   PresetLighting == other.PresetLighting &&
                   PresetMaterial == other.PresetMaterial &&
                   BevelTopInset == other.BevelTopInset &&
                   BevelTopDepth == other.BevelTopDepth &&
                   LightAngle == other.LightAngle &&
                   ReflectionType == other.ReflectionType &&
                   ContourWidth == other.ContourWidth &&
                   ContourColor == other.ContourColor;
        }

        public override int GetHashCode()
        {
            var hashCode = 1278406963;
            hashCode = hashCode * -1521134295 + BevelTopType.GetHashCode();
            hashCode = hashCode * -1521134295 + PresetLighting.GetHashCode();
            hashCode = hashCode * -1521134295 + PresetMaterial.GetHashCode();
            hashCode = hashCode * -1521134295 + BevelTopInset.GetHashCode();
            hashCode = hashCode * -1521134295 + BevelTopDepth.GetHashCode();
            hashCode = hashCode * -1521134295 + LightAngle.GetHashCode();
            hashCode = hashCode * -1521134295 + ReflectionType.GetHashCode();
            hashCode = hashCode * -1521134295 + ContourColor.GetHashCode();
            hashCode = hashCode * -1521134295 + ContourWidth.GetHashCode();
            return hashCode;
        }
    }

    /// <summary>
    /// Background settings for a shape.
    /// </summary>
    public class BackgroundColorSettings
    {
        #region Properties

        /// <summary>
        /// Shape's color (background).
        /// </summary>
        public Color Color { get; set; }

        /// <summary>
        /// Sets the shape's color using theme's colors
        /// </summary>
        public MsoThemeColorIndex ThemeColor { get; set; }

        /// <summary>
        /// How should a shape be filled (color, gradient or none)
        /// </summary>
        public FillType FillType { get; set; }

        /// <summary>
        /// True if shape should be visible.
        /// </summary>
        public bool IsFillVisible => FillType == FillType.Solid;

        #endregion
    }
}
