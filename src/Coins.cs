/*
 * Shows the player's coin total in a UI text and polls the user data every checkTime seconds of
 * real time. When the total changes, a TextChangeAnimation, added on first use and then reused,
 * animates the label to the new value.
 */
using UnityEngine;

public class Coins : MonoBehaviour
{
    public UnityEngine.UI.Text text;

    float nowTime;
    public float checkTime = 0.5f;
    int nowMoney;

    TextChangeAnimation textAnim;

    void Start()
    {
        nowTime = Time.realtimeSinceStartup;
    }

    void OnEnable()
    {
        nowMoney = Main.Sington().GetUserData().money;
        // Set directly without animation, so the label is already current when it is shown.
        text.text = "" + nowMoney;

    }

    void FreashCoins()
    {
        int money = Main.Sington().GetUserData().money;

        if(money != nowMoney)
        {
            nowMoney = money;

            if(!textAnim)
            {
                textAnim = text.gameObject.AddComponent<TextChangeAnimation>();
            }

            textAnim.ChangeNum(nowMoney);
        }
    }

    public void OnShop()
    {
        GameWindowInterface.OpenWindow(GameWindow.Shop);
    }

    void Update()
    {
        if (nowTime + checkTime < Time.realtimeSinceStartup)
        {
            nowTime = Time.realtimeSinceStartup;
            FreashCoins();
        }
    }
}
