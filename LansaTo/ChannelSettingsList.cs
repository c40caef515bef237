using System.Collections.Generic;

namespace LansaTo
{
    /// <summary>
    /// The display settings of every channel, indexed by eChannelDashViewType. The main form fills
    /// it with one ChannelSettings per channel before anything is drawn.
    /// </summary>
    public static class ChannelSettingsList
    {
        public static List<ChannelSettings> ChPropsList = new List<ChannelSettings>();
    }
}
