/*
 * Holds a signature string in a settable property; nothing here checks its content.
 */
namespace QuaroRo.Plugins.Core.Licensing.Models
{
    public class QuaroRoSignature
    {
        public QuaroRoSignature()
        {

        }

        public string Signature { get; set; }
    }
}
