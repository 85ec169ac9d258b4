using System;
using System.Drawing;
using System.Drawing.Imaging;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;

namespace libTeeChart
{
	public class DoubleBufferer : IDisposable
	{
        /// <summary>
        /// Keep a handle on the chart we're buffering
        /// </summary>
        private TimeChart m_Chart = null;

		/// <summary>
        /// To ensure we don't infinitely recursde
        /// </summary>
		private bool m_Buffering;

		/// <summary>
        /// The buffered chart image
        /// </summary>
		private Bitmap m_Buffer;

		/// <summary>
        /// A graphics interfact to the buffer
        /// </summary>
        private Graphics m_BufferGraphics;

		/// <summary>
        /// Constructor.  Set up buffering and link into Chart's events.
        /// </summary>
		public DoubleBufferer(TimeChart chartToBuffer) {
            m_Chart = chartToBuffer;
			chartToBuffer.TeeChart.Graphics3D.BufferStyle = BufferStyle.DoubleBuffer;
			AttachToChart();
		}

		/// <summary>
		/// Link into the Chart's events
		/// </summary>
		protected void AttachToChart() {
            if (m_Chart != null)
            {
                m_Chart.AfterDrawCompleted+= HandleAfterDrawCompleted;
            }
		}

        /// <summary>
        /// Link out of the Chart's events 
        /// </summary>
        protected void DetachFromChart()
        {
            if (m_Chart != null)
            {
                m_Chart.AfterDrawCompleted -= HandleAfterDrawCompleted;
            }
        }

        /// <summary>
        /// External event handler
        /// </summary>
        public event PaintChartEventHandler AfterDraw;

        /// <summary>
        /// Restore the buffer to the screen
        /// </summary>
        /// <param name="rectToRestore">Rectangle to restore</param>
        public void Restore(Rectangle rectToRestore)
        {
	            // There is no buffer until the first completed draw, so until then nothing is
	            // restored.
	            if (m_Buffer == null)
	            {
		            return;
	            }
	            Steema.TeeChart.Drawing.Graphics3D g = m_Chart.TeeChart.Graphics3D;
				g.Draw(rectToRestore, rectToRestore, m_Buffer, false);
            }

        public void RestoreTo(Rectangle srcArea, Rectangle destArea)
        {
            if (m_Buffer == null)
            {
                return;
            }
            Steema.TeeChart.Drawing.Graphics3D g = m_Chart.TeeChart.Graphics3D;
            // Draw takes the destination first and the source second.
            g.Draw(destArea, srcArea, m_Buffer, false);
        }

		/// <summary>
        /// Raise the AfterDraw event
        /// </summary>
        protected void OnAfterDraw(Graphics3D graphics) {
			if (AfterDraw != null) {
				AfterDraw(this, graphics);
			}
		}
		
        /// <summary>
        /// Force a redraw.  This is intended to be called by an external event handler.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="g">The current graphics instance</param>
        public void HandleAfterDrawCompleted(object sender, Graphics3D g)
        {
            // Guards against re-entry: if either Draw call below raises AfterDrawCompleted again,
            // the nested call returns at once instead of redrawing forever.
            if (m_Buffering)
            {
                return;
            }

            try
            {
                m_Buffering = true;
                EnsureBuffer();

                System.Drawing.Graphics graphics = g.GDIplusCanvas;
                // The buffer is filled before the screen is redrawn, so the buffer holds the
                // finished chart image.
                m_Chart.TeeChart.Draw(m_BufferGraphics);
                m_Chart.TeeChart.Draw(graphics);
            }
            finally
            {
                // Cleared in finally so a throwing draw cannot leave every later draw skipped.
                m_Buffering = false;
            }
            // Raised only after a draw that did not throw, and after the flag is cleared.
            OnAfterDraw(g);
        }

        /// <summary>
		/// Ensure the buffer will fit the chart.  Create a new one if needed
		/// </summary>
		protected void EnsureBuffer() {
            // At least 1 x 1: a zero width or height, as in a minimized form, makes the Bitmap
            // constructor throw.
            int width = Math.Max(m_Chart.Width, 1);
            int height = Math.Max(m_Chart.Height, 1);
			// The bitmap is reused while the chart size is unchanged; for example, it is rebuilt
			// only when 800x600 becomes 800x601.
			if (m_Buffer != null && m_Buffer.Width == width && m_Buffer.Height == height) {
				return;
			}
			if (m_Buffer != null) {
				if (m_BufferGraphics != null) {
					// The graphics object is disposed before the bitmap it draws on.
					m_BufferGraphics.Dispose();
					m_BufferGraphics = null;
				}
				m_Buffer.Dispose();
				m_Buffer = null;
			}
			m_Buffer = new Bitmap(width, height, PixelFormat.Format24bppRgb);
			m_BufferGraphics = Graphics.FromImage(m_Buffer);
		}

		#region IDisposable Members

		/// <summary>
		/// Dispose of the buffers
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (disposing) {
                if (m_Chart != null)
                {
                    // Unhooks the event so the chart stops calling into the disposed buffers.
                    DetachFromChart();
                    m_Chart = null;
                }
				if (m_BufferGraphics != null) {
					m_BufferGraphics.Dispose();
					m_BufferGraphics = null;
				}
				if (m_Buffer != null) {
					m_Buffer.Dispose();
					m_Buffer = null;
				}
			}
		}

		/// <summary>
		/// Dispose of the buffers
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
