/*
 * Keeps a stack of view controllers in _views whose last entry is the visible view, and reuses
 * views by type instead of destroying them. Push shows a view of the requested type, moving an
 * existing one to the top or creating it on first use. Pop hides the top view, parks it at the
 * front of the list and brings back the one below it. After each change, UpdateNavBar shows the
 * back button only when the current view is not the root.
 */
using System.Collections.Generic;
using System.Linq;
using ReactableMVP;
using UnityEngine;

namespace JalveLix
{
    public class NavigationController : NavigationViewController
    {
        private ViewController _rootView;

        [SerializeField]
        private List<ViewController> _views = new List<ViewController>();

        public void SetRootView(ViewController view)
        {
            _rootView = view;
            UpdateNavBar();
        }

        public TViewController Push<TViewController>(IViewModel model) where TViewController : ViewController
        {
            var currentView = CurrentView();
            var existingView = GetViewController<TViewController>();

            // The top view already has the requested type, so only its model is swapped and it is
            // shown again without reordering.
            if (currentView != null && currentView == existingView)
            {
                currentView.Model = model;
                currentView.Show();
                UpdateNavBar();
                return currentView as TViewController;
            }

            if (currentView != null)
            {
                currentView.Hide();
            }

            // An existing view of type T lower in the list moves to the end and becomes current;
            // pushing Category onto [Main, Category, Article] gives [Main, Article, Category].
            if (existingView != null)
            {
                _views.Remove(existingView);
                _views.Add(existingView);
                existingView.Model = model;
                existingView.Show();
                UpdateNavBar();
                return existingView;
            }

            var viewController = CreateView<TViewController>();
            // While the list is empty, the new view becomes the root, replacing any view given to
            // SetRootView.
            if (_views.Count == 0)
            {
                _rootView = viewController;
            }
            _views.Add(viewController);
            viewController.Model = model;
            viewController.Show();
            UpdateNavBar();
            return viewController;
        }

        public void Pop()
        {
            var currentView = CurrentView();
            // At the root, or with no views, going back closes the whole help center instead of
            // popping.
            if (currentView == _rootView || currentView == null)
            {
                SelnoDex.Close();
                return;
            }

            currentView.Hide();

            // Read before reordering. For [Main, Category, Article], previous is Category; Article
            // moves to the front, giving [Article, Main, Category], and Category is re-added at
            // the end as current.
            var previousView = PreviousView();
            _views.Remove(currentView);
            _views.Insert(0, currentView);

            _views.Remove(previousView);
            _views.Add(previousView);
            previousView.Show();
            UpdateNavBar();
        }

        public ViewController PreviousView()
        {
            // With a single view this returns that view, and with none it returns null.
            return _views.Count > 1 ? _views[_views.Count - 2] : _views.LastOrDefault();
        }

        public ViewController CurrentView()
        {
            return _views.LastOrDefault();
        }

        public bool IsCurrentView<T>()
        {
            return CurrentView() is T;
        }

        public int ViewIndex<T>() where T : ViewController
        {
            return _views.FindIndex(view => view is T);
        }

        public T GetViewController<T>() where T : ViewController
        {
            return _views.LastOrDefault(view => view is T) as T;
        }

        private T CreateView<T>() where T : ViewController
        {
            var obj = new GameObject();
            var controller = obj.AddComponent<T>();
            obj.name = typeof(T).Name;
            obj.transform.SetParent(transform);
            obj.transform.localScale = Vector3.one;
            // Places the new view directly after the nav bar in sibling order, ahead of views
            // created earlier.
            obj.transform.SetSiblingIndex(_navBar.transform.GetSiblingIndex() + 1);
            return controller;
        }

        private void UpdateNavBar()
        {
            if (CurrentView() == _rootView)
            {
                NavBar.HideBackButton();
            }
            else
            {
                NavBar.ShowBackButton();
            }
        }

        private void Update()
        {
            // Each Escape press goes back one view, or closes the help center at the root.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Pop();
            }
        }
    }
}
