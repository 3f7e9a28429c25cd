/*
 * Holds the scene references the driving logic reaches on the control panel. These are the
 * two-state buttons for flashers, wipers, lights, audio and engine, the horn button, the direction
 * pad whose axis multiplier selects drive or reverse, and the dashboard needles and text readouts.
 */
using UnityEngine;
using UnityEngine.UI;
using CnControls;
using System.Collections.Generic;

/// <summary>
/// 车辆操作界面上的元素 也用于对UI上的元素进行赋值，调用UI的按钮实现逻辑控制
/// </summary>
public class TruckUi : MonoBehaviour
{
    public TwoStateButton twoFlashButton;
    public TwoStateButton leftFlashButton;
    public TwoStateButton rightFlashButton;
    public TwoStateButton wiperButton;
    public TwoStateButton carLightButton;
    public TwoStateButton audioButton;
    public Text audioMusicText;
    public UnityEngine.UI.Button trumpetButton;
    public TwoStateButton engineButton;
    public DpadAxis carRunDir;
    public Transform speedArrow;
    public Transform rpmArrow;
    public Transform waterArrow;
    public Text speedText;
    public Text dirText;

    /// <summary>
    /// Each list holds extra buttons switched together with the matching main button through the
    /// static TwoStateButton.ChangeTo, ChangeToNormal and ChangeToSelect helpers.
    /// </summary>
    public List<TwoStateButton> additionTwoFlashButton = new List<TwoStateButton>();
    public List<TwoStateButton> additionLeftFlashButton = new List<TwoStateButton>();
    public List<TwoStateButton> additionRightFlashButton = new List<TwoStateButton>();
    public List<TwoStateButton> additionWiperButton = new List<TwoStateButton>();
    public List<TwoStateButton> additionCarLightButton = new List<TwoStateButton>();
}
