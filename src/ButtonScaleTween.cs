/*
 * Tweens the object's scale to scaleTarget when pressed and back to oldScale when released or
 * left, using tweenTime and ease.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonScaleTween : MonoBehaviour,IPointerDownHandler,IPointerUpHandler,IPointerExitHandler {

	public Vector3 scaleTarget=new Vector3(1.1f,1.1f,1.1f);
	public float tweenTime=0.3f;
	public Ease ease=Ease.OutExpo;
	public Vector3 oldScale=Vector3.one;
	void Start () {
	}

	public void OnPointerDown(PointerEventData eventData) {
		// SetUpdate(true) runs the tween on unscaled time, so it still plays while Time.timeScale
		// is zero.
		transform.DOScale(scaleTarget,tweenTime).SetEase(ease).SetUpdate(true);
	}

	public void OnPointerUp(PointerEventData eventData) {
		transform.DOScale(oldScale,tweenTime).SetEase(ease).SetUpdate(true);
	}

	public void OnPointerExit(PointerEventData eventData) {
		transform.DOScale(oldScale,tweenTime).SetEase(ease).SetUpdate(true);
	}

}
