namespace BRAVONIA.UI
{
    /// <summary>
    /// One entry of an AnimSequenceItems list.
    /// </summary>
    [System.Serializable]
    public class AnimSequenceItem
    {
    }
}
