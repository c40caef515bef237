using System;
using BrightIdeasSoftware;
using System.Drawing;

namespace Zenretia.Dashboarder
{
    internal class ChannelDropSink : SimpleDropSink
    {
        public event EventHandler<OlvDropEventArgs> Dropped;

        /// <summary>
        /// Left empty so dragging a channel over the list draws no drop indicator.
        /// </summary>
        public override void DrawFeedback(Graphics g, Rectangle bounds)
        {
        }
    }
}
