using System.Configuration;

namespace vsCommanApi
{
    /// <summary>
    /// The product's web addresses, read from the settings (SupportUrl, BuyUrl).
    /// </summary>
    public class ProductDetails
    {
        public string pd_support_url = ConfigurationManager.AppSettings["SupportUrl"];
        public string pd_buyurl = ConfigurationManager.AppSettings["BuyUrl"];
    }
}
