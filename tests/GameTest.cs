/*
 * Base of every test: the constructor starts the host afresh, and static helpers send text
 * commands and read objects, UI text, visibility and game data.
 */
using System.Linq;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Every test starts the host afresh: a reset engine, empty PlayerPrefs, Loading gone on to Cover.
public abstract class GameTest
{
    /// <summary>
    /// xUnit creates a new instance for each test, so the host is restarted every time.
    /// </summary>
    protected GameTest() => Host.Start();

    protected static void Cmd(params string[] lines)
    {
        foreach (var line in lines) Host.Command(line);
    }

    protected static GameObject Find(string name) => Host.Find(name);
    protected static GDEUserDataData User => Main.Sington().GetUserData();
    protected static string Txt(string name) => Find(name).GetComponent<Text>().text;
    /// <summary>
    /// Uses activeInHierarchy, so an object under a hidden parent counts as not shown.
    /// </summary>
    protected static bool Shown(string name) => Find(name).activeInHierarchy;
    /// <summary>
    /// First throws if no car has that key.
    /// </summary>
    protected static GDECarData Car(string key) => Main.Sington().GetAnyData<GDECarData>("Car").First(c => c.Key == key);
}
