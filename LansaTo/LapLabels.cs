using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZedGraph;

namespace LansaTo
{
    /// <summary>
    /// Marks the laps of a log, one per logging segment (DataString.IsNewSegment), with a dashed
    /// line at the lap's start and a "Lap n" label over its visible part. The marks are graph
    /// objects, not curves, so the curve list keeps only channel curves with their CurveTag.
    /// </summary>
    public class LapLabels
    {
        private List<double> lapStarts = new List<double>();
        private double endTime;
        private List<GraphObj> labels = new List<GraphObj>();

        public void CalculateLapLabels(GraphData data)
        {
            lapStarts.Clear();
            foreach (DataString ds in data.InputData)
            {
                if (ds.IsNewSegment)
                {
                    lapStarts.Add(ds.TimeStamp);
                }
            }
            endTime = data.MaxTime;
        }

        /// <summary>
        /// Replaces the marks with those of the laps that overlap xmin..xmax; each label sits in
        /// the middle of the visible part of its lap.
        /// </summary>
        public void DrawLapLabels(ZedGraphControl zgc, double xmin, double xmax)
        {
            RemoveLabels(zgc);
            for (int i = 0; i < lapStarts.Count; i++)
            {
                double start = lapStarts[i];
                double end = (i + 1 < lapStarts.Count) ? lapStarts[i + 1] : endTime;
                double from = Math.Max(start, xmin);
                double to = Math.Min(end, xmax);
                if (from > to)
                {
                    continue;
                }

                if (start >= xmin)
                {
                    LineObj line = new LineObj(Color.Gray, start, 0, start, 1);
                    line.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
                    line.Line.Style = DashStyle.Dash;
                    line.IsClippedToChartRect = true;
                    labels.Add(line);
                }

                TextObj text = new TextObj("Lap " + (i + 1), (from + to) / 2, 0.01,
                    CoordType.XScaleYChartFraction, AlignH.Center, AlignV.Top);
                text.FontSpec.Size = 10;
                text.FontSpec.Border.IsVisible = false;
                text.FontSpec.Fill.IsVisible = false;
                text.IsClippedToChartRect = true;
                labels.Add(text);
            }
            zgc.GraphPane.GraphObjList.AddRange(labels);
            zgc.Invalidate();
        }

        public void RemoveLabels(ZedGraphControl zgc)
        {
            foreach (GraphObj label in labels)
            {
                zgc.GraphPane.GraphObjList.Remove(label);
            }
            labels.Clear();
            zgc.Invalidate();
        }
    }
}
