/*
 * Sets the Image sprite of one button, or of each button in a list, to stateSprites[state]; the
 * Normal and Select calls are shorthands for states 0 and 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Button whose Image shows one sprite per state: 0 normal, 1 selected, further states after.
/// </summary>
public class TwoStateButton : MonoBehaviour
{
    public Sprite[] stateSprites;

    public void ChangeToNormal()
    {
        ChangeTo(0);
    }

    public void ChangeToSelect()
    {
        ChangeTo(1);
    }

    public void ChangeTo(int state)
    {
        // An index outside stateSprites throws before the sprite changes.
        GetComponent<Image>().sprite = stateSprites[state];
    }

    public static void ChangeToNormal(List<TwoStateButton> buttons)
    {
        ChangeTo(buttons, 0);
    }

    public static void ChangeToSelect(List<TwoStateButton> buttons)
    {
        ChangeTo(buttons, 1);
    }

    public static void ChangeTo(List<TwoStateButton> buttons, int state)
    {
        foreach (TwoStateButton button in buttons)
        {
            button.ChangeTo(state);
        }
    }
}
