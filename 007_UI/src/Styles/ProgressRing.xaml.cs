using System.Windows;
using System.Windows.Media;

namespace UI.Styles
{
    /// <summary>
    /// Interaction logic for ProgressRing.xaml
    /// </summary>
    public partial class ProgressRing
    {
        /// <summary>
        /// Defines the thickness of the ring.
        /// </summary>
        public static readonly DependencyProperty RingStrokeThicknessProperty = DependencyProperty.Register("RingStrokeThickness", typeof(double), typeof(ProgressRing), new PropertyMetadata(2.0));

        /// <summary>
        /// Defines the width.
        /// </summary>
        public static readonly DependencyProperty RingWidthProperty = DependencyProperty.Register("RingWidth", typeof(double), typeof(ProgressRing), new PropertyMetadata(16.0));

        /// <summary>
        /// Defines the height.
        /// </summary>
        public static readonly DependencyProperty RingHeightProperty = DependencyProperty.Register("RingHeight", typeof(double), typeof(ProgressRing), new PropertyMetadata(16.0));

        /// <summary>
        /// Defines the IsSplashScreen property.
        /// </summary>
        public static readonly DependencyProperty IsSplashScreenProperty = DependencyProperty.Register("IsSplashScreen", typeof(bool), typeof(ProgressRing), new PropertyMetadata(false));

        /// <summary>
        /// Defines the RingColor property.
        /// </summary>
        public static readonly DependencyProperty RingColorProperty = DependencyProperty.Register("RingColor", typeof(Color), typeof(ProgressRing), new PropertyMetadata(Colors.White));

        /// <summary>
        /// Defines the RingRadius property.
        /// </summary>
        public static readonly DependencyProperty RingRadiusProperty = DependencyProperty.Register("RingRadius", typeof(double), typeof(ProgressRing), new PropertyMetadata(7.25));

        /// <summary>
        /// Gets or sets the thickness of the ring.
        /// </summary>
        public double RingStrokeThickness
        {
            get { return (double)GetValue(RingStrokeThicknessProperty); }
            set { SetValue(RingStrokeThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        public double RingWidth
        {
            get { return (double)GetValue(RingWidthProperty); }
            set { SetValue(RingWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        public double RingHeight
        {
            get { return (double)GetValue(RingHeightProperty); }
            set { SetValue(RingHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets the IsSplashScreen property.
        /// </summary>
        public bool IsSplashScreen
        {
            get { return (bool)GetValue(IsSplashScreenProperty); }
            set { SetValue(IsSplashScreenProperty, value); }
        }

        /// <summary>
        /// Gets or sets the RingColor property.
        /// </summary>
        public Color RingColor
        {
            get { return (Color)GetValue(RingColorProperty); }
            set { SetValue(RingColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the RingRadius property.
        /// </summary>
        public double RingRadius
        {
            get { return (double)GetValue(RingRadiusProperty); }
            set { SetValue(RingRadiusProperty, value);}
        }

        public ProgressRing()
        {
            // The XAML starts a one-second 0-to-360 rotation of the grid when loaded and repeats
            // it forever; RenderTransformOrigin 0.5,0.5 keeps it turning on its centre.
            InitializeComponent();
        }
    }
}
