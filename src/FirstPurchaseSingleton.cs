using GameDataEditor;

/// <summary>
/// Reward of the first purchase: every gift car is unlocked.
/// </summary>
public class FirstPurchaseSingleton
{
    public static FirstPurchaseSingleton instance = new FirstPurchaseSingleton();

    public void GetFirstPurchaseReward()
    {
        foreach (string key in Main.Sington().GetKeysBySchema("Car"))
        {
            GDECarData car;
            Main.Sington().GetGameDate().TryGetCustom(key, out car);
            if (car.buycarneedrealmoney == "gift")
            {
                car.isunlcok = true;
            }
        }
    }
}
