namespace QuaroRo.Plugins.Core.Licensing.Models
{
    /// <summary>
    /// Client part of a product licence; its text (ToString) is part of the signed data.
    /// </summary>
    public class ClientLicense
    {
        public ClientLicense()
        {

        }
    }
}
