/*
 * Holds whether the PowerPoint driver can check for locked shapes. The flag starts as null,
 * meaning unknown, and only SetDriverDoNotSupportLockingShapes changes it, setting false after
 * logging a warning.
 */
using System.Reflection;
using log4net;

namespace LORBEREL.Common.Utility
{
    public class PptDriverAvailableFeatures
    {
        private static bool? _pptDriverSupportLockingShapes;
        public static bool? PptDriverSupportLockingShapes => _pptDriverSupportLockingShapes;

        public static void SetDriverDoNotSupportLockingShapes()
        {
            Logger.Warn("Current Office version does not support check for locked shapes.");
            _pptDriverSupportLockingShapes = false;
        }

        public static ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
