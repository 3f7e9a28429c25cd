/*
 * Animates radio equaliser bars. StartPlay gives each bar a random starting height, then an
 * endless yoyo tween toward a random taller height. StopPlay kills those tweens and shrinks every
 * bar to zero height over half a second.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CarInsideRadio : MonoBehaviour
{
    public RectTransform[] bars;

    [ContextMenu("Play")]
    public void StartPlay()
    {
        for (int i = 0; i < bars.Length; i++)
        {
            bars[i].sizeDelta = new Vector2(15, UnityEngine.Random.Range(0, 30));
            bars[i].DOSizeDelta(new Vector2(15, UnityEngine.Random.Range(50, 113)), UnityEngine.Random.Range(0.3f, 0.5f)).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine);
        }
    }

    [ContextMenu("Stop")]
    public void StopPlay()
    {
        for (int i = 0; i < bars.Length; i++)
        {
            bars[i].DOKill();
            bars[i].DOSizeDelta(new Vector2(15, 0), 0.5f);
        }
    }
}
