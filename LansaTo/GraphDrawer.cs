/*
 * Plots logged channel data on a ZedGraph pane and draws three cursors over it: a grey crosshair
 * that follows the mouse, a blue marker placed by click or keys, and a red delta placed by
 * Ctrl-click. Each channel is normalised to 0..1 on the Y2 axis and split into one curve per data
 * segment, tagged with its channel and the sample index where the segment starts. Every cursor is
 * a vertical line plus one short horizontal tick per channel. FindNearestIndices fills the shared
 * nearestIndex/nextNearestIndex pair, and DrawCursor reads that pair to place the ticks by
 * interpolation. SetUpGraph must bind the control first, and NewYAxis must store the data before
 * marker, pan or gear navigation runs.
 */
using System;
using System.Collections.Generic;
using ZedGraph;
using System.Drawing;
using System.Windows.Forms;


namespace LansaTo
{
	public class GraphDrawer
	{
		#region public variables
		/// <summary>
		/// The pane bound by SetUpGraph, SetYAxisMin or SetYAxisMax; null until one of them has
		/// run.
		/// </summary>
		public GraphPane GDPane
		{
			get { return APane; }
		}

		/// <summary>
		/// Read by SetUpGraph as the Y2 axis maximum; the constructor defaults it to 1 so the
		/// normalised curves fill the axis.
		/// </summary>
		public double YaxisMax
		{
			get { return yAxisMax; }
			set { yAxisMax = value; }
		}
		public double YaxisMin
		{
			get { return yAxisMin; }
			set { yAxisMin = value; }
		}
		/// <summary>
		/// Data coordinates of the last mouse position inside the control, written by
		/// DrawCrossHairs; a click places the marker or delta at RealX.
		/// </summary>
		public double RealX
		{
			get { return realX; }
		}
		public double RealY
		{
			get { return realY; }
		}
		/// <summary>
		/// Index into the data samples of the sample closest to the last searched time, or -1 when
		/// no search found one.
		/// </summary>
		public int NearestIndex
		{
			get { return nearestIndex; }
		}

		/// <summary>
		/// The sample on the other side of the searched time from NearestIndex, so the two bracket
		/// it; equal to NearestIndex on an exact hit or at either end of the data.
		/// </summary>
		public int NextNearestIndex
		{
			get { return nextNearestIndex; }
		}


		/// <summary>
		/// Write-only; NewYAxis sets it to a copy of the active channel's points, or to null when
		/// that curve is hidden.
		/// </summary>
		public PointPairList ActiveLine
		{
			set { activeLine = value; }
		}

		/// <summary>
		/// Scale bounds of the channel last given to NewYAxis.
		/// </summary>
		public double ActiveMax
		{
			get { return activeMax; }
			set { activeMax = value; }
		}
		public double ActiveMin
		{
			get { return activeMin; }
			set { activeMin = value; }
		}
		#endregion

		#region events

		/// <summary>
		/// Raised with null event args after a ZedGraph zoom and after a scrollbar scroll
		/// completes.
		/// </summary>
		public event System.EventHandler<EventArgs> Zoomed;
		/// <summary>
		/// Raised with null event args on each scrollbar scroll step.
		/// </summary>
		public event System.EventHandler<EventArgs> Panning;

		/// <summary>
		/// time is the X of the cursor line in use; index1 and index2 are its nearest and
		/// next-nearest sample indices.
		/// </summary>
		public delegate void ShowValueHandler(object sender, double time, int index1, int index2);
		public event ShowValueHandler OnShowValue; 
		#endregion

		/// <summary>
		/// Toggling only adds or removes the existing crosshair lines from the pane without
		/// repainting; the crosshair is still tracked while off, so clicks and readouts keep
		/// working.
		/// </summary>
		public Boolean CrossHairs
		{
			get
			{
				return crossHairs;
			}
			set
			{
				if (value != crossHairs)
				{
					if (value)
					{
						if (verticalCrosshair != null)		// none before the mouse first crosses the chart
							APane.GraphObjList.Add(verticalCrosshair);
						foreach (LineObj line in horizontalCrosshairs.Values)
						{
							APane.GraphObjList.Add(line);
						}
					}
					else
					{
						APane.GraphObjList.Remove(verticalCrosshair);
						foreach (LineObj line in horizontalCrosshairs.Values)
						{
							APane.GraphObjList.Remove(line);
						}
					}
				}
				crossHairs = value;
			}
		}

		#region private variables
		/// <summary>
		/// On by default, so the crosshair is shown as soon as the mouse moves over the chart.
		/// </summary>
		private Boolean crossHairs = true;
		private GraphPane APane;		
		public LapLabels Laps;

		private double yAxisMax;
		private double yAxisMin;

		private double realX;
		private double realY;

		
		/// <summary>
		/// Snapshot of the search result at the marker. nearestIndex is overwritten on every mouse
		/// move, so the marker readout needs its own copy.
		/// </summary>
		protected int verticalMarkerNearestIndex;
		protected int verticalMarkerNextNearestIndex;

		protected int nearestIndex;
		protected int nextNearestIndex;

		protected Point mousePoint;
		protected Point mouseDownPoint;

		/// <summary>
		/// The three cursors each have a vertical line and one horizontal tick per channel, keyed
		/// by channel; DrawCursor rebuilds both.
		/// </summary>
		protected LineObj verticalCrosshair;
		protected Dictionary<eChannelDashViewType, LineObj> horizontalCrosshairs;

		protected LineObj verticalMarker;
		protected Dictionary<eChannelDashViewType, LineObj> horizontalMarkers;

		protected LineObj verticalDelta;
		protected Dictionary<eChannelDashViewType, LineObj> horizontalDeltas;

		/// <summary>
		/// Bound by SetUpGraph; keyboard and mouse handlers act on this control.
		/// </summary>
		private ZedGraph.ZedGraphControl graphControl;
		/// <summary>
		/// Set only by NewYAxis. MoveMarker, Pan, PanShift and FindNearestIndices read it without a
		/// null check once curves exist.
		/// </summary>
		private GraphData graphData;

		private PointPairList activeLine;
		private double activeMax;
		private double activeMin; 
		#endregion

		#region constructor

		/// <summary>
		/// APane stays null here, so SetUpGraph must run before any method that touches the pane.
		/// </summary>
		public GraphDrawer()
		{
			yAxisMax = 1;
			yAxisMin = 0;

			Laps = new LapLabels();

			activeLine = new PointPairList();

			horizontalCrosshairs = new Dictionary<eChannelDashViewType, LineObj>();

			horizontalMarkers = new Dictionary<eChannelDashViewType, LineObj>();

			horizontalDeltas = new Dictionary<eChannelDashViewType, LineObj>();
		}
		#endregion

		/// <summary>
		/// Takes the marker and delta off the pane and nulls their vertical lines, so RefreshMarks
		/// and DoShowValue ignore them afterwards. The tick dictionaries are emptied on the next
		/// DrawCursor; no repaint happens here.
		/// </summary>
		public void RemoveMarks()
		{
			if (verticalMarker != null)
			{
				APane.GraphObjList.Remove(verticalMarker);
				verticalMarker = null;
			}

			foreach (LineObj line in horizontalMarkers.Values)
				APane.GraphObjList.Remove(line);

			if (verticalDelta != null)
			{
				APane.GraphObjList.Remove(verticalDelta);
				verticalDelta = null;
			}

			foreach (LineObj line in horizontalDeltas.Values)
				APane.GraphObjList.Remove(line);
		}

		#region setup graph methods and event handlers

		/// <summary>
		/// Binds the drawer to a control and its pane, sets titles and scales, and subscribes the
		/// handlers. It can be called again to rebind to another control.
		/// </summary>
		public void SetUpGraph(ZedGraphControl ctrl)
		{
			//Set up persistent event handlers      
			if (graphControl != null)
			{
				//Remove old event handlers
				graphControl.ZoomEvent -= graphControl_ZoomEvent;
				// APane still refers to the old pane at this point, so the axis format handlers
				// are detached from the pane they were attached to.
				graphControl.ScrollEvent -= graphControl_ScrollEvent;
				graphControl.ScrollDoneEvent -= graphControl_ScrollDoneEvent;
				graphControl.MouseMove -= graphControl_MouseMove;
				graphControl.MouseUpEvent -= graphControl_MouseUpEvent;
				graphControl.KeyDown -= graphControl_KeyDown;
				APane.XAxis.ScaleFormatEvent -= new Axis.ScaleFormatHandler(XAxis_ScaleFormatEvent);
				APane.XAxis.ScaleTitleEvent -= new Axis.ScaleTitleEventHandler(XAxis_ScaleTitleEvent);
				APane.YAxis.ScaleFormatEvent -= new Axis.ScaleFormatHandler(YAxis_ScaleFormatEvent);
			}

			// From here on, APane is the new control's pane.
			graphControl = ctrl;
			graphControl.Cursor = Cursors.Arrow;
			APane = graphControl.GraphPane;
			APane.XAxis.Title.Text = "Time";
			APane.YAxis.Title.Text = "Various channels";
			APane.Title.Text = " ";

			// The Y2 axis carries every normalised curve, so its range 0..yAxisMax is the common
			// drawing frame for curves and cursor lines.
			APane.Y2Axis.Scale.Min = 0;
			APane.Y2Axis.Scale.Max = yAxisMax;
			APane.XAxis.Scale.Min = 0;
            APane.YAxis.MinSpace = 80; 
            activeLine = new PointPairList();
			
			//Register event handlers			
			graphControl.ZoomEvent -= graphControl_ZoomEvent;
			// Each handler is removed before it is added, so calling this twice on the same
			// control does not subscribe it twice.
			graphControl.ZoomEvent += new ZedGraph.ZedGraphControl.ZoomEventHandler(this.graphControl_ZoomEvent);
			graphControl.ScrollEvent -= graphControl_ScrollEvent;
            graphControl.ScrollEvent += new System.Windows.Forms.ScrollEventHandler(this.graphControl_ScrollEvent);
			graphControl.ScrollDoneEvent -= graphControl_ScrollDoneEvent;
            graphControl.ScrollDoneEvent += new ZedGraphControl.ScrollDoneHandler(this.graphControl_ScrollDoneEvent);
			graphControl.MouseMove -= graphControl_MouseMove;
            graphControl.MouseMove += new MouseEventHandler(graphControl_MouseMove);
			graphControl.MouseUpEvent -= graphControl_MouseUpEvent;
			graphControl.MouseUpEvent += new ZedGraphControl.ZedMouseEventHandler(this.graphControl_MouseUpEvent);
			// Records where the button went down so MouseUpEvent can tell a click from a
			// drag-zoom; returning false lets ZedGraph run its own handling.
			graphControl.MouseDownEvent += (zgc, e) => { mouseDownPoint = e.Location; return false; };
			graphControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.graphControl_KeyDown);			
			APane.XAxis.ScaleFormatEvent += new Axis.ScaleFormatHandler(XAxis_ScaleFormatEvent);
			APane.XAxis.ScaleTitleEvent += new Axis.ScaleTitleEventHandler(XAxis_ScaleTitleEvent);
			APane.YAxis.ScaleFormatEvent += new Axis.ScaleFormatHandler(YAxis_ScaleFormatEvent);

            APane.XAxis.Scale.FontSpec.Size = 10;
            APane.YAxis.Scale.FontSpec.Size = 10;
			graphControl.Refresh();
		}

		void graphControl_KeyDown(object sender, KeyEventArgs e)
		{
			HandleKey(e);
		}

		/// <summary>
		/// Keyboard navigation, active only while the control has focus. Home/End move the marker
		/// to the data ends, or pan there with Shift. Left/Right move the marker by 0.5% of the
		/// visible width, by 5% with Ctrl, or pan 5% with Shift. PageUp/PageDown pan one full
		/// width, Up/Down zoom in and out, and D/U jump the marker to the next gear change down or
		/// up. SuppressKeyPress stops any further handling of each key used.
		/// </summary>
		public void HandleKey(System.Windows.Forms.KeyEventArgs e)
		{
			if(graphControl.ContainsFocus)
			{
				switch(e.KeyCode)
				{
					case Keys.Home :
						if ((e.Modifiers & Keys.Shift) == Keys.Shift)
						{
							// An infinite fraction is clamped inside Pan: -inf gives xmin 0, and
							// +inf pins xmax to MaxTime.
							Pan(Double.NegativeInfinity);
						}
						else
						{
							// MoveMarker clamps the infinite step to 0 or MaxTime.
							MoveMarker(Double.NegativeInfinity);
						}
						e.SuppressKeyPress = true;
						break;
					case Keys.End :
						if ((e.Modifiers & Keys.Shift) == Keys.Shift)
						{
							Pan(Double.PositiveInfinity);
						}
						else
						{
							MoveMarker(Double.PositiveInfinity);
						}
						e.SuppressKeyPress = true;
						break;
					case Keys.Left :
						if ((e.Modifiers & Keys.Control) == Keys.Control)
						{
							MoveMarker(-0.05);
						}
						else if ((e.Modifiers & Keys.Shift) == Keys.Shift)
						{
							Pan(-0.05);
						}
						else
						{
							MoveMarker(-0.005);
						}
						e.SuppressKeyPress = true;
						break;
					case Keys.Right :
						if ((e.Modifiers & Keys.Control) == Keys.Control)
						{
							MoveMarker(0.05);
						}
						else if ((e.Modifiers & Keys.Shift) == Keys.Shift)
						{
							Pan(0.05);
						}
						else
						{
							MoveMarker(0.005);
						}
						e.SuppressKeyPress = true;
						break;
					case Keys.Prior :
						Pan(-1);
						e.SuppressKeyPress = true;
						break;
					case Keys.Next :
						Pan(1);
						e.SuppressKeyPress = true;
						break;
					case Keys.Up :
						Zoom(0.9);
						e.SuppressKeyPress = true;
						break; ;
					case Keys.Down :
						Zoom(1.1);
						e.SuppressKeyPress = true;
						break; ;
					case Keys.D:
						PanShift(-1);
						e.SuppressKeyPress = true;
						break;
					case Keys.U:
						PanShift(1);
						e.SuppressKeyPress = true;
						break;
				}
			}
		}
		/// <summary>
		/// ZoomOutAll clears ZedGraph's zoom history; the X range is then forced to 0..MaxTime, or
		/// 0..1 when no data has been given yet.
		/// </summary>
		public void ZoomOutAll()
		{
			graphControl.ZoomOutAll(APane);
			APane.XAxis.Scale.Min = 0;
			APane.XAxis.Scale.Max = (graphData == null) ? 1 : graphData.MaxTime;
			graphControl.ScrollGrace = 0.1;			
			DrawLapLabels();
			RefreshMarks();
			APane.AxisChange();
			graphControl.Refresh();
		}
		/// <summary>
		/// A factor below 1 zooms in and above 1 zooms out. With no marker the zoom centres on the
		/// middle of the view. With a marker it centres on the marker, after first scrolling an
		/// off-screen marker back into view.
		/// </summary>
		protected void Zoom(Double zoomFactor)
		{
			double xmin = 0;
			double xmax = 0;
			double xrange = VisibleRange(out xmin, out xmax);

			// Lap labels are taken down before the zoom and redrawn for the new range afterwards.
			RemoveLapLabels();

			PointF center;
			if(verticalMarker == null)
			{
				// GeneralTransform turns the scale-space midpoint into a pixel point, which is the
				// form ZoomPane expects for its centre.
				center = APane.GeneralTransform(new PointF((float)(xmin + xrange / 2), 0), CoordType.AxisXYScale);
				graphControl.ZoomPane(APane, zoomFactor, center, true);
			}
			else
			{
				// Marker outside the view: the view keeps its width, is recentred on the marker,
				// and its left edge is clamped at 0.
				if (xmin >= verticalMarker.Location.X ||
					xmax <= verticalMarker.Location.X)
				{
					xmin = Math.Max(0, verticalMarker.Location.X - xrange / 2);
					xmax = xmin + xrange;

					APane.XAxis.Scale.Min = xmin;
					APane.XAxis.Scale.Max = xmax;
					graphControl.ScrollGrace = 0.1;
				}

				// The marker is stored in the X/Y2 scale frame, so Transform converts it to
				// pixels.
				center = verticalMarker.Location.Transform(APane);
                // Zooming out with the view already touching either end of the data centres on the
                // view's middle instead of the marker.
                if (zoomFactor > 1 && (xmax >= graphData.MaxTime || xmin == 0)) // Zooming out
                {
                    center = APane.GeneralTransform(new PointF((float)(xmin + xrange / 2), 0), CoordType.AxisXYScale);
                }
                graphControl.ZoomPane(APane, zoomFactor, center, true);
			}
			DrawLapLabels();
			RefreshMarks();
		}
		/// <summary>
		/// delta is a fraction of the visible width; for example, view 10000..20000 with marker at
		/// 15000 and delta 0.005 gives xpos 15050. Needs a marker and at least one curve. An
		/// off-screen marker snaps to the nearer view edge. Otherwise the view scrolls so the
		/// marker stays at least 10% of the width from the edge it moves toward.
		/// </summary>
		protected void MoveMarker(Double delta)
		{
			if (verticalMarker != null && APane.CurveList.Count > 0)
			{
				double xmin = 0;
				double xmax = 0;
                double xrange = VisibleRange(out xmin, out xmax);

				double xpos = Math.Max(0, Math.Min(graphData.MaxTime, verticalMarker.Location.X + delta * xrange));

				// Marker left of the view: it jumps to the left edge rather than moving by delta.
				if (xmin > verticalMarker.Location.X)
				{
					xpos = xmin;
				}
				else if (xmax < verticalMarker.Location.X)
				{
					xpos = xmax;
				}
				else
				{
					// Inner band 10% in from each edge. Example: view 10000..20000 and marker
					// 11000 with delta -0.05 give xpos 10500. That is left of the band edge 11000,
					// so the view becomes 9500..19500.
					xmin += xrange / 10;
					xmax -= xrange / 10;
					if (delta < 0 && xmin >= xpos)
					{
						xmin = Math.Max(0, xpos - xrange / 10);
						xmax = xmin + xrange;

						APane.XAxis.Scale.Min = xmin;
						APane.XAxis.Scale.Max = xmax;
						graphControl.ScrollGrace = 0.1;
					}
					else if (delta > 0 && xmax <= xpos)
					{
						// Clamped at MaxTime, so the view is shifted back by its full width from
						// there.
						xmax = Math.Min(graphData.MaxTime, xpos + xrange / 10);
						xmin = xmax - xrange;

						APane.XAxis.Scale.Min = xmin;
						APane.XAxis.Scale.Max = xmax;
						graphControl.ScrollGrace = 0.1;
					}
				}

                FindNearestIndices(xpos);
                DrawCursor(xpos, ref verticalMarker, horizontalMarkers, Color.Blue);
				// The new search result is copied so later mouse moves do not change the marker's
				// readout.
				verticalMarkerNearestIndex = nearestIndex;
				verticalMarkerNextNearestIndex = nextNearestIndex;
                DrawLapLabels();
				DoShowValue();
			}
		}
		/// <summary>
		/// Shifts the view by fraction times its width and keeps it within 0..MaxTime without
		/// changing the width. Example: width 10000 at 5000..15000 with fraction -1 gives 0..10000.
		/// </summary>
		protected void Pan(double fraction)
		{
			if (APane.CurveList.Count > 0)
			{				
				double xmin = 0;
				double xmax = 0;
				double xrange = VisibleRange(out xmin, out xmax);

				xmin = Math.Max(0, xmin + xrange * fraction);
				xmax = xmin + xrange;


				if (xmax > graphData.MaxTime)
				{
					xmax = graphData.MaxTime;
					xmin = xmax - xrange;
				}

				APane.XAxis.Scale.Min = xmin;
				APane.XAxis.Scale.Max = xmax;
				graphControl.ScrollGrace = 0.1;

				DrawLapLabels();
				graphControl.Refresh();
				// Focus goes back to the chart so further navigation keys reach HandleKey.
				graphControl.Focus();
			}
		}

        /// <summary>
        /// Moves the marker forward to the next gear change: a downshift for negative delta, an
        /// upshift otherwise. It starts from the marker's sample, or with no marker from the sample
        /// nearest the view's left edge. If the start lies outside the view, it is first stepped
        /// sample by sample into it.
        /// </summary>
        public void PanShift(int delta)
        {
            double xmin = 0;
            double xmax = 0;
            double xrange = VisibleRange(out xmin, out xmax);

            int markerIndex = -1;
            if (verticalMarker == null)
            {
                FindNearestIndices(xmin);
                markerIndex = nearestIndex;
            }
            else
            {
                markerIndex = verticalMarkerNearestIndex;
            }

            // A start index of -1 means the search found nothing, for example when the view starts
            // before time 0, so nothing happens.
            if (markerIndex >= 0)
            {
                if (graphData.InputData[markerIndex].TimeStamp < xmin)
                {
                    for (; markerIndex < graphData.InputData.Count - 1 && graphData.InputData[markerIndex].TimeStamp < xmin; markerIndex++) ;
                }
                else if (graphData.InputData[markerIndex].TimeStamp > xmax)
                {
                    for (; markerIndex > 0 && graphData.InputData[markerIndex].TimeStamp > xmax; markerIndex--) ;
                }

                int gearIndex = markerIndex;		// gear changes occur shortly AFTER the actual gear change
                // Both branches scan forward. Gears outside -1..9 are skipped, and the tracked
                // gear follows each valid sample. The scan stops at the first valid gear lower
                // (downshift) or higher (upshift) than the previous valid one. Example: gears
                // 3,3,4,4,3 from index 0 stop at index 2 for an upshift and at index 4 for a
                // downshift.
                if (delta < 0)
                {
                    int minGear = graphData.InputData[markerIndex].GearNumber;
                    // A start gear below -1 is not valid, so 10 makes the first valid gear count
                    // as a downshift.
                    if (minGear < -1)
                    {
                        minGear = 10;
                    }
                    while (gearIndex >= 0 && gearIndex < graphData.InputData.Count)
                    {
                        int gear = graphData.InputData[gearIndex].GearNumber;
                        if (gear >= -1 && gear < 10)
                        {
                            if (gear < minGear)
                            {
                                break;
                            }
                            else
                            {
                                minGear = gear;
                            }
                        }

                        gearIndex++;
                    }
                }
                else
                {
                    int maxGear = graphData.InputData[markerIndex].GearNumber;
                    while (gearIndex >= 0 && gearIndex < graphData.InputData.Count)
                    {
                        int gear = graphData.InputData[gearIndex].GearNumber;
                        if (gear >= -1 && gear < 10)
                        {
                            if (gear > maxGear)
                            {
                                break;
                            }
                            else
                            {
                                maxGear = gear;
                            }
                        }

                        gearIndex += 1;
                    }
                }

                // A scan that ran to the end finds no change, so the marker is left alone; a
                // change on the very last sample is not used either.
                if (gearIndex >= 0 && gearIndex < graphData.InputData.Count - 1)
                {
                    if (graphData.InputData[gearIndex].TimeStamp < xmin ||
                        graphData.InputData[gearIndex].TimeStamp > xmax)
                    {
                        // An off-screen change is brought into view at three quarters of the width
                        // from the left, keeping the width.
                        xmin = Math.Max(0, graphData.InputData[gearIndex].TimeStamp - xrange * 3 / 4);
                        xmax = xmin + xrange;

                        APane.XAxis.Scale.Min = xmin;
                        APane.XAxis.Scale.Max = xmax;
                        graphControl.ScrollGrace = 0.1;
                    }

                    FindNearestIndices(graphData.InputData[gearIndex].TimeStamp);
                    // With no marker yet, this creates one at the gear change.
                    DrawCursor(graphData.InputData[gearIndex].TimeStamp, ref verticalMarker, horizontalMarkers, Color.Blue);
                    DrawLapLabels();
                    verticalMarkerNearestIndex = nearestIndex;
                    verticalMarkerNextNearestIndex = nextNearestIndex;
                    DoShowValue();
                }
            }
        }
		#region EventHandler - graphControl::ScaleTitleEvent 
		/// <summary> 
		/// Custom XAxis Title event handler   
		/// </summary>
		private string XAxis_ScaleTitleEvent(Axis axis)
		{
			return "Time";
		}
		#endregion
		#region EventHandler - graphControl::ScaleFormatEvent    
		/// <summary> 
		/// Custom YAxis Format event handler. 
		/// </summary>
		/// <param name="pane"></param>
		/// <param name="axis"></param>
		/// <param name="val"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		private string YAxis_ScaleFormatEvent(GraphPane pane, Axis axis, Double val, int index)
		{
			return val.ToString();
		}

		/// <summary> 
		/// Custom XAxis Format event handler. Defined in Axis.ScaleFormatEvent event
		/// </summary>        
		private string XAxis_ScaleFormatEvent(GraphPane pane, Axis axis, Double val, int index)
		{
			// Treats X values as milliseconds. Example: 3725042 gives hh 1, mm 2, ss 5 and 42 ms.
			// When the view spans 10 seconds or less, milliseconds are shown ("1:02:05.042", or
			// "02:05.042" when hh is 0); otherwise "1:02:05". Labels are blank until the first
			// curve has points.
			if (pane.CurveList.Count > 0 && pane.CurveList[0].NPts > 0)
			{
				int time = (int)val;
				int hh = time / 3600000;
				int mm = time / 60000 % 60;
				int ss = time / 1000 % 60;
				time %= 1000;
				double xmin = 0;
				double xmax = 0;
				double xrange = VisibleRange(out xmin, out xmax);

				if (xrange <= 10000) // <= 10 sec
				{
					if (hh == 0)
					{
						return String.Format("{0:00}:{1:00}.{2:000}", mm, ss, time);
					}
					else
					{
						return String.Format("{0}:{1:00}:{2:00}.{3:000}", hh, mm, ss, time);
					}
				}
				else
				{
					if (hh == 0)
					{
						return String.Format("{0:00}:{1:00}", mm, ss);
					}
					else
					{
						return String.Format("{0}:{1:00}:{2:00}", hh, mm, ss);
					}
				}
			}

			return "";
		}
		#endregion

		/// <summary>
		/// Converts the chart rectangle's left and right pixel edges back to X scale values and
		/// returns the width between them. The Y results are discarded. Every view-dependent
		/// calculation in this class uses it.
		/// </summary>
		public double VisibleRange(out double xmin, out double xmax)
		{
            System.Drawing.PointF point = new System.Drawing.PointF(APane.Chart.Rect.Left, 0);
            xmin = 0;
            xmax = 0;
            double yval = 0;
            APane.ReverseTransform(point, out xmin, out yval);

            point.X = APane.Chart.Rect.Right;
            APane.ReverseTransform(point, out xmax, out yval);


            return xmax - xmin;
		}

		/// <summary>
		/// Redraws the marker and delta at their current X. Tick length is a pixel width turned
		/// into scale units, and tick height depends on the axes, so both must be rebuilt after any
		/// zoom, scroll or axis change. Afterwards nearestIndex holds the last cursor's search
		/// result, not the mouse's.
		/// </summary>
		protected void RefreshMarks()
		{
			if (verticalMarker != null)
			{
                FindNearestIndices(verticalMarker.Location.X1);
                DrawCursor(verticalMarker.Location.X1, ref verticalMarker, horizontalMarkers, Color.Blue);
				verticalMarkerNearestIndex = nearestIndex;
				verticalMarkerNextNearestIndex = nextNearestIndex;
				DoShowValue();

			}
			if (verticalDelta != null)
			{
                FindNearestIndices(verticalDelta.Location.X1);
                DrawCursor(verticalDelta.Location.X1, ref verticalDelta, horizontalDeltas, Color.Red);
			}
		}

		#region Mouse Events

		/// <summary>
		/// Places a cursor on a click, using realX and the indices found by the last mouse move
		/// rather than re-searching at the click point. Control alone places the red delta;
		/// anything else places the blue marker and reports it. Returning false leaves the event to
		/// ZedGraph.
		/// </summary>
		private bool graphControl_MouseUpEvent(ZedGraphControl sender, MouseEventArgs e)
		{
			double x;
			double y;

			// ZedGraph zooms only on a drag of more than 4 pixels each way; otherwise draw the cursor.
			if (Math.Abs(e.X - mouseDownPoint.X) <= 4 || Math.Abs(e.Y - mouseDownPoint.Y) <= 4)
			{
				// Only clicks inside the current X and left Y axis ranges place a cursor.
				graphControl.GraphPane.ReverseTransform(e.Location, out x, out y);
				RectangleF rect = new RectangleF((float)graphControl.GraphPane.XAxis.Scale.Min, (float)graphControl.GraphPane.YAxis.Scale.Min,
					(float)graphControl.GraphPane.XAxis.Scale.Max - (float)graphControl.GraphPane.XAxis.Scale.Min, (float)graphControl.GraphPane.YAxis.Scale.Max - (float)graphControl.GraphPane.YAxis.Scale.Min);
				if (rect.Contains(new PointF((float)x, (float)y)))
				{
					if (Control.ModifierKeys == Keys.Control)
					{
						DrawCursor(realX, ref verticalDelta, horizontalDeltas, Color.Red);						
					}
					else
					{
						verticalMarkerNearestIndex = nearestIndex;
                        verticalMarkerNextNearestIndex = nextNearestIndex;
                        DrawCursor(realX, ref verticalMarker, horizontalMarkers, Color.Blue);
						DoShowValue();
					}
				}
			}
			return false;
		}
		#endregion

		#region CrossHair methods

		/// <summary>
		/// Does nothing while the mouse is outside the control, so realX and the indices keep their
		/// last values.
		/// </summary>
		protected void DrawCrossHairs()
		{
			if (graphControl.ClientRectangle.Contains(mousePoint))
			{
				PointF point = new PointF();
				nearestIndex = -1;
				nextNearestIndex = -1;  
			    
				point.X = mousePoint.X;
				point.Y = mousePoint.Y;
				
				APane.ReverseTransform(point, out realX, out realY);
                FindNearestIndices(realX);
                DrawCursor(realX, ref verticalCrosshair, horizontalCrosshairs, Color.DarkGray);
			}
		}

		/// <summary>
		/// Binary-searches the samples, which must be sorted by ascending TimeStamp, for the time
		/// tim. The closest sample seen becomes nearestIndex and its neighbour on the far side of
		/// tim becomes nextNearestIndex. Both stay -1 for a negative time or an empty curve list.
		/// Example: timestamps 0,100,200,300 and tim 150 visit index 1 (distance 50) then index 2
		/// (not closer), giving nearest 1 and next 2.
		/// </summary>
		private void FindNearestIndices(double tim)
		{
			nearestIndex = -1;
			nextNearestIndex = -1;
			double minDistance = Double.MaxValue;
			if (tim >= 0 && APane.CurveList.Count > 0)
			{
				//Binary search of the data that make up the dash signals
				int lowIndex = 0;
				int highIndex = graphData.InputData.Count - 1;
				int mIndex = 0;
				// The loop narrows [lowIndex, highIndex] until the two bounds meet. With a single
				// sample the loop never runs.
				while (lowIndex < highIndex)
				{
					mIndex = (lowIndex + highIndex) / 2;
					double time = graphData.InputData[mIndex].TimeStamp;
					double distance = Math.Abs(time - tim);
					// Only a strictly smaller distance replaces the best, so on a tie the
					// earlier-visited midpoint wins.
					if (minDistance > distance)
					{
						minDistance = distance;
						nearestIndex = mIndex;
					}
					if (time < tim)
					{
						lowIndex = mIndex + 1;
					}
					else if (time == tim)
					{
						nearestIndex = mIndex;
						break;
					}
					else
					{
						highIndex = mIndex;
					}
				}

				// When the bounds meet on an exact timestamp match, or on the single sample, that
				// index becomes the nearest sample.
				if (highIndex == lowIndex && (graphData.InputData[mIndex].TimeStamp == tim || nearestIndex == -1))
				{
					nearestIndex = lowIndex;
				}

				// Choosing the neighbour on the far side makes the pair bracket tim, which
				// DrawCursor interpolates between.
				nextNearestIndex = nearestIndex;
				if (tim > graphData.InputData[nearestIndex].TimeStamp)
				{
					if (nearestIndex < graphData.InputData.Count - 1)
					{
						nextNearestIndex = nearestIndex + 1;
					}
				}
				else if (tim < graphData.InputData[nearestIndex].TimeStamp)
				{
					if (nearestIndex > 0)
						nextNearestIndex = nearestIndex - 1;
				}
			}
		}
		/// <summary>
		/// Draws one cursor at xpos, replacing its previous lines. Callers must run
		/// FindNearestIndices first; if either index is -1 only the vertical line is drawn. Tick Y
		/// values are in the 0..1 Y2 frame, matching the curves.
		/// </summary>
		protected void DrawCursor(double xpos, ref LineObj verticalLine, Dictionary<eChannelDashViewType, LineObj> horizontalLines, Color col)
		{
			// Remove old lines
			foreach (LineObj line in horizontalLines.Values)
				APane.GraphObjList.Remove(line);
			horizontalLines.Clear();
			
			
			// Hidden curves are still in the list, so channels added with ShowLine false still get
			// ticks.
			if (nearestIndex >= 0 && nextNearestIndex >= 0 && APane.CurveList.Count > 0)
			{
				double data;
				foreach (LineItem curve in APane.CurveList)
				{
					CurveTag tag = curve.Tag as CurveTag;
 
					// The curve's point indices are offset by its segment start
					// (CurveTag.IndexOffset). A marker is drawn on a segment only when both the
					// nearest and the next sample fall inside that segment. A stepped curve keeps no
					// point per sample and its tick comes from the data, so it is drawn at any sample.
					if (ChannelSettingsList.ChPropsList[tag.Channel].ShowAsStepped ||
						(nearestIndex >= tag.IndexOffset && nearestIndex < tag.IndexOffset + curve.NPts &&
						nextNearestIndex >= tag.IndexOffset && nextNearestIndex < tag.IndexOffset + curve.NPts))
					{
						data = 0;
						if (ChannelSettingsList.ChPropsList[tag.Channel].ShowAsStepped)
						{
							// Stepped channels show the logged value at the nearest sample with no
							// interpolation, scaled to 0..1 like the curve points.
							ChannelSettings cs = ChannelSettingsList.ChPropsList[tag.Channel];
							data = (graphData.InputData[nearestIndex].Value[(eChannelDashViewType)tag.Channel] - cs.ScaleMin) / (cs.ScaleMax - cs.ScaleMin);
						}
						else
						{
							// Linear interpolation between the nearest sample and its neighbour.
							// Example: points (100, 0.2) and (200, 0.6) with xpos 150 give 0.4 /
							// 100 * 50 + 0.2 = 0.4. When both indices are equal (an exact hit or
							// either end), dx is zero and that sample's value is taken.
							double x0 = curve.Points[nearestIndex - tag.IndexOffset].X,
							x1 = curve.Points[nextNearestIndex - tag.IndexOffset].X,
							y0 = curve.Points[nearestIndex - tag.IndexOffset].Y,
							y1 = curve.Points[nextNearestIndex - tag.IndexOffset].Y,
							dx = x0 - x1,
							dy = y0 - y1,
							deltax = xpos - curve.Points[nextNearestIndex - tag.IndexOffset].X;

							// dx is zero when both indices match; that case is handled before any
							// division.
							data = (nearestIndex == nextNearestIndex) ? y0 : dy / dx * deltax + curve.Points[nextNearestIndex - tag.IndexOffset].Y;
						}

						// The tick is 20 pixels wide around xpos. The pixel ends are converted
						// back to scale units so its on-screen length does not change with zoom.
						PointF start = APane.GeneralTransform(xpos, 0, CoordType.AxisXYScale);
						start.X -= 10;
						PointF end = APane.GeneralTransform(xpos, 0, CoordType.AxisXYScale);
						end.X += 10;

						double x1l = 0;
						double x2l = 0;
						double y = 0;

						APane.ReverseTransform(start, out x1l, out y);
						APane.ReverseTransform(end, out x2l, out y);
						// With the AxisXY2Scale frame, X uses the X axis and Y uses Y2, so data
						// and the 0..1 vertical line share one frame.
						LineObj horizontalLine = new LineObj(col, x1l, data, x2l, data);
						// use AxisXY2Scale as the coodinate frame type
						horizontalLine.Location.CoordinateFrame = ZedGraph.CoordType.AxisXY2Scale;
						horizontalLine.Line.Width = 2;
						horizontalLine.IsClippedToChartRect = true;
						horizontalLine.Tag = tag.Channel;

						// A stepped channel matches every segment; only its first tick is kept,
						// and later ones are discarded without being added.
						if (!horizontalLines.ContainsKey((eChannelDashViewType)tag.Channel))
						{
							APane.GraphObjList.Add(horizontalLine);
							horizontalLines[(eChannelDashViewType)tag.Channel] = horizontalLine;
						}
					}
				}
			}

			// Remove old vertical line
			if (verticalLine != null)
			{
				APane.GraphObjList.Remove(verticalLine);
			}
			// Spans the whole Y2 range 0..1. Its Tag stores xpos.
			verticalLine = new LineObj(col, xpos, 0, xpos, 1);
			verticalLine.Location.CoordinateFrame = ZedGraph.CoordType.AxisXY2Scale;
			verticalLine.IsClippedToChartRect = true;
			verticalLine.Tag = xpos;
			APane.GraphObjList.Add(verticalLine);
		}

		/// <summary>
		/// Nulling the vertical line makes DoShowValue skip the crosshair until it is drawn again;
		/// the tick dictionary is emptied on the next DrawCursor.
		/// </summary>
		protected void RemoveCrossHairs()
		{
			foreach (LineObj line in horizontalCrosshairs.Values)
				APane.GraphObjList.Remove(line);
			if (verticalCrosshair != null)
			{
				APane.GraphObjList.Remove(verticalCrosshair);
				verticalCrosshair = null;
			}
		}

		#endregion

		#region Event Handlers
		/// <summary>
		/// Every mouse move tears the crosshair down and redraws it at the new point, then reports
		/// the value and requests a repaint.
		/// </summary>
		private void graphControl_MouseMove(object sender, MouseEventArgs e)
		{
			graphControl.Cursor = Cursors.Arrow;
			RemoveCrossHairs();
			mousePoint = e.Location;
			DrawCrossHairs();
			if (!crossHairs)
			{
				// Turned off, the crosshair still follows the mouse for the readout and a click,
				// but is kept off the pane.
				APane.GraphObjList.Remove(verticalCrosshair);
				foreach (LineObj line in horizontalCrosshairs.Values)
					APane.GraphObjList.Remove(line);
			}
			DoShowValue();
			graphControl.Invalidate();
		}

		/// <summary>
		/// With a marker present its snapshot indices are reported, so the readout stays fixed
		/// while the mouse moves. Otherwise the crosshair's live indices are reported. Nothing
		/// happens with no subscriber or no cursor.
		/// </summary>
		private void DoShowValue()
		{
			if (OnShowValue != null)
			{
				if (verticalMarker == null)
				{
					if(verticalCrosshair != null)
					OnShowValue(this, verticalCrosshair.Location.X1, nearestIndex, nextNearestIndex);
				}
				else
				{
					OnShowValue(this, verticalMarker.Location.X1, verticalMarkerNearestIndex, verticalMarkerNextNearestIndex);
				}
				
			}
		}

		private void graphControl_ZoomEvent(ZedGraphControl zgc, ZoomState OldState, ZoomState NewState)
		{
			// Tick lengths depend on the zoom, so the cursors are rebuilt before listeners are
			// told.
			RefreshMarks();
			if (Zoomed != null)
			{
				Zoomed(this, null);
			}	
		}
		void graphControl_ScrollDoneEvent(ZedGraphControl sender, ScrollBar scrollBar, ZoomState oldState, ZoomState newState)
		{
			// A finished scroll raises Zoomed, not Panning.
			RefreshMarks();
			if (Zoomed != null)
			{
				Zoomed(this, null);
			}	
		}
		void graphControl_ScrollEvent(object sender, ScrollEventArgs e)
		{
			RefreshMarks();
			if (Panning != null)
			{
				Panning(this, null);
			}
		}

		#endregion
		#endregion

		#region Graph series add/remove methods

		/// <summary>
		/// Rebinds APane to the given control's pane and sets only the left Y axis minimum; GData
		/// is not read.
		/// </summary>
		public void SetYAxisMin(ZedGraph.ZedGraphControl zgc, GraphData GData, Double YMin)
		{
			APane = zgc.GraphPane;
			APane.YAxis.Scale.Min = YMin;
			RefreshMarks();
			zgc.AxisChange();
			zgc.Invalidate();
		}
		/// <summary>
		/// Sets the Y2 maximum, the shared frame of every normalised curve. Raising it above 1
		/// compresses all curves and cursor lines vertically together.
		/// </summary>
		public void SetYAxisMax(ZedGraph.ZedGraphControl zgc, GraphData GData, Double YMax)
		{
			APane = zgc.GraphPane;
			APane.Y2Axis.Scale.Max = YMax;
			RefreshMarks();
			zgc.AxisChange();
			zgc.Invalidate();
		}

		#region methods for lap ranges handling

		/// <summary>
		/// Recomputes the lap labels from the data, then draws those that fall in the visible
		/// range.
		/// </summary>
		public void AddLapLabels(GraphData data)
		{
			double xmin = 0;
			double xmax = 0;
			double xrange = VisibleRange(out xmin, out xmax);
			Laps.CalculateLapLabels(data);
			Laps.DrawLapLabels(graphControl, xmin, xmax);			
		}

		/// <summary>
		/// Called after each view change so labels match the current range.
		/// </summary>
		public void DrawLapLabels()
		{
			double xmin = 0;
			double xmax = 0;
			double xrange = VisibleRange(out xmin, out xmax);
			Laps.DrawLapLabels(graphControl, xmin, xmax);
		}

		public void RemoveLapLabels()
		{
			Laps.RemoveLabels(graphControl);
		}
		#endregion

		/// <summary>
		/// Builds a stepped curve. Each change in normalised value adds a point at the new time
		/// carrying the old value, then one with the new value, giving square steps; repeated
		/// values are skipped. Example: 0.2, 0.2, 0.5 at times 0, 100, 200 give (0, 0.2), (200,
		/// 0.2), (200, 0.5). Samples flagged IsNewSegment start a new curve.
		/// </summary>
		public void AddSquareLine(ZedGraph.ZedGraphControl zgc, string label, GraphData GrphData, ChannelSettings ChSettings, Boolean ShowLine)
		{
            double lastY;
            bool NewSegment = true;
            lastY = GrphData.MinDataValues[ChSettings.ItemNumber];


            List<PointPairList> PointsList = new List<PointPairList>();
            PointPairList Points = new PointPairList();

            foreach (DataString sample in GrphData.InputData)
            {
                if (sample.IsNewSegment && Points.Count > 0)
                {
                    if (ChSettings.Filter > 0)
                    {
                        Points = SmoothLine((int)ChSettings.Filter, Points);
                    }
                    PointsList.Add(Points);
                    Points = new PointPairList();
                    lastY = GrphData.MinDataValues[ChSettings.ItemNumber];
                    NewSegment = true;
                }

                PointPair point = new PointPair();
                PointPair linkPoint = new PointPair();
                point.X = sample.TimeStamp;
                point.Y = sample.Value[(eChannelDashViewType)ChSettings.ItemNumber];

                linkPoint.X = sample.TimeStamp;
                if (NewSegment)
                {
                    NewSegment = false;
                    // Normalises to 0..1 with the channel's scale, for example ScaleMin 0,
                    // ScaleMax 200 and value 50 give 0.25.
                    point.Y = (point.Y - ChSettings.ScaleMin) / (ChSettings.ScaleMax - ChSettings.ScaleMin);
                    lastY = point.Y;
                    //Apply Delay
                    point.X = point.X + ChSettings.TimeOffset;

                    Points.Add(point);
                }
                else
                {
                    //Strip out data
                    point.Y = (point.Y - ChSettings.ScaleMin) / (ChSettings.ScaleMax - ChSettings.ScaleMin);
                    // Repeated values are dropped, except at MaxTime, so the stepped line still
                    // reaches the end. Both values are normalised when they are compared.
                    if (lastY == point.Y && sample.TimeStamp.Equals(GrphData.MaxTime) == false)
                    {
                        continue;
                    }

                    linkPoint.Y = lastY;
                    //Apply Delay
                    linkPoint.X = linkPoint.X + ChSettings.TimeOffset;

                    Points.Add(linkPoint);
                    lastY = point.Y;


                    //Add Point
                    //Apply Delay
                    point.X = point.X + ChSettings.TimeOffset;
                    Points.Add(point);

                }
            }
            if (Points.Count > 0)
            {
                if (ChSettings.Filter > 0)
                {
                    Points = SmoothLine((int)ChSettings.Filter, Points);
                }
                PointsList.Add(Points);
                Points = new PointPairList();
            }

            int i = 0;
            foreach (PointPairList list in PointsList)
            {
                LineItem Curve = new LineItem("", list, ChSettings.Colour, SymbolType.Square);
                Curve.Line.Width = 2;
                Curve.Symbol.Size = 2;
                Curve.Symbol.Fill = new Fill(ChSettings.Colour);
                // The offset counts points, and stepped curves do not have one point per sample,
                // so DrawCursor treats stepped channels separately rather than by this offset.
                Curve.Tag = new CurveTag(ChSettings.ItemNumber, i);
                i += list.Count;
                Curve.Line.IsOptimizedDraw = true;
                if (ShowLine)
                {
                    if (ChSettings.ShowSamples)
                    {
                        Curve.Line.IsVisible = false;
                    }
                    else
                    {
                        Curve.Symbol.Type = ZedGraph.SymbolType.None;
                        Curve.Line.IsVisible = true;

                        if (ChSettings.ShowShading)
                        {
                            Color Shading = Color.FromArgb(80, ChSettings.Colour.R, ChSettings.Colour.G, ChSettings.Colour.B);

                            Curve.Line.Fill = new Fill(Shading, Shading);
                        }
                    }
                }
                else
                {
                    Curve.Symbol.Type = ZedGraph.SymbolType.None;
                    Curve.Line.IsVisible = false;
                }

                Curve.IsY2Axis = true;
                // Runs for each segment, storing GrphData and making this channel the one shown on
                // the left axis.
                NewYAxis(zgc, label, (eChannelDashViewType)ChSettings.ItemNumber, ChSettings.ScaleMax, ChSettings.ScaleMin, GrphData);
                APane.CurveList.Add(Curve);
            }
            APane.AxisChange();
            zgc.AxisChange();
            zgc.Refresh();
		}
		
		/// <summary>
		/// adds a new curve to the current graph
		/// </summary>
		/// <param name="zgc"></param>
		/// <param name="label"></param>
		/// <param name="GrphData"></param>
		/// <param name="ChSettings"></param>
		/// <param name="ShowLine"></param>
		public void AddCurve(ZedGraph.ZedGraphControl zgc, string label, GraphData GrphData, ChannelSettings ChSettings, Boolean ShowLine)
		{            
            // Builds a curve with one point per sample: the value is normalised to 0..1 by
            // ScaleMin and ScaleMax and shifted in time by TimeOffset. Each segment becomes its
            // own Y2 curve. Smoothing keeps the point count, so the running offset i equals the
            // sample index at each segment's start, which DrawCursor uses to map sample indices to
            // points.
            List<PointPairList> PointsList = new List<PointPairList>();
            PointPairList Points = new PointPairList();

            foreach (DataString sample in GrphData.InputData)
            {
                if (sample.IsNewSegment && Points.Count > 0)
                {
                    if (ChSettings.Filter > 0)
                    {
                        Points = SmoothLine((int)ChSettings.Filter, Points);
                    }
                    PointsList.Add(Points);
                    Points = new PointPairList();
                }

                PointPair point = new PointPair();
                point.X = sample.TimeStamp;
                point.Y = sample.Value[(eChannelDashViewType)ChSettings.ItemNumber];

                //Strip out data
                point.Y = (point.Y - ChSettings.ScaleMin) / (ChSettings.ScaleMax - ChSettings.ScaleMin);
                //Apply Delay
                point.X = point.X + ChSettings.TimeOffset;

                Points.Add(point);
            }
            if (Points.Count > 0)
            {
                if (ChSettings.Filter > 0)
                {
                    Points = SmoothLine((int)ChSettings.Filter, Points);
                }
                PointsList.Add(Points);
                Points = new PointPairList();
            }

            int i = 0;
            foreach (PointPairList list in PointsList)
            {
                LineItem Curve = new LineItem("", list, ChSettings.Colour, SymbolType.Square);
                Curve.Symbol.Size = 2;
                Curve.Tag = new CurveTag(ChSettings.ItemNumber, i);
                i += list.Count;
                Curve.Symbol.Fill = new Fill(ChSettings.Colour);
                Curve.Line.IsOptimizedDraw = true;
                if (ShowLine)
                {
                    if (ChSettings.ShowSamples)
                    {
                        Curve.Line.IsVisible = false;
                    }
                    else
                    {
                        Curve.Symbol.Type = ZedGraph.SymbolType.None;
                        Curve.Line.IsVisible = true;

                        if (ChSettings.ShowShading)
                        {
                            Color Shading = Color.FromArgb(80, ChSettings.Colour.R, ChSettings.Colour.G, ChSettings.Colour.B);

                            Curve.Line.Fill = new Fill(Shading, Shading);
                        }
                    }
                }
                else
                {
                    Curve.Symbol.Type = ZedGraph.SymbolType.None;
                    Curve.Line.IsVisible = false;
                }

                Curve.IsY2Axis = true;                
                APane.CurveList.Add(Curve);
            }
            // These left-axis settings are set again by NewYAxis just below, using ScaleMax and
            // ScaleMin.
            APane.YAxis.Scale.Max = APane.Y2Axis.Scale.Max * ChSettings.Max;
            if (APane.Y2Axis.Scale.Min >= 0)
            {
                APane.YAxis.Scale.Min = ChSettings.Min;
            }
            else
            {
                APane.YAxis.Scale.Min = 0;
            }
            NewYAxis(zgc, label, (eChannelDashViewType)ChSettings.ItemNumber, ChSettings.ScaleMax, ChSettings.ScaleMin, GrphData);

            APane.AxisChange();
            RefreshMarks();
            zgc.AxisChange();
		}

        /// <summary>
        /// Centred moving average over up to NumOfPoints samples on each side, narrowed at the list
        /// ends; X values are kept. Example: N 1 and Y 0, 3, 6 give 1.5, 3, 4.5. The output has as
        /// many points as the input.
        /// </summary>
        public PointPairList SmoothLine(int NumOfPoints, PointPairList Points)
        {
            PointPairList PointReturn = new PointPairList();

            for (int i = 0; i < Points.Count; i++)
            {
                double Average = 0;
                int Start;
                PointPair smoothed = new PointPair();

                if (i - NumOfPoints > 0)
                {
                    Start = i - NumOfPoints;
                }
                else
                {
                    Start = 0;
                }

                int Passes = 0;
                for (int x = Start; x < Points.Count && x <= i + NumOfPoints; x++)
                {
                    Passes++;
                    Average += Points[x].Y;
                }
                smoothed.X = Points[i].X;
                smoothed.Y = Average / Passes;
                PointReturn.Add(smoothed);
            }
            return PointReturn;
        }

        /// <summary>
        /// Removes every segment curve of the channel and its crosshair tick, then rebuilds the
        /// marker and delta without it.
        /// </summary>
        public void RemoveCurve(ZedGraph.ZedGraphControl zgc, eChannelDashViewType Label)
        {
            
            if (horizontalCrosshairs.ContainsKey(Label))
            {
                LineObj horizontalLine = horizontalCrosshairs[Label];
                APane.GraphObjList.Remove(horizontalLine);
            }

            activeLine.RemoveRange(0, activeLine.Count);
            // Walks backwards so removing a curve does not shift the ones still to be checked.
            for (int i = (APane.CurveList.Count - 1); i >= 0; i--)
            {
                CurveItem curve = APane.CurveList[i];
                if ((curve.Tag as CurveTag).Channel == (int)Label)
                {
                    APane.CurveList.Remove(curve);
                }
            }

            RefreshMarks();
            zgc.Invalidate();
        }

		/// <summary>
		/// Makes the channel the one labelled on the visible left axis while all curves stay on the
		/// hidden 0..1 Y2 axis. The left axis spans Ymin up to Ymax times the Y2 maximum; with Y2
		/// max 1 and Ymax 200, the top of the curves reads 200. It also stores Gdata, which
		/// navigation and the nearest-sample search read.
		/// </summary>
		public void NewYAxis(ZedGraph.ZedGraphControl zgc, string title, eChannelDashViewType chan, Double Ymax, Double Ymin, GraphData Gdata)
		{
			activeMax = Ymax;
			activeMin = Ymin;

            APane.Y2Axis.Title.Text = "All channels, represented as 0 to 1.0";
			APane.Y2Axis.IsVisible = false;
			APane.YAxis.Title.Text = title;

			APane.YAxis.Tag = chan;
			APane.YAxis.Scale.Max = APane.Y2Axis.Scale.Max * Ymax;
            if (APane.Y2Axis.Scale.Min >= 0)
            {
                APane.YAxis.Scale.Min = Ymin;
            }
            else
            {
                APane.YAxis.Scale.Min = 0;
            }
			APane.YAxis.MinSpace = 80;
			APane.YAxis.IsVisible = true;

			// The X range is widened to the data end only while no zoom is in effect, so a zoomed
			// view is kept.
			if (APane.ZoomStack.IsEmpty && Gdata != null && Gdata.InputData.Count > 0)
			{
				APane.XAxis.Scale.Max = Gdata.MaxTime;
			}

			APane.AxisChange();
			
			if (activeLine != null)
				activeLine.RemoveRange(0, activeLine.Count);

			foreach (LineItem line in APane.CurveList)
			{
				if ((line.Tag as CurveTag).Channel == (int)chan)
				{
					if (line.IsVisible)
					{
						ActiveLine = (PointPairList)(line.Points).Clone();
					}
					else
					{
						ActiveLine = null;
					}
					break;
				}
			}

            graphData = Gdata;
			DrawLapLabels();
            RefreshMarks();
		}

        /// <summary>
        /// Returns the marker's position on the channel's tick in X and left-axis units. The point
        /// goes through pixels from the Y2 frame back to the primary axes. Returns false with zeros
        /// when there is no marker or no tick for the channel.
        /// </summary>
        public bool GetMarker(eChannelDashViewType index, out double X, out double Y)
        {
            X = 0;
            Y = 0;
            if (verticalMarker != null && horizontalMarkers.ContainsKey(index))
            {
                X = verticalMarker.Location.X1;
                Y = horizontalMarkers[index].Location.Y1;
                PointF seekPoint = new PointF((float)X, (float)Y);
                PointF point = APane.GeneralTransform(seekPoint, CoordType.AxisXY2Scale);
                APane.ReverseTransform(point, false, false, 0, out X, out Y);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same conversion as GetMarker, for the red delta cursor.
        /// </summary>
        public bool GetDelta(eChannelDashViewType index, out double X, out double Y)
        {
            X = 0;
            Y = 0;
            if (verticalDelta != null && horizontalDeltas.ContainsKey(index))
            {
                X = verticalDelta.Location.X1;
                Y = horizontalDeltas[index].Location.Y1;
                PointF seekPoint = new PointF((float)X, (float)Y);
                PointF point = APane.GeneralTransform(seekPoint, CoordType.AxisXY2Scale);
                APane.ReverseTransform(point, false, false, 0, out X, out Y);
                return true;
            }
            return false;
        }
		#endregion
	}
}
