/*
 * Maps each key to a list of values, creating the list the first time a key is added.
 */
using System.Collections;
using System.Collections.Generic;

public class MultiMap<KEY, V>
{
    private Dictionary<KEY, List<V>> _dictionary = new Dictionary<KEY, List<V>>();

    public void Add( KEY key, V value )
    {
        List<V> list;
        if (_dictionary.TryGetValue( key, out list ))
        {
            list.Add( value );
        }
        else
        {
            list = new List<V>();
            list.Add( value );
            _dictionary[key] = list;
        }
    }

    public IEnumerable<KEY> Keys
    {
        get
        {
            return _dictionary.Keys;
        }
    }

    public List<V> this[KEY key]
    {
        get
        {
            List<V> list;
            // Reading a missing key creates and stores an empty list, so lookups add keys to Keys.
            // The returned list is the stored one, so changing it changes the map.
            if (!_dictionary.TryGetValue( key, out list ))
            {
                list = new List<V>();
                _dictionary[key] = list;
            }

            return list;
        }
    }
}
