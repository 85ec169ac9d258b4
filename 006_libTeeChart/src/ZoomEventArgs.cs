namespace libTeeChart
{
	#region enums and delegates
	/// <summary>
	/// Standard sender plus event-args signature, usable with the event keyword.
	/// </summary>
	public delegate void ZoomEventHandler(object sender, ZoomEventArgs e);
	#endregion
	
}
