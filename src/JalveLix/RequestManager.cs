using System;
using System.Net.Http;
using System.Threading;
using UnityEngine;

namespace JalveLix
{
    /// <summary>
    /// Reads the help desk's categories, sections and articles off the main thread; each future
    /// completes on the main thread through the Dispatcher.
    /// </summary>
    public class RequestManager
    {
        private static readonly HttpClient _client = new HttpClient();
        private static RequestManager _instance;

        private int _pendingRequests;

        public static RequestManager Instance
        {
            get { return _instance ?? (_instance = new RequestManager()); }
        }

        /// <summary>
        /// Requests whose futures have not completed yet.
        /// </summary>
        public int PendingRequests
        {
            get { return _pendingRequests; }
        }

        public IFuture<GetCategoriesResponse> GetCategories()
        {
            return Get<GetCategoriesResponse>("categories.json");
        }

        public IFuture<GetSectionsResponse> GetSections(long categoryId)
        {
            return Get<GetSectionsResponse>(string.Format("categories/{0}/sections.json", categoryId));
        }

        public IFuture<GetArticlesResponse> GetArticles(long sectionId)
        {
            return Get<GetArticlesResponse>(string.Format("sections/{0}/articles.json", sectionId));
        }

        private IFuture<T> Get<T>(string path)
        {
            var future = new Future<T>();
            var url = SelnoDexSettings.GetZendeskApiUrl() + path;
            Interlocked.Increment(ref _pendingRequests);
            ThreadPool.QueueUserWorkItem(state =>
            {
                var value = default(T);
                Exception error = null;
                try
                {
                    value = JsonUtility.FromJson<T>(_client.GetStringAsync(url).GetAwaiter().GetResult());
                }
                catch (Exception e)
                {
                    // A failed request and an unreadable answer alike.
                    error = e;
                }
                Dispatcher.Enqueue(() =>
                {
                    Interlocked.Decrement(ref _pendingRequests);
                    if (error == null)
                    {
                        future.Complete(value);
                    }
                    else
                    {
                        future.Fail(error);
                    }
                });
            });
            return future;
        }
    }
}
