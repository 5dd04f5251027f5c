/*
 * Extends the standard WPF button with dependency properties for layout, size, caption text, and
 * background, foreground and border colour schemes. It also adds an image with its width and
 * height. Each is wrapped by a CLR property that only calls GetValue and SetValue, so styles and
 * bindings can drive it. The class also replaces the automation peer that UI automation receives
 * for the button.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using AlroLor.Common;

namespace AlroLor.BasicInput.Button
{
  /// <summary>
  /// A button component with control over how properties are assigned in place of a template.
  /// </summary>
  public class Button : System.Windows.Controls.Button
  {
    /// <summary>
    /// Buttons start with the TextOnly layout and Standard size, whereas the checkbox starts with
    /// Plain.
    /// </summary>
    public static readonly DependencyProperty LayoutTypeProperty = DependencyProperty.Register("LayoutType", typeof(Layout), typeof(Button), new PropertyMetadata(Layout.TextOnly));
    public static readonly DependencyProperty SizeProperty = DependencyProperty.Register("Size", typeof(Size), typeof(Button), new PropertyMetadata(Size.Standard));
    public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(Button), new PropertyMetadata(default(string)));

    /// <summary>
    /// Like the checkbox, only the background scheme uses AffectsArrange, so changing it
    /// invalidates arrange. Foreground and border scheme changes do not.
    /// </summary>
    public static readonly DependencyProperty BackgroundColorSchemeProperty = DependencyProperty.Register("BackgroundColorScheme", typeof(InteractionColorScheme), typeof(Button), 
                                                                                                           new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsArrange));
    public static readonly DependencyProperty ForegroundColorSchemeProperty = DependencyProperty.Register("ForegroundColorScheme", typeof(InteractionColorScheme), typeof(Button), new PropertyMetadata(default(InteractionColorScheme)));
    public static readonly DependencyProperty BorderBrushColorSchemeProperty = DependencyProperty.Register("BorderBrushColorScheme", typeof(InteractionColorScheme), typeof(Button), new PropertyMetadata(default(InteractionColorScheme)));

    /// <summary>
    /// Typed as object so any value can be assigned without the property system rejecting it. No
    /// cast happens here, so whatever reads Image must handle the type it gets, including null, the
    /// default.
    /// </summary>
    public static readonly DependencyProperty ImageProperty       = DependencyProperty.Register("Image", typeof(object), typeof(Button), new PropertyMetadata(null));
    /// <summary>
    /// The default must be boxed as a double, hence 12d. A plain 12 would box as an int, and
    /// Register would throw because it does not match typeof(double). Both image dimensions start
    /// at 12.
    /// </summary>
    public static readonly DependencyProperty ImageWidthProperty  = DependencyProperty.Register("ImageWidth", typeof(double), typeof(Button), new PropertyMetadata(12d));
    public static readonly DependencyProperty ImageHeightProperty = DependencyProperty.Register("ImageHeight", typeof(double), typeof(Button), new PropertyMetadata(12d));

    public Layout LayoutType { get { return (Layout)GetValue(LayoutTypeProperty); } set { SetValue(LayoutTypeProperty, value); } }

    public Size Size { get { return (Size)GetValue(SizeProperty); } set { SetValue(SizeProperty, value); } }

    public string Text { get { return (string)GetValue(TextProperty); } set { SetValue(TextProperty, value); } }

    /// <summary>
    /// A color scheme to dictate how the background brush is assigned.
    /// </summary>
    public InteractionColorScheme BackgroundColorScheme
    {
      get { return (InteractionColorScheme)GetValue(BackgroundColorSchemeProperty); }
      set { SetValue(BackgroundColorSchemeProperty, value); }
    }

    /// <summary>
    /// A color scheme to dictate how the foreground brush is assigned.
    /// </summary>
    public InteractionColorScheme ForegroundColorScheme
    {
      get { return (InteractionColorScheme)GetValue(ForegroundColorSchemeProperty); }
      set { SetValue(ForegroundColorSchemeProperty, value); }
    }

    /// <summary>
    /// A color scheme to dictate how the border brush is assigned.
    /// </summary>
    public InteractionColorScheme BorderBrushColorScheme
    {
      get { return (InteractionColorScheme)GetValue(BorderBrushColorSchemeProperty); }
      set { SetValue(BorderBrushColorSchemeProperty, value); }
    }

    public object Image
    {
      get { return GetValue(ImageProperty); }
      set { SetValue(ImageProperty, value); }
    }

    public double ImageWidth
    {
      get { return (double)GetValue(ImageWidthProperty); }
      set { SetValue(ImageWidthProperty, value); }
    }

    public double ImageHeight
    {
      get { return (double)GetValue(ImageHeightProperty); }
      set { SetValue(ImageHeightProperty, value); }
    }

    /// <summary>
    /// WPF calls this when UI automation first requests the element's peer. Returning
    /// ButtonAutomationPeerWithInvoke here replaces the peer the base Button would otherwise
    /// create, so automation clients work with that class instead.
    /// </summary>
    protected override AutomationPeer OnCreateAutomationPeer()
    {
      return new ButtonAutomationPeerWithInvoke(this);
    }
  }
}
