using Nop.Core.Configuration;

namespace QuaroRo.Nop.Core.Domains
{
    /// <summary>
    /// Represents settings
    /// </summary>
    public class CoreSettings: ISettings
    {
    }
}
