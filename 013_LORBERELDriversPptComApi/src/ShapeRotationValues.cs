namespace LORBEREL.Drivers.PptComApi
{
    /// <summary>
    /// Some values used for shape rotation.
    /// </summary>
    public static class ShapeRotationValues
    {
        #region Properties

        /// <summary>
        /// Rotation of 90 degrees
        /// </summary>
        public static float Rotation90Degrees => 90f;

        /// <summary>
        /// Rotation of 270 degrees
        /// </summary>
        public static float Rotation270Degrees => 270f;

        /// <summary>
        /// No rotation at all
        /// </summary>
        public static float NoRotation => 0f;

        #endregion
    }
}
