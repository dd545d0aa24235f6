namespace ReactableMVP
{
    /// <summary>
    /// The model a view shows: its id and the name it is titled with.
    /// </summary>
    public interface IViewModel
    {
        long Id { get; }

        string Name { get; }
    }
}
