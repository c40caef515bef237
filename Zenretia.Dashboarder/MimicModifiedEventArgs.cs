/*
 * Event data carrying a channel definition and an integer index, both set by the constructor.
 */
using System;
using Zenretia.Config;

namespace Zenretia.Dashboarder
{
	public class MimicModifiedEventArgs : EventArgs
	{
		public ChannelDefinition Channel;
		public int Index;

		public MimicModifiedEventArgs(ChannelDefinition d, int index)
		{
			Channel = d;
			Index = index;
		}
	}
}
