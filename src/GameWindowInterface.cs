using UnityEngine;
using milaTor.Widget;

/// <summary>
/// Base of the game's windows: opening shows the window object, closing hides it.
/// </summary>
public class GameWindowInterface : MonoBehaviour
{
    public virtual void OpenWindow()
    {
        gameObject.SetActive(true);
    }

    public virtual void CloseWindow()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens a window by type; the shop is the shop widget. The flag (false or left out by callers)
    /// changes nothing here.
    /// </summary>
    public static void OpenWindow(GameWindow window, bool flag = true)
    {
        if (window == GameWindow.Shop)
        {
            WidgetManager.Instance.Push(WidgetName.ShopPanle, true, false);
        }
    }
}
