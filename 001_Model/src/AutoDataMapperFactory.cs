/*
 * Builds a new IAutoDataMapper on every call, with a private static flag choosing which
 * implementation.
 */
namespace Model
{
    public static class AutoDataMapperFactory
    {
        /// <summary>
        /// As it stands this is false, so GetInstance returns AutoDataMapperPasteData; true would
        /// select AutoDataMapperOld.
        /// </summary>
        private static bool _useOldAutoMapper = false;

        public static IAutoDataMapper GetInstance()
        {
            if(_useOldAutoMapper)
                return new AutoDataMapperOld();
            return new AutoDataMapperPasteData();
        }

    }
}
