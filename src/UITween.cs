using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;

/// <summary>
/// Moves a UI panel between its hidden, shown and target poses. Every panel carrying the same id
/// answers the static calls; tweens run on real time so menus animate while the game is paused.
/// A hidden panel is inactive; it is activated when shown and deactivated when its hide ends.
/// </summary>
public class UITween : MonoBehaviour
{
    public string id;
    public float duration = 0.3f;
    // Local positions and scales of each pose.
    public Vector3 showPosition;
    public Vector3 hidePosition;
    public Vector3 targetPosition;
    public Vector3 showScale = Vector3.one;
    public Vector3 hideScale = Vector3.one;
    public Vector3 targetScale = Vector3.one;
    // Fired when a show or hide animation ends.
    public UnityEvent OnOver = new UnityEvent();

    public static void ShowTween(string id)
    {
        foreach (UITween panel in Panels(id)) panel.Show();
    }

    public static void HideTween(string id)
    {
        foreach (UITween panel in Panels(id)) panel.Hide();
    }

    public static void SetTweenShow(string id)
    {
        foreach (UITween panel in Panels(id)) panel.SetShow();
    }

    public static void SetTweenHide(string id)
    {
        foreach (UITween panel in Panels(id)) panel.SetPose(panel.hidePosition, panel.hideScale, false);
    }

    public static void SetTweenTarget(string id)
    {
        foreach (UITween panel in Panels(id)) panel.SetPose(panel.targetPosition, panel.targetScale, true);
    }

    static IEnumerable<UITween> Panels(string id)
    {
        foreach (UITween panel in FindObjectsOfType<UITween>(true))
        {
            if (panel.id == id) yield return panel;
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
        Animate(showPosition, showScale, () => OnOver.Invoke());
    }

    public void Hide()
    {
        Animate(hidePosition, hideScale, () =>
        {
            gameObject.SetActive(false);
            OnOver.Invoke();
        });
    }

    public void SetShow()
    {
        SetPose(showPosition, showScale, true);
    }

    void SetPose(Vector3 position, Vector3 scale, bool active)
    {
        transform.DOKill();
        transform.localPosition = position;
        transform.localScale = scale;
        gameObject.SetActive(active);
    }

    void Animate(Vector3 position, Vector3 scale, TweenCallback over)
    {
        transform.DOKill();
        transform.DOScale(scale, duration).SetUpdate(true);
        transform.DOLocalMove(position, duration).SetUpdate(true).OnComplete(over);
    }
}
