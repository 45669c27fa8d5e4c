/// <summary>
/// Holds one static Config whose startCoins seeds the coin balance before any balance is saved.
/// </summary>
public class ConfigController
{
    public static Config Config = new Config();
}

public class Config
{
    public int priceIncreasePercent = 10;
    public int offlineEarningRate = 50;
    public int startCoins = 500;
}
