/*
 * The theme editor wizard's persisted settings: the colour picker's recently used colours and
 * the user's custom colours, as "#AARRGGBB" texts, newest first. Setting a list raises
 * PropertyChanged, on which ThemeEditorWizardServiceProvider writes the settings file.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Brabetro.Configuration.Settings
{
    public class ThemeEditorWizardSettingsAggregator : INotifyPropertyChanged
    {
        private List<string> _colorPickerUsedRecentColors;
        private List<string> _colorPickerRecentCustomColors;

        public event PropertyChangedEventHandler PropertyChanged;

        public List<string> ColorPickerUsedRecentColors
        {
            get => _colorPickerUsedRecentColors;
            set
            {
                _colorPickerUsedRecentColors = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ColorPickerUsedRecentColors)));
            }
        }

        public List<string> ColorPickerRecentCustomColors
        {
            get => _colorPickerRecentCustomColors;
            set
            {
                _colorPickerRecentCustomColors = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ColorPickerRecentCustomColors)));
            }
        }
    }
}
