/*
 * Extends the platform combo box with an optional animated popup, icon recolouring of the selected
 * item, and a command run when the selection changes while the popup is open. OnApplyTemplate
 * connects everything: it attaches the selection and first-open handlers, finds the toggle button
 * and popup in the template, and fetches the open and close storyboards from resources. Toggling
 * the button measures the popup once if no height is set, then starts a storyboard on the popup.
 * Selection changes pass the new item to Command and can recolour the icons of the newly and
 * previously selected containers. A custom automation peer exposes expand and collapse to UI
 * Automation clients.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using AlroLor.Common;

namespace AlroLor.BasicInput.Dropdown
{
    public class Dropdown : System.Windows.Controls.ComboBox
    {
        public static readonly DependencyProperty TextContentProperty =
            DependencyProperty.Register("TextContent", typeof(string), typeof(Dropdown), new PropertyMetadata(null));

        public static readonly DependencyProperty LayoutTypeProperty =
            DependencyProperty.Register("LayoutType", typeof(Layout), typeof(Dropdown), new PropertyMetadata(Layout.Standard));

        public static readonly DependencyProperty UseAnimationProperty =
            DependencyProperty.Register("UseAnimation", typeof(bool), typeof(Dropdown), new PropertyMetadata(false));

        public static readonly DependencyProperty BackgroundColorSchemeProperty = DependencyProperty.Register(
            nameof(BackgroundColorScheme),
            typeof(InteractionColorScheme),
            typeof(Dropdown),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsArrange));

        public static readonly DependencyProperty ForegroundColorSchemeProperty = DependencyProperty.Register(
          nameof(ForegroundColorScheme),
          typeof(InteractionColorScheme),
          typeof(Dropdown),
          new PropertyMetadata(null));

        public static readonly DependencyProperty BorderBrushColorSchemeProperty = DependencyProperty.Register(
            nameof(BorderBrushColorScheme),
            typeof(InteractionColorScheme),
            typeof(Dropdown),
            new PropertyMetadata(null));

        public static readonly DependencyProperty ImageProperty =
            DependencyProperty.Register("Image", typeof(object), typeof(Dropdown), new PropertyMetadata(null));

        /// <summary>
        /// A PopupHeight of 0 means no height is set. The toggle handlers then measure the popup
        /// content and store its height here.
        /// </summary>
        public static readonly DependencyProperty PopupHeightProperty =
            DependencyProperty.Register("PopupHeight", typeof(double), typeof(Dropdown), new PropertyMetadata(0d));

        public static readonly DependencyProperty PopupWidthProperty =
            DependencyProperty.Register("PopupWidth", typeof(double), typeof(Dropdown), new PropertyMetadata(double.NaN));

        /// <summary>
        /// Colours used by FillColor: SelectedIconColor (default white) for the selected item's
        /// icon, and DefaultIconColor (default black) for the icon of the item just deselected.
        /// </summary>
        public static readonly DependencyProperty DefaultIconColorProperty = DependencyProperty.Register(
            nameof(DefaultIconColor),
            typeof(System.Windows.Media.Color),
            typeof(Dropdown),
            new PropertyMetadata(Colors.Black));

        public static readonly DependencyProperty SelectedIconColorProperty = DependencyProperty.Register(
            nameof(SelectedIconColor),
            typeof(System.Windows.Media.Color),
            typeof(Dropdown),
            new PropertyMetadata(Colors.White));

        /// <summary>
        /// When false, selection changes leave the icon colours unchanged.
        /// </summary>
        public static readonly DependencyProperty DynamicIconColorProperty = DependencyProperty.Register(
            nameof(DynamicIconColor),
            typeof(bool),
            typeof(Dropdown),
            new PropertyMetadata(false));

        public static readonly DependencyProperty DropdownTooltipProperty = DependencyProperty.Register(
            nameof(DropdownTooltip),
            typeof(string),
            typeof(Dropdown),
            new PropertyMetadata(null));

        public static readonly DependencyProperty PopupVerticalOffsetProperty = DependencyProperty.Register(
            nameof(PopupVerticalOffset),
            typeof(double),
            typeof(Dropdown),
            new PropertyMetadata(5d));

        public static readonly DependencyProperty PopupHorizontalOffsetProperty =
            DependencyProperty.Register("PopupHorizontalOffset", typeof(double), typeof(Dropdown), new PropertyMetadata(0d));

        /// <summary>
        /// Executed by the selection handler with the newly added item as parameter, but only while
        /// the popup is open.
        /// </summary>
        public static readonly new DependencyProperty CommandProperty =
            DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(Dropdown), new PropertyMetadata(null));

        private System.Windows.Controls.Primitives.ToggleButton _toggleButton;
        private Popup _popup;
        private Storyboard _popupOpenStoryboard;
        private Storyboard _popupCloseStoryboard;

        /// <summary>
        /// Inside this class, the names ToggleButton and Popup in an expression mean these string
        /// constants, while after 'as' they still name the types. The first two constants are
        /// template part names and the last two are resource keys.
        /// </summary>
        private const string ToggleButton = "ToggleButton";
        private const string Popup = "PART_Popup";
        private const string OpenStoryboard = "PopupOpenStoryboard";
        private const string CloseStoryboard = "PopupCloseStoryboard";

        public string TextContent
        {
            get { return (string)GetValue(TextContentProperty); }
            set { SetValue(TextContentProperty, value); }
        }
        public Layout LayoutType
        {
            get { return (Layout)GetValue(LayoutTypeProperty); }
            set { SetValue(LayoutTypeProperty, value); }
        }

        public bool UseAnimation
        {
            get { return (bool)GetValue(UseAnimationProperty); }
            set { SetValue(UseAnimationProperty, value); }
        }

        public InteractionColorScheme BackgroundColorScheme
        {
            get { return (InteractionColorScheme)GetValue(BackgroundColorSchemeProperty); }
            set { SetValue(BackgroundColorSchemeProperty, value); }
        }

        public InteractionColorScheme ForegroundColorScheme
        {
            get { return (InteractionColorScheme)GetValue(ForegroundColorSchemeProperty); }
            set { SetValue(ForegroundColorSchemeProperty, value); }
        }

        public InteractionColorScheme BorderBrushColorScheme
        {
            get { return (InteractionColorScheme)GetValue(BorderBrushColorSchemeProperty); }
            set { SetValue(BorderBrushColorSchemeProperty, value); }
        }

        public object Image
        {
            get { return (object)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        public double PopupHeight
        {
            get { return (double)GetValue(PopupHeightProperty); }
            set { SetValue(PopupHeightProperty, value); }
        }

        public double PopupWidth
        {
            get { return (double)GetValue(PopupWidthProperty); }
            set { SetValue(PopupWidthProperty, value); }
        }

        public System.Windows.Media.Color DefaultIconColor
        {
            get { return (System.Windows.Media.Color)GetValue(DefaultIconColorProperty); }
            set { SetValue(DefaultIconColorProperty, value); }
        }

        public System.Windows.Media.Color SelectedIconColor
        {
            get { return (System.Windows.Media.Color)GetValue(SelectedIconColorProperty); }
            set { SetValue(SelectedIconColorProperty, value); }
        }

        public bool DynamicIconColor
        {
            get { return (bool)GetValue(DynamicIconColorProperty); }
            set { SetValue(DynamicIconColorProperty, value); }
        }

        public string DropdownTooltip
        {
            get { return (string)GetValue(DropdownTooltipProperty); }
            set { SetValue(DropdownTooltipProperty, value); }
        }

        public double PopupVerticalOffset
        {
            get { return (double)GetValue(PopupVerticalOffsetProperty); }
            set { SetValue(PopupVerticalOffsetProperty, value); }
        }

        public double PopupHorizontalOffset
        {
            get { return (double)GetValue(PopupHorizontalOffsetProperty); }
            set { SetValue(PopupHorizontalOffsetProperty, value); }
        }

        public new ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            this.SelectionChanged -= ComboBoxStylePane_SelectionChanged;
            this.SelectionChanged += ComboBoxStylePane_SelectionChanged;
            DropDownOpened -= Dropdown_DropDownOpened;
            DropDownOpened += Dropdown_DropDownOpened;

            // If the toggle button is missing or of another type, its handlers are never attached,
            // so the popup storyboards never start.
            _toggleButton = this.GetTemplateChild(ToggleButton) as System.Windows.Controls.Primitives.ToggleButton;
            if (_toggleButton != null)
            {
                _toggleButton.Checked += _toggleButton_Checked;
                _toggleButton.Unchecked += _toggleButton_Unchecked;
            }
            _popup = this.GetTemplateChild(Popup) as Popup;

            // FindResource throws when a key cannot be found from this element, so both
            // storyboards must be reachable by its resource lookup. The as cast yields null only
            // for a resource of another type.
            _popupOpenStoryboard = this.FindResource(OpenStoryboard) as Storyboard;
            _popupCloseStoryboard = this.FindResource(CloseStoryboard) as Storyboard;
        }

        /// <summary>
        /// Returning the custom peer is what lets UI Automation clients see the ExpandCollapse
        /// pattern implemented below.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            // Override automation peer for specific ui automation support
            return new DropdownAutomationPeerWithInvoke(this);
        }

        /// <summary>
        /// Item containers exist only once the popup content has been generated, so the recolouring
        /// is queued to run after the opening instead of running inside this event.
        /// </summary>
        private void Dropdown_DropDownOpened(object sender, EventArgs e)
        {
            // Use Dispatcher to wait until the prior visual tranisitions are completed 
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                FillColor(SelectedIconColor, this.ItemContainerGenerator.ContainerFromItem(this.SelectedItem));
                // The handler detaches itself, so this recolouring runs on the first opening only,
                // until the template is applied again and reattaches it.
                DropDownOpened -= Dropdown_DropDownOpened;
            }));
        }

        private void ComboBoxStylePane_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                if (e.AddedItems?[0] != null)
                {
                    // Selections made in code while the popup is closed change the item but
                    // execute no command.
                    if (IsDropDownOpen)
                    {
                        Command?.Execute(e.AddedItems[0]);
                    }

                    // The newly selected container's icon gets SelectedIconColor, and the
                    // deselected container's icon is reset to DefaultIconColor.
                    if (DynamicIconColor)
                    {
                        if (e.AddedItems.Count > 0)
                        {
                            var addedContainer = this.ItemContainerGenerator.ContainerFromItem(e.AddedItems[0]);
                            FillColor(SelectedIconColor, addedContainer);
                        }

                        if (e.RemovedItems.Count > 0)
                        {
                            var removedContainer = this.ItemContainerGenerator.ContainerFromItem(e.RemovedItems[0]);
                            FillColor(DefaultIconColor, removedContainer);
                        }
                    }
                }
            }

            // This also runs when a change only removes the selection, so clearing the selection
            // still resets the old item's icon.
            if (e.RemovedItems.Count > 0 && DynamicIconColor)
            {
                var removedContainer = this.ItemContainerGenerator.ContainerFromItem(e.RemovedItems[0]);
                FillColor(DefaultIconColor, removedContainer);
            }
        }

        /// <summary>
        /// Finds an Image under target. When its source is a DrawingImage whose drawing is a
        /// DrawingGroup, it gives every direct GeometryDrawing child a new solid brush of the given
        /// colour. Nested groups and other image sources are left unchanged.
        /// </summary>
        private void FillColor(Color color, DependencyObject target)
        {
            var image = UiAlrolorHelper.FindChild<System.Windows.Controls.Image>(target);
            var drawingImage = image?.Source as DrawingImage;
            if (drawingImage != null)
            {
                var drawingGroup = drawingImage.Drawing as DrawingGroup;
                if (drawingGroup != null)
                {
                    foreach (Drawing item in drawingGroup.Children)
                    {
                        var geometryDrawing = item as GeometryDrawing;
                        if (geometryDrawing != null)
                        {
                            geometryDrawing.Brush = new SolidColorBrush(color);
                        }
                    }
                }
            }
        }

        private void _toggleButton_Checked(object sender, RoutedEventArgs e)
        {
            // Measure the popup content before starting an animation if no height is set
            if (PopupHeight == 0)
            {
                // For example, with PopupHeight 0 and content that measures 180 high, PopupHeight
                // becomes 180 before the storyboard starts, and later toggles reuse that value.
                PopupHeight = MeasurePopupContent();
            } 
            // The open storyboard starts only when UseAnimation is on and both the popup and the
            // storyboard were found.
            if (_popup != null && _popupOpenStoryboard != null && UseAnimation)
            {
                _popup.BeginStoryboard(_popupOpenStoryboard);
            }
        }

        private void _toggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            // Measure the popup content before starting an animation if no height is set
            if (PopupHeight == 0)
            {
                PopupHeight = MeasurePopupContent();
            }
            // The close storyboard starts only when UseAnimation is on and both the popup and the
            // storyboard were found.
            if (_popup != null && _popupCloseStoryboard != null && UseAnimation)
            {
                _popup.BeginStoryboard(_popupCloseStoryboard);
            }
        }

        /// <summary>
        /// Measures the popup child with unlimited space, so DesiredSize reports its full natural
        /// height rather than a clipped one. With no child it returns 0, so PopupHeight stays unset
        /// and the next toggle measures again.
        /// </summary>
        private double MeasurePopupContent()
        {
            if (_popup.Child != null)
            {
                _popup.Child.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                return _popup.Child.DesiredSize.Height;
            }
            return 0;
        }
    }

    // Override automation peer for specific ui automation support
    internal class DropdownAutomationPeerWithInvoke : ComboBoxAutomationPeer, IExpandCollapseProvider
    {
        public DropdownAutomationPeerWithInvoke(System.Windows.Controls.ComboBox owner) : base(owner) { }

        /// <summary>
        /// Returns the peer itself for the ExpandCollapse pattern, which works because this class
        /// implements IExpandCollapseProvider. All other patterns come from the combo box peer.
        /// </summary>
        public override object GetPattern(PatternInterface patternInterface)
        {
            if (patternInterface == PatternInterface.ExpandCollapse)
            {
                return this;
            }
            return base.GetPattern(patternInterface);
        }

        /// <summary>
        /// Reports Collapsed when the owner is not a Dropdown or its popup is closed, and Expanded
        /// otherwise.
        /// </summary>
        public ExpandCollapseState ExpandCollapseState
        {
            get
            {
                var combo = Owner as Dropdown;
                if (combo == null || !combo.IsDropDownOpen)
                {
                    return System.Windows.Automation.ExpandCollapseState.Collapsed;
                }
                return System.Windows.Automation.ExpandCollapseState.Expanded;
            }
        }

        /// <summary>
        /// Throws ElementNotEnabledException for a disabled control. Otherwise it queues the
        /// opening at Input priority, so the call returns before IsDropDownOpen changes.
        /// </summary>
        public void Expand()
        {
            if (!IsEnabled())
            {
                throw new ElementNotEnabledException();
            }
            var combo = Owner as Dropdown;
            if (combo != null)
            {
                combo.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
                {
                    combo.IsDropDownOpen = true;
                }));
            }
        }

        /// <summary>
        /// Works like Expand: a disabled control throws, and the closing is queued rather than done
        /// during the call.
        /// </summary>
        public void Collapse()
        {
            if (!IsEnabled())
            {
                throw new ElementNotEnabledException();
            }
            var combo = Owner as Dropdown;
            if (combo != null)
            {
                combo.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
                {
                    combo.IsDropDownOpen = false;
                }));
            }
        }
    }
}
