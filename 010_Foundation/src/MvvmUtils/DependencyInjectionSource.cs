/*
 * A XAML markup extension that resolves Type through the static Resolver shared by all instances.
 * It yields null until Resolver is assigned.
 */
using System;
using System.Windows.Markup;

namespace Foundation.MvvmUtils
{
    public class DependencyInjectionSource : MarkupExtension
    {
        public static Func<Type, object> Resolver { get; set; }

        public Type Type { get; set; }
        
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return Resolver?.Invoke(Type);
        }
    }
}
