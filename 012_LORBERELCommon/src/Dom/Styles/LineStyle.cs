using System;
using System.Xml.Serialization;

namespace LORBEREL.Common.Dom.Styles
{
    /// <summary>
    /// defines the visual appearance for lines
    /// </summary>
    [Serializable]
    public class LineStyle : Style
	{
        /// <summary>
        /// default constructor
        /// </summary>
        public LineStyle() { }

        /// <summary>
        /// parent constructor
        /// </summary>
        /// <param name="parentStyle"></param>
        public LineStyle(LineStyle parentStyle) : base(parentStyle) { }

        /// <summary>
        /// color of line
        /// </summary>
        public  Brush LineColor
        {
            get { return GetPropertyValue<Brush>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// weight of lines
        /// </summary>
        public  float LineWeight
        {
            get { return GetPropertyValue<float>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// type of line
        /// </summary>
        public  LineType LineType
        {
            get { return GetPropertyValue<LineType>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// ApplyStyle
        /// </summary>
        /// <param name="style"></param>
        public override void ApplyStyle(Style style)
        {
            this.ApplyNonFontOrColorStyle(style);
            this.ApplyFontOrColorStyle(style);
        }

        /// <summary>
        /// ApplyFontOrColorStyle
        /// </summary>
        /// <param name="style"></param>
        public override void ApplyFontOrColorStyle(Style style)
        {
            LineStyle otherStyle = (LineStyle)style;
            LineColor = otherStyle.LineColor;
        }

        /// <summary>
        /// ApplyNonFontOrColorStyle
        /// </summary>
        /// <param name="style"></param>
        public override void ApplyNonFontOrColorStyle(Style style)
        {
            LineStyle otherStyle = (LineStyle)style;
            LineWeight = otherStyle.LineWeight;
            LineType = otherStyle.LineType;
        }

        /// <summary>
        /// Allows to apply a style partially, using a dictionnary of options defining properties that should be preserved + a base style to complete with.
        /// </summary>
        /// <param name="style"></param>
        /// <param name="options"></param>
        public override void PartialApplyStyle(Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            PartialApplyStyle_ColorProperties(style, options);
			
            LineStyle otherStyle = (LineStyle)style;
            LineWeight = otherStyle.LineWeight;
            LineType = otherStyle.LineType;
        }

        private void PartialApplyStyle_ColorProperties(Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            if (options.HasFlag(PreserveFormattingOnApplyStyleOptions.KeepColors))
                return;

            LineStyle otherStyle = (LineStyle)style;
            LineColor = otherStyle.LineColor;
        }
	}
}
