/*
 * Keeps a timeband's vertical place on a slide in three linked forms: a preset (QuickPosition), an
 * offset in slide units (AbsolutePosition), and that offset as a percentage of slide height
 * (RelativePosition). CalcTimebandVerticalPosition turns the preset into the offset and then into
 * the percentage. SetRelativePosition goes the other way, starting from a 0–1 fraction, and
 * switches the preset to Custom.
 */
#region Using Directives

using System;

#endregion

// ReSharper disable once CheckNamespace
namespace LORBEREL.Common.Dom
{
    /// <summary>
    /// Represents the Vertical position of a timeband.
    /// </summary>
    [Serializable]
    public class TimebandVerticalPosition : ObservableObject
    {
        #region Private Properties

        private TimebandPositionDefinition _quickPosition = TimebandPositionDefinition.Middle; //Set default value for old version compatibility
        public TimebandPositionDefinition QuickPosition { get => _quickPosition; set => SetObservableProperty( ref _quickPosition, value, () => QuickPosition ); }

        /// <summary>
        /// Stored as a percentage from 0 to 100, not as the 0–1 fraction that SetRelativePosition
        /// takes.
        /// </summary>
        private float _relativePosition;
        public float RelativePosition { get => _relativePosition; set => SetObservableProperty( ref _relativePosition, value, () => RelativePosition ); }

        private float _absolutePosition;
        public float AbsolutePosition { get => _absolutePosition; set => SetObservableProperty( ref _absolutePosition, value, () => AbsolutePosition ); }

        /// <summary>
        /// Nothing in this class reads or sets this value; it is only stored and observed.
        /// </summary>
        private float _previousAbsolutePosition;
        public float PreviousAbsolutePosition
        {
            get { return _previousAbsolutePosition; }
            set
            {
                SetObservableProperty( ref _previousAbsolutePosition, value, () => PreviousAbsolutePosition );
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Calc timeband vertical position.
        /// </summary>
        /// <param name="slideHeight">This slide height.</param>
        /// <param name="timebandHeight">The timeband height.</param>
        public void CalcTimebandVerticalPosition(float slideHeight, float timebandHeight)
        {
            // With slideHeight 540, Top gives 135 and Bottom gives 405, so RelativePosition
            // becomes 25 or 75 after the final percentage step.
            switch (this.QuickPosition)
            {
                case TimebandPositionDefinition.Top:
                    this.AbsolutePosition = slideHeight * 0.25f;
                    break;
                case TimebandPositionDefinition.Middle:
                    // Subtracts the whole timebandHeight from the midpoint: slideHeight 540 and
                    // timebandHeight 40 give 230, and RelativePosition ends near 42.6.
                    this.AbsolutePosition = (slideHeight / 2) - timebandHeight;
                    break;
                case TimebandPositionDefinition.Bottom:
                    this.AbsolutePosition = slideHeight * 0.75f;
                    break;
                // Custom keeps the current AbsolutePosition and only recomputes RelativePosition
                // from it.
                case TimebandPositionDefinition.Custom:
                    break;
                default:
                    // Reached only by a value outside the four defined names, such as a cast
                    // integer. A slideHeight of 0 is not rejected, so the percentage division then
                    // gives infinity or NaN.
                    throw new ArgumentOutOfRangeException();
            }

            //set relative position for when user drags by fingers
            this.RelativePosition = this.AbsolutePosition * 100 / slideHeight;
        }

        /// <summary>
        /// Set relative position.
        /// </summary>
        /// <param name="relativePos">The relative position in range of 0 and 1.</param>
        /// <param name="slideHeight">This slide height.</param>
        public void SetRelativePosition(float relativePos, float slideHeight)
        {
            // With relativePos 0.3 and slideHeight 540, RelativePosition becomes 30 and
            // AbsolutePosition becomes 162.
            this.RelativePosition = relativePos * 100;
            this.AbsolutePosition = relativePos * slideHeight;
            // Setting Custom last makes a later CalcTimebandVerticalPosition keep this offset
            // instead of replacing it with a preset.
            this.QuickPosition = TimebandPositionDefinition.Custom;
        }
        #endregion
    }
}
