/*
 * Contracts for curve slices. A manager creates one slice for a given chart and curve and exposes
 * the drawer. The drawer receives the chart's plain slices together with one curve's slices and
 * draws them. A slice covers the range Start..End of its curve.
 */
using System.Collections.Generic;

using Steema.TeeChart.Drawing;

using DALRIREX.Chart;
using Steema.TeeChart.Styles;

namespace libTeeChart
{
	public interface ICurveSliceManager
	{
		ICurveSlice CreateCurveSlice(CustomTeeChart chart, BaseLine curve);
		ICurveSliceDrawer Drawer {get;}
	}
	
	public interface ICurveSliceDrawer
	{
		/// <summary>
		/// Lets callers know whether the drawer needs to be invoked from an after-draw pass.
		/// </summary>
		bool NeedsAfterDraw {get;}
		void DrawCurveSlices(Graphics3D g, IReadOnlyList<TimeChart.PlainSlice> plainSlices, IReadOnlyList<ICurveSlice> curveSlices, int curveId, BaseLine curve, TimeChart chart);
	}
	
	public interface ICurveSlice
	{
		BaseLine Curve {get;}
		double Start {get; set;}
		double End {get; set;}
		bool Visible {get; set;}
		
		SliceProperties GetProperties();
		void SetProperties(SliceProperties properties);

		void Cleanup();
	}
}
