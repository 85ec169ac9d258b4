using System;

namespace libTeeChart
{
    /// <summary>
    /// EventArgs carrying the begin time and end time of an CurveSlice.
    /// </summary>
    public class CurveSliceEventArgs : EventArgs
    {
        #region Members
        /// <summary>
        /// Start time value of the Slice. 
        /// </summary>
        private double m_beginTime;
        /// <summary>
        /// End time of the slice.
        /// </summary>
        private double m_endTime;
        #endregion Members

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CurveSliceEventArgs" /> class.
        /// </summary>
        /// <param name="beginTime">The begin time.</param>
        /// <param name="endTime">The end time.</param>
        public CurveSliceEventArgs(double beginTime, double endTime)
        {
            // Stored as given; begin is not checked against end, and both stay read-only after
            // construction.
            this.m_beginTime = beginTime;
            this.m_endTime = endTime;
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// start time of the slice.
        /// </summary>
        public double beginTime {
            get { return this.m_beginTime; }
        }
        /// <summary>
        /// end time of the slice.
        /// </summary>
        public double endTime {
            get { return this.m_endTime; }
        }
        #endregion Properties
    }
}
