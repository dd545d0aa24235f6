/*
 * Keeps named values in a dictionary held in memory for the life of the instance; every member is
 * virtual.
 */
using System.Collections.Generic;

namespace JalveLix
{
    public class MemoryPersistence
    {
        private readonly Dictionary<string, object> _memcache = new Dictionary<string, object>();

        public virtual T Get<T>(string name, T def)
        {
            // Returns def only when the key is absent. A stored value of another type makes the
            // cast throw.
            return _memcache.ContainsKey(name) ? (T)_memcache[name] : def;
        }

        public virtual bool Put(string name, object value)
        {
            _memcache[name] = value;
            return true;
        }

        public virtual bool Contains(string name)
        {
            return _memcache.ContainsKey(name);
        }

        public virtual bool Remove(string name)
        {
            return _memcache.Remove(name);
        }

        public virtual IList<string> Keys()
        {
            // Returns a copy, so callers can Remove keys while iterating it.
            return new List<string>(_memcache.Keys);
        }

        public virtual void Clear()
        {
            _memcache.Clear();
        }
    }
}
