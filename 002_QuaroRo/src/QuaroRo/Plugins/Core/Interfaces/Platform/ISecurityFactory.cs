/*
 * Creates an IXmlSignatory for signing and an IXmlValidator for checking XML documents.
 */
using QuaroRo.Plugins.Core.Interfaces.Platform.Security;

namespace QuaroRo.Plugins.Core.Interfaces.Platform
{
    public interface ISecurityFactory
    {
        IXmlSignatory CreateXmlSignatory();

        IXmlValidator CreateXmlValidator();
    }
}
