namespace LORBEREL.Drivers.PptComApi
{
    /// <summary>
    /// Constants and values used for adjusting autoshape's appearances.
    /// </summary>
    public static class ShapeAdjustmentsValues
    {
        #region Properties

        /// <summary>
        /// Wert für 100%
        /// </summary>
        public static float Adjustment1F => 1f;

        /// <summary>
        /// Wert für 75% 
        /// </summary>
        public static float Adjustment075F => 0.75f;

        /// <summary>
        /// Wert für 30%
        /// </summary>
        public static float Adjustment03F => 0.3f;

        /// <summary>
        /// Wert für 25%
        /// </summary>
        public static float Adjustment025F => 0.25f;

        /// <summary>
        /// Wert für 100%
        /// </summary>
        public static float Adjustment100F => 100f;

        /// <summary>
        /// Wert für 37.5%
        /// </summary>
        public static float Adjustment0375F => 0.375f;

        /// <summary>
        /// Wert für 50%
        /// </summary>
        public static float Adjustment05F => 0.5f;

        /// <summary>
        /// Wert für 16.667%
        /// </summary>
        public static float Adjustment016667F => 0.16667f;

        #endregion
    }
}
