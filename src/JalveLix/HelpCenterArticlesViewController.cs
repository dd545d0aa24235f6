/*
 * Lists the articles of one section. Each request first clears the element collection, and a
 * successful reply adds a title plus one toggle per article, with each toggle's body element
 * collected right after it. A failed request pops this view. Hiding collapses every open article
 * body before the base hide runs.
 */
using System;

namespace JalveLix
{
	public class HelpCenterArticlesViewController : ApiViewController<GetArticlesResponse>
	{
		protected override void PerformRequest()
		{
			Collection.Clear();
			RequestManager.Instance.GetArticles(Model.Id).OnSuccess(OnContentReceived).OnError(OnContentError);
		}

		protected override void ReceivedContent(GetArticlesResponse content)
		{
			TitleElement titleElem = Factory.AddElement<TitleElement>(transform);
			titleElem.Text = Model.Name;
			Collection.Add(titleElem);

			// An empty array leaves only the title.
			int len = content.articles.Length;

			for (int i = 0; i < len; ++i)
			{
				ArticleModel articleData = content.articles[i];
				ArticleToggleElement articleToggle = Factory.AddElement<ArticleToggleElement>(transform);

				articleToggle.CategoryId = articleData.section_id.ToString();
				articleToggle.ArticleId = articleData.id.ToString();
				articleToggle.Text = articleData.title;
				articleToggle.SetBodyText(articleData.body);
				Collection.Add(articleToggle);
				Collection.Add(articleToggle.GetArticleBodyTextElement());
			}
			// This is set only after every element exists, so if the loop throws partway the view
			// still counts as uncached.
			CacheId = Model.Id;
		}

		protected override void ReceivedError(Exception error)
		{
			SelnoDex.Instance.Navigation.Pop();
		}

		public override void Hide()
		{
			// Close any open articles
			var elements = Collection.List.FindAll(element => element is ArticleToggleElement);

			foreach (ArticleToggleElement element in elements)
			{
				element.HideBody();
			}

			base.Hide();
		}
	}
}
