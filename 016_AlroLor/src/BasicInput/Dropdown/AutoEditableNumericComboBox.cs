/*
 * Turns the dropdown into a numeric chooser whose list holds the numbers from MinInterval to
 * MaxInterval, optionally led by an "Auto" entry, and which also accepts typed numbers from
 * MinValue to MaxValue. Typed text is handled when Return or Tab is released: it is validated and
 * then either selected or rejected. Rejected input restores the last valid selection kept in
 * _lastValidSelection. Selection changes made while the popup is open or the box is editable
 * become a ComboBoxSelectionResultParameter of value and auto flag, which is passed to Command.
 * OnApplyTemplate fills the list and attaches both handlers, so none of this works before it runs.
 */
namespace AlroLor.BasicInput.Dropdown
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Text.RegularExpressions;
    using Common;

    public class AutoEditableNumericComboBox : Dropdown
    {
        /// <summary>
        /// MinValue and MaxValue (defaults 1 and 1000) bound only typed input, with both ends
        /// inclusive. The prefilled list comes from MinInterval and MaxInterval instead.
        /// </summary>
        public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register(nameof(MinValue), typeof(int), typeof(AutoEditableNumericComboBox), new PropertyMetadata(1));

        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register(nameof(MaxValue), typeof(int), typeof(AutoEditableNumericComboBox), new PropertyMetadata(1000));

        /// <summary>
        /// Read when the template is applied, both to decide whether "Auto" goes in at index 0 and
        /// to build the tooltip. It is marked NotDataBindable, so it cannot be the target of a
        /// binding.
        /// </summary>
        public static readonly DependencyProperty UseAutoProperty = DependencyProperty.Register(nameof(UseAuto), typeof(bool), typeof(AutoEditableNumericComboBox), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.NotDataBindable));

        public static readonly DependencyProperty IsAutoProperty = DependencyProperty.Register(nameof(IsAuto), typeof(bool), typeof(AutoEditableNumericComboBox), new PropertyMetadata(false));

        public static readonly DependencyProperty MinIntervalProperty = DependencyProperty.Register(nameof(MinInterval), typeof(int), typeof(AutoEditableNumericComboBox), new PropertyMetadata(1));

        /// <summary>
        /// This field backs MaxInterval. With the defaults MinInterval 1 and MaxInterval 10, the
        /// list holds the ten values 1 through 10.
        /// </summary>
        public static readonly DependencyProperty MyPropertyProperty = DependencyProperty.Register(nameof(MaxInterval), typeof(int), typeof(AutoEditableNumericComboBox), new PropertyMetadata(10));

        /// <summary>
        /// The number sent to Command in place of a typed or picked value when "Auto" is chosen.
        /// </summary>
        public static readonly DependencyProperty AutoDefaultValueProperty = DependencyProperty.Register(nameof(AutoDefaultValue), typeof(int), typeof(AutoEditableNumericComboBox), new PropertyMetadata(1));

        /// <summary>
        /// Declares a separate property with the same name as Dropdown.Command. A command set on
        /// this type receives ComboBoxSelectionResultParameter values from the handlers below,
        /// while the base class's selection handler, also attached by base.OnApplyTemplate, reads
        /// only its own Command property.
        /// </summary>
        public static new readonly DependencyProperty CommandProperty = DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(AutoEditableNumericComboBox), new PropertyMetadata(null));

        /// <summary>
        /// Holds either the string "Auto", an int item, or the control's text as captured at the
        /// first selection change. It stays null until then.
        /// </summary>
        private object _lastValidSelection = null;

        public int MinValue
        {
            get => (int)GetValue(MinValueProperty);
            set => SetValue(MinValueProperty, value);
        }

        public int MaxValue
        {
            get => (int)GetValue(MaxValueProperty);
            set => SetValue(MaxValueProperty, value);
        }

        public bool UseAuto
        {
            get => (bool)GetValue(UseAutoProperty);
            set => SetValue(UseAutoProperty, value);
        }

        public bool IsAuto
        {
            get => (bool)GetValue(IsAutoProperty);
            set => SetValue(IsAutoProperty, value);
        }

        public int MinInterval
        {
            get => (int)GetValue(MinIntervalProperty);
            set => SetValue(MinIntervalProperty, value);
        }

        public int MaxInterval
        {
            get => (int)GetValue(MyPropertyProperty);
            set => SetValue(MyPropertyProperty, value);
        }

        public int AutoDefaultValue
        {
            get => (int)GetValue(AutoDefaultValueProperty);
            set => SetValue(AutoDefaultValueProperty, value);
        }

        public new ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The list is built from the UseAuto and interval values present when the template is
            // applied. Later changes to those properties do not rebuild it.
            if (Items.Count == 0)
            {
                GenerateItemsList();
            }

            // Register PreviewKeyUp event
            this.PreviewKeyUp -= AutoNumericComboBox_PreviewKeyUp;
            this.PreviewKeyUp += AutoNumericComboBox_PreviewKeyUp;

            // Register event for selection change
            this.SelectionChanged -= ComboBoxStylePane_SelectionChanged;
            this.SelectionChanged += ComboBoxStylePane_SelectionChanged;

            // Set ToolTip with min, max, auto value
            this.ToolTip = $"Enter a value from {MinValue} to {MaxValue}" + (UseAuto ? $" or type \"Auto\"" : "");
        }

        // Generates the items for the ComboBox
        private void GenerateItemsList()
        {
            if (UseAuto)
            {
                Items.Add("Auto");
            }

            // The step is always 1. If MinInterval is greater than MaxInterval, no numbers are
            // added.
            for (int i = MinInterval; i <= MaxInterval; i += 1)
            {
                Items.Add(i);
            }
        }

        // Processes user input, validates it and makes appropriate actions
        private void ProcessUserInput(string userInput)
        {
            // Accepts "Auto" in any letter case or a run of digits only, so signs, inner spaces,
            // decimals and empty text are rejected. Digit runs are checked again by int.TryParse
            // further on.
            var regex = new Regex(@"^(Auto|\d+)$", RegexOptions.IgnoreCase);

            if (regex.IsMatch(userInput))
            {
                if (IsAutoSelected(userInput))
                {
                    HandleAutoInputSelection();
                }
                else
                {
                    HandleNumericInput(userInput);
                }
            }
            else
            {
                RevertToLastValidSelection();
            }
        }

        // Checks if the user selects "Auto" option
        private bool IsAutoSelected(string userInput)
        {
            return userInput.Equals("Auto", StringComparison.OrdinalIgnoreCase);
        }

        // Handles the selection of "Auto" option
        private void HandleAutoInputSelection()
        {
            if (!UseAuto)
            {
                RevertToLastValidSelection();
                return;
            }

            // Index 0 is always the "Auto" option
            SelectedIndex = 0;
            _lastValidSelection = "Auto";
        }

        // Handles the logic for numeric input by the user
        private void HandleNumericInput(string userInput)
        {
            // The regex lets through digit strings too long for an int, such as 99999999999.
            // TryParse fails on those, and the input is reverted.
            if (int.TryParse(userInput, out int typedValue))
            {
                // With the defaults, 42 is selected, while 0 or 1001 falls outside 1 to 1000 and
                // is reverted.
                if (typedValue >= MinValue && typedValue <= MaxValue)
                {
                    AddNumericValueIfNotExists(typedValue);
                    SelectedItem = typedValue;
                }
                else
                {
                    RevertToLastValidSelection();
                }
            }
            else
            {
                RevertToLastValidSelection();
            }
        }

        // Adds the typed numeric value to the Items collection
        private void AddNumericValueIfNotExists(int typedValue)
        {
            // Check if the item is already in the ComboBox
            if (!Items.Contains(typedValue))
            {
                // A new value is appended at the end rather than sorted in: with the default list,
                // typing 25 puts it after 10. Items are boxed ints, so Contains and the later
                // SelectedItem assignment match an equal existing entry.
                Items.Add(typedValue);
            }
        }

        // Reverts to the last valid selection from the user
        private void RevertToLastValidSelection()
        {
            // If no valid value has been recorded yet, both the selection and the text are set
            // from null.
            SelectedItem = _lastValidSelection;
            Text = _lastValidSelection?.ToString();
        }

        // Process the selection change in the ComboBox and perform right actions
        // e.g. bind the resulting value to a command if needed etc.
        private void ProcessSelectionChange()
        {
            // Selections made in code while the box is closed and not editable reach no command.
            if (IsDropDownOpen || IsEditable)
            {
                // If first item i.e. index 0 is selected and it's the "Auto" option
                if (SelectedIndex == 0 && UseAuto)
                {
                    // Index 0 counts as "Auto" only when UseAuto has put that entry there.
                    HandleAutoSelectionForCommand();
                }
                else
                {
                    HandleManualSelectionForCommand();
                }
            }
        }

        // Handles the "Auto" selection event from the ComboBox and passes it to the associated command for further processing
        private void HandleAutoSelectionForCommand()
        {
            // Set relevant values
            IsAuto = true;
            // Recording "Auto" lets a later rejected entry restore it. The command then receives
            // AutoDefaultValue with the auto flag set, for example (1, true) with the defaults.
            _lastValidSelection = "Auto";

            // Create result parameter for the associated Command / ViewModel
            var result = new ComboBoxSelectionResultParameter(AutoDefaultValue, IsAuto);

            // Invoke Command if set, otherwise do nothing
            Command?.Execute(result);
        }

        // Handles the manual selection event from the ComboBox and passes it to the associated command for further processing
        private void HandleManualSelectionForCommand()
        {
            // Set relevant values
            IsAuto = false;
            // With no SelectedValuePath, SelectedValue is the selected item itself. The int cast
            // below relies on every non-Auto item being an int, since GenerateItemsList and
            // AddNumericValueIfNotExists add only ints.
            _lastValidSelection = SelectedValue;

            // Create result parameter for the associated Command / ViewModel
            var result = new ComboBoxSelectionResultParameter((int)SelectedValue, IsAuto);

            // Invoke Command if set, otherwise do nothing
            Command?.Execute(result);
        }


        // Event handler for preview key events to capture the "Return" or "Tab" key
        // by the user and if it's the "Return" or "Tab" key, it processes user input situation
        private void AutoNumericComboBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                if (sender is AutoEditableNumericComboBox autoNumericComboBox)
                {
                    // The text is trimmed, so " 12 " is accepted as 12.
                    string userInput = Text?.Trim();
                    ProcessUserInput(userInput);

                    // Clear focus from the ComboBox
                    Keyboard.ClearFocus();
                }
            }
        }

        // Event handler for selection change in the ComboBox.
        // It migth be invoked by the user clicking on a specific item or user using navigation keys
        // like up, down, page up, page down, home and end.
        private void ComboBoxStylePane_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Take current value as last valid once if nothing else set before
            if (_lastValidSelection == null)
            {
                // Captures the text present when the first selection change is handled, so a
                // revert has a value even before any command has run.
                _lastValidSelection = Text;
            }

            // A change that only clears the selection adds no item, so it sends nothing to the
            // command.
            if (e.AddedItems.Count > 0)
            {
                if (e.AddedItems?[0] != null)
                {
                    ProcessSelectionChange();
                }
            }
        }
    }
}
