/*
 * Combines signing and validating an XmlDocument in one service.
 */
using System.Xml;

namespace QuaroRo.Plugins.Core.Xml
{
    public interface IXmlSecurityService
    {
        void Sign(XmlDocument document);

        bool IsValid(XmlDocument document);
    }
}
