/*
 * Reports as a bool whether a given XmlDocument is valid; IXmlSignatory is its counterpart.
 */
using System.Xml;

namespace QuaroRo.Plugins.Core.Interfaces.Platform.Security
{
    public interface IXmlValidator
    {
        bool IsValid(XmlDocument document);
    }
}
