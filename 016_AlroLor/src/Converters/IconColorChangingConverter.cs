/*
 * Recolours a DrawingImage by cloning its drawing and setting every solid fill and pen brush to
 * one colour. The colour comes from a theme resource named by the converter parameter. It works as
 * a markup extension so XAML can create it inline. Any value that is not a DrawingImage is
 * returned unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Application = System.Windows.Application;
using System.Windows.Markup;
using AlroLor.Markup;

namespace AlroLor.Converters
{
    public class IconColorChangingConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returning this lets XAML use the converter inline without declaring it as a
            // resource.
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DrawingImage drawingImage)
            {
                ThemeResourceConverter themeResourceConverter = new ThemeResourceConverter();
                // The parameter carries the theme resource, and the result is parsed as a colour
                // string, so it must be text that ColorConverter accepts.
                object colorString = themeResourceConverter.Convert(parameter, null, null, null);
                // CloneCurrentValue gives a modifiable copy, so the source image, which may be
                // frozen or shared, keeps its original colours. The cast requires the image's
                // Drawing to be a DrawingGroup.
                DrawingGroup newDrawingGroup = (DrawingGroup)drawingImage.Drawing.CloneCurrentValue();
                UpdateBrushes(newDrawingGroup, (Color)ColorConverter.ConvertFromString(colorString.ToString()));
                return new DrawingImage(newDrawingGroup);
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Walks the drawing tree recursively. Only SolidColorBrush fills and pen brushes are
        /// recoloured; other brush types and other drawing kinds are left as they are.
        /// </summary>
        private void UpdateBrushes(Drawing drawing, Color color)
        {
            if (drawing is GeometryDrawing geometryDrawing)
            {
                if (geometryDrawing.Brush is SolidColorBrush solidColorBrush)
                {
                    solidColorBrush.Color = color;
                }

                if (geometryDrawing.Pen?.Brush is SolidColorBrush penSolidColorBrush)
                {
                    penSolidColorBrush.Color = color;
                }
            }
            else if (drawing is DrawingGroup drawingGroup)
            {
                foreach (var child in drawingGroup.Children)
                {
                    UpdateBrushes(child, color);
                }
            }
        }
    }
}
