/*
 * Serializable wrapper that holds a list of AnimSequenceItem entries.
 */
using System.Collections.Generic;

namespace BRAVONIA.UI
{
    [System.Serializable]
    public class AnimSequenceItems
    {
        public List<AnimSequenceItem> animSequenceItem;
    }
}
