/*
 * Notifications that a custom template was created, renamed or deleted. Each one carries only the
 * template's Guid, which is set once through the shared abstract base and cannot change
 * afterwards. A receiver can tell the three events apart only by the notification's concrete type.
 */
using System;

namespace Foundation.Notifications
{
    public abstract class CustomTemplateBaseNotification
    {
        protected CustomTemplateBaseNotification(Guid templateId)
        {
            TemplateId = templateId;
        }

        public Guid TemplateId { get; }
    }

    public class CustomTemplateDeletedNotification : CustomTemplateBaseNotification
    {
        public CustomTemplateDeletedNotification(Guid templateId) : base(templateId)
        {
        }
    }

    public class CustomTemplateRenamedNotification : CustomTemplateBaseNotification
    {
        public CustomTemplateRenamedNotification(Guid templateId) : base(templateId)
        {
        }
    }

    public class CustomTemplateCreatedNotification : CustomTemplateBaseNotification
    {
        public CustomTemplateCreatedNotification(Guid templateId) : base(templateId)
        {
        }
    }
}
