/*
 * Shows the help center's top level from a categories request. With exactly one category it skips
 * its own list and pushes that category's sections view as the navigation root. Otherwise it adds
 * a title and one button per category, and each button pushes a sections view for its category.
 * Errors are ignored here.
 */
using UnityEngine.Events;

namespace JalveLix
{
	public class HelpCenterMainViewController : ApiViewController<GetCategoriesResponse>
	{
		protected override void PerformRequest()
		{
			RequestManager.Instance.GetCategories().OnSuccess(OnContentReceived).OnError(OnContentError);
		}

		protected override void ReceivedContent(GetCategoriesResponse content)
		{
			int size = content.categories.Length;

			// This branch returns before CacheId is set, so a later Show of this view requests
			// again.
			if (size == 1) //Skip the main category select
			{
				var vm = new HelpCenterViewModel(content.categories[0], Model);
				ShowSections(vm, true);

				return;
			}

            TitleElement titleElem = Factory.AddElement<TitleElement>(transform);
            titleElem.Text = Model.Name;

			// Create a button with a category name for each category returned in the request
			for (int i = 0; i < size; ++i)
			{
				HelpCenterViewModel categoryModel = new HelpCenterViewModel(content.categories[i], Model);
				CategoryButtonElement catButton = Factory.AddElement<CategoryButtonElement>(transform);
				catButton.Text = categoryModel.Name;

				catButton.OnClick.AddListener(() => ShowSections(categoryModel));
			}

			CacheId = Model.Id;
		}
		
        protected override void ReceivedError(System.Exception error)
		{
		}

		
        private void ShowSections(HelpCenterViewModel model, bool setAsRootView = false)
		{

			var viewController = SelnoDex.Instance.Navigation.Push<HelpCenterSectionsViewController>(model);
			if (setAsRootView)
			{
				SelnoDex.Instance.Navigation.SetRootView(viewController);
			}
		}
	}
}
