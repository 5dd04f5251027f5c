/*
 * Extends the WPF toggle button with layout, size, text, colour-scheme and image properties, and
 * with two behaviours. When a template is applied, a checked-state image part that has no source
 * borrows the source of the normal image part. The automation peer exposes Invoke alongside the
 * inherited Toggle pattern. An Invoke call queues work on the dispatcher that flips IsChecked and
 * then runs the bound command if it can execute.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using AlroLor.Common;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Threading;

namespace AlroLor.BasicInput.ToggleButton
{
  /// <summary> ToggleButton =============================================== </summary>
  /// <example>
  /// This example shows how to use the ToggleButton control in XAML:
  /// <code language="xml">
  ///   &lt;vc:ToggleButton /&gt;
  /// </code>
  /// This example shows how to use the ToggleButton control in C# code:
  /// <code language="cs">
  ///   ToggleButton toggleButton = new ToggleButton();
  /// </code>
  /// </example>
  public class ToggleButton : System.Windows.Controls.Primitives.ToggleButton
  {
    /// <summary>
    /// nameof yields the constant's own name, so the template must name its parts exactly
    /// "IsCheckedIcon" and "Icon".
    /// </summary>
    private const string IsCheckedIcon = nameof(IsCheckedIcon);
    private const string Icon = nameof(Icon);
    /// <summary>
    /// These stay null when the template lacks the named part or the part is not an Image.
    /// </summary>
    private System.Windows.Controls.Image _IsCheckedIcon;
    private System.Windows.Controls.Image _Icon;

    /// <summary>
    /// The source is copied once, at template application, so later changes to the Icon part's
    /// source are not carried over. _Icon is looked up only when the copy is needed and can
    /// otherwise stay null.
    /// </summary>
    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      _IsCheckedIcon = GetTemplateChild(IsCheckedIcon) as System.Windows.Controls.Image;
      if (_IsCheckedIcon != null && _IsCheckedIcon.Source == null)
      {
        _Icon = GetTemplateChild(Icon) as System.Windows.Controls.Image;
        if (_Icon != null)
          _IsCheckedIcon.Source = _Icon.Source;
      }
    }

    protected override AutomationPeer OnCreateAutomationPeer()
    {
      return new ToggleButtonAutomationPeerWithInvoke(this);
    }

    /// <summary>
    /// Inherits the Toggle pattern and adds Invoke, so automation clients can reach the control
    /// through either pattern.
    /// </summary>
    internal class ToggleButtonAutomationPeerWithInvoke : ToggleButtonAutomationPeer, IInvokeProvider
    {
      public ToggleButtonAutomationPeerWithInvoke(System.Windows.Controls.Primitives.ToggleButton owner) : base(owner)
      {
      }

      /// <summary>
      /// Returns itself for Invoke; every other pattern, including Toggle, comes from the base
      /// peer.
      /// </summary>
      public override object GetPattern(PatternInterface patternInterface)
      {
        if (patternInterface == PatternInterface.Invoke)
        {
          return this;
        }

        return base.GetPattern(patternInterface);
      }

      public void Invoke()
      {
        // A disabled owner makes the call fail immediately with ElementNotEnabledException;
        // nothing is queued.
        if (!this.IsEnabled())
        {
          throw new ElementNotEnabledException();
        }

        var owner = (System.Windows.Controls.Primitives.ToggleButton)Owner;
        // BeginInvoke returns at once, so the state change and the command run later on
        // Dispatcher.CurrentDispatcher, the calling thread's dispatcher, at Input priority.
        Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
        {
          // IsChecked is a nullable bool, so the lifted negation maps true to false and false to
          // true, while null stays null.
          owner.IsChecked = !owner.IsChecked;

          // The command sees the already flipped state. With no command, or when CanExecute
          // returns false, only IsChecked changes.
          if (owner.Command != null && owner.Command.CanExecute(owner.CommandParameter))
          {
            owner.Command.Execute(owner.CommandParameter);
          }
        }));
      }
    }


    /// <summary>
    /// Defaults to Layout.Standard.
    /// </summary>
    public static readonly DependencyProperty LayoutTypeProperty =
      DependencyProperty.Register("LayoutType", typeof(Layout), typeof(ToggleButton), new PropertyMetadata(Layout.Standard));
    public Layout LayoutType
    {
      get { return (Layout)GetValue(LayoutTypeProperty); }
      set { SetValue(LayoutTypeProperty, value); }
    }


    /// <summary>
    /// Uses the Size type from Button, defaulting to its Standard value.
    /// </summary>
    public static readonly DependencyProperty SizeProperty =
      DependencyProperty.Register("Size", typeof(Button.Size), typeof(ToggleButton), new PropertyMetadata(Button.Size.Standard));
    public Button.Size Size
    {
      get { return (Button.Size)GetValue(SizeProperty); }
      set { SetValue(SizeProperty, value); }
    }


    public static readonly DependencyProperty TextProperty =
        DependencyProperty.Register("Text", typeof(string), typeof(ToggleButton), new PropertyMetadata(null));

    public string Text
    {
      get { return (string)GetValue(TextProperty); }
      set { SetValue(TextProperty, value); }
    }
    /// <summary>
    /// Only the background scheme is registered with AffectsArrange; the other two schemes only
    /// notify bindings.
    /// </summary>
    public static readonly DependencyProperty BackgroundColorSchemeProperty =
      DependencyProperty.Register("BackgroundColorScheme", typeof(InteractionColorScheme), typeof(ToggleButton),
                                  new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsArrange));
    public static readonly DependencyProperty ForegroundColorSchemeProperty =
      DependencyProperty.Register("ForegroundColorScheme", typeof(InteractionColorScheme), typeof(ToggleButton), new PropertyMetadata(null));

    public static readonly DependencyProperty BorderBrushColorSchemeProperty =
      DependencyProperty.Register("BorderBrushColorScheme", typeof(InteractionColorScheme), typeof(ToggleButton), new PropertyMetadata(null));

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

    /// <summary>
    /// Typed as object, so Image and CheckedImage accept any value a template can present. Both
    /// default to null.
    /// </summary>
    public object Image
    {
      get { return (object)GetValue(ImageProperty); }
      set { SetValue(ImageProperty, value); }
    }

    public object CheckedImage
    {
      get { return (object)GetValue(CheckedImageProperty); }
      set { SetValue(CheckedImageProperty, value); }
    }

    public static readonly DependencyProperty ImageProperty = DependencyProperty.Register("Image", typeof(object), typeof(ToggleButton), new PropertyMetadata(null));
    public static readonly DependencyProperty CheckedImageProperty = DependencyProperty.Register("CheckedImage", typeof(object), typeof(ToggleButton), new PropertyMetadata(null));


    public double ImageSize
    {
      get { return (double)GetValue(ImageSizeProperty); }
      set { SetValue(ImageSizeProperty, value); }
    }
    /// <summary>
    /// The cast makes the default a boxed double; a bare 0 would be a boxed int, and Register
    /// rejects a default whose type does not match the property type.
    /// </summary>
    public static readonly DependencyProperty ImageSizeProperty = DependencyProperty.Register("ImageSize", typeof(double), typeof(ToggleButton), new PropertyMetadata((double)0));

  }
}
