namespace MelneRia
{
    public static partial class Utils
    {
        /// <summary>Points per pixel at the standard 96 pixels an inch (a point is 1/72 inch).</summary>
        private const float PointsPerPixel = 72f / 96f;

        /// <summary>
        /// Converts a length in pixels to points, the unit PowerPoint measures shapes in.
        /// </summary>
        public static float TransformPixelsToPoints(this float pixels)
        {
            return pixels * PointsPerPixel;
        }
    }
}
