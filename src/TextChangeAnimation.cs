using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the number shown by its Text to a new value over changeTime seconds of real time.
/// </summary>
public class TextChangeAnimation : MonoBehaviour
{
    public float changeTime = 0.5f;
    int shownNum;
    int startNum;
    int targetNum;
    float elapsed;
    bool counting;
    System.Action callback;

    void Awake()
    {
        // Starts from the number the text already shows.
        int.TryParse(GetComponent<Text>().text, out shownNum);
        targetNum = shownNum;
    }

    public void SetNum(int num)
    {
        counting = false;
        shownNum = targetNum = num;
        GetComponent<Text>().text = num.ToString();
    }

    public void ChangeNum(int num, System.Action callback = null)
    {
        startNum = shownNum;
        targetNum = num;
        elapsed = 0;
        counting = true;
        this.callback = callback;
    }

    public int GetNume()
    {
        return targetNum;
    }

    void Update()
    {
        if (!counting)
        {
            return;
        }
        elapsed += Time.unscaledDeltaTime;
        shownNum = Mathf.RoundToInt(Mathf.Lerp(startNum, targetNum, elapsed / changeTime));
        GetComponent<Text>().text = shownNum.ToString();
        if (elapsed >= changeTime)
        {
            counting = false;
            if (callback != null)
            {
                callback();
            }
        }
    }
}
