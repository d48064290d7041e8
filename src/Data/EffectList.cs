using System.Collections.Generic;

namespace AngryChef_Data
{
    /// <summary>
    /// The particle effects read from Content/EffectData.xml with an XmlSerializer, so the root
    /// element is EffectList. The game reads entries 0, 1, 2, 4, 5, 6 and 7 by index, so the list
    /// needs at least eight entries in that order.
    /// </summary>
    public class EffectList
    {
        public EffectList()
        {
            DefaultEffectList = new List<EffectData>();
        }

        public List<EffectData> DefaultEffectList { get; set; }
    }
}
