/*
 * Markup extension that resolves a ThemeResource key against ThemeService.CurrentThemeDictionary
 * through a binding to ThemeService.Instance.CurrentTheme. Because of that binding, the value is
 * looked up again whenever the theme changes. With a fixed key, a single Binding carries a
 * converter holding that key. When a Binding is supplied, a MultiBinding pairs that binding (which
 * yields the key) with the theme binding. The adapter then feeds the key into the same lookup
 * converter.
 */
using System;
using System.Globalization;
using AlroLor.Services;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace AlroLor.Markup
{
    /// <summary>
    /// This markup extension builds on top of the original 
    /// DynamicResourceExtension, but also provides a way
    /// to pick the theme resource through a binding.
    /// </summary>
    public class DynamicResourceExtension : MarkupExtension
    {
        /// <summary>
        /// Ignores the bound value, which only triggers re-evaluation on theme change. It looks up
        /// the enum name of ThemeResource in the current theme dictionary and throws
        /// ResourceReferenceKeyNotFoundException when the key is absent.
        /// </summary>
        private class ThemeResourceConverter : IValueConverter
        {
            public ThemeResource ThemeResource { get; set; }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                if (!ThemeService.CurrentThemeDictionary.Contains(this.ThemeResource.ToString()))
                {
                    throw new ResourceReferenceKeyNotFoundException(
                        string.Format("{0} was not found.", this.ThemeResource), this.ThemeResource);
                }

                return ThemeService.CurrentThemeDictionary[this.ThemeResource.ToString()];
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotImplementedException();
            }
        }
        /// <summary>
        /// Reads the key from values[0], which is the caller's binding because it is added first,
        /// and delegates to one reused ThemeResourceConverter. That converter's ThemeResource is
        /// overwritten on every call.
        /// </summary>
        private class MultiValueConverterAdapter : IMultiValueConverter
        {
            private ThemeResourceConverter Converter { get; } = new ThemeResourceConverter();

            public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
            {
                if (!(values[0] is ThemeResource))
                {
                    return DependencyProperty.UnsetValue;
                }

                Converter.ThemeResource = (ThemeResource)values[0];
                return Converter.Convert(null, targetType, parameter, culture);
            }

            public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
            {
                throw new NotImplementedException();
            }
        }
        private readonly ThemeResource _resourceKey;
        public Binding Binding { get; set; }
        public DynamicResourceExtension(ThemeResource resourceKey)
        {
            // The enum's default value is treated as "no key" and rejected.
            if (resourceKey == default(ThemeResource))
            {
                throw new ArgumentNullException(nameof(resourceKey));
            }

            _resourceKey = resourceKey;
        }

        public DynamicResourceExtension()
        {
        }

        public DynamicResourceExtension(Binding binding)
        {
            this.Binding = binding;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (this.Binding != null)
            {
                return ProvideValueWithBinding(serviceProvider);
            }

            return ProvideValueWithoutBinding(serviceProvider);
        }

        private object ProvideValueWithoutBinding(IServiceProvider serviceProvider)
        {
            Binding themeBinding = new Binding($"{nameof(ThemeService.CurrentTheme)}")
            {
                Source = ThemeService.Instance,
                Mode = BindingMode.OneWay
            };
            ThemeResourceConverter converter = new ThemeResourceConverter
            {
                ThemeResource = _resourceKey
            };

            themeBinding.Converter = converter;
            return themeBinding.ProvideValue(serviceProvider);
        }

        private object ProvideValueWithBinding(IServiceProvider serviceProvider)
        {
            MultiBinding multiBinding = new MultiBinding();
            // Mutates the caller's Binding so it can never push values back.
            Binding.Mode = BindingMode.OneWay;
            multiBinding.Bindings.Add(Binding);
            Binding themeBinding = new Binding($"{nameof(ThemeService.CurrentTheme)}")
            {
                Source = ThemeService.Instance,
                Mode = BindingMode.OneWay
            };
            // The theme binding is added second, which keeps the key at values[0]. Its value only
            // forces the MultiBinding to re-run when the theme changes.
            multiBinding.Bindings.Add(themeBinding);

            MultiValueConverterAdapter converter = new MultiValueConverterAdapter();

            multiBinding.Converter = converter;
            return multiBinding.ProvideValue(serviceProvider);
        }
    }
}
