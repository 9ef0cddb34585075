/*
 * Insert and Remove pair for setup data, obtained through ISetupService.GetDataSetup.
 */
namespace QuaroRo.Plugins.Core.Interfaces.Plugin
{
    public interface ISetupData
    {
        void Insert();

        void Remove();
    }

}
