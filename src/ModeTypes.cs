/// <summary>
/// Four game modes; as plain enum members they take the values 0 to 3 in order.
/// </summary>
public enum ModeTypes
{
    ProMode,
    FreeMode,
    SchoolBusMode,
    CityBusMode
}
