using System.Windows.Forms;
using Steema.TeeChart;

namespace libTeeChart
{
	/// <summary>
	/// Chart control whose redraws can be deferred: PotentialDraw requests a draw, which waits
	/// while SuppressPotentialDraw/AllowPotentialDraw pairs are open (they nest).
	/// </summary>
	public class CustomTeeChart : TChart
	{
		private int m_SuppressCount;
		private bool m_DrawPending;
		private int m_CaptureCount;

		/// <summary>
		/// Raised when a paint has completely finished, after AfterDraw.
		/// </summary>
		public event PaintChartEventHandler AfterDrawCompleted;

		/// <summary>
		/// Raised on mouse down before the chart's tools see the press.
		/// </summary>
		public event MouseEventHandler PreMouseDown;

		public void PotentialDraw()
		{
			if (m_SuppressCount > 0)
			{
				m_DrawPending = true;
				return;
			}
			m_DrawPending = false;
			Invalidate();
		}

		public void SuppressPotentialDraw()
		{
			++m_SuppressCount;
		}

		public void AllowPotentialDraw()
		{
			if (m_SuppressCount > 0)
				--m_SuppressCount;
			if (m_SuppressCount == 0 && m_DrawPending)
				PotentialDraw();
		}

		/// <summary>
		/// Holds the mouse capture until every AddMouseCapture is matched by ReleaseMouseCapture.
		/// </summary>
		public void AddMouseCapture()
		{
			++m_CaptureCount;
			Capture = true;
		}

		public void ReleaseMouseCapture()
		{
			if (m_CaptureCount > 0)
				--m_CaptureCount;
			if (m_CaptureCount == 0)
				Capture = false;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (PreMouseDown != null)
				PreMouseDown(this, e);
			base.OnMouseDown(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (AfterDrawCompleted != null)
				AfterDrawCompleted(this, Graphics3D);
		}
	}
}
