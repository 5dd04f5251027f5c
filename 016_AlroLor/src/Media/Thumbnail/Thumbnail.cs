/*
 * A clickable thumbnail built on ButtonBase that holds a title, an image source, a command and an
 * automation id as dependency properties for its default style to present. On click it first runs
 * OnClickCommand with its DataContext as the argument and then does the normal button click
 * handling. It listens to its own RequestBringIntoView event and can stop those requests from
 * reaching any ancestors, controlled by AllowBringIntoViewRequests.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace AlroLor.Media.Thumbnail
{
    [TemplatePart(Name = "PART_ClickContainer", Type = typeof(FrameworkElement))]
    public class Thumbnail : ButtonBase
    {
        /// <summary>
        /// The default is true, so bring-into-view requests pass through until a consumer sets this
        /// to false.
        /// </summary>
        public static readonly DependencyProperty AllowBringIntoViewRequestsProperty = DependencyProperty.Register(
            "AllowBringIntoViewRequests", typeof(bool), typeof(Thumbnail), new PropertyMetadata(true));

        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
            "Title", typeof(string), typeof(Thumbnail), new PropertyMetadata(null));

        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register(
            "ImageSource", typeof(ImageSource), typeof(Thumbnail), new PropertyMetadata(null));

        public static readonly DependencyProperty OnClickCommandProperty = DependencyProperty.Register(
            "OnClickCommand", typeof(ICommand), typeof(Thumbnail), new PropertyMetadata(null));

        public static readonly DependencyProperty ImageAutomationIdProperty = DependencyProperty.Register(
            "ImageAutomationId", typeof(string), typeof(Thumbnail), new PropertyMetadata(null));

        static Thumbnail()
        {
            // Points the default style key at Thumbnail, so the control is drawn from a style
            // keyed on its own type rather than the one ButtonBase would use.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Thumbnail),
                new FrameworkPropertyMetadata(typeof(Thumbnail)));
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public Thumbnail()
        {
            // The handler receives requests raised by this element and requests bubbling up from
            // elements inside it.
            RequestBringIntoView += RequestBringIntoViewHandler;
        }

        /// <summary>
        /// Represents a property that is controlling the bubbling of the RequestBringIntoView routed event. 
        /// Default value of this property is true.
        /// </summary>
        public bool AllowBringIntoViewRequests
        {
            get => (bool) GetValue(AllowBringIntoViewRequestsProperty);
            set => SetValue(AllowBringIntoViewRequestsProperty, value);
        }

        public string Title
        {
            get => (string) GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public ImageSource ImageSource
        {
            get => (ImageSource) GetValue(ImageSourceProperty);
            set => SetValue(ImageSourceProperty, value);
        }

        public ICommand OnClickCommand
        {
            get => (ICommand) GetValue(OnClickCommandProperty);
            set => SetValue(OnClickCommandProperty, value);
        }

        public string ImageAutomationId
        {
            get => (string) GetValue(ImageAutomationIdProperty);
            set => SetValue(ImageAutomationIdProperty  , value);
        }

        /// <summary>
        /// Bring into view request handler, that turns the request processing on/off
        /// </summary>
        private void RequestBringIntoViewHandler(object sender, RequestBringIntoViewEventArgs e)
        {
            // The flag is read on each request, so changing it takes effect for the next request.
            if (!AllowBringIntoViewRequests)
            {
                // A handled event stops bubbling, so ancestors such as a ScrollViewer do not
                // scroll this element into view.
                e.Handled = true;
            }
        }

        protected override void OnClick()
        {
            // DataContext is passed instead of CommandParameter, and a null command is skipped;
            // running this before base.OnClick means the command acts before Click handlers and
            // the inherited Command.
            OnClickCommand?.Execute(DataContext);
            base.OnClick();
        }
    }
}
