/*
 * A dictionary that can also look up a key from a value, given either the value itself or an
 * ICompareSingle over values, and reports success through the bool result and the out key.
 */
using System.Collections;
using System.Collections.Generic;

namespace DALRIREX.Chart
{
	public interface IBiDirectionalMap <keyType, valueType> : 
		IDictionary<keyType,valueType>, 
		ICollection<KeyValuePair<keyType,valueType>>, 
		IEnumerable<KeyValuePair<keyType,valueType>>, 
		IEnumerable
	{
		bool TryGetFirstKey(ICompareSingle<valueType> compare, 
		                    out keyType key);
		bool TryGetFirstKey(valueType value,
		                    out keyType key);
	}
}
