using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;
using Xunit;

// The level's scenery scripts, and the context menus on level objects, run as the editor does.
public class SceneryTests : LevelTest
{
    static Color ColorOf(string name) => Find(name).GetComponent<Renderer>().material.color;

    [Fact]
    public void Scenery_LightsDoorsLampRainMapTrailerAndHelpersDoTheirThing()
    {
        Cmd("load ingameSchool", "wait 0.45");
        var light = Find("PartyLight").GetComponent<Light>();
        Assert.True(light.color.r > 0.9f && light.color.g < 0.2f);
        var door = ColorOf("ColorDoor");
        Assert.True(door.r < 0.7f && door.g < 0.5f);
        var sign = ColorOf("Sign");
        Assert.InRange(sign.r, 0.5f, 0.95f);
        Cmd("wait 0.5");
        Assert.True(light.color.g > 0.9f && light.color.r < 0.2f);
        Assert.NotEqual(door, ColorOf("ColorDoor"));
        Assert.True(ColorOf("Sign").r < sign.r);
        Assert.EndsWith(" FPS", Txt("FPS"));
        Assert.InRange(int.Parse(Txt("FPS").Split(' ')[0]), 28, 34);

        // Set-up helpers: the ground layer, stations set onto the ground, the lamp moved out to the scene root,
        // the towed body left standing behind the bus.
        Assert.Equal(LayerMask.NameToLayer("Ground"), Find("Ground").layer);
        Assert.Equal(0.05f, Find("GetOnBus/Station").transform.position.y, 3);
        var lamp = Find("Lamp");
        Assert.Null(lamp.transform.parent);
        var trailer = Find("Trailer");
        Assert.Null(trailer.transform.parent);
        Assert.Equal(new Vector3(0, 0, -11), trailer.transform.position);
        Assert.True(trailer.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(new Vector3(0, 1, 0), trailer.GetComponent<Rigidbody>().centerOfMass);

        // The lamp's projector is on only while its renderer is seen.
        var projector = lamp.GetComponent<Projector>();
        Assert.True(projector.enabled);
        lamp.GetComponent<Renderer>().enabled = false;
        Cmd("wait 0.1");
        Assert.False(projector.enabled);

        // A press grows the pause button on real time, even while the tip stops the game.
        Cmd("wait 2.5");
        Assert.Equal(0, Time.timeScale);
        var button = Find("PauseButton").GetComponent<ButtonScaleTween>();
        button.OnPointerDown(null);
        Cmd("wait 0.4");
        Assert.Equal(new Vector3(1.1f, 1.1f, 1.1f), button.transform.localScale);
        button.OnPointerExit(null);
        Cmd("wait 0.4");
        Assert.Equal(Vector3.one, button.transform.localScale);

        // Rain stops while the bus is under the shelter; the minimap shows the active stop relative to the bus.
        Cmd("wait 1", "tap", "move Bus 0 0 120", "wait 0.1");
        Assert.False(Find("Rain").activeSelf);
        Cmd("move Bus 0 0 0", "wait 0.1");
        Assert.True(Find("Rain").activeSelf);
        Assert.Equal(new Vector2(0, 20), ((RectTransform)Find("Bay_Marker").transform).anchoredPosition);
        Assert.Single(Find("MiniMap").GetComponentsInChildren<UnityEngine.UI.Image>(), i => i.name == "Bay_Marker");

        // Waiting passengers hold at most one thing; the stop's centre counts the bus's ParkCube.
        var waiting = Object.FindObjectsOfType<DancePeople>();
        Assert.Equal(2, waiting.Length);
        foreach (var p in waiting)
        {
            var hand = p.GetComponent<RandomObjectInHand>();
            Assert.Equal(hand.itemIndex < 0 ? 0 : 1, hand.inHandObjects.Count(o => o.activeSelf));
        }
        var empty = waiting[0].GetComponent<RandomObjectInHand>();
        empty.inHandObjects = new GameObject[] { null };
        empty.pesent = 100;
        empty.ChangeObject();
        var bay = Rule.missionList.OfType<GetOnBusNode>().Single().parkAre;
        Cmd("move Bus 0 0 40", "wait 0.1");
        Assert.Equal(1, bay.center.hitCount);
        Assert.All(bay.Sides, s => Assert.Equal(0, s.hitCount));
        // A second ParkCube that comes and goes leaves the centre a target while the bus stays.
        var other = Host.Obj("ParkCube", Bus);
        Host.Box(other, Vector3.one, true, new Vector3(0, 1.5f, 0));
        Cmd("wait 0.1");
        Assert.Equal(2, bay.center.hitCount);
        other.transform.localPosition = new Vector3(0, 50, 0);
        Cmd("wait 0.1");
        Assert.NotNull(bay.center.target);
        NoException();
    }

    [Fact]
    public void ContextMenus_OnLevelObjectsRunAsInTheEditor()
    {
        Cmd("load ingameSchool", "wait 0.6");
        Cmd("menu ColorDoor 获取颜色");
        Assert.Equal("255,127,63,255", Find("ColorDoor").GetComponent<GetColorData>().colordata);

        var meshes = Find("Body").GetComponentsInChildren<MeshRenderer>();
        Cmd("menu Body GetBodyMesh", "menu Body SetDontCast");
        Assert.All(meshes, m => Assert.True(m.shadowCastingMode == ShadowCastingMode.Off && !m.receiveShadows));
        Cmd("menu Body SetCast");
        Assert.All(meshes, m => Assert.True(m.shadowCastingMode == ShadowCastingMode.On && m.receiveShadows));

        // CreatLevel keeps four of the six spots and one of the two finals, and starts on a removed spot.
        Cmd("menu LevelCreator CreatLevel");
        var creator = Find("LevelCreator").transform;
        var names = Enumerable.Range(0, creator.childCount).Select(i => creator.GetChild(i).name).ToList();
        Assert.Equal(4, names.Count(n => n.StartsWith("Spot")));
        Assert.Equal(1, names.Count(n => n.StartsWith("Final")));
        var start = Find("StartPoint").transform.position;
        Assert.Equal((2.5f, 200f), (start.y, start.z));
        Assert.DoesNotContain(Enumerable.Range(0, creator.childCount).Select(i => creator.GetChild(i)),
            t => t.name.StartsWith("Spot") && t.position.x == start.x);

        var trailer = Find("Trailer").transform;
        trailer.localPosition = new Vector3(1, 0, -12);
        Cmd("menu Trailer SaveData");
        Assert.Equal(new Vector3(1, 0, -12), trailer.GetComponent<Trailer>().pos);

        bool Scheme(string n) => Rule.truckUI.transform.Find(n).gameObject.activeSelf;
        Cmd("menu MobileCarControl ChangeTo2");
        Assert.True(Scheme("Wheel") && !Scheme("Arrows"));
        Cmd("menu MobileCarControl ChangeTo3");
        Assert.True(Scheme("Tilt") && !Scheme("Wheel"));
        Cmd("menu MobileCarControl ChangeTo1");
        Assert.True(Scheme("Arrows") && !Scheme("Tilt"));

        var teacher = Find("Teacher(Clone)").GetComponent<RandomObjectInHand>();
        Cmd("menu Teacher(Clone) ChangeObject");
        Assert.Equal(teacher.itemIndex < 0 ? 0 : 1, teacher.inHandObjects.Count(o => o.activeSelf));

        SDKManager.Instance().adReady = true;
        Cmd("menu Yes CheckVidwoAdPreloadState");
        Assert.True(Find("AdReady").activeSelf);

        // The parking step's arrival, run by hand: the bus is set at the bay's start and pulled in.
        Cmd("menu ParkCar CarTaskAnim", "wait 0.8");
        Assert.Equal(new Vector3(20, 0, 80), Bus.transform.position);
        Assert.True(Find("FrontEndBus").activeSelf);
        NoException();
    }
}
