/// <summary>
/// Gives the level's bus stops what they share; the people loader is looked up on every call, so
/// it is the current scene's one.
/// </summary>
public class BusContainer
{
    static BusContainer sington = new BusContainer();

    public PeoplePrefabLoader peoplePrefabLoader;

    public static BusContainer GetSington() {
        sington.peoplePrefabLoader = PeoplePrefabLoader.GetSington();
        return sington;
    }
}
