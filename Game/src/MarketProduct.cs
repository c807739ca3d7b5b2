using UnityEngine.Purchasing;

/// <summary>
/// One store item as the server lists it (ItemsResp), with the store ids IAPManager sells it
/// under. Id is the server's item id; IAPManager knows the product by Id.ToString().
/// </summary>
public class MarketProduct
{
    public int Index;
    public int Id;
    public string GooglePlayProductId;
    public string IosStoreProductId;
    public string WindowsStoreProductId;
    public ProductType Type;
    public string Description;

    /// <summary>
    /// Chips the item gives.
    /// </summary>
    public double Amount;
    /// <summary>
    /// Price in US dollars.
    /// </summary>
    public double Price;
    public double Promotion;
    public double Discount;
    /// <summary>
    /// Above zero marks the best-value item.
    /// </summary>
    public int TagType;
    public bool IsEnabled;
    /// <summary>
    /// The MainController.ITEM_TYPE the item is shown under.
    /// </summary>
    public int ShowType;
    /// <summary>
    /// Price and chips before the sale, shown struck through.
    /// </summary>
    public double originalPrice;
    public long originalAmount;
    /// <summary>
    /// Chips per dollar compared with the cheapest enabled item, minus 1 (0.2 = 20% more).
    /// </summary>
    public double ExtraPercent;
}
