/*
 * Provides an ObjectListView drop sink that re-exposes the base Dropped event and never draws any
 * drop feedback.
 */
using System;
using BrightIdeasSoftware;
using System.Drawing;

namespace Zenretia.Dashboarder
{
    internal class ChannelDropSink : SimpleDropSink
    {
        public new event EventHandler<OlvDropEventArgs> Dropped { add { base.Dropped += value; } remove { base.Dropped -= value; } }

        /// <summary>
        /// Left empty so no drop highlight is drawn.
        /// </summary>
        public override void DrawFeedback(Graphics g, Rectangle bounds)
        {
        }
    }
}
