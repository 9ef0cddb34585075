namespace QuaroRo.Plugins.Core.Models
{
    /// <summary>
    /// User and domain of the current request.
    /// </summary>
    public interface ICurrentContext
    {
        string CurrentUser { get; }

        string CurrentDomain { get; }
    }
}
