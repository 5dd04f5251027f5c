/*
 * Notifications that a custom theme was deleted or renamed. Each carries only the theme's Guid,
 * fixed at construction through the shared abstract base, so the concrete type tells the events
 * apart.
 */
using System;

namespace Foundation.Notifications
{
    public abstract class CustomThemeBaseNotification
    {
        protected CustomThemeBaseNotification(Guid themeId)
        {
            ThemeId = themeId;
        }

        public Guid ThemeId { get; }
    }

    public class CustomThemeDeletedNotification : CustomThemeBaseNotification
    {
        public CustomThemeDeletedNotification(Guid themeId) : base(themeId)
        {
        }
    }

    public class CustomThemeRenamedNotification : CustomThemeBaseNotification
    {
        public CustomThemeRenamedNotification(Guid themeId) : base(themeId)
        {
        }
    }
}
