/// <summary>
/// Windows that can be opened by type through GameWindowInterface.OpenWindow.
/// </summary>
public enum GameWindow
{
    Shop
}
