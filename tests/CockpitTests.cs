/*
 * Each test opens a level, drives the bus cockpit through host commands (click, wait, axis), then
 * checks lamps, UI colours, button sprites, sounds and the controller's state. The helpers look
 * everything up again on each call, so they always read the scene the last Open loaded. Button
 * sprites are compared by reference with Assert.Same against the TwoStateButton's own
 * stateSprites, so a lookalike sprite would not pass. Many checks fall between waits, so they
 * depend on the half-second blink phase and the animation speeds.
 */
using CnControls;
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The bus cockpit (CarMachineCtrl with the TruckUi buttons), control schemes, TLJHear, SetIKPosition.
public class CockpitTests : LevelTest
{
    static CarMachineCtrl Cockpit => Bus.GetComponent<CarMachineCtrl>();
    static Sprite SpriteOf(string button) => Find(button).GetComponent<Image>().sprite;
    /// <summary>
    /// Index 0 is the off look and 1 the on look; Lights also uses 2 for the far beam.
    /// </summary>
    static Sprite State(string button, int i) => Find(button).GetComponent<TwoStateButton>().stateSprites[i];
    /// <summary>
    /// Degrees between the local rotation and identity, so a value near 0 means the part is back at
    /// rest, whatever its axis.
    /// </summary>
    static float Angle(Transform t) => Quaternion.Angle(t.localRotation, Quaternion.identity);

    [Fact]
    public void Cockpit_IndicatorsBlinkLightsCycleWipersSweepEngineRadioAndGauges()
    {
        Open();
        // The engine only runs after StartBus; the Engine button later toggles it.
        Cmd("click StartBus");
        var c = Cockpit;
        var flashSound = Find("Bus/flashSound").GetComponent<AudioSource>();

        // The left indicator blinks about every half second, with the UI lamp and the button, until clicked off.
        Cmd("click LeftFlash", "wait 0.1");
        Assert.True(c.leftBackLight.activeSelf);
        Assert.False(c.rightBackLight.activeSelf);
        Assert.Equal(Color.yellow, c.leftFlashUiLight.color);
        Assert.Same(State("LeftFlash", 1), SpriteOf("LeftFlash"));
        Assert.Equal(1, flashSound.volume);
        Cmd("wait 0.5");
        Assert.False(c.leftBackLight.activeSelf);
        Assert.Equal(Color.white, c.leftFlashUiLight.color);
        Assert.Same(State("LeftFlash", 0), SpriteOf("LeftFlash"));
        Cmd("wait 0.5");
        Assert.True(c.leftBackLight.activeSelf);
        Cmd("click LeftFlash", "wait 1");
        Assert.False(c.leftBackLight.activeSelf);
        Assert.Equal(0, flashSound.volume);
        // The left indicator was on for about 0.1 + 0.5 + 0.5 = 1.1 s before being clicked off, so
        // the counted time passes 1.
        Assert.True(Mission.openLeftFlashTime > 1);

        // Lights: off, near, far, off; the button shows each state.
        Cmd("click Lights");
        Assert.True(c.nearLight.activeSelf);
        Assert.Equal(Color.green, c.nearUiLight.color);
        Cmd("click Lights");
        Assert.True(c.farLight.activeSelf && !c.nearLight.activeSelf);
        Assert.Same(State("Lights", 2), SpriteOf("Lights"));
        // The third click returns to off, which uses noLightUiColor rather than white.
        Cmd("click Lights");
        Assert.False(c.farLight.activeSelf || c.nearLight.activeSelf);
        Assert.Equal(c.noLightUiColor, c.noLightUi.color);

        // The wipers sweep until switched off, then go back to rest.
        Cmd("click Wiper", "wait 0.3");
        // Both wipers are well out of rest after 0.3 s and still away from it 1.5 s later;
        // switched off, they are back within half a degree after 0.6 s.
        Assert.True(Angle(c.swperLeft) > 20 && Angle(c.swperRight) > 20);
        Cmd("wait 1.5");
        Assert.True(Angle(c.swperLeft) > 5);
        Cmd("click Wiper", "wait 0.6");
        Assert.True(Angle(c.swperLeft) < 0.5f && Angle(c.swperRight) < 0.5f);

        // Engine off and on; the horn; the radio's next track.
        Cmd("click Engine");
        Assert.False(Controller.engineRunning);
        Assert.Same(State("Engine", 0), SpriteOf("Engine"));
        // All three clicks run in order: the engine restarts, the horn plays TruckSiren and the
        // radio moves to its first track.
        Cmd("click Engine", "click Horn", "click Radio");
        Assert.True(Controller.engineRunning);
        Assert.Contains("Sound: TruckSiren", Engine.Log);
        Assert.Equal("RADIO1", Txt("Track"));
        Assert.Equal("Radio1", MasterAudio.OnlyPlaylistController.PlaylistName);
        Cmd("wait 0.2");
        Assert.Contains(c.radioui.bars, b => b.sizeDelta.y > 30);

        // Driving: speed text and needle follow the speed; reverse gear and brake light their lamps.
        Cmd("axis Vertical -1", "wait 2");
        Assert.True(Controller.speed > 20);
        // The shown speed is the controller's speed times 1.5, cut to an integer: a speed of 21
        // shows "31".
        Assert.Equal(((int)(Controller.speed * 1.5f)).ToString(), Txt("Speed"));
        Assert.Equal((int)(Controller.speed * 1.5f) + "km/h", Txt("CabSpeed"));
        Assert.NotEqual(0, Find("SpeedNeedle").transform.localEulerAngles.z);
        Assert.False(c.backRunLight.activeSelf);
        // A direction multiplier of -1 means reverse: with Jump held, the reversing lamp and the
        // brake lamp are lit and Dir reads "R".
        Rule.truckUI.carRunDir.AxisMultiplier = -1;
        Cmd("axis Jump 1");
        Assert.True(c.backRunLight.activeSelf);
        Assert.True(c.breakLight.activeSelf);
        Assert.Equal("R", Txt("Dir"));
        Cmd("axis Jump 0");
        Assert.False(c.breakLight.activeSelf);
        NoException();
    }

    [Fact]
    public void Indicators_SwitchSidesAndTheDoubleFlashLightsBoth()
    {
        Open();
        var c = Cockpit;
        // Clicking the right indicator turns the left one off, including its button sprite.
        Cmd("click LeftFlash", "click RightFlash", "wait 0.1");
        Assert.True(c.rightBackLight.activeSelf);
        Assert.False(c.leftBackLight.activeSelf);
        Assert.Same(State("LeftFlash", 0), SpriteOf("LeftFlash"));
        Cmd("click TwoFlash", "wait 0.1");
        Assert.True(c.leftBackLight.activeSelf && c.rightBackLight.activeSelf);
        Assert.Same(State("TwoFlash", 1), SpriteOf("TwoFlash"));
        // Half a second later both lamps are dark together, so the two sides blink in one phase.
        Cmd("wait 0.5");
        Assert.False(c.leftBackLight.activeSelf || c.rightBackLight.activeSelf);
    }

    // The radio goes past its last track to off (playlists paused) and then starts again from the first.
    [Fact]
    public void Radio_TurnsOffAfterTheLastTrackAndStartsAgain()
    {
        Open();
        Cmd("click Radio", "click Radio", "click Radio");
        Assert.Equal("RADIO3", Txt("Track"));
        // The fourth click goes past RADIO3; after 0.6 s the track label is hidden and the bars
        // have fallen to zero.
        Cmd("click Radio", "wait 0.6");
        Assert.False(Find("Track").activeSelf);
        Assert.Equal(PlaylistController.PlaylistStates.Paused, MasterAudio.OnlyPlaylistController.PlaylistState);
        Assert.All(Cockpit.radioui.bars, b => Assert.Equal(0, b.sizeDelta.y));
        Assert.Same(State("Radio", 0), SpriteOf("Radio"));
        Cmd("click Radio");
        Assert.Equal("RADIO1", Txt("Track"));
    }

    // A scheme picked in the pause panel is saved and applied when the panel closes; the steering wheel,
    // the front wheels (TLJHear) and the driver's hand (SetIKPosition) follow the steering.
    [Fact]
    public void Controls_SchemeChosenInPauseAppliesOnResumeAndSteeringTurnsWheelsAndHand()
    {
        Open();
        var controls = Rule.truckUI.GetComponent<CarControlUI>();
        Assert.True(Shown("MobileCarControl/Arrows"));
        // Tilt is saved as CtrlType 2 at once, but the arrows stay until the pause panel closes.
        Cmd("click PauseButton", "click Pause/CtrlChoose/Tilt");
        Assert.Equal(2, PlayerPrefs.GetInt("CtrlType"));
        Assert.True(Find("CtrlChoose/Tilt/Yes").activeSelf);
        Assert.False(Find("CtrlChoose/Buttons/Yes").activeSelf);
        Assert.True(Shown("MobileCarControl/Arrows"));
        Cmd("click Resume");
        Assert.Equal(CtrlChoose.CtrlType.Tilt, controls.nowType);
        Assert.True(Shown("MobileCarControl/Tilt"));
        Assert.False(Find("Arrows").activeSelf);
        Cmd("wait 1");
        Assert.True(Mission.gravityCtrlKeepTime > 0.9f);

        Cmd("axis Horizontal 1", "wait 0.25");
        // After only 0.25 s the steering wheel has turned more than 30 degrees.
        Assert.True(Angle(Find("SteeringWheel").transform) > 30);
        Cmd("wait 0.75");
        // After a full second the front wheels rest at -90 degrees on x, turned 10 degrees by the
        // steering.
        Assert.True(Quaternion.Angle(Find("FrontWheels").transform.localRotation, Quaternion.Euler(-90, 10, 0)) < 0.1f);
        var driver = Find("Driver").GetComponent<Animator>();
        Assert.Equal(1, driver.GetIKPositionWeight(AvatarIKGoal.LeftHand), 3);
        var wheel = Find("SteeringWheel").transform;
        // The left-hand target is 0.2 units left of the wheel's centre in the wheel's own space,
        // so it moves as the wheel turns.
        Assert.Equal(wheel.TransformPoint(new Vector3(-0.2f, 0, 0)), driver.GetIKPosition(AvatarIKGoal.LeftHand));
    }
}
