// Stand-in for the host (Nop.*): marker of a settings class stored in the Setting table.
namespace Nop.Core.Configuration
{
    /// <summary>
    /// Setting interface
    /// </summary>
    public interface ISettings
    {
    }
}
