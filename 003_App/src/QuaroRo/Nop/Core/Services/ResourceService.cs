/*
 * Builds hint resource keys by appending a fixed suffix, so "Name" becomes "Name.Hint".
 */
using QuaroRo.Plugins.Core.Interfaces.Platform;

namespace QuaroRo.Nop.Core.Services
{
    public class ResourceService : IResourceService
    {
        /// <summary>
        /// Формат ключа локальной подсказки
        /// </summary>
        public string CreateHintResourceName(string resourceName)
        {
            return $"{resourceName}.Hint";
        }
    }
}
