using System.Collections.Generic;
using UnityEngine;

namespace Gameworks
{
    /// <summary>
    /// The game's stack of popups: the last pushed shows on top.
    /// </summary>
    public class NavigationManager : MonoBehaviour
    {
        private readonly Stack<RuzzleViewController> _views = new Stack<RuzzleViewController>();

        public void Push(RuzzleViewController view)
        {
            view.transform.SetAsLastSibling();
            _views.Push(view);
            view.Show();
        }

        public void Pop()
        {
            _views.Pop().Hide();
        }
    }
}
