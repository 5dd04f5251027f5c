/*
 * A UserControl that declares six brush-valued dependency properties, each with its own
 * solid-colour default, and has no other members or logic.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AlroLor.Misc.TimelineSketch
{
    public class TimelineSketch : UserControl
    {
        /// <summary>
        /// Each default brush is created once, when the class is initialised, so every
        /// TimelineSketch without a value of its own reads that same brush object through this
        /// property.
        /// </summary>
        public static readonly DependencyProperty Color1Property = DependencyProperty.Register(
            "Color1", typeof(Brush), typeof(TimelineSketch),
            new PropertyMetadata(new SolidColorBrush(Color.FromRgb(0x6f, 0xbf, 0x50))));

        public static readonly DependencyProperty Color2Property = DependencyProperty.Register(
            "Color2", typeof(Brush), typeof(TimelineSketch),
            new PropertyMetadata(new SolidColorBrush(Color.FromRgb(0x2a, 0x4f, 0x75))));

        public static readonly DependencyProperty Color3Property = DependencyProperty.Register(
            "Color3", typeof(Brush), typeof(TimelineSketch),
            new PropertyMetadata(new SolidColorBrush(Color.FromRgb(0x44, 0xb0, 0xd2))));

        public static readonly DependencyProperty Color4Property = DependencyProperty.Register(
            "Color4", typeof(Brush), typeof(TimelineSketch),
            new PropertyMetadata(new SolidColorBrush(Color.FromRgb(0xa8, 0x47, 0xb0))));

        public static readonly DependencyProperty Color5Property = DependencyProperty.Register(
            "Color5", typeof(Brush), typeof(TimelineSketch),
            new PropertyMetadata(new SolidColorBrush(Color.FromRgb(0x6e, 0x3f, 0x9f))));

        public static readonly DependencyProperty Color6Property = DependencyProperty.Register(
            "Color6", typeof(Brush), typeof(TimelineSketch),
            new PropertyMetadata(new SolidColorBrush(Color.FromRgb(0xa5, 0xa5, 0xa8))));

        /// <summary>
        /// Setting one of these properties replaces the brush for that instance only and leaves the
        /// shared default untouched for the others. Because the type is Brush, null is accepted as
        /// a value. Each wrapper reads and writes only its own dependency property, so bindings and
        /// styles that target the registered property bypass this accessor.
        /// </summary>
        public Brush Color1
        {
            get => (Brush) GetValue(Color1Property);
            set => SetValue(Color1Property, value);
        }

        public Brush Color2
        {
            get => (Brush) GetValue(Color2Property);
            set => SetValue(Color2Property, value);
        }

        public Brush Color3
        {
            get => (Brush) GetValue(Color3Property);
            set => SetValue(Color3Property, value);
        }

        public Brush Color4
        {
            get => (Brush) GetValue(Color4Property);
            set => SetValue(Color4Property, value);
        }

        public Brush Color5
        {
            get => (Brush) GetValue(Color5Property);
            set => SetValue(Color5Property, value);
        }

        public Brush Color6
        {
            get => (Brush) GetValue(Color6Property);
            set => SetValue(Color6Property, value);
        }
    }
}
