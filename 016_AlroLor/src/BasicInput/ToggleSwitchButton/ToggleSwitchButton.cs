/*
 * Defines a lookless switch-style control whose state lives entirely in dependency properties:
 * text, a divider brush, a chevron brush, and colour schemes for background, foreground, border
 * and chevron. It adds no behaviour or event handling of its own. The values only take effect when
 * a style, template or binding reads them. The background scheme is the only property here whose
 * change re-runs arrange.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using AlroLor.Common;

namespace AlroLor.BasicInput.ToggleSwitchButton
{
  /// <summary> ToggleSwitchButton ========================================= </summary>
  /// <example>
  /// This example shows how to use the ToggleSwitchButton control in XAML:
  /// <code language="xml">
  ///   &lt;vc:ToggleSwitchButton /&gt;
  /// </code>
  /// This example shows how to use the ToggleSwitchButton control in C# code:
  /// <code language="cs">
  ///   ToggleSwitchButton toggleSwitchButton = new ToggleSwitchButton();
  /// </code>
  /// </example>
  public class ToggleSwitchButton : Control
  {
    /// <summary>
    /// Adds nothing to the base constructor, so every initial value comes from the property
    /// metadata registered below.
    /// </summary>
    public ToggleSwitchButton()
        : base()
    {
    }

    /// <summary>
    /// Defaults to null, so a template showing Text displays nothing until it is set.
    /// </summary>
    public static readonly DependencyProperty TextProperty =
        DependencyProperty.Register("Text", typeof(string), typeof(ToggleSwitchButton), new PropertyMetadata(null));

    public string Text
    {
      get { return (string)GetValue(TextProperty); }
      set { SetValue(TextProperty, value); }
    }
    /// <summary>
    /// AffectsArrange makes a change of background scheme invalidate arrange; the foreground and
    /// border schemes use plain PropertyMetadata and only notify bindings.
    /// </summary>
    public static readonly DependencyProperty BackgroundColorSchemeProperty =
      DependencyProperty.Register("BackgroundColorScheme", typeof(InteractionColorScheme), typeof(ToggleSwitchButton),
                                  new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsArrange));
    public static readonly DependencyProperty ForegroundColorSchemeProperty =
      DependencyProperty.Register("ForegroundColorScheme", typeof(InteractionColorScheme), typeof(ToggleSwitchButton), new PropertyMetadata(null));

    public static readonly DependencyProperty BorderBrushColorSchemeProperty =
      DependencyProperty.Register("BorderBrushColorScheme", typeof(InteractionColorScheme), typeof(ToggleSwitchButton), new PropertyMetadata(null));

    /// <summary>
    /// Defaults to the shared, frozen Brushes.Transparent, so whatever is drawn with this brush
    /// stays invisible until another brush is assigned.
    /// </summary>
    public static readonly DependencyProperty DividerFillProperty =
      DependencyProperty.Register("DividerFill", typeof(Brush), typeof(ToggleSwitchButton), new PropertyMetadata(Brushes.Transparent));
    public Brush DividerFill
    {
      get { return (Brush)GetValue(DividerFillProperty); }
      set { SetValue(DividerFillProperty, value); }
    }

    /// <summary>
    /// Like DividerFill, this starts as Brushes.Transparent.
    /// </summary>
    public static readonly DependencyProperty ChevronFillProperty =
      DependencyProperty.Register("ChevronFill", typeof(Brush), typeof(ToggleSwitchButton), new PropertyMetadata(Brushes.Transparent));

    public Brush ChevronFill
    {
      get { return (Brush)GetValue(ChevronFillProperty); }
      set { SetValue(ChevronFillProperty, value); }
    }

    /// <summary>
    /// Held independently of ChevronFill; nothing in this class chooses between the two, so a
    /// template may bind either.
    /// </summary>
    public static readonly DependencyProperty ChevronFillColorSchemeProperty =
          DependencyProperty.Register("ChevronFillColorScheme", typeof(InteractionColorScheme), typeof(ToggleSwitchButton),
                                      new PropertyMetadata(null));

    /// <summary>
    /// These wrappers only call GetValue and SetValue with no checks, so null is accepted; styles
    /// and bindings set the property directly and bypass these accessors.
    /// </summary>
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

    public InteractionColorScheme ChevronFillColorScheme
    {
      get { return (InteractionColorScheme)GetValue(ChevronFillColorSchemeProperty); }
      set { SetValue(ChevronFillColorSchemeProperty, value); }
    }
  }
}
