/*
 * A step indicator control whose Index, IndexParam, Title and Number are WPF dependency
 * properties, so a parent can set or bind them. The constructor makes the control its own
 * DataContext, letting its XAML bind to these properties by name. As a result, a DataContext from
 * the parent is not inherited inside the control.
 */
namespace UI.Views.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for NavigationStep.xaml
    /// </summary>
    public partial class NavigationStep : UserControl
    {
        public NavigationStep()
        {
            this.InitializeComponent();
            this.DataContext = this;
        }

        /// <summary>
        /// The two int properties default to 0 and the two string properties to string.Empty, so an
        /// unset Title or Number reads as empty rather than null.
        /// </summary>
        public static readonly DependencyProperty IndexProperty =
            DependencyProperty.Register("Index", typeof(int), typeof(NavigationStep), new PropertyMetadata(0));

        public int Index
        {
            get => (int)this.GetValue(IndexProperty);
            set => this.SetValue(IndexProperty, value);
        }

        public static readonly DependencyProperty IndexParamProperty =
            DependencyProperty.Register("IndexParam", typeof(int), typeof(NavigationStep), new PropertyMetadata(0));

        public int IndexParam
        {
            get => (int)this.GetValue(IndexParamProperty);
            set => this.SetValue(IndexParamProperty, value);
        }

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(NavigationStep), new PropertyMetadata(string.Empty));

        public string Title
        {
            get => (string)this.GetValue(TitleProperty);
            set => this.SetValue(TitleProperty, value);
        }

        public static readonly DependencyProperty NumberProperty =
            DependencyProperty.Register("Number", typeof(string), typeof(NavigationStep), new PropertyMetadata(string.Empty));

        public string Number
        {
            get => (string)this.GetValue(NumberProperty);
            set => this.SetValue(NumberProperty, value);
        }
    }
}
