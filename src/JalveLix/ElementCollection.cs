using System.Collections.Generic;
using UnityEngine;

namespace JalveLix
{
    /// <summary>
    /// The elements a view shows for its current model; Clear destroys them.
    /// </summary>
    public class ElementCollection
    {
        private readonly List<BaseElement> _list = new List<BaseElement>();

        public List<BaseElement> List
        {
            get { return _list; }
        }

        public void Add(BaseElement element)
        {
            _list.Add(element);
        }

        public void Clear()
        {
            foreach (var element in _list)
            {
                Object.Destroy(element.gameObject);
            }
            _list.Clear();
        }
    }
}
