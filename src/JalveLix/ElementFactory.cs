using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace JalveLix
{
    /// <summary>
    /// Instantiates the source's prefabs; Dispose destroys all it made.
    /// </summary>
    public class ElementFactory : IDisposable
    {
        private readonly ElementSource _source;
        private readonly List<BaseElement> _elements = new List<BaseElement>();

        public ElementFactory(ElementSource source)
        {
            _source = source;
        }

        public T AddElement<T>(Transform parent) where T : BaseElement
        {
            T element = Object.Instantiate(_source.GetPrefab<T>(), parent);
            _elements.Add(element);
            return element;
        }

        public void Dispose()
        {
            foreach (var element in _elements)
            {
                Object.Destroy(element.gameObject);
            }
            _elements.Clear();
        }
    }
}
