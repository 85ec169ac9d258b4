/*
 * Keeps a two-way mapping between value-type keys and reference-type values. A Dictionary answers
 * key-to-value lookups and enumeration, while a ConditionalWeakTable keyed on each value object
 * holds a boxed copy of its key for the reverse lookup. The mutating members pair each change to
 * one table with the matching change to the other, so a stored value object leads back to its
 * current key. Because the reverse table already holding a value object makes its Add throw, one
 * object cannot be added under a second key.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Collections;

namespace DALRIREX.Chart
{
    /// <summary>
    /// Uses a dictionary internally.
    /// </summary>
    public class BiDirectionalMap<KeyT, ValueT> : IBiDirectionalMap<KeyT, ValueT>
        where KeyT : struct
        where ValueT : class
    {
        // boxes the key so it can be stored in the weak reverse lookup
        private class KeyBox
        {
            public readonly KeyT Value;
            public KeyBox( KeyT key )
            {
                this.Value = key;
            }
        }
        /// <summary>
        /// Compares value objects by reference, not Equals, and holds them weakly; the forward
        /// dictionary keeps each stored value alive, so its entry lasts while the pair is in the
        /// map.
        /// </summary>
        readonly ConditionalWeakTable<ValueT, KeyBox> m_ReverseLookup;
        readonly Dictionary<KeyT, ValueT> m_ForwardLookup;

        /// <summary>
        /// Linear scan in the dictionary's enumeration order that returns the key of the first
        /// value the comparer rates 0. Unlike the reference-based overload, it can match an equal
        /// but distinct object.
        /// </summary>
        public bool TryGetFirstKey( ICompareSingle<ValueT> compare, out KeyT key )
        {
            key = default;
            foreach( var kvp in this )
            {
                if( compare.Compare( kvp.Value ) == 0 )
                {
                    key = kvp.Key;
                    return true;
                }
            }
            return false;
        }
        public bool TryGetFirstKey( ValueT value, out KeyT key )
        {
            // Fast lookup by reference: a distinct object equal to a stored value is not found.
            if( !m_ReverseLookup.TryGetValue( value, out var item ) )
            {
                key = default;
                return false;
            }
            key = item.Value;
            return true;
        }

        public BiDirectionalMap()
        {
            m_ReverseLookup = new ConditionalWeakTable<ValueT, KeyBox>();
            m_ForwardLookup = new Dictionary<KeyT, ValueT>();
        }

        public IEnumerator<KeyValuePair<KeyT, ValueT>> GetEnumerator()
        {
            return m_ForwardLookup.GetEnumerator();
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        void ICollection<KeyValuePair<KeyT, ValueT>>.Add( KeyValuePair<KeyT, ValueT> item )
        {
            // When the key already exists, its old value is dropped from the reverse table so that
            // object no longer maps back to this key.
            if( m_ForwardLookup.TryGetValue( item.Key, out var oldValue ) )
            {
                m_ReverseLookup.Remove( oldValue );
            }
            // The old pair is replaced in both maps, as the indexer does.
            m_ForwardLookup[ item.Key ] = item.Value;
            m_ReverseLookup.Add( item.Value, new KeyBox( item.Key ) );
        }

        public void Clear()
        {
            // Reverse entries go one by one before the dictionary is cleared; otherwise values
            // still referenced elsewhere would keep resolving to their old keys.
            foreach( var item in m_ForwardLookup.Values )
            {
                m_ReverseLookup.Remove( item );
            }
            m_ForwardLookup.Clear();
        }

        bool ICollection<KeyValuePair<KeyT, ValueT>>.Contains( KeyValuePair<KeyT, ValueT> item )
        {
            // Needs both key and value to match, comparing the value with its default equality
            // rather than by reference.
            return ( m_ForwardLookup as ICollection<KeyValuePair<KeyT, ValueT>> ).Contains( item );
        }

        public void CopyTo( KeyValuePair<KeyT, ValueT>[] array, int arrayIndex )
        {
            ( m_ForwardLookup as ICollection<KeyValuePair<KeyT, ValueT>> )
                .CopyTo( array, arrayIndex );
        }

        public bool Remove( KeyValuePair<KeyT, ValueT> item )
        {
            // Removes only when the key is present with an equal value, and only then drops the
            // reverse entry.
            if( ( m_ForwardLookup as ICollection<KeyValuePair<KeyT, ValueT>> ).Remove( item ) )
            {
                m_ReverseLookup.Remove( item.Value );
                return true;
            }
            return false;
        }

        public int Count => m_ForwardLookup.Count;

        public bool IsReadOnly => false;

        public bool ContainsKey( KeyT key )
        {
            return m_ForwardLookup.ContainsKey( key );
        }

        public void Add( KeyT key, ValueT value )
        {
            // A duplicate key throws here, before the reverse table is touched.
            m_ForwardLookup.Add( key, value );
            try
            {
                m_ReverseLookup.Add( value, new KeyBox( key ) );
            }
            catch
            {
                // A null value, or one already stored under another key, leaves both maps as
                // they were.
                m_ForwardLookup.Remove( key );
                throw;
            }
        }

        public bool Remove( KeyT key )
        {
            if( !m_ForwardLookup.TryGetValue( key, out var oldValue ) )
                return false;

            // The old value was read first so its reverse entry can be dropped.
            m_ReverseLookup.Remove( oldValue );
            m_ForwardLookup.Remove( key );
            return true;
        }

        public bool TryGetValue( KeyT key, out ValueT value )
        {
            return m_ForwardLookup.TryGetValue( key, out value );
        }

        public ValueT this[KeyT key]
        {
            get => m_ForwardLookup[key];
            set
            {
                // Example: with a under key 1, setting this[1] = b drops a from both tables, then
                // adds b as a new pair. Setting this[1] = a also works, because a leaves the
                // reverse table before Add checks it.
                if( m_ForwardLookup.TryGetValue( key, out var oldValue ) )
                {
                    m_ReverseLookup.Remove( oldValue );
                    m_ForwardLookup.Remove( key );
                }
                Add( key, value );
            }
        }

        /// <summary>
        /// Keys and Values come straight from the dictionary; the reverse table plays no part.
        /// </summary>
        public ICollection<KeyT> Keys => m_ForwardLookup.Keys;

        public ICollection<ValueT> Values => m_ForwardLookup.Values;
    }
}
