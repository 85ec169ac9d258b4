/*
 * Shared scooter contract: activation, current axis value, screen x and colour.
 */
using System.Drawing;

namespace libTeeChart
{
	public interface IImplicitScooter
	{
		bool Active {get; set;}
		double? Value {get;}
		int XPosValue {get;}
		Color Color {get; set;}
	}
}
