/*
 * Extends the standard WPF checkbox with dependency properties for layout, caption text,
 * background, foreground, border and default background colour schemes, and a working-days flag.
 * Each CLR property only wraps GetValue and SetValue on its registered field, so styles, triggers
 * and bindings can set these values through the property system. Nothing in this class reads them
 * beyond those wrappers.
 */
using System.Windows;
using AlroLor.Common;

namespace AlroLor.BasicInput.Checkbox
{
  /// <summary>
  /// A checkbox component with control over how properties are assigned in place of a template.
  /// </summary>
  public class Checkbox : System.Windows.Controls.CheckBox
  {
    /// <summary>
    /// Registered names must match the CLR property names exactly, or XAML setters and bindings
    /// that name the property will not reach it. LayoutType starts as Plain until a style or
    /// binding sets it.
    /// </summary>
    public static readonly DependencyProperty LayoutTypeProperty      = DependencyProperty.Register("LayoutType", typeof(Layout), typeof(Checkbox), new PropertyMetadata(Layout.Plain));
    public static readonly DependencyProperty TextProperty            = DependencyProperty.Register("Text", typeof(string), typeof(Checkbox), new PropertyMetadata(default(string)));

    /// <summary>
    /// Unlike the other schemes, this one uses framework metadata with AffectsArrange, so each
    /// change of the background scheme invalidates the checkbox's arrange pass. Its default is
    /// null, meaning no scheme until one is set.
    /// </summary>
    public static readonly DependencyProperty BackgroundColorSchemeProperty = DependencyProperty.Register("BackgroundColorScheme", typeof(InteractionColorScheme), typeof(Checkbox),
                                                                                                           new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsArrange));
    /// <summary>
    /// Plain metadata, so changing the foreground scheme triggers no layout pass. The default is
    /// whatever default(InteractionColorScheme) yields.
    /// </summary>
    public static readonly DependencyProperty ForegroundColorSchemeProperty = DependencyProperty.Register("ForegroundColorScheme", typeof(InteractionColorScheme), typeof(Checkbox), new PropertyMetadata(default(InteractionColorScheme)));
    public static readonly DependencyProperty BorderBrushColorSchemeProperty = DependencyProperty.Register("BorderBrushColorScheme", typeof(InteractionColorScheme), typeof(Checkbox), new PropertyMetadata(default(InteractionColorScheme)));
    public static readonly DependencyProperty DefaultBackgroundColorSchemeProperty = DependencyProperty.Register("DefaultBackgroundColorScheme", typeof(InteractionColorScheme), typeof(Checkbox), new PropertyMetadata(default(InteractionColorScheme)));

    /// <summary>
    /// nameof keeps the registered name in step with the property if it is renamed, which the
    /// string-literal registrations above do not. The flag is false until set.
    /// </summary>
    public static readonly DependencyProperty IsWorkingDaysProperty = DependencyProperty.Register(nameof(IsWorkingDays), typeof(bool), typeof(Checkbox), new PropertyMetadata(false));

    public Layout LayoutType { get { return (Layout)GetValue(LayoutTypeProperty); } set { SetValue(LayoutTypeProperty, value); } }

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

    /// <summary>
    /// A color scheme to dictate how the default background brush is assigned.
    /// </summary>
    public InteractionColorScheme DefaultBackgroundColorScheme
    {
      get { return (InteractionColorScheme)GetValue(DefaultBackgroundColorSchemeProperty); }
      set { SetValue(DefaultBackgroundColorSchemeProperty, value); }
    }

    /// <summary>
    /// Holds only a flag. No code in this class reacts when it changes.
    /// </summary>
    public bool IsWorkingDays
    {
      get { return (bool)GetValue(IsWorkingDaysProperty); }
      set { SetValue(IsWorkingDaysProperty, value); }
    }
  }
}
