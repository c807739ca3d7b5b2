namespace UnityUtilities
{
    /// <summary>
    /// What IAPManager.Initialize sells and how.
    /// </summary>
    public class IAPSettings
    {
        /// <summary>
        /// Test purchases only; marks the orders sent to the server as tests.
        /// </summary>
        public bool SandboxEnabled;
        public string GooglePublicKey;
        public MarketProduct[] Products;
    }
}
