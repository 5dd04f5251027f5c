/*
 * Implements a WPF colour picker control that shows its choices in a popup. A colour can come from
 * dragging a marker over a gradient border, typing hex, RGB, HSL or opacity values, moving the
 * lightness and alpha sliders, using an eye dropper, or clicking a swatch in one of five list
 * views. Each committed choice ends in UpdateCustomColor. That method stores the private
 * CustomColor, writes the colour into every input through SendSelectedColorToUIElements, then sets
 * SelectedColor and runs SelectedColorCommand. Drags and slider moves only call
 * SendSelectedColorToUIElements as a preview, and the colour is committed on mouse-up. While the
 * control writes its own text boxes, the shared _disableUpdates flag stops their TextChanged
 * handlers from feeding those values back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Brabetro.Configuration.PersistedSettingsRepository.ThemeEditorWizard;
using Brabetro.Configuration.Settings;
using Brabetro.Extensions.Linq;
using Brabetro.Extensions.Wpf;
using AlroLor.BasicInput.Button;
using AlroLor.BasicInput.ColorSelector;
using AlroLor.BasicInput.ComboBox;
using AlroLor.BasicInput.Slider;
using AlroLor.Common;
using AlroLor.Components.Primitives.EyeDropper;
using AlroLor.ListsAndCollections.ListView;
using AlroLor.Misc.ShadowedContent;
using AlroLor.TextFields.TextBox;
using TextBox = AlroLor.TextFields.TextBox.TextBox;
using ListView = AlroLor.ListsAndCollections.ListView.ListView;

namespace AlroLor.BasicInput.ColorPicker
{
    /// <summary>
    /// Templated control whose visual parts are looked up by name in OnApplyTemplate and stored in
    /// the fields below. Most event wiring is skipped for a part the template does not supply.
    /// SendSelectedColorToUIElements, the list subscription helpers and several handlers
    /// dereference their parts without checks, so the template has to provide those parts.
    /// </summary>
    public class ColorPicker : System.Windows.Controls.Control
    {
        private Border _hueBorder;
        private Border _previewCustomColorBorder;
        private ShadowedContentControl _mainShadowControl;
        private System.Windows.Controls.Primitives.ToggleButton _partToggleButton;
        private AlroLor.BasicInput.Button.Button _addCusttomColorButton;
        private AlroLor.BasicInput.ComboBox.ComboBox _comboboxColorType;
        private Ellipse _partEllipse;
        private Grid _rgbTextBoxesGrid;
        private Grid _hsvTextBoxesGrid;
        private System.Windows.Controls.ListView _standardColors;
        private System.Windows.Controls.ListView _recentCustomColorsList;
        private System.Windows.Controls.ListView _themeColorListMain;
        private System.Windows.Controls.ListView _themeColorListShades;
        private System.Windows.Controls.ListView _usedRecentColors;
        private AlroLor.BasicInput.Slider.Slider _partLightnessSlider;
        private AlroLor.BasicInput.Slider.Slider _alphaSlider;
        private TextBox _selectedHexColorTextbox;
        private TextBox _outerSelectedHexColorTextbox;
        private TextBox _partHColorTextBox;
        private TextBox _partSColorTextBox;
        private TextBox _partLColorTextBox;
        private TextBox _rTextBox;
        private TextBox _gTextBox;
        private TextBox _bTextBox;
        private TextBox _partOpacity;
        private Popup _popup;
        private EyeDropper _eyeDropper;
        /// <summary>
        /// Set to true while SendSelectedColorToUIElements or the colour-type combo box writes text
        /// boxes. Every TextChanged and opacity handler returns early while it is set, so a value
        /// the control writes itself never loops back into UpdateCustomColor.
        /// </summary>
        private bool _disableUpdates;
        /// <summary>
        /// Text of the opacity box captured when the box gains focus. It is restored when the user
        /// enters a number outside 0 to 100.
        /// </summary>
        private string _oldOpacityValue;
        private ThemeColorsManager _themeColorsManager;
        /// <summary>
        /// Built by PopulateThemeColors from ThemeColorPreset and null until a non-null preset is
        /// assigned. InitializeListViews binds this and the shades list as they are, so a preset
        /// set before the template exists still shows up.
        /// </summary>
        private List<Color> themeColors;
        private List<Color> shades;

        /// <summary>
        /// Names looked up with GetTemplateChild. A name absent from the template, or an element of
        /// another type, yields null through the as casts below.
        /// </summary>
        private const string PartToggleButton = "ToggleButton";
        private const string PartHueBorder = "Part_HueBorder";
        private const string PartPreviewCustomColor = "Part_PreviewCustomColor";
        private const string PartHexColor = "Part_HexColor";
        private const string PartOuterHexColor = "Part_OuterHexColor";
        private const string PartEllipse = "Part_Ellipse";
        private const string PartRColor = "Part_RColor";
        private const string PartGColor = "Part_GColor";
        private const string PartBColor = "Part_BColor";
        private const string PartLightnessSlider = "PartLightnessSlider";
        private const string Part_AlphaSlider = "Part_AlphaSlider";
        private const string Part_ComboboxColorType = "Part_ComboboxColorType";
        private const string RGBTextBoxesGrid = "RGBTextBoxesGrid";
        private const string HSVTextBoxesGrid = "HSVTextBoxesGrid";
        private const string Part_EyeDropper = "Part_EyeDropper";
        private const string Part_HColorTextBox = "Part_HColorTextBox";
        private const string Part_SColorTextBox = "Part_SColorTextBox";
        private const string Part_LColorTextBox = "Part_LColorTextBox";
        private const string Part_StandardColors = "Part_StandardColors";
        private const string Part_AddCustomColor = "Part_AddCustomColor";
        private const string Part_RecentCustomColors = "Part_RecentCustomColors";
        private const string Part_ThemeColorsMain = "Part_ThemeColorsMain";
        private const string Part_ThemeColorsShades = "Part_ThemeColorsShades";
        private const string Part_Opacity = "Part_Opacity";
        public const string Part_UsedRecentColors = "Part_UsedRecentColors";
        public const string PART_Popup = "PART_Popup";
        private const string PART_ShadowControl = "PART_ShadowControl";

        private ThemeEditorWizardServiceProvider _themeEditorWizardService;
        private ThemeEditorWizardSettingsAggregator _themeEditorWizardSettingsAggregator;
        /// <summary>
        /// Last valid "#RRGGBB" string. It is seeded on Loaded from SelectedColor without alpha and
        /// updated by each valid hex entry. The lost-focus handler writes it back when a hex box is
        /// left empty or invalid.
        /// </summary>
        private string _cachedColor;
        /// <summary>
        /// True from a mouse-down on the hue border until the matching mouse-up. While it is set,
        /// the popup's PreviewMouseMove keeps updating the preview.
        /// </summary>
        private bool isDragging;

        /// <summary>
        /// Not read anywhere in this class; it exists only so the template can bind to it. Defaults
        /// to Collapsed.
        /// </summary>
        public static readonly DependencyProperty OuterHexTextBoxVisibilityProperty = DependencyProperty.Register(
            "OuterHexTextBoxVisibility", typeof(Visibility), typeof(ColorPicker),
            new PropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// Defaults to an empty string. Every change runs OnHexColorPropertyChanged, which parses
        /// the text and commits the colour.
        /// </summary>
        public static readonly DependencyProperty HexColorProperty = DependencyProperty.Register(
            "HexColor", typeof(string), typeof(ColorPicker), new PropertyMetadata(string.Empty, OnHexColorPropertyChanged));

        /// <summary>
        /// Defaults to opaque white and binds two-way by default, so a plain binding in markup
        /// receives every colour the user commits.
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            "SelectedColor", typeof(Color), typeof(ColorPicker),
            new FrameworkPropertyMetadata(Color.FromRgb(255, 255, 255))
            {
                BindsTwoWayByDefault = true
            });

        /// <summary>
        /// When false, the Loaded handler collapses the alpha slider and opacity box. Colours set
        /// from outside can still carry alpha.
        /// </summary>
        public static readonly DependencyProperty UseTransparencyProperty = DependencyProperty.Register(
            "UseTransparency", typeof(bool), typeof(ColorPicker), new PropertyMetadata(true));

        /// <summary>
        /// When true, eye dropper picks and swatch clicks keep the alpha the picker already has,
        /// instead of the alpha of the incoming colour.
        /// </summary>
        public static readonly DependencyProperty PreserveExistingTransparencyProperty =
            DependencyProperty.Register("PreserveExistingTransparency", typeof(bool), typeof(ColorPicker),
                new PropertyMetadata(true));

        /// <summary>
        /// Non-null assignments regenerate the theme colour and shade lists through
        /// PropertyChangedCallback.
        /// </summary>
        public static readonly DependencyProperty ThemeColorPresetProperty = DependencyProperty.Register(
            "ThemeColorPreset", typeof(ColorPreset), typeof(ColorPicker),
            new FrameworkPropertyMetadata(null, PropertyChangedCallback));

        /// <summary>
        /// Falls back to a fresh ThemeColorsManager whenever the backing field is null.
        /// </summary>
        public ThemeColorsManager ThemeColorsManager => _themeColorsManager ?? new ThemeColorsManager();

        /// <summary>
        /// Copies SelectedColor into CustomColor and refreshes every input from it. The lightness
        /// slider is not moved and nothing is added to the recent list. It runs after the template
        /// is applied and each time the popup opens, so a SelectedColor changed from outside
        /// appears in the inputs.
        /// </summary>
        private void SetDefaultColors()
        {
            CustomColor = SelectedColor;
            SendSelectedColorToUIElements(SelectedColor, false, false);
        }

        /// <summary>
        /// Rebinds the recent, custom and standard swatch lists from their stores; each list is
        /// skipped if the template lacks it. Called when the popup opens, so colours added since
        /// the last opening are shown.
        /// </summary>
        private void PopulateColorsList()
        {
            if (_usedRecentColors != null)
                _usedRecentColors.ItemsSource = UsedRecentColors.GetUsedRecentColorList();

            if (_recentCustomColorsList != null)
                _recentCustomColorsList.ItemsSource = RecentCustomColors.GetRecentCustomColorList();

            if (_standardColors != null)
                _standardColors.ItemsSource = new StandardColors().StandardColorsList;
        }

        /// <summary>
        /// Seeds the used-recent and custom colour stores from the settings aggregator when both
        /// the aggregator and its list exist. It runs at the end of OnApplyTemplate, before any
        /// popup opening reads the stores in PopulateColorsList.
        /// </summary>
        private void GetColorFromSettings()
        {
            if (_themeEditorWizardSettingsAggregator?.ColorPickerUsedRecentColors != null)
            {
                UsedRecentColors.SetUsedRecentColorList(_themeEditorWizardSettingsAggregator.ColorPickerUsedRecentColors);
            }

            if (_themeEditorWizardSettingsAggregator?.ColorPickerRecentCustomColors != null)
            {
                RecentCustomColors.SetRecentCustomColorList(_themeEditorWizardSettingsAggregator.ColorPickerRecentCustomColors);
            }
        }

        /// <summary>
        /// Shades are generated from the theme colours just produced, so the two calls must stay in
        /// this order. A null preset leaves the previous lists in place.
        /// </summary>
        private void PopulateThemeColors()
        {
            if (ThemeColorPreset == null) return;

            themeColors = ThemeColorsManager.GenerateThemeColors(ThemeColorPreset);
            shades = ThemeColorsManager.GenerateShades(themeColors);

            if (_themeColorListMain is not null)
                _themeColorListMain.ItemsSource = themeColors;
            if (_themeColorListShades is not null)
                _themeColorListShades.ItemsSource = shades;
        }

        /// <summary>
        /// The settings service is fetched first so the aggregator exists before any recent-colour
        /// code runs. Loaded is removed before being added so applying the template again does not
        /// attach the handler twice. InitializeBorders must precede InitializeEyeDropper, which
        /// hands the shadow control to the eye dropper. SetDefaultColors comes after all lookups
        /// because it writes into the parts they return.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _themeEditorWizardService =
                ThemeEditorWizardServiceProvider.GetThemeEditorWizardServiceInstance();

            _themeEditorWizardSettingsAggregator = _themeEditorWizardService?.GeThemeEditorWizardSettingsAggregator();

            Loaded -= ColorPicker_Loaded;
            Loaded += ColorPicker_Loaded;

            InitializeButtons();
            InitializeBorders();
            InitializeComboBoxes();
            InitializeEllipse();
            InitializeGrids();
            InitializeListViews();
            InitializeSlider();
            InitializeTextBoxes();
            InitializePopup();
            InitializeEyeDropper();

            SetDefaultColors();
            GetColorFromSettings();
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new ColorPickerAutomationPeer(this);
        }

        /// <summary>
        /// False when the template has no popup part.
        /// </summary>
        internal bool IsPopupOpen
        {
            get { return _popup != null && _popup.IsOpen; }
        }

        /// <summary>
        /// Queued on the dispatcher at Input priority, so it runs after the current input event has
        /// finished. Opening only checks the toggle button and does not touch the popup. Closing
        /// sets the popup's IsOpen to false directly and also unchecks the toggle.
        /// </summary>
        internal void SetPopupOpen(bool open)
        {
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new Action(() =>
            {
                if (open)
                {
                    _partToggleButton?.SetValue(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, true);
                }
                else
                {
                    if (_popup != null)
                    {
                        _popup.IsOpen = false;
                    }

                    _partToggleButton?.SetValue(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty,
                        false);
                }
            }));
        }

    #region UI Initialize

        private void InitializeGrids()
        {
            _rgbTextBoxesGrid = GetTemplateChild(RGBTextBoxesGrid) as Grid;
            _hsvTextBoxesGrid = GetTemplateChild(HSVTextBoxesGrid) as Grid;
        }

        private void InitializeEllipse()
        {
            _partEllipse = GetTemplateChild(PartEllipse) as Ellipse;
        }

        /// <summary>
        /// The combo box's selected index switches between the RGB and HSL text box grids.
        /// </summary>
        private void InitializeComboBoxes()
        {
            _comboboxColorType = GetTemplateChild(Part_ComboboxColorType) as AlroLor.BasicInput.ComboBox.ComboBox;

            if (_comboboxColorType is not null)
                _comboboxColorType.SelectionChanged += ComboboxColorType_SelectionChanged;
        }

        /// <summary>
        /// Both hex boxes share the same handlers, so typing in either commits in the same way. The
        /// lightness box is wired to PartVColorTextBox_TextChanged. The opacity box commits only on
        /// Enter or focus loss, unlike the other boxes, which commit on every valid keystroke.
        /// </summary>
        private void InitializeTextBoxes()
        {
            _selectedHexColorTextbox = GetTemplateChild(PartHexColor) as TextBox;

            if (_selectedHexColorTextbox is not null)
            {
                _selectedHexColorTextbox.TextChanged += HexColorTextbox_TextChanged;
                _selectedHexColorTextbox.PreviewLostKeyboardFocus += HexColorTextbox_PreviewLostKeyboardFocus;
            }

            _outerSelectedHexColorTextbox = GetTemplateChild(PartOuterHexColor) as TextBox;

            if (_outerSelectedHexColorTextbox is not null)
            {
                _outerSelectedHexColorTextbox.TextChanged += HexColorTextbox_TextChanged;
                _outerSelectedHexColorTextbox.PreviewLostKeyboardFocus += HexColorTextbox_PreviewLostKeyboardFocus;
            }

            _rTextBox = GetTemplateChild(PartRColor) as TextBox;

            if (_rTextBox is not null)
                _rTextBox.TextChanged += RTextBox_TextChanged;

            _gTextBox = GetTemplateChild(PartGColor) as TextBox;

            if (_gTextBox is not null)
                _gTextBox.TextChanged += GTextBox_TextChanged;

            _bTextBox = GetTemplateChild(PartBColor) as TextBox;

            if (_bTextBox is not null)
                _bTextBox.TextChanged += BTextBox_TextChanged;

            _partHColorTextBox = GetTemplateChild(Part_HColorTextBox) as TextBox;

            if (_partHColorTextBox is not null)
                _partHColorTextBox.TextChanged += PartHColorTextBoxOnTextChanged;

            _partSColorTextBox = GetTemplateChild(Part_SColorTextBox) as TextBox;

            if (_partSColorTextBox is not null)
                _partSColorTextBox.TextChanged += PartSColorTextBox_TextChanged;

            _partLColorTextBox = GetTemplateChild(Part_LColorTextBox) as TextBox;

            if (_partLColorTextBox is not null)
                _partLColorTextBox.TextChanged += PartVColorTextBox_TextChanged;

            _partOpacity = GetTemplateChild(Part_Opacity) as TextBox;

            if (_partOpacity is not null)
            {
                _partOpacity.PreviewLostKeyboardFocus += PartOpacityOnPreviewLostKeyboardFocus;
                _partOpacity.PreviewGotKeyboardFocus += _partOpacity_PreviewGotKeyboardFocus;
                _partOpacity.KeyDown += _partOpacity_KeyDown;
            }
        }

        /// <summary>
        /// Opened fills and subscribes the swatch lists; Closed undoes the subscriptions and mouse
        /// tracking.
        /// </summary>
        private void InitializePopup()
        {
            _popup = GetTemplateChild(PART_Popup) as Popup;

            if (_popup != null)
            {
                _popup.Opened += Popup_OpenedEventHandler;
                _popup.Closed += Popup_Closed;
                _popup.MouseDown += Popup_MouseDown;
                _popup.PreviewMouseMove += Popup_PreviewMouseMove;
            }
        }

        /// <summary>
        /// Marks mouse-downs raised by the popup as handled so they stop routing to elements above
        /// it.
        /// </summary>
        private void Popup_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (sender is Popup)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Moving either slider previews the colour, and the PreviewMouseUp handlers commit it.
        /// </summary>
        private void InitializeSlider()
        {
            _partLightnessSlider = GetTemplateChild(PartLightnessSlider) as AlroLor.BasicInput.Slider.Slider;

            if (_partLightnessSlider is not null)
            {
                _partLightnessSlider.ValueChanged += LightnessSlider_ValueChanged;
                _partLightnessSlider.PreviewMouseUp += LightnessSlider_PreviewMouseUp;
            }

            _alphaSlider = GetTemplateChild(Part_AlphaSlider) as AlroLor.BasicInput.Slider.Slider;

            if (_alphaSlider is not null)
            {
                _alphaSlider.Loaded += AlphaSliderLoaded;
                _alphaSlider.ValueChanged += AlphaSliderValueChanged;
                _alphaSlider.PreviewMouseUp += AlphaSlider_MouseUp;
            }
        }

        /// <summary>
        /// The hue border carries the gradient the user drags over. Its three mouse handlers
        /// implement press, drag and release.
        /// </summary>
        private void InitializeBorders()
        {
            _mainShadowControl = GetTemplateChild(PART_ShadowControl) as ShadowedContentControl;

            _previewCustomColorBorder = GetTemplateChild(PartPreviewCustomColor) as Border;

            _hueBorder = GetTemplateChild(PartHueBorder) as Border;

            if (_hueBorder is not null)
            {
                _hueBorder.PreviewMouseDown += HueBorder_MouseDown;
                _hueBorder.PreviewMouseMove += HueBorder_PreviewMouseMove;
                _hueBorder.PreviewMouseUp += HueBorder_PreviewMouseUp;
                _hueBorder.Loaded += _hueBorder_Loaded;
            }
        }

        /// <summary>
        /// Skipped when not visible, because marker placement uses ActualWidth and ActualHeight,
        /// which stay zero until the border has been laid out.
        /// </summary>
        private void _hueBorder_Loaded(object sender, RoutedEventArgs e)
        {
            FrameworkElement fe = sender as FrameworkElement;

            if (fe != null && fe.IsVisible)
                UpdateEllipsePosition(SelectedColor);
        }

        private void InitializeButtons()
        {
            _addCusttomColorButton = GetTemplateChild(Part_AddCustomColor) as AlroLor.BasicInput.Button.Button;

            if (_addCusttomColorButton is not null)
            {
                _addCusttomColorButton.Click += AddCustomColorButton_Click;
            }

            _partToggleButton = GetTemplateChild(PartToggleButton) as System.Windows.Controls.Primitives.ToggleButton;
        }

        /// <summary>
        /// Selection handlers are not attached here; the popup's Opened handler attaches them after
        /// preselecting the current colour.
        /// </summary>
        private void InitializeListViews()
        {
            _standardColors = GetTemplateChild(Part_StandardColors) as System.Windows.Controls.ListView;
            _recentCustomColorsList = GetTemplateChild(Part_RecentCustomColors) as System.Windows.Controls.ListView;
            _themeColorListMain = GetTemplateChild(Part_ThemeColorsMain) as System.Windows.Controls.ListView;
            _themeColorListShades = GetTemplateChild(Part_ThemeColorsShades) as System.Windows.Controls.ListView;
            _usedRecentColors = GetTemplateChild(Part_UsedRecentColors) as System.Windows.Controls.ListView;

            if (_themeColorListMain is not null)
                _themeColorListMain.ItemsSource = themeColors;
            if (_themeColorListShades is not null)
                _themeColorListShades.ItemsSource = shades;
        }

        /// <summary>
        /// The eye dropper is given the shadow control through its ColorPickerPopup property, and
        /// its colour changes are routed to EyeDropper_ScreenColorChanged.
        /// </summary>
        private void InitializeEyeDropper()
        {
            _eyeDropper = GetTemplateChild(Part_EyeDropper) as EyeDropper;

            if (_eyeDropper is not null)
            {
                _eyeDropper.ScreenColorChanged += EyeDropper_ScreenColorChanged;
                _eyeDropper.ColorPickerPopup = _mainShadowControl;
            }
        }

    #endregion UI Initialize

    #region UI Interactions

        /// <summary>
        /// Commits the sampled colour with the lightness slider repositioned and the colour added
        /// to the recent list. For example, sampling opaque red while the picker holds alpha 128
        /// commits (128, 255, 0, 0) when PreserveExistingTransparency is set.
        /// </summary>
        private void EyeDropper_ScreenColorChanged(object sender, RoutedPropertyChangedEventArgs<Color> e)
        {
            Color newColorWithAlpha = e.NewValue;

            if (PreserveExistingTransparency)
            {
                byte alphaValue = CustomColor.A;
                newColorWithAlpha.A = alphaValue;
            }
            UpdateCustomColor(newColorWithAlpha, true);
        }

        /// <summary>
        /// Saves the current CustomColor, not the previewed one, into the custom colour store and
        /// rebinds the list so it appears at once. Nothing happens when the template has no custom
        /// colour list.
        /// </summary>
        private void AddCustomColorButton_Click(object sender, RoutedEventArgs e)
        {
            if (_recentCustomColorsList is not null)
            {
                RecentCustomColors.AddCustomColor(CustomColor, _themeEditorWizardSettingsAggregator);
                _recentCustomColorsList.ItemsSource = RecentCustomColors.GetRecentCustomColorList();
            }
        }

        /// <summary>
        /// Shared by all five swatch lists. The first added item's ToString is parsed as hex, so
        /// list items must render as hex colour strings. A selection change that only removes items
        /// is ignored. After committing, the popup is closed, and its Closed handler detaches this
        /// handler again.
        /// </summary>
        private void ListView_SelectionChangedHandler(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count < 1) return;

            Color colorWithAlpha = e.AddedItems[0].ToString().ConvertHexToColor();

            if (PreserveExistingTransparency)
            {
                byte alphaValue = SelectedColor.A;
                colorWithAlpha.A = alphaValue;
            }

            SelectedColor = colorWithAlpha;

            UpdateCustomColor(colorWithAlpha, false);

            _popup.IsOpen = false;
        }

        /// <summary>
        /// All five lists must exist, since none is null-checked. Removing a handler that is not
        /// attached is a no-op for .NET events, so calling this twice is harmless.
        /// </summary>
        private void UnsubscribeSelectionChangedEvents()
        {
            _themeColorListMain.SelectionChanged -= ListView_SelectionChangedHandler;
            _themeColorListShades.SelectionChanged -= ListView_SelectionChangedHandler;
            _recentCustomColorsList.SelectionChanged -= ListView_SelectionChangedHandler;
            _standardColors.SelectionChanged -= ListView_SelectionChangedHandler;
            _usedRecentColors.SelectionChanged -= ListView_SelectionChangedHandler;
        }

        /// <summary>
        /// Only the mouse-move handler is removed; Popup_OpenedEventHandler adds it back on the
        /// next opening.
        /// </summary>
        private void UnsubscribeMouseEventHandlers()
        {
            _popup.PreviewMouseMove -= Popup_PreviewMouseMove;
        }

        private void SubscribeSelectionChangedEvents()
        {
            _themeColorListMain.SelectionChanged += ListView_SelectionChangedHandler;
            _themeColorListShades.SelectionChanged += ListView_SelectionChangedHandler;
            _recentCustomColorsList.SelectionChanged += ListView_SelectionChangedHandler;
            _standardColors.SelectionChanged += ListView_SelectionChangedHandler;
            _usedRecentColors.SelectionChanged += ListView_SelectionChangedHandler;
        }

        /// <summary>
        /// Handlers are detached around the clear so that emptying a selection cannot run
        /// ListView_SelectionChangedHandler, which would commit a colour and close the popup.
        /// Passing null removes nothing from the list, so all five selections are cleared.
        /// </summary>
        private void ClearSelectionsInOtherListViewsExcept(ListView listViewToPreserve)
        {
            UnsubscribeSelectionChangedEvents();

            var listViews = new List<System.Windows.Controls.ListView>
            {
                _standardColors,
                _recentCustomColorsList,
                _themeColorListMain,
                _themeColorListShades,
                _usedRecentColors
            };
            listViews.Remove(listViewToPreserve);
            foreach (var listView in listViews)
            {
                listView.SelectedItems.Clear();
            }

            SubscribeSelectionChangedEvents();
        }

    #endregion UI Interactions

    #region UI Properties

        public Visibility OuterHexTextBoxVisibility
        {
            get => (Visibility) GetValue(OuterHexTextBoxVisibilityProperty);
            set => SetValue(OuterHexTextBoxVisibilityProperty, value);
        }

        public string HexColor
        {
            get => (string) GetValue(HexColorProperty);
            set => SetValue(HexColorProperty, value);
        }

        /// <summary>
        /// Empty text is ignored. Text that fails to parse falls back to the current CustomColor
        /// because the exception is caught. Before the template supplies the hex box, the colour is
        /// set directly and the command runs without touching any input.
        /// </summary>
        private static void OnHexColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var colorPicker = (ColorPicker) d;
            var newValue = e.NewValue.ToString();
            if (newValue.IsNullOrEmpty()) return;
            Color newColor;
            try
            {
                newColor = newValue.ConvertHexToColor();
            }
            catch
            {
                newColor = colorPicker.CustomColor;
            }

            if (colorPicker._selectedHexColorTextbox is null)
            {
                colorPicker.CustomColor = newColor;
                colorPicker.SelectedColor = newColor;
                colorPicker.SelectedColorCommand?.Execute((object)colorPicker.SelectedColor);
                return;
            }

            // The first assignment, coming from the empty default, is not added to the recent
            // colours, so setting HexColor from markup does not fill the history.
            var updateRecentColors = !Equals(e.OldValue, string.Empty);

            // Update the CustomColor property
            colorPicker.UpdateCustomColor(newColor, false, updateRecentColors);

            // The marker is moved only while the user is typing in the hex box; the HSL and RGB
            // handlers move it themselves after setting HexColor.
            if (colorPicker._selectedHexColorTextbox.IsKeyboardFocusWithin)
            {
                colorPicker.UpdateEllipsePosition(newColor);
            }
        }

        public Color SelectedColor
        {
            get => (Color) GetValue(SelectedColorProperty);
            set => SetValue(SelectedColorProperty, value);
        }

        public string SelectedColorName => SelectedColor.GetColorNameFromKnownColors();

        /// <summary>
        /// Working colour of the picker, written only by UpdateCustomColor and SetDefaultColors.
        /// Previews do not change it, so lightness and hue drags always start from the last
        /// committed colour rather than accumulating.
        /// </summary>
        private Color CustomColor { get; set; }

        public bool UseTransparency
        {
            get => (bool) GetValue(UseTransparencyProperty);
            set => SetValue(UseTransparencyProperty, value);
        }

        public bool PreserveExistingTransparency
        {
            get => (bool) GetValue(PreserveExistingTransparencyProperty);
            set => SetValue(PreserveExistingTransparencyProperty, value);
        }

        public ColorPreset ThemeColorPreset
        {
            get => (ColorPreset) GetValue(ThemeColorPresetProperty);
            set => SetValue(ThemeColorPresetProperty, value);
        }

        /// <summary>
        /// A null preset leaves the existing theme lists unchanged.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = (ColorPicker) d;
            if (e.NewValue == null)
                return;

            picker.PopulateThemeColors();
        }

        /// <summary>
        /// Registered under the name SelectedColorCommand. UpdateCustomColor and the hex callback
        /// execute it with the boxed SelectedColor after each commit.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("SelectedColorCommand", typeof(ICommand), typeof(ColorPicker),
                new PropertyMetadata(null));

        public ICommand SelectedColorCommand
        {
            get => (ICommand) GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

    #endregion UI Properties

    #region UI TextBox Handlers

        /// <summary>
        /// Rebuilds the colour from CustomColor in HSL with only the hue replaced. Assigning
        /// HexColor runs OnHexColorPropertyChanged when the string differs, and UpdateCustomColor
        /// then commits the same colour again with the lightness slider repositioned. Text that
        /// does not parse as a whole number from 0 to 360, such as "12a" or "400", is ignored.
        /// </summary>
        private void PartHColorTextBoxOnTextChanged(object sender, RoutedEventArgs routedEventArgs)
        {
            var textBox = sender as TextBox;

            if (textBox is not null && !_disableUpdates)
            {
                if (int.TryParse(textBox.Text, out var hue) && hue >= 0 && hue <= 360)
                {
                    var hslColor = CustomColor.ToHslColor();
                    hslColor.Hue = hue;
                    var rgbBackgroundColor = hslColor.ConvertHslToRgb();

                    HexColor = rgbBackgroundColor.ConvertColorToHex();

                    UpdateCustomColor(rgbBackgroundColor);

                    UpdateEllipsePosition(CustomColor);
                }
            }
        }

        /// <summary>
        /// Same flow as the hue box, replacing the saturation of CustomColor's HSL form.
        /// </summary>
        private void PartSColorTextBox_TextChanged(object sender, RoutedEventArgs routedEventArgs)
        {
            var textBox = sender as TextBox;

            if (textBox is not null && !_disableUpdates)
            {
                if (int.TryParse(textBox.Text, out var saturation) && saturation >= 0 && saturation <= 360)
                {
                    var hslColor = CustomColor.ToHslColor();
                    hslColor.Saturation = saturation;
                    var rgbBackgroundColor = hslColor.ConvertHslToRgb();

                    HexColor = rgbBackgroundColor.ConvertColorToHex();

                    UpdateCustomColor(rgbBackgroundColor);

                    UpdateEllipsePosition(CustomColor);
                }
            }
        }

        /// <summary>
        /// Wired to the lightness box; it replaces the Lightness of CustomColor's HSL form and
        /// commits it in the same way as the hue box.
        /// </summary>
        private void PartVColorTextBox_TextChanged(object sender, RoutedEventArgs routedEventArgs)
        {
            var textBox = sender as TextBox;

            if (textBox is not null && !_disableUpdates)
            {
                if (int.TryParse(textBox.Text, out var value) && value >= 0 && value <= 360)
                {
                    var hslColor = CustomColor.ToHslColor();
                    hslColor.Lightness = value;
                    var rgbBackgroundColor = hslColor.ConvertHslToRgb();

                    HexColor = rgbBackgroundColor.ConvertColorToHex();

                    UpdateCustomColor(rgbBackgroundColor);

                    UpdateEllipsePosition(CustomColor);
                }
            }
        }

        /// <summary>
        /// Replaces only the red channel and keeps alpha, green and blue from CustomColor. The 0 to
        /// 255 check makes the byte cast exact, so "300" is ignored rather than wrapping around.
        /// </summary>
        private void RTextBox_TextChanged(object sender, RoutedEventArgs routedEventArgs)
        {
            var textBox = sender as TextBox;

            if (textBox is not null && !_disableUpdates)
            {
                if (int.TryParse(textBox.Text, out var r) && r is >= 0 and <= 255)
                {
                    UpdateCustomColor(Color.FromArgb(CustomColor.A, (byte) r, CustomColor.G, CustomColor.B));
                    UpdateEllipsePosition(CustomColor);
                }
            }
        }

        private void GTextBox_TextChanged(object sender, RoutedEventArgs routedEventArgs)
        {
            var textBox = sender as TextBox;

            if (textBox is not null && !_disableUpdates)
            {
                if (int.TryParse(textBox.Text, out var g) && g is >= 0 and <= 255)
                {
                    UpdateCustomColor(Color.FromArgb(CustomColor.A, CustomColor.R, (byte) g, CustomColor.B));
                    UpdateEllipsePosition(CustomColor);
                }
            }
        }

        private void BTextBox_TextChanged(object sender, RoutedEventArgs routedEventArgs)
        {
            var textBox = sender as TextBox;

            if (textBox is not null && !_disableUpdates)
            {
                if (int.TryParse(textBox.Text, out var b) && b is >= 0 and <= 255)
                {
                    UpdateCustomColor(Color.FromArgb(CustomColor.A, CustomColor.R, CustomColor.G, (byte) b));
                    UpdateEllipsePosition(CustomColor);
                }
            }
        }

        /// <summary>
        /// Enter commits the typed opacity without waiting for focus to leave.
        /// </summary>
        private void _partOpacity_KeyDown(object sender, KeyEventArgs e)
        {
            var textBox = sender as TextBox;

            if (textBox is not null && !_disableUpdates)
            {
                if (e.Key == Key.Return)
                {
                    UpdateOpacityValue(textBox);
                }
            }
        }

        /// <summary>
        /// Remembers the text shown before editing so an out-of-range entry can be undone.
        /// </summary>
        private void _partOpacity_PreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            var textBox = sender as TextBox;

            if (textBox is not null && !_disableUpdates)
            {
                _oldOpacityValue = textBox.Text;
            }
        }

        private void PartOpacityOnPreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            var textBox = sender as TextBox;

            if (textBox is not null && !_disableUpdates)
            {
                UpdateOpacityValue(textBox);
            }
        }

        /// <summary>
        /// Strips "%" and parses in the current culture. For example, "50%" gives 0.5, and 0.5 ×
        /// 255 = 127.5, truncated to alpha 127 on SelectedColor's RGB. The commit then rewrites the
        /// box from that alpha, 127/255 = 49.8 %, shown as "50%". Out-of-range numbers restore the
        /// earlier text, while unparsable text is left untouched.
        /// </summary>
        private void UpdateOpacityValue(TextBox textBox)
        {
            if (double.TryParse(textBox.Text.Replace("%", ""), out double textBoxValue))
            {
                if (textBoxValue is >= 0 and <= 100)
                {
                    var opacityValue = textBoxValue / 100;
                    Color newColor = SelectedColor;
                    newColor.A = (byte) (opacityValue * 255);

                    UpdateCustomColor(newColor);
                }
                else
                {
                    textBox.Text = _oldOpacityValue;
                }
            }
        }

    #endregion UI TextBox Handlers

    #region UI Event Handlers

        /// <summary>
        /// Lists are filled before GetSelectedColor searches them. Selection handlers are attached
        /// only afterwards, because the programmatic preselection would otherwise run
        /// ListView_SelectionChangedHandler and close the popup at once. The mouse-move handler is
        /// removed before being added so repeated openings keep a single subscription.
        /// </summary>
        private void Popup_OpenedEventHandler(object sender, EventArgs e)
        {
            if (_partToggleButton != null)
            {
                _partToggleButton.IsHitTestVisible = false;
            }

            PopulateColorsList();
            SetDefaultColors();
            GetSelectedColor();
            SubscribeSelectionChangedEvents();
            _popup.PreviewMouseMove -= Popup_PreviewMouseMove;
            _popup.PreviewMouseMove += Popup_PreviewMouseMove;
        }

        /// <summary>
        /// Any eye dropper pick still in progress is cancelled, so closing the popup ends sampling.
        /// </summary>
        private void Popup_Closed(object sender, EventArgs e)
        {
            // Ez a hack a _toggleButton megnyomása esetén fellépő automatikus közvetlen popup megnyitására van.
            if (_partToggleButton != null)
            {
                _partToggleButton.IsHitTestVisible = true;
            }

            UnsubscribeSelectionChangedEvents();
            UnsubscribeMouseEventHandlers();
            _eyeDropper?.CancelPick();
        }

        /// <summary>
        /// Index 0 shows the RGB boxes and index 1 the HSL boxes; any other index changes nothing.
        /// The HSL boxes are refilled from CustomColor under _disableUpdates, so writing them does
        /// not trigger the handlers that would commit a colour.
        /// </summary>
        private void ComboboxColorType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int? selectedColorTypeIndex = (sender as AlroLor.BasicInput.ComboBox.ComboBox)?.SelectedIndex;

            if (!selectedColorTypeIndex.HasValue) return;

            switch (selectedColorTypeIndex.GetValueOrDefault())
            {
                case 0: // RGB selected
                    _rgbTextBoxesGrid.Visibility = Visibility.Visible;
                    _hsvTextBoxesGrid.Visibility = Visibility.Collapsed;
                    break;
                case 1: // HSV selected
                    _rgbTextBoxesGrid.Visibility = Visibility.Collapsed;
                    _hsvTextBoxesGrid.Visibility = Visibility.Visible;
                    var hslColor = CustomColor.ToHslColor();
                    _disableUpdates = true;
                    {
                        _partHColorTextBox.Text = hslColor.Hue.ToString(CultureInfo.InvariantCulture);
                        _partSColorTextBox.Text = hslColor.Saturation.ToString(CultureInfo.InvariantCulture);
                        _partLColorTextBox.Text = hslColor.Lightness.ToString(CultureInfo.InvariantCulture);
                    }
                    _disableUpdates = false;
                    break;
            }
        }

        /// <summary>
        /// The alpha slider and opacity box are dereferenced here whenever UseTransparency is
        /// false, so the template must provide them.
        /// </summary>
        private void ColorPicker_Loaded(object sender, RoutedEventArgs e)
        {
            if (!UseTransparency)
            {
                _alphaSlider.Visibility = Visibility.Collapsed;
                _partOpacity.Visibility = Visibility.Collapsed;
            }

            // mentjük a legelső hex színt a erinrendezéshez
            _cachedColor = SelectedColor.ConvertColorToHexWithoutTransparency();
        }

        /// <summary>
        /// Runs while a drag started on the hue border is in progress. The point is measured
        /// relative to the popup and passed to the marker and colour lookup. Because the popup is
        /// not a Border, GetColorUnderMousePointer returns the current CustomColor for it.
        /// </summary>
        private void Popup_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging)
            {
                var mousePoint = e.GetPosition(sender as IInputElement);
                UpdateEllipsePosition(mousePoint);
                var newColor = GetColorUnderMousePointer((FrameworkElement) sender, mousePoint);

                SendSelectedColorToUIElements(newColor, false, false);
            }
        }

        /// <summary>
        /// Only complete "#RRGGBB" text is accepted, so partial typing such as "#FF00" is ignored
        /// and "#FF0000" commits red. Commits go through the HexColor property.
        /// </summary>
        private void HexColorTextbox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var hexColorTextbox = sender as TextBox;

            if (hexColorTextbox is not null && !_disableUpdates)
            {
                var enteredHexValue = hexColorTextbox.Text;

                if (IsHexColorValidation(enteredHexValue))
                {
                    HexColor = enteredHexValue;

                    // ez fog kelleni arra, hogy visszaadjuk a hex szín értékét, ha kiürült a mező
                    _cachedColor = enteredHexValue;
                }
            }
        }

        /// <summary>
        /// Leaving a hex box with empty or invalid text puts back the last valid value, so the box
        /// never stays showing a colour the picker does not hold.
        /// </summary>
        private void HexColorTextbox_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            var hexColorTextbox = sender as TextBox;

            if (hexColorTextbox is not null)
            {
                // Ha a TextBox üres, visszakapcsoljuk a korábbi hex formátumát
                if (hexColorTextbox.Text == string.Empty || !IsHexColorValidation(hexColorTextbox.Text))
                {
                    hexColorTextbox.Text = _cachedColor;
                }
            }
        }

        /// <summary>
        /// Matches exactly "#" followed by six hex digits in either case. Eight-digit text with
        /// alpha and three-digit shorthand are both rejected.
        /// </summary>
        private bool IsHexColorValidation(string input)
        {
            return Regex.IsMatch(input, @"^#([a-fA-F0-9]{6})$");
        }

        /// <summary>
        /// Commits the colour under the pointer without adding it to the recent list or moving the
        /// lightness slider. The drag then ends and mouse capture is released.
        /// </summary>
        private void HueBorder_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            var mousePoint = e.GetPosition(sender as IInputElement);
            UpdateEllipsePosition(mousePoint);
            var newColor = GetColorUnderMousePointer((FrameworkElement) sender, mousePoint);
            UpdateCustomColor(newColor, false, false);
            if (isDragging)
            {
                isDragging = false;
                Mouse.Capture(null);

                // If the button is released outside the popup's visible content, the popup closes,
                // so a drag that ends outside acts like clicking away.
                var popupMousePoint = e.GetPosition(_popup.Child);
                if (popupMousePoint.X < 0 || popupMousePoint.X > _popup.Child.RenderSize.Width ||
                    popupMousePoint.Y < 0 || popupMousePoint.Y > _popup.Child.RenderSize.Height)
                {
                    _popup.IsOpen = false;
                }
            }
        }

        /// <summary>
        /// Previews only while the left button is held. CustomColor is not changed until the
        /// mouse-up.
        /// </summary>
        private void HueBorder_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                var mousePoint = e.GetPosition(sender as IInputElement);
                UpdateEllipsePosition(mousePoint);
                var newColor = GetColorUnderMousePointer((FrameworkElement) sender, mousePoint);

                SendSelectedColorToUIElements(newColor, false, false);
            }
        }

        /// <summary>
        /// Starts a drag and captures the mouse to the border, so move and up events keep arriving
        /// even when the pointer leaves it. Marking the event handled stops the press from reaching
        /// other handlers.
        /// </summary>
        private void HueBorder_MouseDown(object sender, MouseButtonEventArgs e)
        {
            isDragging = true;
            var mousePoint = e.GetPosition(sender as IInputElement);

            UpdateEllipsePosition(mousePoint);
            GetColorUnderMousePointer((FrameworkElement) sender, mousePoint);
            var newColor = GetColorUnderMousePointer((FrameworkElement) sender, mousePoint);

            SendSelectedColorToUIElements(newColor, false, false);
            Mouse.Capture(sender as IInputElement);
            e.Handled = true;
        }

        /// <summary>
        /// Requires IsMouseOver so that value changes made in code, such as from
        /// CalculateSliderPosition, do not produce a preview.
        /// </summary>
        private void LightnessSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            var slider = sender as AlroLor.BasicInput.Slider.Slider;

            if (slider is not null && slider.IsMouseOver)
            {
                var newColor = UpdateColorLightness(slider);

                SendSelectedColorToUIElements(newColor, false, false);
            }
        }

        /// <summary>
        /// Commits the lightness computed from the released slider value without moving the slider
        /// again.
        /// </summary>
        private void LightnessSlider_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            var slider = sender as AlroLor.BasicInput.Slider.Slider;

            if (slider is not null)
            {
                var newColor = UpdateColorLightness(slider);
                UpdateCustomColor(newColor, false);
            }
        }

        /// <summary>
        /// The slider runs from 0 to 100 percent. For example, 50 gives 50 × 255 / 100 = 127.5,
        /// truncated to alpha 127, combined with SelectedColor's RGB. This is only a preview.
        /// </summary>
        private void AlphaSliderValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            var alphaSlider = sender as AlroLor.BasicInput.Slider.Slider;
            if (alphaSlider == null) return;

            var newColor = Color.FromArgb(
                (byte) (alphaSlider.Value * 255 / 100),
                SelectedColor.R,
                SelectedColor.G,
                SelectedColor.B);

            SendSelectedColorToUIElements(newColor, false, false);
        }

        /// <summary>
        /// Commits without the automatic recent-colour update, then adds the colour once
        /// explicitly, so one slider drag records a single entry.
        /// </summary>
        private void AlphaSlider_MouseUp(object sender, MouseButtonEventArgs e)
        {
            var alphaSlider = sender as AlroLor.BasicInput.Slider.Slider;
            if (alphaSlider == null) return;

            var newColor = Color.FromArgb(
                (byte) (alphaSlider.Value * 255 / 100),
                SelectedColor.R,
                SelectedColor.G,
                SelectedColor.B);

            UpdateCustomColor(newColor, false, false);
            AddToUsedRecentColors();
        }

        private void AlphaSliderLoaded(object sender, RoutedEventArgs e)
        {
            WrapPanel? wrapPanel = _alphaSlider.FindChild<WrapPanel>();
        }

        /// <summary>
        /// Fills the panel with a checkerboard of roughly 4-pixel rectangles, gray where row and
        /// column parity match and white elsewhere. For a 10 × 20 panel, rows = ceil(10/4) = 3 and
        /// columns = ceil(20/4) = 5, giving 15 rectangles. The first and last columns are 3 wide,
        /// the first row is 3 high, and the top and bottom rows get a 1-pixel margin.
        /// </summary>
        private void CreateAlphaGradientBackground(Panel wrapPanel)
        {
            if (wrapPanel is not null)
            {
                double rows = Math.Ceiling(Convert.ToDouble(wrapPanel.ActualHeight) / 4);
                double columns = Math.Ceiling(Convert.ToDouble(wrapPanel.ActualWidth) / 4);
                for (int row = 0; row < rows; row++)
                {
                    for (int col = 0; col < columns; col++)
                    {
                        Thickness margin = new Thickness(0);

                        if (row == 0)
                        {
                            margin = new Thickness(0, 1, 0, 0);
                        }
                        else if (row == rows - 1)
                        {
                            margin = new Thickness(0, 0, 0, 1);
                        }

                        var rectangle = new Rectangle
                        {
                            Width = col == 0 || col == columns - 1 ? 3 : 4,
                            Height = row == 0 ? 3 : 4,
                            Fill = (row % 2 == 0 && col % 2 == 0) || (row % 2 != 0 && col % 2 != 0)
                                ? Brushes.Gray
                                : Brushes.White,
                            RadiusX = row != 0 && col != 0 ? (row != 0 && row != rows - 1 || col != 0 && col != columns - 1 ? 0 : 1) : 2,
                            RadiusY = row != 0 && row != rows - 1 || col != 0 && col != columns - 1 ? 0 : 1,
                            Margin = margin
                        };

                        wrapPanel.Children.Add(rectangle);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one colour into every display: the preview border, both hex boxes, the RGB and
        /// HSL boxes, the opacity box and slider, and the lightness slider background. Because all
        /// writes happen under _disableUpdates, none of them commits anything. Every part written
        /// here is used without a null check.
        /// </summary>
        private void SendSelectedColorToUIElements(Color newColor, bool useLightnessComponent, bool updateRecentColors = true)
        {
            _disableUpdates = true;
            var brush = new SolidColorBrush(newColor);

            _previewCustomColorBorder.Background = brush;

            // The hex text drops alpha and uses uppercase digits; for example, (128, 255, 128, 0)
            // is shown as "#FF8000".
            _selectedHexColorTextbox.Text = $"#{newColor.R:X2}{newColor.G:X2}{newColor.B:X2}";

            _outerSelectedHexColorTextbox.Text = $"#{newColor.R:X2}{newColor.G:X2}{newColor.B:X2}";

            _rTextBox.Text = newColor.R.ToString();
            _gTextBox.Text = newColor.G.ToString();
            _bTextBox.Text = newColor.B.ToString();

            var hslColor = newColor.ToHslColor();
            _partHColorTextBox.Text = hslColor.Hue.ToString(CultureInfo.InvariantCulture);
            _partSColorTextBox.Text = hslColor.Saturation.ToString(CultureInfo.InvariantCulture);
            _partLColorTextBox.Text = hslColor.Lightness.ToString(CultureInfo.InvariantCulture);

            AlphaToPercentageValue(newColor);

            if (updateRecentColors)
            {
                AddToUsedRecentColors();
            }

            // The flag is cleared before the slider work below; CalculateSliderPosition guards
            // itself by detaching its handler.
            _disableUpdates = false;

            // update lightness slider background
            LinearGradientBrush brushSlider = new LinearGradientBrush()
            {
                StartPoint = new Point(0, 0),
                EndPoint = new Point(1, 1)
            };

            // The lightness gradient runs black, CustomColor, white. It is built from the
            // committed colour rather than newColor, so it stays fixed during previews.
            GradientStop gradientStopBlack = new GradientStop() {Offset = 0.0, Color = Colors.Black};

            GradientStop gradientStopColor = new GradientStop() {Offset = 0.5, Color = CustomColor};

            GradientStop gradientStopWhite = new GradientStop() {Offset = 1.0, Color = Colors.White};

            brushSlider.GradientStops.Add(gradientStopBlack);
            brushSlider.GradientStops.Add(gradientStopColor);
            brushSlider.GradientStops.Add(gradientStopWhite);

            _partLightnessSlider.Background = brushSlider;

            if (useLightnessComponent)
            {
                CalculateSliderPosition(newColor);
            }
        }

        /// <summary>
        /// Records CustomColor. UpdateCustomColor assigns that field before calling
        /// SendSelectedColorToUIElements, so the newly committed colour is the one stored.
        /// </summary>
        private void AddToUsedRecentColors()
        {
            if (_usedRecentColors is not null)
            {
                UsedRecentColors.AddColor(CustomColor, _themeEditorWizardSettingsAggregator);
                _usedRecentColors.ItemsSource = UsedRecentColors.GetUsedRecentColorList();
            }
        }

        private void AlphaToPercentageValue(Color newColor)
        {
            // Converts alpha from 0–255 to a rounded percent; for example, alpha 128 gives 50.196,
            // shown as "50%". The Min and Max calls cannot change a byte value.
            var alphaValue = Math.Round((double) Math.Min(byte.MaxValue, Math.Max((byte) 0, newColor.A)) / 255 * 100);
            _partOpacity.Text = alphaValue.ToString("F0") + "%";
            _partOpacity.CaretIndex = _partOpacity.Text.Length;
            _alphaSlider.ValueChanged -= AlphaSliderValueChanged;
            // The handler is detached while the slider is moved so that the write does not send a
            // second preview back through SendSelectedColorToUIElements.
            _alphaSlider.Value = alphaValue;
            _alphaSlider.ValueChanged += AlphaSliderValueChanged;
        }

        /// <summary>
        /// Moves the lightness slider to the colour's HSL lightness scaled by 100, with the
        /// ValueChanged handler detached so the move is not treated as user input.
        /// </summary>
        private void CalculateSliderPosition(Color color)
        {
            var hslColor = color.ToHslColor();
            _partLightnessSlider.ValueChanged -= LightnessSlider_ValueChanged;

            _partLightnessSlider.Value = hslColor.Lightness * 100;
            _partLightnessSlider.ValueChanged += LightnessSlider_ValueChanged;
        }

        /// <summary>
        /// A pointer pick no longer corresponds to any swatch, so every list selection is cleared
        /// first. The marker is centred on the pointer and clamped inside the border. With a
        /// 200-wide border and 10-wide marker, x = 3 gives -2 and is clamped to 0, while x = 250
        /// gives 245 and is clamped to 190.
        /// </summary>
        private void UpdateEllipsePosition(Point mousePoint)
        {
            // Clear selections in other ListViews
            ClearSelectionsInOtherListViewsExcept(null);

            var x = Math.Max(0, Math.Min(mousePoint.X - _partEllipse.Width / 2d,
                _hueBorder.ActualWidth - _partEllipse.Width));
            var y = Math.Max(0, Math.Min(mousePoint.Y - _partEllipse.Height / 2d,
                _hueBorder.ActualHeight - _partEllipse.Height));

            Canvas.SetLeft(_partEllipse, x);
            Canvas.SetTop(_partEllipse, y);
        }

        /// <summary>
        /// Places the marker from a colour: X from the hue fraction and Y from the smallest channel
        /// over 255. This reverses the gradient lookup, in which moving down brightens toward
        /// white. For example, (255, 128, 0) has hue 30°, so X = 30/360 × 190 ≈ 15.8 on a 200-wide
        /// border with a 10-wide marker, and Y = 0.
        /// </summary>
        private void UpdateEllipsePosition(Color color, ListView listView = null)
        {
            if (listView != null)
                ClearSelectionsInOtherListViewsExcept(listView);

            double valX = CalculatePositionFromColor(color);
            // A fully saturated colour has a minimum channel of 0 and sits at the top; pure white
            // has a minimum of 255 and sits at the bottom.
            double valY = Math.Min(color.R, Math.Min(color.G, color.B)) / 255.0;

            double borderWidth = _hueBorder.ActualWidth - _partEllipse.Width;
            double borderHeight = _hueBorder.ActualHeight - _partEllipse.Height;
            double circleX = valX * borderWidth;
            double circleY = valY * borderHeight;

            Canvas.SetLeft(_partEllipse, circleX);
            Canvas.SetTop(_partEllipse, circleY);
        }

        /// <summary>
        /// Samples only a Border whose background is a LinearGradientBrush, using the pointer
        /// position as fractions of the border size. Anything else returns the current CustomColor
        /// unchanged.
        /// </summary>
        private Color GetColorUnderMousePointer(FrameworkElement border, Point mousePosition)
        {
            var brushBorder = border as Border;

            Color clickColor = CustomColor;

            if ((brushBorder?.Background as LinearGradientBrush) is { } gradientBrush)
            {
                double xOffset = mousePosition.X / brushBorder.ActualWidth;
                double yOffset = mousePosition.Y / brushBorder.ActualHeight;

                clickColor = GetColorFromGradientBrush(gradientBrush, xOffset, yOffset);
            }

            return clickColor;
        }

        /// <summary>
        /// Reads the horizontal gradient at xOffset, then lightens the result toward white by
        /// yOffset. Stops are walked in collection order and must be sorted by offset: start
        /// becomes the last stop at or below x, and end becomes the first stop above it. An empty
        /// collection yields Transparent. A point before the first stop or past the last stop
        /// returns that stop's colour with no lightening.
        /// </summary>
        private Color GetColorFromGradientBrush(GradientBrush gradientBrush, double xOffset, double yOffset)
        {
            // Ensure values are within the range [0, 1]
            xOffset = Math.Min(1, Math.Max(0, xOffset));
            yOffset = Math.Min(1, Math.Max(0, yOffset));

            GradientStopCollection stops = gradientBrush.GradientStops;

            GradientStop start = null;
            GradientStop end = null;

            foreach (GradientStop stop in stops)
            {
                if (stop.Offset <= xOffset)
                {
                    start = stop;
                }
                else
                {
                    end = stop;
                    break;
                }
            }

            if (start is null && end is null)
            {
                return Colors.Transparent;
            }

            if (start is not null && end is null)
            {
                return start.Color;
            }

            if (start is null)
            {
                return end.Color;
            }

            // Example: with red at 0 and yellow (255, 255, 0) at 0.5, x = 0.25 gives local 0.5 and
            // green 127.5, truncated to 127, producing (255, 127, 0). Then y = 0.2 lightens it to
            // (255, 152, 51).
            double localOffset = (xOffset - start.Offset) / (end.Offset - start.Offset);

            // Alpha is taken from SelectedColor rather than from the stops, so dragging keeps the
            // current transparency.
            var temporaryColor = Color.FromArgb(SelectedColor.A,
                (byte) (start.Color.R + (end.Color.R - start.Color.R) * localOffset),
                (byte) (start.Color.G + (end.Color.G - start.Color.G) * localOffset),
                (byte) (start.Color.B + (end.Color.B - start.Color.B) * localOffset)
            );

            // Apply brightness adjustment based on yOffset
            Color adjustedColor = AdjustBrightness(temporaryColor, yOffset);
            return adjustedColor;
        }

        /// <summary>
        /// Moves each channel toward 255 by the factor: 0 leaves the colour unchanged, 1 gives
        /// white, and 0.5 turns 0 into 127. Alpha is kept.
        /// </summary>
        private Color AdjustBrightness(Color color, double factor)
        {
            byte newRed = (byte) (color.R + ((255 - color.R) * factor));
            byte newGreen = (byte) (color.G + ((255 - color.G) * factor));
            byte newBlue = (byte) (color.B + ((255 - color.B) * factor));
            return Color.FromArgb(color.A, newRed, newGreen, newBlue);
        }

        /// <summary>
        /// Converts to a System.Drawing.Color only to use GetHue, which returns degrees. Greys have
        /// hue 0 and therefore land at the left edge.
        /// </summary>
        private double CalculatePositionFromColor(Color color)
        {
            System.Drawing.Color drawingColor = System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);

            double valX = drawingColor.GetHue() / 360.0;

            valX = Math.Max(0, Math.Min(1, valX));

            return valX;
        }

        /// <summary>
        /// Maps the 0–100 slider value onto CustomColor, with 50 leaving the colour unchanged.
        /// Above 50 it lightens toward white; for example, 75 gives factor 0.5 and turns (200, 100,
        /// 0) into (227, 177, 127). At or below 50 it scales toward black; for example, 25 turns
        /// the same colour into (100, 50, 0).
        /// </summary>
        private Color UpdateColorLightness(System.Windows.Controls.Primitives.RangeBase slider)
        {
            var value = slider.Value / 100;

            if (value > 0.5)
                return AdjustBrightness(CustomColor, (value - 0.5) * 2);

            value *= 2;

            return Color.FromArgb(CustomColor.A, (byte) (CustomColor.R * value), (byte) (CustomColor.G * value),
                (byte) (CustomColor.B * value));
        }

        private void UpdateCustomColor(Color color, bool useLightnessComponent = true, bool updateRecentColors = true)
        {
            // CustomColor must be set first, because SendSelectedColorToUIElements reads it for
            // the slider gradient and the recent-colour store. SelectedColor and the command
            // follow, so bindings and the command see a colour that is already on screen.
            CustomColor = color;
            SendSelectedColorToUIElements(color, useLightnessComponent, updateRecentColors);
            SelectedColor = color;
            SelectedColorCommand?.Execute((object)SelectedColor);
        }

        /// <summary>
        /// Clears every list and then preselects the entry matching SelectedColor. The comparison
        /// uses Color.ToString, which produces "#AARRGGBB", so items must print in that form with
        /// alpha to match.
        /// </summary>
        private void GetSelectedColor()
        {
            List<System.Windows.Controls.ListView> listViews = new List<System.Windows.Controls.ListView>();

            listViews.Add(_standardColors);
            listViews.Add(_recentCustomColorsList);
            listViews.Add(_themeColorListMain);
            listViews.Add(_themeColorListShades);
            listViews.Add(_usedRecentColors);

            foreach (var listView in listViews)
            {
                listView.SelectedItems.Clear();
            }

            // In the recent list the last matching item wins, and the search then continues, so a
            // theme or standard swatch can be selected at the same time.
            foreach (var lvItem in _usedRecentColors.Items)
            {
                if (SelectedColor.ToString().Equals(lvItem.ToString()))
                {
                    _usedRecentColors.SelectedItem = lvItem;
                }
            }

            // Among the theme, shade and standard lists, only the first match is selected, in that
            // order.
            foreach (var lviMainThemeColor in _themeColorListMain.Items)
            {
                if (SelectedColor.ToString().Equals(lviMainThemeColor.ToString()))
                {
                    _themeColorListMain.SelectedItem = lviMainThemeColor;
                    return;
                }
            }

            foreach (var lviShadeThemeColor in _themeColorListShades.Items)
            {
                if (SelectedColor.ToString().Equals(lviShadeThemeColor.ToString()))
                {
                    _themeColorListShades.SelectedItem = lviShadeThemeColor;
                    return;
                }
            }

            foreach (var lviStandardColor in _standardColors.Items)
            {
                if (SelectedColor.ToString().Equals(lviStandardColor.ToString()))
                {
                    _standardColors.SelectedItem = lviStandardColor;
                    return;
                }
            }
        }

    #endregion UI Event Handlers
    }
}
