/// <summary>
/// Receives the subscription result from any SDK component and records it on the user data.
/// </summary>
public class CarWashHome
{
    public static CarWashHome single = new CarWashHome();

    public void SubscribeSucceeded(SDKComponent component)
    {
        Main.Sington().GetUserData().IsSubscribe = true;
    }
}
