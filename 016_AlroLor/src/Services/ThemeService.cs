/*
 * Holds the current theme. SetTheme loads the theme's ThemeDictionary (Themes/Light.xaml or
 * Themes/Dark.xaml of this assembly), makes it the dictionary that the theme markup extensions
 * and converters read, puts it in place of the previous ThemeDictionary among the application's
 * merged dictionaries (when there is an application), and raises CurrentTheme's change so every
 * theme binding looks its key up again. Until SetTheme is called the Light theme is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using AlroLor.Markup;

namespace AlroLor.Services
{
    public class ThemeService : INotifyPropertyChanged
    {
        private static readonly Dictionary<Theme, ResourceDictionary> LoadedDictionaries = new Dictionary<Theme, ResourceDictionary>();
        private static ResourceDictionary _currentThemeDictionary;
        private Theme _currentTheme;

        public static ThemeService Instance { get; } = new ThemeService();

        public static ResourceDictionary CurrentThemeDictionary
        {
            get
            {
                if (_currentThemeDictionary == null)
                {
                    // First lookup before any SetTheme: load the default theme without raising a
                    // change, since the binding asking for it is being evaluated right now.
                    LoadTheme(Instance.CurrentTheme);
                }

                return _currentThemeDictionary;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Theme CurrentTheme
        {
            get => _currentTheme;
            private set
            {
                _currentTheme = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CurrentTheme)));
            }
        }

        public static void SetTheme(Theme theme)
        {
            LoadTheme(theme);
            Instance.CurrentTheme = theme;
        }

        private static void LoadTheme(Theme theme)
        {
            if (!LoadedDictionaries.TryGetValue(theme, out var dictionary))
            {
                dictionary = (ResourceDictionary)Application.LoadComponent(
                    new Uri($"/AlroLor;component/Themes/{theme}.xaml", UriKind.Relative));
                LoadedDictionaries[theme] = dictionary;
            }

            _currentThemeDictionary = dictionary;

            var merged = Application.Current?.Resources.MergedDictionaries;
            if (merged != null)
            {
                foreach (var previous in merged.OfType<ThemeDictionary>().ToList())
                {
                    merged.Remove(previous);
                }

                merged.Add(dictionary);
            }
        }
    }
}
