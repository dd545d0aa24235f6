/*
 * Root view that owns the navigation bar, the footer bar and a preloader. The preloader overloads
 * show it plain, in a given state or with custom text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace JalveLix
{
	[RequireComponent(typeof(ContentSizeFitter))]
	public class NavigationViewController : ViewController
	{
		[SerializeField]
		protected NavBarElement _navBar;

		[SerializeField]
		protected FooterBarElement _footerBar;

		[SerializeField]
		protected ContentSizeFitter _contentSizeFitter;

		[SerializeField]
		private PreloaderElement _preloaderElement;

		public void ShowPreloader()
		{
			_preloaderElement.Show();
		}

		public void ShowPreloader(PreloaderElement.PreloaderState state)
		{
			_preloaderElement.Show(state);
		}

		public void ShowPreloader(string customLoadingText)
		{
			_preloaderElement.Show(customLoadingText);
		}

		public void HidePreloader()
		{
			_preloaderElement.Hide();
		}

		/// <summary>
		/// Runs from the base Awake before the base sets up the transform and layout. The fitter
		/// leaves width free and grows height to fit the content.
		/// </summary>
		protected override void OnAwake()
		{
			_preloaderElement.Hide();
			_contentSizeFitter = GetComponent<ContentSizeFitter>();
			_contentSizeFitter.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
			_contentSizeFitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
		}

		public NavBarElement NavBar
		{
			get { return _navBar; }
		}

		public FooterBarElement FooterBar
		{
			get { return _footerBar; }
		}

		public int GetTopSiblingIndex()
		{
			// One past the nav bar's own sibling index, which is the slot just after it among its
			// siblings.
			return NavBar.transform.GetSiblingIndex() + 1;
		}
	}
}
