using System.Linq;
using UnityEngine;

namespace JalveLix
{
    /// <summary>
    /// The prefabs the element factory instantiates.
    /// </summary>
    public class ElementSource : MonoBehaviour
    {
        [SerializeField]
        private TitleElement _titleElement;

        [SerializeField]
        private CategoryButtonElement _categoryButtonElement;

        [SerializeField]
        private ArticleToggleElement _articleToggleElement;

        public T GetPrefab<T>() where T : BaseElement
        {
            BaseElement[] prefabs = { _titleElement, _categoryButtonElement, _articleToggleElement };
            return prefabs.OfType<T>().First();
        }
    }
}
