/*
 * Gives switch-like dispatch on an object's runtime type: TypeSwitch builds case entries, and
 * SwitchOnType runs the first one that matches.
 */
using System;

namespace LORBEREL.Common
{
    public static class TypeSwitchExtension
    {
        public static void SwitchOnType(this object source, params TypeSwitch.CaseInfo[] cases)
        {
            // A null source throws here, before any case is examined.
            var type = source.GetType();
            foreach (var entry in cases)
            {
                // Cases are tried in order and only the first hit runs. A match needs the exact
                // runtime type, so a base-class case never catches a derived object, and a Default
                // placed early shadows every later case.
                if (entry.IsDefault || type == entry.Target)
                {
                    entry.Action(source);
                    break;
                }
            }
        }
    }

    public static class TypeSwitch
    {
        public class CaseInfo
        {
            public bool IsDefault { get; }
            public Type Target { get; }
            public Action<object> Action { get; }

            public CaseInfo(bool isDefault, Type target, Action<object> action)
            {
                IsDefault = isDefault;
                Target = target;
                Action = action;
            }
        }

        public static CaseInfo Case<T>(Action action)
        {
            return new CaseInfo(false, typeof(T), i => action());
        }

        public static CaseInfo Case<T>(Action<T> action)
        {
            return new CaseInfo(false, typeof(T), i => action((T)i));
        }

        public static CaseInfo Default(Action action)
        {
            return new CaseInfo(true, null, i => action());
        }
    }
}
