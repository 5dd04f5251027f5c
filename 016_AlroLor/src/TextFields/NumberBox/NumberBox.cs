/*
 * A numeric input control that keeps a double Value between MinValue and MaxValue and lets the
 * user change it by typing, by up/down buttons or through a compact pop-up spinner. Typed text is
 * checked by ValidateInputString, parsed by TryConvertTextToValue and committed in SendUpdateValue
 * on Return or Tab. Every assignment to Value goes through CoerceValueCallback, which rounds the
 * value, rejects out-of-range values and sets the enabled state of the up and down buttons. After
 * that, PropertyChangedCallback runs the Command and raises ValueChanged, but only when the change
 * came from user interaction. With UseAuto, stepping down from 1 or typing "auto" switches IsAuto
 * on, which disables the down button until an up step or a committed number clears it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace AlroLor.TextFields.NumberBox
{
    public class NumberBox : Control
    {
        /// <summary>
        /// Names of template parts that OnApplyTemplate looks up; any of them may be missing from a
        /// template, and its field then stays null.
        /// </summary>
        private const string TemplateUpButtonCompactButtonName = "UpButtonCompact";
        private const string TemplateDownButtonCompactButtonName = "DownButtonCompact";
        private const string TemplatePartUpInlineButtonName  = "UpButtonInline";
        private const string TemplatePartDownInlineButtonName = "DownButtonInline";
        private const string TemplatePartTextBox = "PART_TextBox";
        private const string TemplateDismissButtonCompactName = "DismissButtonCompact";
        private const string UpDownButtonForPopup = "UpDownButtonForPopup";
        private const string PopupCompact = "PopupCompact";


        /// <summary>
        /// Set in OnApplyTemplate and null when the template has no matching part.
        /// </summary>
        private Button _upButtonInline;
        private Button _downButtonInline;
        private Button _upButtonCompact;
        private Button _downButtonCompact;
        private Button _dismissButtonCompact;
        private System.Windows.Controls.TextBox _textBox;
        private Border _compactOpenPopupButton;
        private System.Windows.Controls.Primitives.Popup _compactPopup;
        /// <summary>
        /// When either flag is set, PropertyChangedCallback runs the Command even without keyboard
        /// focus, and the callback clears both flags after one change.
        /// </summary>
        private bool _updateFromMouseWheel;
        private bool _updateFromLostFocus;
        /// <summary>
        /// Text shown before the dismiss button cleared the box; it is put back if focus leaves
        /// while the box is still empty.
        /// </summary>
        private string _cachedValueBeforeDismiss;

        /// <summary>
        /// Defines the type and appearence of the layout of the NumberBox.
        /// Available modes are CompactSpinner, InlineSpinner, Inline, TextCenter, TextLeft
        /// </summary>
        public Layout LayoutType
        {
            get => (Layout)GetValue(LayoutTypeProperty);
            set => SetValue(LayoutTypeProperty, value);
        }

        /// <summary>
        /// Layout chosen when none is set is CompactSpinner.
        /// </summary>
        public static readonly DependencyProperty LayoutTypeProperty =
            DependencyProperty.Register(nameof(LayoutType), typeof(Layout),
                typeof(NumberBox), new PropertyMetadata(Layout.CompactSpinner));
        
             
        /// <summary>
        /// Sets the color scheme / theme of the control.
        /// </summary>
        public Common.InteractionColorScheme BackgroundColorScheme
        {
            get => (Common.InteractionColorScheme)GetValue(BackgroundColorSchemeProperty);
            set => SetValue(BackgroundColorSchemeProperty, value);
        }

        /// <summary>
        /// Changing the scheme triggers a new arrange pass.
        /// </summary>
        public static readonly DependencyProperty BackgroundColorSchemeProperty =
            DependencyProperty.Register(nameof(BackgroundColorScheme), typeof(Common.InteractionColorScheme),
                typeof(NumberBox), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsArrange));

        public Visibility UnderlineAccentVisibility
        {
            get => (Visibility)GetValue(UnderlineAccentVisibilityProperty);
            set => SetValue(UnderlineAccentVisibilityProperty, value);
        }

        public static readonly DependencyProperty UnderlineAccentVisibilityProperty =
            DependencyProperty.Register(nameof(UnderlineAccentVisibility), typeof(Visibility),
                typeof(NumberBox), new PropertyMetadata(Visibility.Visible));


        /// <summary>
        /// Current numeric value.
        /// </summary>
        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// NaN is the default and stands for no value; bindings are two-way by default, and
        /// CoerceValueCallback runs before PropertyChangedCallback.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(nameof(Value), typeof(double), typeof(NumberBox),
                new FrameworkPropertyMetadata(double.NaN,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    PropertyChangedCallback, CoerceValueCallback));
        
        public List<double> Values
        {
            get => (List<double>)GetValue(ValuesProperty);
            set => SetValue(ValuesProperty, value);
        }

        /// <summary>
        /// Candidate values; when Value is NaN, the first up or down step picks the smallest of
        /// them.
        /// </summary>
        public static readonly DependencyProperty ValuesProperty =
            DependencyProperty.Register(nameof(Values), typeof(List<double>), typeof(NumberBox), new FrameworkPropertyMetadata(new List<double>()));
        
        /// <summary>
        /// Step-size for increment or decrement
        /// </summary>
        public double Step
        {
            get => (double)GetValue(StepProperty);
            set => SetValue(StepProperty, value);
        }

        public static readonly DependencyProperty StepProperty =
            DependencyProperty.Register(nameof(Step), typeof(double), typeof(NumberBox), new PropertyMetadata(0.25d));

        /// <summary>
        /// Minimum valid value
        /// </summary>
        public double MinValue
        {
            get => (double)GetValue(MinValueProperty);
            set => SetValue(MinValueProperty, value);
        }

        /// <summary>
        /// Defaults to 0.25 and MaxValue to 1584; CoerceValueCallback uses both to reject values
        /// and to set button states.
        /// </summary>
        public static readonly DependencyProperty MinValueProperty =
            DependencyProperty.Register(nameof(MinValue), typeof(double), typeof(NumberBox), new PropertyMetadata(0.25d));

        /// <summary>
        /// Maximum valid value
        /// </summary>
        public double MaxValue
        {
            get => (double)GetValue(MaxValueProperty);
            set => SetValue(MaxValueProperty, value);
        }

        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.Register(nameof(MaxValue), typeof(double), typeof(NumberBox), new PropertyMetadata(1584d));
        
        /// <summary>
        /// Controls the enabled state of the Up-Button.
        /// </summary>
        public bool UpButtonIsEnabled
        {
            get => (bool)GetValue(UpButtonIsEnabledProperty);
            set => SetValue(UpButtonIsEnabledProperty, value);
        }

        /// <summary>
        /// Set as a side effect by CoerceValueCallback and, for the down button, by the IsAuto
        /// change callback.
        /// </summary>
        public static readonly DependencyProperty UpButtonIsEnabledProperty =
            DependencyProperty.Register(nameof(UpButtonIsEnabled), typeof(bool),
                typeof(NumberBox), new FrameworkPropertyMetadata(true));


        /// <summary>
        /// Controls the enabled state of the Down-Button.
        /// </summary>
        public bool DownButtonIsEnabled
        {
            get => (bool)GetValue(DownButtonIsEnabledProperty);
            set => SetValue(DownButtonIsEnabledProperty, value);
        }

        public static readonly DependencyProperty DownButtonIsEnabledProperty =
            DependencyProperty.Register(nameof(DownButtonIsEnabled), typeof(bool),
                typeof(NumberBox), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Executed when the value was changed.
        /// </summary>
        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        /// <summary>
        /// Executed by PropertyChangedCallback with the new Value as its parameter.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register(nameof(Command), typeof(ICommand),
                typeof(NumberBox), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Command Param
        /// </summary>
        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register(nameof(CommandParameter), typeof(object),
                typeof(NumberBox), new PropertyMetadata(null));
        
        /// <summary>
        /// Defines the shortage of the unit. Displayed is MilliSeconds as ms for example.
        /// </summary>
        public string Unit
        {
            get => (string)GetValue(UnitProperty);
            set => SetValue(UnitProperty, value);
        }

        public static readonly DependencyProperty UnitProperty =
            DependencyProperty.Register(nameof(Unit), typeof(string),
                typeof(NumberBox), new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Controls wether a shortage of the unit is displayed or not, for example s (seconds).
        /// </summary>
        public bool DisplayUnit
        {
            get => (bool)GetValue(DisplayUnitProperty);
            set => SetValue(DisplayUnitProperty, value);
        }

        public static readonly DependencyProperty DisplayUnitProperty =
            DependencyProperty.Register(nameof(DisplayUnit), typeof(bool),
                typeof(NumberBox), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Controls how how many decimal digits will be displayed in the NumberBox.
        /// </summary>
        public int NumberDecimalDigits
        {
            get => (int)GetValue(NumberDecimalDigitsProperty);
            set => SetValue(NumberDecimalDigitsProperty, value);
        }

        /// <summary>
        /// Validation only checks whether this is zero (integers only) or non-zero (one optional
        /// decimal part); coercion always rounds to two places.
        /// </summary>
        public static readonly DependencyProperty NumberDecimalDigitsProperty =
            DependencyProperty.Register(nameof(NumberDecimalDigits), typeof(int),
                typeof(NumberBox), new PropertyMetadata(2));


        // Create a custom routed event by first registering a RoutedEventID
        // This event uses the bubbling routing strategy
        private static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(nameof(ValueChanged), 
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NumberBox));

        // Provide CLR accessors for the event
        public event RoutedEventHandler ValueChanged
        {
            add => AddHandler(ValueChangedEvent, value);
            remove => RemoveHandler(ValueChangedEvent, value);
        }

        /// <summary>
        /// Raises the bubbling ValueChanged event from this control; PropertyChangedCallback calls
        /// it after the Command.
        /// </summary>
        protected virtual void OnValueChanged()
        {
            var newEventArgs = new RoutedEventArgs(ValueChangedEvent);
            RaiseEvent(newEventArgs);
        }

        /// <summary>
        /// Controls wether the numberbox is in a auto-mode.
        /// </summary>
        public bool IsAuto
        {
            get => (bool)GetValue(IsAutoProperty);
            set => SetValue(IsAutoProperty, value);
        }

        public static readonly DependencyProperty IsAutoProperty =
            DependencyProperty.Register(nameof(IsAuto), typeof(bool), typeof(NumberBox),
                new FrameworkPropertyMetadata(false, PropertyChangedCallbackForAuto));

        /// <summary>
        /// Entering auto mode disables the down button, and leaving it enables the down button
        /// again.
        /// </summary>
        private static void PropertyChangedCallbackForAuto(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is bool and true)
            {
                ((NumberBox)d).DownButtonIsEnabled = false;
                return;
            }

            ((NumberBox)d).DownButtonIsEnabled = true;
        }

        /// <summary>
        /// Indicates whether to use the auto mode.
        /// For example when the value is set to 1 and the down-button is pressed once then the numberbox turns
        /// into an auto-mode and displays "auto" inside the numberbox.
        /// </summary>
        public bool UseAuto
        {
            get => (bool)GetValue(UseAutoProperty);
            set => SetValue(UseAutoProperty, value);
        }

        /// <summary>
        /// Cannot be data bound, so it must be set directly or in a style.
        /// </summary>
        public static readonly DependencyProperty UseAutoProperty =
            DependencyProperty.Register(nameof(UseAuto), typeof(bool), typeof(NumberBox),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.NotDataBindable));

        /// <summary>
        /// Defines what value is set to the model when the auto-mode is deactivated.
        /// For example when the UseAuto is set to True and the value was set to auto 
        /// (Pressing down-button when MinValue is reached). Pressing the up-button will set the
        /// Value to the AutoDefaultValue when UseAuto is set to True.
        /// </summary>
        public int AutoDefaultValue
        {
            get => (int)GetValue(AutoDefaultValueProperty);
            set => SetValue(AutoDefaultValueProperty, value);
        }

        public static readonly DependencyProperty AutoDefaultValueProperty =
            DependencyProperty.Register(nameof(AutoDefaultValue), typeof(int),
                typeof(NumberBox), new PropertyMetadata(1));

        /// <summary>
        /// Selects the whole Textbox inside the NumberBox and when focused the value inside the Numberbox is visible to
        /// input a new value.
        /// </summary>
        private void TextBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (sender is System.Windows.Controls.TextBox textBox)
            {
                textBox.SelectAll();
            }
        }

        /// <summary>
        /// Handles Return or Tab. With UseAuto, typing "auto" in any letter case sets Value to
        /// AutoDefaultValue and turns auto mode on. Any other text is committed through
        /// SendUpdateValue, and if that is rejected while in auto mode the box shows "Auto" again.
        /// </summary>
        private void TextBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (UseAuto)
            {
                if (e.Key == Key.Return || e.Key == Key.Tab)
                {
                    if (sender is System.Windows.Controls.TextBox textBox)
                    {
                        // Reads the template TextBox rather than the sender, and trims it so "
                        // auto " also matches.
                        var inputString = _textBox.Text.Trim();
                        var autoRegex = new Regex(@"^auto$", RegexOptions.IgnoreCase);
                        if (autoRegex.IsMatch(inputString))
                        {
                            Value = AutoDefaultValue;
                            UpdateAutoProperty(true);
                        }
                        else
                        {
                            // A false result means the text was invalid, out of range or
                            // unchanged, and the box was reset.
                            if (!SendUpdateValue(sender))
                            {
                                if (IsAuto)
                                {
                                    textBox.Text = "Auto";
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                if (e.Key == Key.Return || e.Key == Key.Tab)
                {
                    SendUpdateValue(sender);
                }
            }
        }

        /// <summary>
        /// Runs when the text box loses focus. If the box was left empty, it restores the text
        /// cached by the dismiss button, unless that text contains "NaN" (Value had not been set).
        /// The dismiss button is then hidden again.
        /// </summary>
        private void _textBox_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (String.IsNullOrEmpty(_textBox.Text) && !_cachedValueBeforeDismiss.Contains("NaN"))
            {
                 _textBox.Text = _cachedValueBeforeDismiss;
            }

            if (_dismissButtonCompact != null)
            {
                _dismissButtonCompact.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Caches the current text, keeps focus in the box and clears it so a new number can be
        /// typed; nothing happens if the box is already empty.
        /// </summary>
        private void DismissButton_Click(object sender, RoutedEventArgs e)
        {
            if (!String.IsNullOrEmpty(_textBox.Text))
            {
                _cachedValueBeforeDismiss = _textBox.Text;
                Keyboard.Focus(_textBox);
                _textBox.Text = String.Empty;
                ((Button)sender).Visibility = Visibility.Hidden;
            }
        }
        
        private void DownButton_Click(object sender, RoutedEventArgs e)
        {
            this.DecrementValueWithStep();
        }

        private void UpButton_Click(object sender, RoutedEventArgs e)
        {
            this.IncrementValueWithStep();
        }

        /// <summary>
        /// Finds the named template parts and attaches handlers to the ones that exist, then sets
        /// up the parent panel, the dismiss cache and the tooltip. It runs again each time a
        /// template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (this.Template != null)
            {
                _upButtonCompact = this.Template.FindName(TemplateUpButtonCompactButtonName, this) as Button;
                _downButtonCompact = this.Template.FindName(TemplateDownButtonCompactButtonName, this) as Button;
                _upButtonInline = this.Template.FindName(TemplatePartUpInlineButtonName, this) as Button;
                _downButtonInline = this.Template.FindName(TemplatePartDownInlineButtonName, this) as Button;
                _dismissButtonCompact = this.Template.FindName(TemplateDismissButtonCompactName, this) as Button;
                _textBox = this.Template.FindName(TemplatePartTextBox, this) as System.Windows.Controls.TextBox;
                _compactOpenPopupButton = this.Template.FindName(UpDownButtonForPopup, this) as Border;
                // The popup is found through GetTemplateChild while the other parts use
                // Template.FindName; both search the applied template by name.
                _compactPopup = this.GetTemplateChild(PopupCompact) as Popup;
            }


            if (_upButtonCompact != null)
            {
                _upButtonCompact.Click += UpButton_Click;
            }

            if (_downButtonCompact != null)
            {
                _downButtonCompact.Click += DownButton_Click;
            }

            if (_upButtonInline != null)
            {
                _upButtonInline.Click += UpButton_Click;
            }

            if (_downButtonInline != null)
            {
                _downButtonInline.Click += DownButton_Click;
            }

            if (_dismissButtonCompact != null)
            {
                // Attached to PreviewMouseDown rather than Click, so the dismiss runs as soon as
                // the mouse is pressed.
                _dismissButtonCompact.PreviewMouseDown += DismissButton_Click;
            }
            
            if (_textBox != null)
            {
                _textBox.MouseDoubleClick += TextBox_MouseDoubleClick;
                // The key handler is attached to PreviewKeyDown, so Return or Tab is handled
                // before the TextBox itself processes the key.
                _textBox.PreviewKeyDown += TextBox_PreviewKeyUp;
                _textBox.LostKeyboardFocus += _textBox_PreviewLostKeyboardFocus;
                _textBox.GotKeyboardFocus += _textBox_GotKeyboardFocus;
            }

            if (_compactOpenPopupButton != null)
            {
                _compactOpenPopupButton.PreviewMouseUp += _compactOpenPopupButton_PreviewMouseUp;
            }

            if (_compactPopup != null)
            {
                _compactPopup.LostFocus +=_compactPopup_LostFocus;
            }

            

            // The nearest parent Panel is made focusable and clickable so that a click on empty
            // space in it clears keyboard focus from the box.
            var parent = Common.UiAlrolorHelper.FindParent<Panel>(this);

            if (parent != null)
            {
                parent.Focusable = true;
                // A panel with a null background receives no mouse hits, so a transparent brush is
                // added to make it catch clicks.
                if (parent.Background == null)
                {
                    parent.Background = new SolidColorBrush(Colors.Transparent);
                }
                parent.MouseDown += ParentPanel_MouseDown;
            }

            // Initial dismiss cache, for example "12.5 ms" for Value 12.5 and Unit "ms"; it holds
            // "NaN" while Value is unset.
            _cachedValueBeforeDismiss = Value.ToString() + " " + Unit;

            // The tooltip uses the limits at the time the template is applied, for example "Enter
            // a value from 0.25 to 1584".
            var toolTipString = UseAuto ? "Enter a value from " + MinValue.ToString() + " to " + MaxValue.ToString() +" or enter Auto" : "Enter a value from " + MinValue.ToString() + " to " + MaxValue.ToString();

            this.ToolTip = toolTipString;
        }

        /// <summary>
        /// Closes the compact popup when focus leaves it, but keeps it open while the mouse is
        /// still over it.
        /// </summary>
        private void _compactPopup_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!_compactPopup.IsMouseOver)
            {
                _compactPopup.IsOpen = false;
            } 
        }

        private void _textBox_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (_dismissButtonCompact != null)
            {
                _dismissButtonCompact.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// When it's a compact control the whole app shouldn't have control focus when clicking on it.
        /// </summary>
        private void ParentPanel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Keyboard.ClearFocus();
        }

        /// <summary>
        /// Opens the compact popup and moves focus to its up button, so focus is inside the popup
        /// for the LostFocus close check.
        /// </summary>
        private void _compactOpenPopupButton_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (_compactPopup != null)
            {
                _compactPopup.IsOpen = true;
                _upButtonCompact.Focus();
            }
        }
        /// <summary>
        /// Runs after coercion has accepted a new Value. It ignores NaN, ignores values within 0.01
        /// of -1, and skips changes set while the control has no keyboard focus (for example from a
        /// binding). Only user-driven changes execute the Command and raise ValueChanged.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = d as NumberBox;
            if (box == null)
            {
                return;
            }

            // NaN passes on only when _updateFromLostFocus is set.
            if (double.IsNaN((double)e.NewValue) && !box._updateFromLostFocus)
            {
                return;
            }

            if (Math.Abs((double)e.NewValue - -1) < 0.01)
            {
                return;
            }
            // Both flags are cleared before the Command runs, so each flag covers a single change.
            if (box.IsKeyboardFocusWithin || box._updateFromMouseWheel || box._updateFromLostFocus)
            {
                box._updateFromMouseWheel = false;
                box._updateFromLostFocus = false;
                box.Command?.Execute(e.NewValue);
                box.OnValueChanged();
            }
        }

        /// <summary>
        /// Sets the auto-parameter to true or false. Additionally the IsAuto Property defines is the Down-button is enabled or not.
        /// </summary>
        private void UpdateAutoProperty(bool autoValue)
        {
            IsAuto = autoValue;
        }

        /// <summary>
        /// Removes duplicates and sorts Values into a new list, then sets Value to the smallest
        /// entry, which still goes through coercion. Nothing happens when Values is empty.
        /// </summary>
        private void GetValueFromValues()
        {
            if (Values.Any())
            {
                Values = Values.Distinct().ToList();
                Values.Sort();
                Value = Values.First();
            }
        }

        /// <summary>
        /// Leaving auto mode sets Value to 1. With no value yet, it takes the smallest entry of
        /// Values. Otherwise it adds Step to the number typed in the box, or to Value if the text
        /// does not parse. For example, Value 1 with Step 0.25 gives 1.25, and uncommitted text "3
        /// ms" gives 3.25. Coercion rejects results above MaxValue.
        /// </summary>
        private void IncrementValueWithStep()
        {
            if (UseAuto && IsAuto)
            {
                Value = 1; //Set value a small number so the value inside the NumberBox goes from Auto to 1.
                UpdateAutoProperty(false);
                return;
            }
            if (double.IsNaN(Value))
            {
                GetValueFromValues();
                return;
            }
            // Uses the text so an edit that was typed but not yet committed is the base for the
            // step.
            var newValue = this.GetInputValueFromTextBox();
            if (double.IsNaN(newValue))
            {
                Value += Step;
            }
            else
            {
                Value = newValue + Step;
            }
            UpdateAutoProperty(false);
        }

        /// <summary>
        /// Mirrors the increment step but clamps at MinValue. For example, MinValue 0.25, Value 0.4
        /// and Step 0.25 give max(0.15, 0.25) = 0.25.
        /// </summary>
        private void DecrementValueWithStep()
        {
            // With UseAuto, a step down from exactly 1 only turns auto mode on and leaves Value as
            // it is.
            if (Value.Equals(1) && UseAuto)
            {
                UpdateAutoProperty(true);
                return;
            }

            if (double.IsNaN(Value))
            {
                GetValueFromValues();
                return;
            }

            var newValue = this.GetInputValueFromTextBox();
            // Does nothing when the typed number is already at or below the minimum; a NaN result
            // fails this comparison and falls through to use Value.
            if (newValue <= MinValue)
            {
                return;
            }
            if (double.IsNaN(newValue))
            {
                Value = Math.Max(Value - Step, MinValue);
            }
            else
            {
                Value = Math.Max(newValue - Step, MinValue);
            }
            UpdateAutoProperty(false);
        }

        /// <summary>
        /// Rounds to two decimals, for example 3.14159 becomes 3.14. A value above MaxValue or
        /// below MinValue is rejected by returning the current Value, so the property does not
        /// change. Accepted values also set the up and down buttons: both are enabled strictly
        /// inside the range, and the button at a limit within 0.01 is disabled.
        /// </summary>
        private static object CoerceValueCallback(DependencyObject d, object baseValue)
        {
            if (baseValue == null)
            {
                // A null base value is returned as null without any range checks.
                return null;
            }

            var value = (double)baseValue;

            if (d is not NumberBox box)
            {
                return value;
            }

            value = Math.Round(value, 2);

            if (value > box.MaxValue)
            {
                return box.Value;
            }

            if (value < box.MinValue)
            {
                return box.Value;
            }

            if (value < box.MaxValue && value > box.MinValue)
            {
                box.UpButtonIsEnabled = true;
                box.DownButtonIsEnabled = true;
            }

            if (Math.Abs(value - box.MaxValue) < 0.01)
            {
                box.UpButtonIsEnabled = false;
                box.DownButtonIsEnabled = true;
            }

            // At the minimum with UseAuto, the down button stays enabled so the user can step into
            // auto mode, unless auto mode is already on.
            if (Math.Abs(value - box.MinValue) < 0.01)
            {
                if (box.UseAuto && value.Equals(box.MinValue))
                {
                    if (box.IsAuto)
                    {
                        box.DownButtonIsEnabled = false;
                        box.UpButtonIsEnabled = true;
                    }
                    else
                    {
                        box.DownButtonIsEnabled = true;
                        box.UpButtonIsEnabled = true;
                    }
                }
                else
                {
                    box.DownButtonIsEnabled = false;
                    box.UpButtonIsEnabled = true;
                }
            }

            return value;
        }

        /// <summary>
        /// Commits the text of the given TextBox to Value and returns true only when a new in-range
        /// value was set. Invalid, unparsable, unchanged or out-of-range text returns false, and
        /// the box is reset to the current Value and Unit, for example "5 ms".
        /// </summary>
        private bool SendUpdateValue(object inputTextBox)
        {
            if (inputTextBox is System.Windows.Controls.TextBox inputBox)
            {
                var inputString = inputBox.Text.ToLowerInvariant();

                if (!ValidateInputString(inputString))
                {
                    inputBox.Text = Value.ToString()+ " "+ Unit;
                    return false;
                }

                if (!TryConvertTextToValue(inputString, out double stringValue))
                {
                    if (!_updateFromLostFocus)
                    {
                        inputBox.Text = Value.ToString() + " " + Unit;
                    }
                    
                    return false;
                }

                // An unchanged number is not committed, but the text is still normalised, so
                // typing "5" with Value 5 shows "5 ms".
                if (Value.Equals(stringValue) && !_updateFromLostFocus)
                {
                    inputBox.Text = Value.ToString() + " " + Unit;
                    return false;
                }

                if (stringValue < MinValue || stringValue > MaxValue)
                {
                    inputBox.Text = Value.ToString() + " " + Unit;
                    return false;
                }

                // Assigns through SetValue so that coercion and PropertyChangedCallback run; the
                // key handler runs while the box has focus, so the Command runs.
                SetValue(ValueProperty, stringValue);

                // If coercion rounded the value, for example 2.345 to a two-decimal result, the
                // box is rewritten to show the stored value.
                if (Math.Abs(Value - stringValue) > 0.001 && !_updateFromLostFocus)
                {
                    inputBox.Text = Value.ToString() + " " + Unit;
                }
                // Committing a number always leaves auto mode.
                UpdateAutoProperty(false);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes every letter (the unit), turns a comma into a dot and parses with the invariant
        /// culture. For example, "12,5 ms" becomes "12.5 " and parses to 12.5, because
        /// NumberStyles.Any allows surrounding whitespace.
        /// </summary>
        private bool TryConvertTextToValue(string input, out double stringValue)
        {
            var inputNoAlphas = new string(input.Where(c => !char.IsLetter(c)).ToArray());

            return double.TryParse(inputNoAlphas.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture,
                out stringValue);
        }

        /// <summary>
        /// Accepts digits with an optional single space. When NumberDecimalDigits is non-zero, one
        /// decimal part with a dot or a comma is also allowed. With DisplayUnit, up to two trailing
        /// characters are allowed. The pattern has no sign, so negative input is always rejected.
        /// </summary>
        private bool ValidateInputString(string inputString)
        {
            if (NumberDecimalDigits == 0)
            {
                if (!DisplayUnit)
                {
                    const string pattern = @"^\d+\s?$";
                    return Regex.IsMatch(inputString, pattern);
                }
                // Unit is placed, lowered like the input, inside a character class, so any one or
                // two characters from its letters are accepted. For example, with Unit "ms",
                // "12 ms", "12 m" and "12" all pass. An empty Unit adds no class, since "[]" is not
                // a valid pattern.
                var patternUnit = @"^\d+\s?" + UnitPattern() + "$";
                return Regex.IsMatch(inputString, patternUnit);
            }

            if (!DisplayUnit)
            {
                // Allows forms such as "12", "12.5" and "12,5 ".
                const string pattern = @"^\d+(\.\d+|,\d+)?\s?$";
                return Regex.IsMatch(inputString, pattern);
            }

            var regexPattern = @"^\d+(\.\d+|,\d+)?\s?" + UnitPattern() + "$";
            return Regex.IsMatch(inputString, regexPattern);
        }

        private string UnitPattern()
        {
            return string.IsNullOrEmpty(Unit) ? string.Empty : "[" + Unit.ToLowerInvariant() + "]{0,2}";
        }

        /// <summary>
        /// Returns the number currently typed in the template text box without committing it, or
        /// NaN when the text fails validation or parsing.
        /// </summary>
        private double GetInputValueFromTextBox()
        {
            var inputString = _textBox.Text.ToLowerInvariant();

            if (!ValidateInputString(inputString))
            {
                return double.NaN;
            }

            if (!TryConvertTextToValue(inputString, out double stringValue))
            {
                return double.NaN;
            }

            return stringValue;
        }
        
    }
}
