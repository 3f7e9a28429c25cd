/*
 * Loops this renderer's material colour forever through half-bright red, green and yellow, 0.3 s
 * each.
 */
using UnityEngine;
using DG.Tweening;

public class ColorDoor : MonoBehaviour
{
    private Material mat;
    // Start is called before the first frame update
    void Start() {
        mat = GetComponent<Renderer>().material;

        var sequence = DOTween.Sequence();
        sequence.Append(mat.DOColor(Color.red * 0.5f, 0.3f));
        sequence.Append(mat.DOColor(Color.green * 0.5f, 0.3f));
        sequence.Append(mat.DOColor(Color.yellow * 0.5f, 0.3f));
        sequence.SetLoops(-1).SetEase(Ease.Linear).SetId(this);
    }

    void OnDestroy() {
        // The sequence uses this component as its id, so this stops the loop with the object.
        DOTween.Kill(this);
    }
}
