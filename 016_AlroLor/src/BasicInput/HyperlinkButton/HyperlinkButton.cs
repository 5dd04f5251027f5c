/*
 * Turns a WPF Button into a hyperlink-style control by registering dependency properties for the
 * layout, text, image, underline, size and three colour schemes. Each CLR property is a thin
 * wrapper over GetValue and SetValue, so the values live in the WPF property system and can be set
 * through styles, bindings or XAML. The class holds no logic of its own, and nothing in it reads
 * these values back. Whatever draws the text, image, underline or colours has to read them from
 * the properties.
 */
using System.Windows;
using System.Windows.Controls;
using AlroLor.Common;

namespace AlroLor.BasicInput.HyperlinkButton;

/// <summary>
/// A <see cref="Button"/> displayed as a hyperlink.
/// </summary>
public class HyperlinkButton : System.Windows.Controls.Button
{

    #region attributes

    /// <summary>
    /// The registered name must match the wrapper property's name, or XAML and bindings will not
    /// find it. Plain PropertyMetadata is used here, so a change does not request a new measure or
    /// arrange pass by itself.
    /// </summary>
    public static readonly DependencyProperty LayoutTypeProperty = DependencyProperty.Register(
        name: "LayoutType",
        propertyType: typeof(Layout),
        ownerType: typeof(HyperlinkButton),
        typeMetadata: new PropertyMetadata(defaultValue: Layout.TextOnly));
    /// <summary>
    /// Determines what will be displayed and how it will be laid out.
    /// </summary>
    public Layout LayoutType
    {
        // An unset value returns the registered default, Layout.TextOnly, so this unboxing cast
        // always gets a value.
        get => (Layout)GetValue(LayoutTypeProperty);
        // XAML and bindings call SetValue directly and skip this setter, so any logic added here
        // would not run for them.
        set => SetValue(LayoutTypeProperty, value);
    }

    /// <summary>
    /// The default is null, so Text stays null until it is set. Nothing replaces a null value with
    /// an empty string.
    /// </summary>
    public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
        name: "Text",
        propertyType: typeof(string),
        ownerType: typeof(HyperlinkButton),
        typeMetadata: new PropertyMetadata(defaultValue: null));
    /// <summary>
    /// The text to display
    /// </summary>
    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    /// <summary>
    /// the scheme for the background
    /// </summary>
    public static readonly DependencyProperty BackgroundColorSchemeProperty = DependencyProperty.Register(
        name: "BackgroundColorScheme",
        propertyType: typeof(InteractionColorScheme),
        ownerType: typeof(HyperlinkButton),
        typeMetadata: new FrameworkPropertyMetadata(
            defaultValue: null,
            flags: FrameworkPropertyMetadataOptions.AffectsArrange));

    /// <summary>
    /// the color scheme of the background.
    /// </summary>
    public InteractionColorScheme BackgroundColorScheme
    {
        // The property is registered with AffectsArrange, so setting it schedules an arrange pass.
        // The foreground and border schemes are not registered this way.
        get => (InteractionColorScheme)GetValue(BackgroundColorSchemeProperty);
        set => SetValue(BackgroundColorSchemeProperty, value);
    }

    /// <summary>
    /// The <see cref="InteractionColorScheme"/> of the text.
    /// </summary>
    public static readonly DependencyProperty ForegroundColorSchemeProperty = DependencyProperty.Register(
        name: "ForegroundColorScheme",
        propertyType: typeof(InteractionColorScheme),
        ownerType: typeof(HyperlinkButton),
        typeMetadata: new PropertyMetadata(defaultValue: null));
    /// <summary>
    /// The <see cref="InteractionColorScheme"/> of the text.
    /// </summary>
    public InteractionColorScheme ForegroundColorScheme
    {
        // The default is null, so anything that reads this value must cope with a missing scheme.
        get => (InteractionColorScheme)GetValue(ForegroundColorSchemeProperty);
        set => SetValue(ForegroundColorSchemeProperty, value);
    }

    /// <summary>
    /// The <see cref="InteractionColorScheme"/> of the <see cref="BorderBrush"/>.
    /// </summary>
    public static readonly DependencyProperty BorderBrushColorSchemeProperty =
        DependencyProperty.Register(
            name: "BorderBrushColorScheme",
            propertyType: typeof(InteractionColorScheme),
            ownerType: typeof(HyperlinkButton),
            typeMetadata: new PropertyMetadata(defaultValue: null));
    /// <summary>
    /// The <see cref="InteractionColorScheme"/> of the <see cref="BorderBrush"/>.
    /// </summary>
    public InteractionColorScheme BorderBrushColorScheme
    {
        // Like the other schemes, this one starts as null and requests no layout pass when it
        // changes.
        get => (InteractionColorScheme)GetValue(BorderBrushColorSchemeProperty);
        set => SetValue(BorderBrushColorSchemeProperty, value);
    }
    #endregion

    #region visual

    /// <summary>
    /// The metadata only names a null callback and gives no default, so Image starts as null and no
    /// handler runs when it changes.
    /// </summary>
    public static readonly DependencyProperty ImageProperty = DependencyProperty.Register(
        name: "Image",
        propertyType: typeof(object),
        ownerType: typeof(HyperlinkButton),
        typeMetadata: new PropertyMetadata(propertyChangedCallback: null));
    /// <summary>
    /// Allows one to display an image above or instead of the <see cref="Text"/>.
    /// </summary>
    public object Image
    {
        // The value is typed as object, so it is returned without a cast and any content can be
        // stored.
        get => GetValue(ImageProperty);
        set => SetValue(ImageProperty, value);
    }

    /// <summary>
    /// if true, the <see cref="HyperlinkButton"/>'s text will have an underline. Default: false.
    /// </summary>
    public static readonly DependencyProperty IsTextUnderlinedProperty = DependencyProperty.Register(
        name: "IsTextUnderlined",
        propertyType: typeof(bool),
        ownerType: typeof(HyperlinkButton),
        typeMetadata: new PropertyMetadata(defaultValue: false));
    /// <summary>
    /// if true, the <see cref="HyperlinkButton"/>'s text will have an underline. Default: false.
    /// </summary>
    public bool IsTextUnderlined
    {
        // Unset, this returns the registered default, false.
        get => (bool)GetValue(IsTextUnderlinedProperty);
        set => SetValue(IsTextUnderlinedProperty, value);
    }

    /// <summary>
    /// The size of the control.
    /// </summary>
    public static readonly DependencyProperty SizeProperty = DependencyProperty.Register(
        name: nameof(Size),
        propertyType: typeof(Size),
        ownerType: typeof(HyperlinkButton),
        typeMetadata: new PropertyMetadata(defaultValue: Size.Standard));
    /// <summary>
    /// The size of the control.
    /// </summary>
    public Size Size
    {
        // SizeProperty is registered with nameof(Size), so its name stays in step with this
        // property. An unset value reads as Size.Standard.
        get => (Size)GetValue(SizeProperty);
        set => SetValue(SizeProperty, value);
    }
    #endregion
}
