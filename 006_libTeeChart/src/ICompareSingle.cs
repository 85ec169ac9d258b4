namespace libTeeChart
{
	/// <summary>
	/// Compare a single value (usualy an axis value or x-coordinate)
	/// </summary>
	public interface ICompareSingle
	{
		/// <summary>
		/// The sign tells where val lies relative to the implementer's fixed value.
		/// </summary>
		int Compare(double val);
	}

}

namespace DALRIREX.Chart
{
	public interface ICompareSingle<T> {
	    int Compare(T val);
	}
}
