namespace QuaroRo.Plugins.Core.Licensing.Models
{
    /// <summary>
    /// A shop domain together with a product; ProductKey joins the two and keys the licence cache.
    /// </summary>
    public class CustomerDomainProduct
    {
        private string _customerDomain;
        private string _product;

        public CustomerDomainProduct()
        {

        }

        public void SetCustomerDomainFromCurrentDomain(string currentDomain)
        {
            _customerDomain = currentDomain;
        }

        public void SetProductFromProduct(string product)
        {
            _product = product;
        }

        public string ProductKey => $"{_customerDomain}|{_product}";

        public LicenseType LicenseType { get; set; }
    }
}
