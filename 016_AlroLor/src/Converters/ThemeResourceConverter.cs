/*
 * Looks up a theme resource at binding time, using the bound value's text as the key into the
 * theme service's current dictionary. As a markup extension it can be written inline in XAML.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using AlroLor.Services;

#nullable enable

namespace AlroLor.Converters
{
    /// <summary>Retrieves an object from the Current Theme Dictionary</summary>
    internal class ThemeResourceConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider? serviceProvider)
        {
            return this;
        }

        public object Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
        {
            // A null value or a missing key throws instead of giving a fallback value.
            if (value is null || !ThemeService.CurrentThemeDictionary.Contains(value.ToString()))
            {
                throw new ResourceReferenceKeyNotFoundException($"{value} was not found.", value);
            }

            return ThemeService.CurrentThemeDictionary[value.ToString()];
        }

        public object ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
        {
            throw new NotImplementedException();
        }
    }
}
