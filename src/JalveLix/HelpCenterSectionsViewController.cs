/*
 * Lists the sections of one category. Each request clears the collection, and the reply becomes a
 * title plus one button per section that pushes an articles view for it. A failed request pops
 * this view off the navigation stack.
 */
using System;
using UnityEngine.Events;

namespace JalveLix
{
	public class HelpCenterSectionsViewController : ApiViewController<GetSectionsResponse>
	{
		protected override void PerformRequest()
		{
			Collection.Clear();
			RequestManager.Instance.GetSections(Model.Id).OnSuccess(OnContentReceived).OnError(OnContentError);
		}

		protected override void ReceivedContent(GetSectionsResponse content)
		{
            TitleElement titleElem = Factory.AddElement<TitleElement>(transform);
            titleElem.Text = Model.Name;
            Collection.Add(titleElem);

			int len = content.sections.Length;

			for (int i = 0; i < len; ++i)
			{
				// The model is declared inside each pass, so every button's listener captures its
				// own section.
				HelpCenterViewModel model = new HelpCenterViewModel(content.sections[i], Model);
				CategoryButtonElement catButton = Factory.AddElement<CategoryButtonElement>(transform);
				catButton.Text = model.Name;
				catButton.OnClick.AddListener(() => ShowArticles(model));
				Collection.Add(catButton);
			}
			CacheId = Model.Id;
		}

		protected override void ReceivedError(Exception error)
		{
			SelnoDex.Instance.Navigation.Pop();
		}

		private void ShowArticles(HelpCenterViewModel model)
		{
			SelnoDex.Instance.Navigation.Push<HelpCenterArticlesViewController>( model );
		}
	}
}
