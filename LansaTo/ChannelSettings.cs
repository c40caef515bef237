/*
 * Holds the display settings for one plotted channel and reports changes through
 * ChannelSettingChanged. Each property backed by a Set_ method compares the new value with the
 * stored one and calls DoChange only when they differ, so assigning an unchanged value raises
 * nothing. The grip and scale properties, like ResetMinMax, assign their fields directly and raise
 * no event; SetScaleMinMax and SetGrips are the notifying paths. Changing Min or Max resets both
 * grips and the scale range, so those must be set after the limits if they are to keep their
 * values.
 */
#region Using Directives

using System;
using System.Drawing;

#endregion
namespace LansaTo
{
    public class ChannelSettings
    {
        /// <summary>
        /// DoChange raises this with this object as sender and a null EventArgs, so handlers must
        /// not dereference e.
        /// </summary>
        public event EventHandler<EventArgs> ChannelSettingChanged;

        private int itemNumber;                         // reference number for channel
        private string name;                            // name of the channel
        private Color colour;                           // colour of channel when plotted
        private double min;                             // min value of channel
        private double max;                             // max value of channel
        /// <summary>
        /// Grips start at 0 and 1 from the constructor, and Set_min and Set_max restore them to
        /// these values whenever a limit changes.
        /// </summary>
        private double gripMin;                         // min value to display
        private double gripMax;                         // max value to display
        private double scaleMin;                        // min when scaling
        private double scaleMax;                        // max when scaling
        private double filter;                          // filtering factor
        private double timeOffset;                      // Time offest in seconds
        private bool showSamples;
        private bool showShading;
        private bool showAsStepped;
        private bool hideUnknownGear;
        /// <summary>
        /// Stays 0 until set; ChannelProperties turns 0 into two-decimal-free spinners stepping by
        /// 1.
        /// </summary>
        private int dp;                                 // number of decimal places for channel

        public ChannelSettings()
        {
            gripMin = 0;
            gripMax = 1;
        }

        public int ItemNumber 
        { 
            get { return(itemNumber);} 
            set { Set_itemNumber(value);} 
        }

        public string Name 
        { 
            get { return(name); } 
            set { Set_name(value); } 
        }

        public Color Colour 
        { 
            get { return(colour); } 
            set { Set_colour(value); } 
        }

        public double Min 
        { 
            get { return(min); } 
            set { Set_min(value); } 
        }

        public double Max 
        { 
            get { return(max); } 
            set { Set_max(value); } 
        }

        /// <summary>
        /// Direct field assignment: unlike SetGrips, these setters raise no ChannelSettingChanged.
        /// </summary>
        public double GripMin
        {
            get { return (gripMin); }
            set { gripMin = value; }
        }

        public double GripMax
        {
            get { return (gripMax); }
            set { gripMax = value; }
        }

        /// <summary>
        /// Also plain field setters with no event; SetScaleMinMax is the path that notifies.
        /// </summary>
        public double ScaleMin
        {
            get { return (scaleMin); }
            set { scaleMin = value; }
        }

        public double ScaleMax
        {
            get { return (scaleMax); }
            set { scaleMax = value; }
        }

        public double Filter 
        { 
            get { return(filter); } 
            set { Set_filter(value); } 
        }

        public double TimeOffset 
        { 
            get { return(timeOffset); } 
            set { Set_timeOffset(value); } 
        }

        public bool ShowSamples 
        { 
            get { return(showSamples); } 
            set { Set_showSamples(value); } 
        }

        public bool ShowShading 
        { 
            get { return(showShading); } 
            set { Set_showShading(value); } 
        }

        public bool ShowAsStepped 
        { 
            get { return (showAsStepped); } 
            set { Set_showAsStepped(value); } 
        }

        public bool HideUnknownGear
        {
            get { return (hideUnknownGear); }
            set { Set_hideUnknownGear(value); }
        }


        public int DecPlaces 
        { 
            get { return(dp); } 
            set { Set_decimalPlaces(value); } 
        }

        private void Set_decimalPlaces(int value)
        {
            if (this.dp != value)
            {
                this.dp = value;
                DoChange();
            }
        }

        private void Set_itemNumber(int value)
        {
            if (this.itemNumber != value)
            {
                this.itemNumber = value;
                DoChange();
            }
        }

        private void Set_name(string value)
        {
            // A null stored name always counts as a change, so even assigning null to a null name
            // raises the event; otherwise string Equals decides.
            if ((this.name == null ) || !this.name.Equals(value))
            {
                this.name = value;
                DoChange();
            }
        }

        private void Set_colour(Color value)
        {
            if (this.colour != value)
            {
                this.colour = value;
                DoChange();
            }
        }

        /// <summary>
        /// Also sets scaleMin, and clears grips
        /// </summary>
        /// <param name="value"></param>
        private void Set_min(double value)
        {
            // A stored NaN never compares equal, so each assignment made while min is NaN raises
            // the event.
            if (min != value)
            {
                min = value;
                gripMin = 0; // clear grips
                gripMax = 1;
                // The scale window snaps to the full range: with min 0, max 100 and scale 20..40,
                // setting Min to 10 leaves scale 10..100 and grips 0..1.
                scaleMin = value;
                scaleMax = max;

                DoChange();
            }
        }

        /// <summary>
        /// Also sets scaleMax, and clears grips
        /// </summary>
        /// <param name="value"></param>
        private void Set_max(double value)
        {
            if (max != value)
            {
                // Same reset as Set_min from the other end: the scale becomes the current min up
                // to the new max.
                scaleMin = min;
                gripMin = 0; // clear grips
                max = value;
                gripMax = 1;
                scaleMax = value;

                DoChange();
            }
        }

        /// <summary>
        /// Sets scales, min or max will clear grips
        /// </summary>
        /// <param name="mini"></param>
        /// <param name="maxi"></param>
        public void SetScaleMinMax(double mini, double maxi)
        {
            // Updating both ends together raises a single event for the pair; the grips are left
            // as they are.
            if ((scaleMin != mini) || (scaleMax != maxi))
            {
                scaleMin = mini;
                scaleMax = maxi;
                DoChange();
            }
        }

        public void SetGrips(double mini, double maxi)
        {
            // Either end differing is enough to store both values and raise one event.
            if ((gripMin != mini) || (gripMax != maxi))
            {
                gripMin = mini;
                gripMax = maxi;
                DoChange();
            }
        }

        private void Set_filter(double value)
        {
            if (filter != value)
            {
                filter = value;
                DoChange();
            }
        }

        private void Set_timeOffset(double value)
        {
            if (timeOffset != value)
            {
                timeOffset = value;
                DoChange();
            }
        }

        private void Set_showSamples(bool value)
        {
            if (showSamples != value)
            {
                showSamples = value;
                DoChange();
            }
        }

        private void Set_showShading(bool value)
        {
            if (showShading != value)
            {
                showShading = value;
                DoChange();
            }
        }

        private void Set_showAsStepped(bool value)
        {
            if (showAsStepped != value)
            {
                showAsStepped = value;
                DoChange();
            }
        }

        private void Set_hideUnknownGear(bool value)
        {
            if (hideUnknownGear != value)
            {
                hideUnknownGear = value;
                DoChange();
            }
        }

        private void DoChange()
        {
            // Copying the delegate to a local first means an unsubscribe on another thread between
            // the null check and the call cannot leave h null.
            EventHandler<EventArgs> h = ChannelSettingChanged;

            if (h != null)
            {
                h(this, null);
            }
        }

        /// <summary>
        /// Writes fields directly, so no ChannelSettingChanged is raised and the grips keep their
        /// values; ChannelProperties calls this when Min or Max is NaN before displaying them.
        /// </summary>
        public void ResetMinMax()
        {
            min = 0;
            max = 100;
            scaleMin = 0;
            scaleMax = 0;
        }
    }
}
