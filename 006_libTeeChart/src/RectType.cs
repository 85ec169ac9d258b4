/*
 * Three rectangle kinds with fixed numeric values 0, 1 and 2.
 */
namespace libTeeChart
{
	#region enums and delegates
	public enum RectType
	{
		Normal = 0,
		FullHeight = 1,
		FullWidth = 2
	}
	#endregion
}
