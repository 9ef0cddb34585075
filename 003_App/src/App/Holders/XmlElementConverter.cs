/*
 * Casts to XmlElement, throwing for other node types; null stays null.
 */
namespace App.Holders {
    internal sealed class XmlElementConverter
{
      internal static System.Xml.XmlElement AsXmlElement(object value)
{
        return (System.Xml.XmlElement)value;
      }
    }
}
