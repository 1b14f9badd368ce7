/// <summary>
/// The store account the app is uploaded under; AdInitializer picks the more-apps page by it.
/// </summary>
public enum Brand
{
    PELSALIA,
    PELSALIA1,
    PELSALIA2,
    PELSALIA3,
    PELSALIA4,
    PELSALIA5
}
