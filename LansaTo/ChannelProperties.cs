/*
 * Edits one ChannelSettings object through the controls built in the designer part. Assigning
 * ChSetting fills every control from the settings while isMeSetting is true, so the change events
 * raised by that filling do not write back. After that, each handler copies one edited control
 * value into the same settings object, whose setters raise ChannelSettingChanged only when a value
 * differs. The object passed in is stored, not copied, so edits reach the caller's instance
 * directly.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

using LansaTo;

#endregion

namespace LansaTo
{
    public partial class ChannelProperties : UserControl
    {
        /// <summary>
        /// Target of every handler. The constructor gives it a fresh instance, so edits made before
        /// ChSetting is assigned still have somewhere to go.
        /// </summary>
        protected ChannelSettings chSetting;
        /// <summary>
        /// True only while SetChannelProperties fills the controls. Every value handler checks it
        /// so loaded values are not echoed back into chSetting.
        /// </summary>
        protected bool isMeSetting;


        public ChannelSettings ChSetting
        {
            get { return (chSetting); }
            set { SetChannelProperties(value); }
        }

        public bool ShowSamples
        {
            get { return (ShowSamples_checkBox.Checked); }
            set { SetShowSamples(value); }
        }

        /// <summary>
        /// ShowSamples_checkBox raises CheckedChanged rather than Click, so setting this property
        /// outside SetChannelProperties also writes the value into chSetting.
        /// </summary>
        private void SetShowSamples(bool value)
        {
            ShowSamples_checkBox.Checked = value;
        }

        public ChannelProperties()
        {
            InitializeComponent();

            chSetting = new ChannelSettings();
        }

        protected void SetChannelProperties(ChannelSettings ch)
        {
            isMeSetting = true;
            chSetting = ch;

            ColourPanel.BackColor = ch.Colour;
            // Decimal places are set before the values below so that Math.Round uses the new
            // precision; for example, DecPlaces 2 rounds a Min of 12.347 to 12.35.
            Scaling_Max.DecimalPlaces = ch.DecPlaces;
            Scaling_Min.DecimalPlaces = ch.DecPlaces;

            Filter.Increment = 1;
            Filter.DecimalPlaces = 0;
        
            // Casting NaN to decimal throws OverflowException, so unset limits are first reset to
            // the 0..100 default.
            if (double.IsNaN(ch.Min) || double.IsNaN(ch.Max))
            {
                ch.ResetMinMax();
            }

            // NumericUpDown.Value throws ArgumentOutOfRangeException when the rounded value lies
            // outside the Minimum and Maximum fixed in the designer.
            Scaling_Min.Value = (decimal)Math.Round(ch.Min, Scaling_Min.DecimalPlaces);
            Scaling_Max.Value = (decimal)Math.Round(ch.Max, Scaling_Max.DecimalPlaces);
            Filter.Value = (decimal)Math.Round(ch.Filter, Filter.DecimalPlaces);

            // The spin step follows precision: 0 places steps by 1, 1 place by 0.1, and any other
            // count, including 3 or more, by 0.01.
            if(Scaling_Min.DecimalPlaces == 0)
            {
                Scaling_Max.Increment = 1;
                Scaling_Min.Increment = 1;
            }
            else if(Scaling_Min.DecimalPlaces == 1)
            {
                Scaling_Max.Increment = 0.1m;
                Scaling_Min.Increment = 0.1m;
            }
            else
            {
                Scaling_Max.Increment = 0.01m;
                Scaling_Min.Increment = 0.01m;
            }


            Filter.Visible = true;
            FilterLabel.Visible = true;
            Time_Offset.Value = (decimal)Math.Round(ch.TimeOffset, Time_Offset.DecimalPlaces);
            ShowSamples_checkBox.Checked = ch.ShowSamples;
            Shading_checkBox.Checked = ch.ShowShading;
            Stepped_checkBox.Checked = chSetting.ShowAsStepped;

            HideUnknownGear_checkBox.Checked = chSetting.HideUnknownGear;
            // Only the gear channel offers the unknown-gear option.
            HideUnknownGear_checkBox.Visible = (ch.ItemNumber == (int)eChannelDashViewType.GearNumber);

            isMeSetting = false;
        }

        /// <summary>
        /// The colour is written only when the dialog returns OK; cancelling leaves both the panel
        /// and the settings unchanged.
        /// </summary>
        private void panel1_Click(object sender, EventArgs e)
        {
            if(colorDialog1.ShowDialog() == DialogResult.OK)
            {
                ColourPanel.BackColor = colorDialog1.Color;
                chSetting.Colour = ColourPanel.BackColor;
            }
        }

        private void Min_numericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (!isMeSetting)
            {
                // Going through ChannelSettings.Min also resets the grips to 0..1 and the scale
                // range to the new Min up to the current Max.
                chSetting.Min = (float)Scaling_Min.Value;
            }
        }

        private void Max_numericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (!isMeSetting)
            {
                // Same path through ChannelSettings.Max, so the grips and scale range are reset
                // here too.
                chSetting.Max = (float)Scaling_Max.Value;
            }
        }

        private void Filter_numericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (!isMeSetting)
            {
                chSetting.Filter = (float)Filter.Value;
            }
        }

        private void TimeOffset_numericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (!isMeSetting)
            {
                chSetting.TimeOffset = (float)Time_Offset.Value;
            }
        }

        private void ShowSamples_checkBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!isMeSetting)
            {
                chSetting.ShowSamples = ShowSamples_checkBox.Checked;
            }
        }

        /// <summary>
        /// This handler and the next two run on Click, not CheckedChanged, and setting Checked in
        /// code does not raise Click, so only user clicks reach them.
        /// </summary>
        private void Shading_checkBox_Click(object sender, EventArgs e)
        {
            if (!isMeSetting)
            {
                chSetting.ShowShading = Shading_checkBox.Checked; ;
            }
        }

        private void Stepped_checkBox_Click(object sender, EventArgs e)
        {
            if (!isMeSetting)
            {
                chSetting.ShowAsStepped = Stepped_checkBox.Checked;
            }
        }

        private void HideUnknownGear_checkBox_Click(object sender, EventArgs e)
        {
            if (!isMeSetting)
            {
                chSetting.HideUnknownGear = HideUnknownGear_checkBox.Checked;
            }
        }
    }
}
