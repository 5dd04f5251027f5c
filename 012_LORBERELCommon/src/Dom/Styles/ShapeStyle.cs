using System;
using System.Xml.Serialization;

namespace LORBEREL.Common.Dom.Styles
{
    /// <summary>
    /// Defines the style for various common shapes in the timeline
    /// </summary>
    [Serializable]
    public  class ShapeStyle : VisualStyle
	{
        /// <summary>
        /// default constructor
        /// </summary>
        public ShapeStyle() { }

        /// <summary>
        /// parent constructor
        /// </summary>
        /// <param name="parentStyle"></param>
        public ShapeStyle(ShapeStyle parentStyle) : base(parentStyle) { }

        /// <summary>
        /// ApplyStyle
        /// </summary>
        /// <param name="style"></param>
		public override void ApplyStyle(Style style)
        {
            this.ApplyNonFontOrColorStyle(style);
            this.ApplyFontOrColorStyle(style);
            base.ApplyStyle(style);
		}

		/// <summary>
		/// ApplyNonFontOrColorStyle
		/// </summary>
		/// <param name="style"></param>
		public override void ApplyNonFontOrColorStyle(Style style)
		{
			ShapeStyle otherStyle = (ShapeStyle)style;
			this.Width = otherStyle.Width;
			this.Height = otherStyle.Height;

			base.ApplyNonFontOrColorStyle(style);
		}

        /// <summary>
        /// Allows to apply a style partially, using a dictionnary of options defining properties that should be preserved + a base style to complete with.
        /// </summary>
        /// <param name="style"></param>
        /// <param name="options"></param>
        public override void PartialApplyStyle(Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            ShapeStyle otherStyle = (ShapeStyle)style;
            PartialApplyStyle_ShapeSize(otherStyle, options);
            
            base.PartialApplyStyle(style, options);
        }

        private void PartialApplyStyle_ShapeSize(Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            if (options.HasFlag(PreserveFormattingOnApplyStyleOptions.KeepItemsShapes))
                return;

            ShapeStyle otherStyle = (ShapeStyle)style;
            Width = otherStyle.Width;
            Height = otherStyle.Height;
        }
	}
}
