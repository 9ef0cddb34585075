/*
 * Signs a given XmlDocument and returns nothing; IXmlValidator is its counterpart.
 */
using System.Xml;

namespace QuaroRo.Plugins.Core.Interfaces.Platform.Security
{
    public interface IXmlSignatory
    {
        void Sign(XmlDocument document);
    }
}
