using System.Drawing;

using DALRIREX.Chart;

namespace libTeeChart
{
	/// <summary>
	/// Internal contract for creating, placing, styling and stacking the chart's axes.
	/// </summary>
	internal interface IAxisLayOutManager
	{
		/// <summary>
		/// Creates an axis at the specified docking position, but does not
		/// add the axis. Only the XAxis looks different than the Y axes.
		/// </summary>
		CustomAxis CreateAxis(DockPosition Dockposition);//x and y axes
		/// <summary>
		/// Removes an y. To remove the x, use SetAxisVisible(CustomAxis axis, bool visible)
		/// </summary>
		void RemoveYAxis(CustomAxis axis);
		
		/// <summary>
		/// Sets the visibility of an axis.
		/// </summary>
		void SetAxisVisible(CustomAxis axis, bool visible);

		/// <summary>
		/// Gets axis visibility.
		/// </summary>
		bool GetAxisVisible(CustomAxis axis);

		/// <summary>
		/// Sets the dock position of an axis.
		/// </summary>
		void SetDockPosition(CustomAxis axis, DockPosition Dockposition);
		
		
		/// <summary>
		/// Gets the dock position of an axis.
		/// </summary>
		DockPosition GetDockPosition(CustomAxis axis);
		
		/// <summary>
		/// Stacked flag
		/// Gets or sets a value indicating whether the axis are stacked horizontally or vertically
		/// </summary>
		/// <value>
		/// <c>true</c> if stacked; otherwise, <c>false</c>.
		/// </value>
		bool Stacked { get; set;}
		
		/// <summary>
		/// Refreshes all axes
		/// </summary>
		void Refresh();
		
		/// <summary>
		/// Gets the format of the y-axis
		/// </summary>
		string GetYScaleFormat(CustomAxis axis);
		
		/// <summary>
		/// Sets the labels of a y axis. 
		/// </summary>
		void SetScaleFormat(CustomAxis axis, string format);
		
		/// <summary>
		/// Sets the axis color.
		/// </summary>
		void SetAxisColor(CustomAxis axis, Color color);
		
		/// <summary>
		/// Gets the axis color.
		/// </summary>
		void GetAxisColor(CustomAxis axis, out Color color);
		
		/// <summary>
		/// Sets the axis name
		/// </summary>
		void SetYScaleName(CustomAxis axis, string name);
		
		/// <summary>
		/// Gets the axis name.
		/// </summary>
		string GetYScaleName(CustomAxis axis);
		
		/// <summary>
		/// Fontsize
		/// </summary>
		/// <value>
		/// The size of the font.
		/// </value>
		float FontSize { get ; }
		  
		/// <summary>
		/// Used to start batches of changes that need only be drawn once.
		/// </summary>
		/// <value>
		/// <c>true</c> if [fast refresh]; otherwise, <c>false</c>.
		/// </value>
		bool FastRefresh { get; set;}
		
		/// <summary>
		/// Marks a batch of axis changes. Pair each BeginChanges with an EndChanges.
		/// </summary>
		void BeginChanges();
		void EndChanges();
	}
}
