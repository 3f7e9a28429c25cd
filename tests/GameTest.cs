using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Every test starts the host afresh: a reset engine, empty PlayerPrefs, Loading gone on to Cover.
public abstract class GameTest
{
    protected GameTest() => Host.Start();

    protected static void Cmd(params string[] lines)
    {
        foreach (var line in lines) Host.Command(line);
    }

    protected static GameObject Find(string name) => Host.Find(name);
}
