namespace libTeeChart
{
	#region Axes StackedAxe support classes
	/// <summary>
	/// Stacked-axis support. Which screen side Primary means depends on the drawing orientation.
	/// </summary>
	internal enum RefreshSide
	{
		/// <summary>
		/// Primary side is the upper/left side in vertical/horizontal drawing mode resp
		/// </summary>
		Primary,
		/// <summary>
		/// Other side is the lower/right side
		/// </summary>
		Other
	}
	
	internal enum RefreshType
	{
		/// <summary>
		/// Reinitialises
		/// </summary>
		Reinit,
		/// <summary>
		/// Updates with current offset
		/// </summary>
		Update
	}
	#endregion
}
