/*
 * Holds one MinMaxValues per channel index below eChannelDashViewType.Max and fills them from a
 * GraphData's samples. FindYValues gives each channel's value at a time between two samples, by
 * linear interpolation or, for stepped channels, from the earlier sample, and sets IsValid only
 * when both sample indices exist. FindMinMaxYValues gathers each channel's lowest and highest
 * value over a time window.
 */
using System;
using System.Collections.Generic;

namespace LansaTo
{
    public class Yvalues
    {
        GraphData data;
        bool isValid;
        protected int gearNumber;
        protected char gearDigit;

        string[] lineLabels = new string[(int)eChannelDashViewType.Max];
        List<MinMaxValues> values;

        public Yvalues()
        {
            values = new List<MinMaxValues>();
            // Index a holds channel (eChannelDashViewType)a, the same indexing used for
            // ChannelSettingsList.ChPropsList.
            for (int a = 0; a < (int)eChannelDashViewType.Max; a++)
            {
                values.Add(new MinMaxValues());
            }
        }

        public string[] Linelabels
        {
            set { lineLabels = value; }
        }

        public bool IsValid { get { return isValid; } }
        public int GearNumber { get { return gearNumber; } }
        public char GearDigit { get { return gearDigit; } }
        public List<MinMaxValues> Values { get { return values; } }

        /// <summary>
        /// Linear interpolation between two samples. Example: (0,10) and (2,20) at x 1 gives 15.
        /// Equal x values return y1.
        /// </summary>
        public double FindY(double xValue, double x1, double y1, double x2, double y2)
        {
            if (x2 == x1) return y1;
            double deltaX = x2 - x1;
            double deltaY = y2 - y1;
            double m = deltaY / deltaX;
            double d = xValue - x1;
            return d * m + y1;
        }

        public void FindYValues(double xValue, GraphData data, int x1, int x2)
        {
            // Cleared first, so bad indices leave IsValid false while the old values stay in the
            // list.
            isValid = false;

            if (x1 >= 0 && x1 < data.InputData.Count && x2 >= 0 && x2 < data.InputData.Count)
            {
                for (int a = 0; a < (int)eChannelDashViewType.Max; a++)
                {
                    // Stepped channels hold the value of the lower-index sample, whatever order x1
                    // and x2 come in.
                    if (ChannelSettingsList.ChPropsList[a].ShowAsStepped)
                        values[a].Value = data.InputData[Math.Min(x1,x2)].Value[(eChannelDashViewType)a];
                    else
                        values[a].Value = FindY(xValue, data.InputData[x1].TimeStamp, data.InputData[x1].Value[(eChannelDashViewType)a],
                                                       data.InputData[x2].TimeStamp, data.InputData[x2].Value[(eChannelDashViewType)a]);
                };
                
                // Gear is never interpolated; it also comes from the lower-index sample.
                gearNumber = data.InputData[Math.Min(x1, x2)].GearNumber;
                gearDigit = data.InputData[Math.Min(x1, x2)].GearDigit;
 
                isValid = true;
            }
        }

        public void SetUp(GraphData GraphData)
        {
            data = GraphData;
            // Marks the values stale until FindYValues succeeds again.
            isValid = false;
         }

        public double GetValue(int index)
        {
            return values[index].Value;
        }

        public void FindMinMaxYValues(GraphData data, double xmin, double xmax)
        {
            for (int a = 0; a < (int)eChannelDashViewType.Max; a++)
            {
                // Seeded so the first sample in the window replaces both; with no sample in the
                // window Min stays double.MaxValue and Max stays double.MinValue.
                values[a].Min = double.MaxValue;
                values[a].Max = double.MinValue;
            }

            // Stops at the first sample past xmax, so the samples must be in ascending time order.
            for (int a = 0; a < data.InputData.Count; a++)
            {
                // Half-open window: with xmin 10 and xmax 20, a sample at 10 counts and one at 20
                // does not.
                if (data.InputData[a].TimeStamp >= xmin && data.InputData[a].TimeStamp < xmax)
                {
                    for (int b = 0; b < (int)eChannelDashViewType.Max; b++)
                    {
                        values[b].Min = Math.Min(data.InputData[a].Value[(eChannelDashViewType)b], values[b].Min);
                        values[b].Max = Math.Max(data.InputData[a].Value[(eChannelDashViewType)b], values[b].Max);
                    }
                }
                else if (data.InputData[a].TimeStamp > xmax) break;
            }
        }

        /// <summary>
        /// Per-channel result, with Value set by FindYValues and Min and Max set by
        /// FindMinMaxYValues.
        /// </summary>
        public class MinMaxValues
        {
            public double Min;
            public double Max;
            public double Value;
        }
   }
}
