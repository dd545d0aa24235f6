/*
 * Base for views filled by an asynchronous request. Show requests content only when CacheId
 * differs from the model's Id. RequestContent shows the preloader with the model name and calls
 * the subclass's PerformRequest, whose callbacks lead through OnContentReceived or OnContentError
 * to ReceivedContent or ReceivedError. Subclasses set CacheId once their content is built, so a
 * later Show reuses it.
 */
using System;
using UnityEngine;

namespace JalveLix
{
	/// <summary>
	/// Defines and handles api requests
	/// </summary>
	public abstract class ApiViewController<T> : ViewController, ICacheableContent<T>
	{
		public long CacheId { get; set; }

		public virtual void RequestContent()
		{
			SelnoDex.Instance.Navigation.ShowPreloader(Model.Name);
			PerformRequest();
		}

		public virtual void OnContentReceived(IFuture<T> response)
		{
			ReceivedContent(response.Value);
			SelnoDex.Instance.Navigation.HidePreloader();
		}

		public virtual void OnContentError(IFuture<T> response)
		{
			// The preloader is left up in its error state; what happens next is decided by the
			// subclass's ReceivedError.
			SelnoDex.Instance.Navigation.ShowPreloader(PreloaderElement.PreloaderState.Error);
			ReceivedError(response.Error);
		}

		/// <summary>
		/// Checks if content is cached
		/// </summary>
		public virtual bool IsContentCached()
		{
			return CacheId == Model.Id;
		}

		/// <summary>
		/// check for new content
		/// </summary>
		public override void Show()
		{
			if (!IsContentCached())
			{
				RequestContent();
			}
			base.Show();
		}

		protected abstract void PerformRequest();

		protected abstract void ReceivedContent(T content);

		protected abstract void ReceivedError(Exception error);
	}
}
