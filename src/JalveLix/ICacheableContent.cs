namespace JalveLix
{
    /// <summary>
    /// Content requested from the help desk and kept until another model's is needed.
    /// </summary>
    public interface ICacheableContent<T>
    {
        long CacheId { get; set; }

        void RequestContent();

        void OnContentReceived(IFuture<T> response);

        void OnContentError(IFuture<T> response);

        bool IsContentCached();
    }
}
