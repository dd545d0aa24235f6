/*
 * Serializable data shapes for help center replies. Sections and articles reuse the category's id,
 * name and description and add their parent's id, and each response wraps a single array.
 */
using System;
using UnityEngine;

namespace JalveLix
{
	[Serializable]
	public class CategoryModel
	{
		public long id;
		public string name, description;
	}

	[Serializable]
	public class SectionModel : CategoryModel
	{
		public long category_id;
	}

	[Serializable]
	public class ArticleModel : CategoryModel
	{
		public long section_id;
		public string title;
		public string body;
	}

	/// <summary>
	/// The help desk's answers: each array under the API's own key.
	/// </summary>
	[Serializable]
	public class GetCategoriesResponse
	{
		public CategoryModel[] categories;
	}

	[Serializable]
	public class GetSectionsResponse
	{
		public SectionModel[] sections;
	}

	[Serializable]
	public class GetArticlesResponse
	{
		public ArticleModel[] articles;
	}
}
