using QuaroRo.Plugins.Core.Exceptions;

namespace QuaroRo.Nop.Plugins.ResourceTranslator.Exceptions
{
    /// <summary>
    /// Add-on failures, derived from the shared QuaroRoException base.
    /// </summary>
    public class ResourceTranslatorException:QuaroRoException
    {
        public ResourceTranslatorException(string message):base(message)
        {
            
        }
    }
}
