/*
 * A run of Count consecutive indices starting at index First.
 */
namespace libTeeChart
{
	public struct IndexRange
	{
		public int First;
		public int Count;
	}
}
