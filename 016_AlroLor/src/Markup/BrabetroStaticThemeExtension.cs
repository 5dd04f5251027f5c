/*
 * ThemeDictionary tags a ResourceDictionary with the Theme it belongs to.
 * BrabetroThemeResourceExtension resolves one ThemeResource name from
 * ThemeService.CurrentThemeDictionary once, when the XAML loads. Unlike the binding-based
 * extension, the value it returns does not follow later theme changes. A missing key throws
 * ResourceReferenceKeyNotFoundException.
 */
using AlroLor.Services;
using System;
using System.Windows;
using System.Windows.Markup;


namespace AlroLor.Markup
{
    public class ThemeDictionary : ResourceDictionary
    {
        public Theme Theme { get; set; }
    }

    public class BrabetroThemeResourceExtension : MarkupExtension
    {
        private readonly string _resourceKey;

        public BrabetroThemeResourceExtension(ThemeResource resourceKey)
        {
            this._resourceKey = resourceKey.ToString();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (!ThemeService.CurrentThemeDictionary.Contains(this._resourceKey))
            {
                throw new ResourceReferenceKeyNotFoundException(this._resourceKey + " was not found.", this._resourceKey);
            }

            return ThemeService.CurrentThemeDictionary[this._resourceKey];
        }
    }
}
