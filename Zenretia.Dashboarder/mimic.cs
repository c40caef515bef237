/*
 * Lays out a fixed set of gauges: a gear digit, four dials, twelve text gauges, a linear header
 * gauge and a panel of sixteen max-value tiles. The layout depends on the orientation and a
 * template number, and channels are bound to slots by dragging ObjectListView rows onto gauges. A
 * drop, or the "Clear channel" menu, does not change the display itself; it raises ChannelModified
 * with the channel, or null, and the slot number parsed from the target's Tag. AssignChannel and
 * UpdateChannel then push settings and live values in. Index -1 drives the gear digit and rpm
 * gauge, and a non-negative index drives the visible gauge with that Tag. Orientation must be set
 * before Template, because Template reads the orientation and the current Width and Height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BrightIdeasSoftware;
using Zenretia.Config;
using Utilities;

namespace Zenretia.Dashboarder
{
	public partial class mimic : UserControl
	{
		/// <summary>
		/// Signature for ChannelModified; the event args carry the dropped channel (null when
		/// clearing) and the target slot number.
		/// </summary>
		public delegate void MimicModifiedEventHandler(object sender, MimicModifiedEventArgs e);

		/// <summary>
		/// Raised only when a handler is attached; with none, drops and "Clear channel" have no
		/// effect beyond the highlight.
		/// </summary>
		public event MimicModifiedEventHandler ChannelModified;

		protected Control contextControl;
		/// <summary>
		/// Last gear channel passed to AssignChannel (index -1) or matched in UpdateChannel; its
		/// DefaultColour and Conditions decide the digit colour.
		/// </summary>
		protected ChannelDefinition gearChannel;
		/// <summary>
		/// Set only by UpdateChannel; UpdateGearColour does nothing until both this and gearChannel
		/// are non-null.
		/// </summary>
		protected ChannelDefinition engineSpeedChannel;

		protected eOrientation orientation;
		protected int template;

		/// <summary>
		/// All child gauges come from the designer, and slot Tags "0" to "15" are fixed there; the
		/// code below relies on them.
		/// </summary>
		public mimic()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Changing orientation only resizes the control; the gauges are not moved until Template
		/// is assigned again.
		/// </summary>
		public eOrientation Orientation
		{
			get { return orientation; }
			set
			{
				orientation = value;

				// Portrait gives 480 x 640 and Landscape gives 640 x 480; any other value gives
				// 640 x 640.
				Width = orientation == eOrientation.Portrait ? 480 : 640;
				Height = orientation == eOrientation.Landscape ? 480 : 640;
			}
		}

		/// <summary>
		/// Write-only; applied at once to every gauge, hidden ones included, so later template
		/// changes keep the colour.
		/// </summary>
		public Color GaugeLabelColour
		{
			set
			{
				SetGaugeLabelColour(this.Controls, value);
			}
		}

		/// <summary>
		/// Walks the control tree depth first. A GaugeBase gets the colour and its own children are
		/// not visited; any other control is searched into, which is how the tiles inside
		/// textMaxPanel are reached.
		/// </summary>
		private void SetGaugeLabelColour(Control.ControlCollection ctrls, Color value)
		{
			foreach (Control c in ctrls)
			{
				if (c is GaugeBase)
					(c as GaugeBase).LabelColour = value;
				else
					SetGaugeLabelColour(c.Controls, value);
			}
		}

		/// <summary>
		/// Same tree walk as GaugeBase label colouring, but it sets ValueTextColour.
		/// </summary>
		public Color GaugeValueTextColour
		{
			set
			{
				SetGaugeValueColour(this.Controls, value);
			}
		}

		private void SetGaugeValueColour(Control.ControlCollection ctrls, Color value)
		{
			foreach (Control c in ctrls)
			{
				if (c is GaugeBase)
					(c as GaugeBase).ValueTextColour = value;
				else
					SetGaugeValueColour(c.Controls, value);
			}
		}

		/// <summary>
		/// GetDigit is called on this whenever a gear channel is assigned or updated, so it needs a
		/// value before then.
		/// </summary>
		public GearTable GearTable { get; set; }

		/// <summary>
		/// Changing the template also changes which gauge a slot number reaches, because FindGauge
		/// skips hidden controls.
		/// </summary>
		public int Template
		{
			get
			{
				return template;
			}
			set
			{
				// Everything is hidden first, so each case only shows what it uses; a template
				// outside 0 to 10 leaves the control blank.
				template = value;

				digit.Visible = false;
				circularGauge1.Visible = false;
				circularGauge2.Visible = false;
				circularGauge3.Visible = false;
				circularGauge4.Visible = false;
				textGauge1.Visible = false;
				textGauge2.Visible = false;
				textGauge3.Visible = false;
				textGauge4.Visible = false;
				textGauge5.Visible = false;
				textGauge6.Visible = false;
				textGauge7.Visible = false;
				textGauge8.Visible = false;
				textGauge9.Visible = false;
				textGauge10.Visible = false;
				textGauge11.Visible = false;
				textGauge12.Visible = false;
				rpmGauge.Visible = false;
				textMaxPanel.Visible = false;

				int halfWidth;
				int halfHeight;
				int digitHeight;
				int digitWidth;
				int panelWidth;
				int panelHeight;
				int tileWidth;
				int tileHeight;
				int headerHeight;

				// Only Landscape takes this branch; every other orientation uses the portrait
				// layouts below.
				if (orientation == eOrientation.Landscape)
				{
					switch (template)
					{
						// The digit fills the whole control, with its font em size equal to the
						// control height.
						case 0: //Single gear position indicator
							{
								digit.Visible = true;
								digit.Font = new Font(new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif), Height);
								PlaceControl(digit, new Rectangle(0, 0, Width, Height));
							}
							break;
						// Here halfHeight is the full height. At 640 x 480 the digit gets 320 x
						// 480 on the left with a 384 font, and the dial gets 320 x 480 at x 320.
						case 1: //Single gear position indicator configurable 1
							{
								halfWidth = Width / 2;
								halfHeight = Height;

								digit.Visible = true;
								digit.Font = new Font(new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif), Height * 0.8f);
								PlaceControl(digit, new Rectangle(0, 0, Width / 2, Height));

								circularGauge1.Visible = true;
								PlaceControl(circularGauge1, new Rectangle(halfWidth, 0, halfWidth, halfHeight));
							}
							break;
						// Mirror of template 1: the dial is on the left and the digit on the
						// right.
						case 2: //Single gear position indicator configurable 2
							{
								halfWidth = Width / 2;
								halfHeight = Height;

								digit.Visible = true;
								digit.Font = new Font(new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif), Height * 0.8f);
								PlaceControl(digit, new Rectangle(halfWidth, 0, halfWidth, Height));

								circularGauge1.Visible = true;
								PlaceControl(circularGauge1, new Rectangle(0, 0, halfWidth, halfHeight));
							}
							break;
						// The digit takes the left half at full height, and two dials stack in the
						// right half. At 640 x 480 the dials are 320 x 240 at (320, 0) and (320,
						// 240).
						case 3: //Single gear position indicator configurable 3
							{
								halfWidth = Width / 2;
								halfHeight = Height / 2;

								digit.Visible = true;
								digit.Font = new Font(new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif), Height * 0.8f);
								PlaceControl(digit, new Rectangle(0, 0, halfWidth, Height));

								circularGauge1.Visible = true;
								circularGauge2.Visible = true;
								PlaceControl(circularGauge1, new Rectangle(halfWidth, 0, halfWidth, halfHeight));
								PlaceControl(circularGauge2, new Rectangle(halfWidth, halfHeight, halfWidth, halfHeight));
							}
							break;
						// Mirror of template 3: the dials stack on the left and the digit is on
						// the right.
						case 4: //Single gear position indicator configurable 4
							{
								halfWidth = Width / 2;
								halfHeight = Height / 2;

								digit.Visible = true;
								digit.Font = new Font(new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif), Height * 0.8f);
								PlaceControl(digit, new Rectangle(halfWidth, 0, halfWidth, Height));

								circularGauge1.Visible = true;
								circularGauge2.Visible = true;
								PlaceControl(circularGauge1, new Rectangle(0, 0, halfWidth, halfHeight));
								PlaceControl(circularGauge2, new Rectangle(0, halfHeight, halfWidth, halfHeight));
							}
							break;
						case 5: //Single configurable indicator
							{
								circularGauge1.Visible = true;
								PlaceControl(circularGauge1, new Rectangle(0, 0, Width, Height));
							}
							break;
						// Two dials side by side; halfHeight is again the full height.
						case 6: //Dual configurable
							{
								halfWidth = Width / 2;
								halfHeight = Height;

								circularGauge1.Visible = true;
								circularGauge2.Visible = true;
								PlaceControl(circularGauge1, new Rectangle(0, 0, halfWidth, halfHeight));
								PlaceControl(circularGauge2, new Rectangle(halfWidth, 0, halfWidth, halfHeight));

							}
							break;
						// A 2 x 2 grid of dials in slot order, left to right and then top to
						// bottom.
						case 7: //Quad configurable
							{
								halfWidth = Width / 2;
								halfHeight = Height / 2;

								circularGauge1.Visible = true;
								circularGauge2.Visible = true;
								circularGauge3.Visible = true;
								circularGauge4.Visible = true;

								PlaceControl(circularGauge1, new Rectangle(0, 0, halfWidth, halfHeight));
								PlaceControl(circularGauge2, new Rectangle(halfWidth, 0, halfWidth, halfHeight));
								PlaceControl(circularGauge3, new Rectangle(0, halfHeight, halfWidth, halfHeight));
								PlaceControl(circularGauge4, new Rectangle(halfWidth, halfHeight, halfWidth, halfHeight));
							}
							break;
						case 8: //6 configurable gauges (text)
							{
								// The rpm gauge is docked to the top, so the tiles start below it
								// plus a 4 pixel gap; with the designer height of 40 this is 44.
								headerHeight = rpmGauge.Height + 4;
								digitHeight = Height - headerHeight;
								// Three equal columns: textGauge1 to 3 on the left, 4 to 6 on the
								// right, and the digit spans the middle. At 640 x 480, digitHeight
								// 436 gives tiles of 213 x 145, the right column at x 426 and a
								// digit font of 261.6.
								digitWidth = Width / 3;
								tileWidth = Width / 3;
								tileHeight = digitHeight / 3;

								textGauge1.Visible = true;
								textGauge2.Visible = true;
								textGauge3.Visible = true;
								textGauge4.Visible = true;
								textGauge5.Visible = true;
								textGauge6.Visible = true;
								rpmGauge.Visible = true;

								PlaceControl(textGauge1, new Rectangle(0, headerHeight, tileWidth, tileHeight));
								PlaceControl(textGauge2, new Rectangle(0, headerHeight + tileHeight, tileWidth, tileHeight));
								PlaceControl(textGauge3, new Rectangle(0, headerHeight + tileHeight * 2, tileWidth, tileHeight));
								PlaceControl(textGauge4, new Rectangle(tileWidth * 2, headerHeight, tileWidth, tileHeight));
								PlaceControl(textGauge5, new Rectangle(tileWidth * 2, headerHeight + tileHeight, tileWidth, tileHeight));
								PlaceControl(textGauge6, new Rectangle(tileWidth * 2, headerHeight + tileHeight * 2, tileWidth, tileHeight));

								digit.Visible = true;
								digit.Font = new Font(new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif), digitHeight * 0.6f);
								PlaceControl(digit, new Rectangle(tileWidth, headerHeight, digitWidth, digitHeight));
							}
							break;
						case 9: //Text max values
							{
								// The FlowLayoutPanel wraps the sixteen tiles itself, so only the
								// panel size and tile size are set here.
								textMaxPanel.Visible = true;

								// The panel is inset by 150 in width and 100 in height and then
								// centred. At 640 x 480 it becomes 490 x 380 at (75, 50).
								panelWidth = Width - 150;
								panelHeight = Height - 100;

								textMaxPanel.Width = panelWidth;
								textMaxPanel.Height = panelHeight;
								textMaxPanel.Left = (Width - panelWidth) / 2;
								textMaxPanel.Top = (Height - panelHeight) / 2;

								foreach (Control ctrl in textMaxPanel.Controls)
								{
									// Half the panel width minus 5 and an eighth of its height
									// minus 2 leave room for each tile's 1 pixel margin. At 490 x
									// 380 a tile is 240 x 45, so two fit per row (484 of 490) and
									// eight rows (376 of 380).
									ctrl.Width = panelWidth / 2 - 5;
									ctrl.Height = panelHeight / 8 - 2;
								}
							}
							break;
						case 10: //12 configurable gauges (text)
							{
								// A 3 x 4 grid: textGauge1 to 4 fill the left column, 5 to 8 the
								// middle and 9 to 12 the right, each a quarter of the height below
								// the header.
								headerHeight = rpmGauge.Height + 4;
								digitHeight = Height - headerHeight;
								digitWidth = Width / 3;
								tileWidth = Width / 3;
								tileHeight = digitHeight / 4;

								textGauge1.Visible = true;
								textGauge2.Visible = true;
								textGauge3.Visible = true;
								textGauge4.Visible = true;
								textGauge5.Visible = true;
								textGauge6.Visible = true;
								textGauge7.Visible = true;
								textGauge8.Visible = true;
								textGauge9.Visible = true;
								textGauge10.Visible = true;
								textGauge11.Visible = true;
								textGauge12.Visible = true;
								rpmGauge.Visible = true;

								PlaceControl(textGauge1, new Rectangle(0, headerHeight, tileWidth, tileHeight));
								PlaceControl(textGauge2, new Rectangle(0, headerHeight + tileHeight, tileWidth, tileHeight));
								PlaceControl(textGauge3, new Rectangle(0, headerHeight + tileHeight * 2, tileWidth, tileHeight));
								PlaceControl(textGauge4, new Rectangle(0, headerHeight + tileHeight * 3, tileWidth, tileHeight));
								PlaceControl(textGauge5, new Rectangle(tileWidth, headerHeight, tileWidth, tileHeight));
								PlaceControl(textGauge6, new Rectangle(tileWidth, headerHeight + tileHeight, tileWidth, tileHeight));
								PlaceControl(textGauge7, new Rectangle(tileWidth, headerHeight + tileHeight * 2, tileWidth, tileHeight));
								PlaceControl(textGauge8, new Rectangle(tileWidth, headerHeight + tileHeight * 3, tileWidth, tileHeight));
								PlaceControl(textGauge9, new Rectangle(tileWidth * 2, headerHeight, tileWidth, tileHeight));
								PlaceControl(textGauge10, new Rectangle(tileWidth * 2, headerHeight + tileHeight, tileWidth, tileHeight));
								PlaceControl(textGauge11, new Rectangle(tileWidth * 2, headerHeight + tileHeight * 2, tileWidth, tileHeight));
								PlaceControl(textGauge12, new Rectangle(tileWidth * 2, headerHeight + tileHeight * 3, tileWidth, tileHeight));

								// The digit stays hidden in this template but is still sized as in
								// template 8.
								digit.Visible = false;
								digit.Font = new Font(new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif), digitHeight * 0.6f);
								PlaceControl(digit, new Rectangle(tileWidth, headerHeight, digitWidth, digitHeight));
							}
							break;
					}
				}
				else
				{
					// Portrait layouts split the control top and bottom where the landscape ones
					// split it left and right.
					switch (template)
					{
						case 0: //Single gear position indicator
							{
								digit.Visible = true;
								digit.Font = new Font(new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif), Height);
								PlaceControl(digit, new Rectangle(0, 0, Width, Height));
							}
							break;
						// halfWidth is the full width here. At 480 x 640 the digit gets the top
						// 480 x 320 with a 320 font, and the dial gets the bottom half.
						case 1: //Single gear position indicator configurable 1
							{
								halfWidth = Width;
								halfHeight = Height / 2;

								digit.Visible = true;
								digit.Font = new Font(new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif), Height * 0.5f);
								PlaceControl(digit, new Rectangle(0, 0, Width, halfHeight));

								circularGauge1.Visible = true;
								PlaceControl(circularGauge1, new Rectangle(0, halfHeight, halfWidth, halfHeight));
							}
							break;
						// Mirror of portrait template 1: the dial is on top and the digit below.
						case 2: //Single gear position indicator configurable 2
							{
								halfWidth = Width;
								halfHeight = Height / 2;

								digit.Visible = true;
								digit.Font = new Font(new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif), Height * 0.5f);
								PlaceControl(digit, new Rectangle(0, halfHeight, Width, halfHeight));

								circularGauge1.Visible = true;
								PlaceControl(circularGauge1, new Rectangle(0, 0, halfWidth, halfHeight));
							}
							break;
						// The digit spans the top half, and two dials sit side by side in the
						// bottom half.
						case 3: //Single gear position indicator configurable 3
							{
								halfWidth = Width / 2;
								halfHeight = Height / 2;

								digit.Visible = true;
								digit.Font = new Font(new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif), Height * 0.5f);
								PlaceControl(digit, new Rectangle(0, 0, Width, halfHeight));

								circularGauge1.Visible = true;
								circularGauge2.Visible = true;
								PlaceControl(circularGauge1, new Rectangle(0, halfHeight, halfWidth, halfHeight));
								PlaceControl(circularGauge2, new Rectangle(halfWidth, halfHeight, halfWidth, halfHeight));
							}
							break;
						// Mirror of portrait template 3: the dials are on top and the digit fills
						// the bottom half.
						case 4: //Single gear position indicator configurable 4
							{
								halfWidth = Width / 2;
								halfHeight = Height / 2;

								digit.Visible = true;
								digit.Font = new Font(new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif), Height * 0.5f);
								PlaceControl(digit, new Rectangle(0, halfHeight, Width, halfHeight));

								circularGauge1.Visible = true;
								circularGauge2.Visible = true;
								PlaceControl(circularGauge1, new Rectangle(0, 0, halfWidth, halfHeight));
								PlaceControl(circularGauge2, new Rectangle(halfWidth, 0, halfWidth, halfHeight));
							}
							break;
						case 5: //Single configurable indicator
							{
								circularGauge1.Visible = true;
								PlaceControl(circularGauge1, new Rectangle(0, 0, Width, Height));
							}
							break;
						// Two dials stacked, each the full width and half the height.
						case 6: //Dual configurable
							{
								halfWidth = Width;
								halfHeight = Height / 2;

								circularGauge1.Visible = true;
								circularGauge2.Visible = true;
								PlaceControl(circularGauge1, new Rectangle(0, 0, halfWidth, halfHeight));
								PlaceControl(circularGauge2, new Rectangle(0, halfHeight, Width, halfHeight));

							}
							break;
						case 7: //Quad configurable
							{
								halfWidth = Width / 2;
								halfHeight = Height / 2;

								circularGauge1.Visible = true;
								circularGauge2.Visible = true;
								circularGauge3.Visible = true;
								circularGauge4.Visible = true;

								PlaceControl(circularGauge1, new Rectangle(0, 0, halfWidth, halfHeight));
								PlaceControl(circularGauge2, new Rectangle(halfWidth, 0, halfWidth, halfHeight));
								PlaceControl(circularGauge3, new Rectangle(0, halfHeight, halfWidth, halfHeight));
								PlaceControl(circularGauge4, new Rectangle(halfWidth, halfHeight, halfWidth, halfHeight));
							}
							break;
						// The digit spans the full width of the upper half of the area under the
						// header, and the six text gauges form three columns in the bottom two of
						// four rows. At 480 x 640: header 44, digitHeight 596, tiles 160 x 149 at
						// y 342 and 491, digit 480 x 298 at y 44.
						case 8: //6 configurable gauges (text)
							{
								headerHeight = rpmGauge.Height + 4;
								digitHeight = Height - headerHeight;
								digitWidth = Width / 3;
								tileWidth = Width / 3;
								tileHeight = digitHeight / 4;

								textGauge1.Visible = true;
								textGauge2.Visible = true;
								textGauge3.Visible = true;
								textGauge4.Visible = true;
								textGauge5.Visible = true;
								textGauge6.Visible = true;
								rpmGauge.Visible = true;

								PlaceControl(textGauge1, new Rectangle(0, headerHeight + tileHeight * 2, tileWidth, tileHeight));
								PlaceControl(textGauge2, new Rectangle(0, headerHeight + tileHeight * 3, tileWidth, tileHeight));
								PlaceControl(textGauge3, new Rectangle(tileWidth, headerHeight + tileHeight * 2, tileWidth, tileHeight));
								PlaceControl(textGauge4, new Rectangle(tileWidth, headerHeight + tileHeight * 3, tileWidth, tileHeight));
								PlaceControl(textGauge5, new Rectangle(tileWidth * 2, headerHeight + tileHeight * 2, tileWidth, tileHeight));
								PlaceControl(textGauge6, new Rectangle(tileWidth * 2, headerHeight + tileHeight * 3, tileWidth, tileHeight));

								digit.Visible = true;
								digit.Font = new Font(new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif), digitHeight * 0.6f);
								PlaceControl(digit, new Rectangle(0, headerHeight, Width, digitHeight / 2));
							}
							break;
						// Same wrapping panel as the landscape version, inset 50 wide and 200
						// tall. At 480 x 640 it is 430 x 440 at (25, 100) with tiles of 210 x 53,
						// which gives two per row and eight rows.
						case 9: //Text max values
							{
								textMaxPanel.Visible = true;

								panelWidth = Width - 50;
								panelHeight = Height - 200;

								textMaxPanel.Width = panelWidth;
								textMaxPanel.Height = panelHeight;
								textMaxPanel.Left = (Width - panelWidth) / 2;
								textMaxPanel.Top = (Height - panelHeight) / 2;

								foreach (Control ctrl in textMaxPanel.Controls)
								{
									ctrl.Width = panelWidth / 2 - 5;
									ctrl.Height = panelHeight / 8 - 2;
								}
							}
							break;
						// Same 3 x 4 grid as the landscape template 10; the tile sizes come from
						// the portrait Width and Height.
						case 10: //12 configurable gauges (text)
							{
								headerHeight = rpmGauge.Height + 4;
								digitHeight = Height - headerHeight;
								digitWidth = Width / 3;
								tileWidth = Width / 3;
								tileHeight = digitHeight / 4;

								textGauge1.Visible = true;
								textGauge2.Visible = true;
								textGauge3.Visible = true;
								textGauge4.Visible = true;
								textGauge5.Visible = true;
								textGauge6.Visible = true;
								textGauge7.Visible = true;
								textGauge8.Visible = true;
								textGauge9.Visible = true;
								textGauge10.Visible = true;
								textGauge11.Visible = true;
								textGauge12.Visible = true;
								rpmGauge.Visible = true;

								PlaceControl(textGauge1, new Rectangle(0, headerHeight, tileWidth, tileHeight));
								PlaceControl(textGauge2, new Rectangle(0, headerHeight + tileHeight, tileWidth, tileHeight));
								PlaceControl(textGauge3, new Rectangle(0, headerHeight + tileHeight * 2, tileWidth, tileHeight));
								PlaceControl(textGauge4, new Rectangle(0, headerHeight + tileHeight * 3, tileWidth, tileHeight));
								PlaceControl(textGauge5, new Rectangle(tileWidth, headerHeight, tileWidth, tileHeight));
								PlaceControl(textGauge6, new Rectangle(tileWidth, headerHeight + tileHeight, tileWidth, tileHeight));
								PlaceControl(textGauge7, new Rectangle(tileWidth, headerHeight + tileHeight * 2, tileWidth, tileHeight));
								PlaceControl(textGauge8, new Rectangle(tileWidth, headerHeight + tileHeight * 3, tileWidth, tileHeight));
								PlaceControl(textGauge9, new Rectangle(tileWidth * 2, headerHeight, tileWidth, tileHeight));
								PlaceControl(textGauge10, new Rectangle(tileWidth * 2, headerHeight + tileHeight, tileWidth, tileHeight));
								PlaceControl(textGauge11, new Rectangle(tileWidth * 2, headerHeight + tileHeight * 2, tileWidth, tileHeight));
								PlaceControl(textGauge12, new Rectangle(tileWidth * 2, headerHeight + tileHeight * 3, tileWidth, tileHeight));

								digit.Visible = false;
								digit.Font = new Font(new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif), digitHeight * 0.6f);
								PlaceControl(digit, new Rectangle(tileWidth, headerHeight, digitWidth, digitHeight));
							}
							break;
					}
				}
			}
		}

		/// <summary>
		/// Moves and sizes the control to rect, given in this control's client coordinates; both
		/// branches apply the same bounds.
		/// </summary>
		private void PlaceControl(Control cont, Rectangle rect)
		{
			if (cont is Label)
			{
				Label lab = cont as Label;

				Graphics g = cont.CreateGraphics();
				SizeF sizeWithFont = g.MeasureString(lab.Text, cont.Font);

				cont.Left = rect.Left;
				cont.Top = rect.Top;
				cont.Width = rect.Width;
				cont.Height = rect.Height;
			}
			else
			{
				cont.Left = rect.Left;
				cont.Top = rect.Top;
				cont.Width = rect.Width;
				cont.Height = rect.Height;
			}
		}

		/// <summary>
		/// Left empty: the drop effect and the highlight are set in DragOver, which fires on every
		/// pointer move over the target.
		/// </summary>
		private void circularGauge2_DragEnter(object sender, DragEventArgs e)
		{
		}

		/// <summary>
		/// Only the first dragged object is considered. Its slot comes from the sender's Tag; a
		/// non-numeric or negative tag is ignored. ADC and custom channels are only accepted on text
		/// gauges, matching the drop effect chosen in DragOver.
		/// </summary>
		private void circularGauge2_DragDrop(object sender, DragEventArgs e)
		{
			OLVDataObject olvd = e.Data as OLVDataObject;

			// sender must be a Control so that its Tag can be read for the slot number.
			if (olvd != null && sender is Control)
			{
				ChannelDefinition chan = olvd.ModelObjects[0] as ChannelDefinition;

				if (chan != null)
				{
					// With no subscriber the drop is dropped here, but the highlight is still
					// cleared below.
					if (ChannelModified != null)
					{
						int tag = -1;

						// Dials, text gauges and max-value tiles reuse the same slot numbers
						// (circularGauge1, textGauge1 and textMaxValue1 all have "0"). The event
						// carries only the number, so the handler cannot tell which kind of gauge
						// was the target.
						if (int.TryParse((sender as Control).Tag.ToString(), out tag))
						{
							if (tag >= 0)
							{
								switch (chan.ChannelType)
								{
									// Custom1 up to ADC6 are contiguous in eChannelType.
									case eChannelType ct when ct >= eChannelType.Custom1 && ct <= eChannelType.ADC6:
										{
											// A dial rejects these channel types without any
											// message; DragOver has already shown None for that
											// dial.
											if (sender is TextGauge)
												ChannelModified(this, new MimicModifiedEventArgs(chan, tag));
										}
										break;
									default:
										{
											ChannelModified(this, new MimicModifiedEventArgs(chan, tag));
										}
										break;
								}
							}
						}
					}
				}
			}

			(sender as GaugeBase).Highlighted = false;
		}

		/// <summary>
		/// Decides, while the pointer moves, whether the target accepts the dragged channel, and
		/// mirrors that in the gauge highlight. Data that is not from an ObjectListView leaves
		/// e.Effect and the highlight untouched.
		/// </summary>
		private void circularGauge2_DragOver(object sender, DragEventArgs e)
		{
			OLVDataObject olvd = e.Data as OLVDataObject;

			if (olvd != null)
			{
				ChannelDefinition chan = olvd.ModelObjects[0] as ChannelDefinition;

				if (chan != null)
				{
					switch (chan.ChannelType)
					{
						// Custom1 up to ADC6 are contiguous in eChannelType.
						case eChannelType ct when ct >= eChannelType.Custom1 && ct <= eChannelType.ADC6:
							{
								if (sender is TextGauge)
								{
									// Link is the only effect offered for accepted channels, so
									// the source must allow Link for the drop to happen.
									e.Effect = DragDropEffects.Link;
									(sender as GaugeBase).Highlighted = true;
								}
								else
								{
									e.Effect = DragDropEffects.None;
									(sender as GaugeBase).Highlighted = false;
								}
							}
							break;
						default:
							{
								e.Effect = DragDropEffects.Link;
								(sender as GaugeBase).Highlighted = true;
							}
							break;
					};
				}
			}
		}

		/// <summary>
		/// Clears the highlight set in DragOver when the pointer leaves without dropping.
		/// </summary>
		private void circularGauge2_DragLeave(object sender, EventArgs e)
		{
			(sender as GaugeBase).Highlighted = false;
		}

		/// <summary>
		/// All gauges share contextMenuStrip1, so SourceControl is the gauge that was
		/// right-clicked. Max-value tiles 11 to 16 take no drops but still carry the menu and tags,
		/// so they can be cleared.
		/// </summary>
		private void clearChannelToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//If we have an object in the context of a right click operation
			if (ChannelModified != null)
			{
				int tag = -1;

				if (int.TryParse(contextMenuStrip1.SourceControl.Tag.ToString(), out tag))
				{
					// A null channel tells the subscriber to unbind the slot; AssignChannel with a
					// null channel then resets the gauge.
					if (tag >= 0)
						ChannelModified(this, new MimicModifiedEventArgs(null, tag));
				}
			}
		}

		/// <summary>
		/// Depth-first search in Controls order that skips hidden controls and returns the first
		/// GaugeBase whose Tag parses to index, or null. Because tags repeat across gauge kinds,
		/// the template decides the result: index 2 gives circularGauge3 under template 7 and
		/// textGauge3 under template 10. A control that is not a GaugeBase, or has no Tag, is
		/// searched into instead.
		/// </summary>
		protected GaugeBase FindGauge(Control ctrl, int index)
		{
			foreach (Control child in ctrl.Controls)
			{
				if (child.Visible)
				{
					if ((child is GaugeBase) && child.Tag != null)
					{
						int tag = -1;

						if (int.TryParse(child.Tag.ToString(), out tag))
						{
							if (tag == index)
								return child as GaugeBase;
						}
					}
					else
					{
						GaugeBase gb = FindGauge(child, index);

						if (gb != null)
							return gb;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// With index below 0 the channel feeds the fixed elements chosen by its type. Otherwise
		/// the channel's label, range, colours and current value are copied onto the gauge in that
		/// slot, and a null channel resets the slot.
		/// </summary>
		public void AssignChannel(Project project, ChannelDefinition chan, int index = -1)
		{
			if (index < 0)
			{
				if (chan != null)
				{
					switch (chan.ChannelType)
					{
						// The gear channel sets the digit caption and is remembered, so later
						// engine speed updates can colour the digit.
						case eChannelType.GearNumber:
							{
								// The caption comes from the GearTable lookup of the current
								// value, and the channel is kept for later colouring.
								digit.Caption = GearTable.GetDigit(chan.Current, chan.DecimalPlaces);
								gearChannel = chan;
							}
							break;
						// Engine speed values are tested against the gear channel's colour
						// limits. Nothing happens until a gear channel has been assigned.
						case eChannelType.EngineSpeed:
							{
								// Unlike UpdateChannel, this path does not store the engine speed
								// channel, so UpdateGearColour still waits for an engine speed
								// update.
								if (gearChannel != null)
								{
									Utilities.MyColor c = gearChannel.DefaultColour;

									// Every condition whose Limit is at or below the engine speed
									// overwrites c, so the last match in list order wins. With
									// limits of 9000 (amber) and 11000 (red), 10000 gives amber
									// and 11500 gives red.
									foreach (ConditionalColourItem cci in gearChannel.Conditions)
									{
										//If the gear position channel has a limit defined
										if (chan.Current >= cci.Limit)
											c = cci.Colour;
									}

									digit.ValueColour = c;
								}
							}
							break;
					}
				}
			}
			else
			{
				GaugeBase gb = FindGauge(this, index);

				if (gb != null)
				{
					// A cleared slot goes back to the designer look: "---", range 0 to 100, no
					// decimals, silver, no conditions and a value of 0.
					if (chan == null)
					{
						gb.Label = "---";
						gb.MinValue = 0;
						gb.MaxValue = 100;
						gb.DecimalPlaces = 0;
						gb.ValueColour = System.Drawing.Color.Silver;
						gb.Conditions = null;
						gb.DataValue = 0;
					}
					else
					{
						gb.Label = chan.Label;
						float min = chan.MinimumValue;
						float max = chan.MaximumValue;
						gb.DecimalPlaces = chan.DecimalPlaces;
						gb.ValueColour = chan.DefaultColour.ToColor();
						// Kept in locals so the onboard ADC case below can override them before
						// anything reaches the gauge.
						ConditionalColourList conds = chan.Conditions;

						float value = chan.Current;

						// With an onboard ADC gear sensor, the gear-position ADC is shown as a voltage, not
						// a gear. The raw count is scaled to 0-5 over 1023 steps, so a raw value
						// of 512 shows as about 2.50. Threshold colours are dropped and the range
						// is fixed at 0 to 5 to match.
						if (project.GearSensorType == eGearSensorType.Onboard_ADC)
						{
							if (chan is ADCDefinition && (chan as ADCDefinition).Usage == eUsageType.Gear_position)
							{
								value = chan.Raw * 5f / 1023f;
								conds = null;
								min = 0;
								max = 5;
							}
						}

						// Range and conditions are applied before DataValue, so the new value is
						// shown against the new settings.
						gb.MinValue = min;
						gb.MaxValue = max;
						gb.Conditions = conds;
						gb.DataValue = value;
					}
				}
			}
		}

		/// <summary>
		/// Pushes a live value. With index below 0 it finds out, from the project settings, which
		/// channel types feed the rpm gauge and the gear digit, and updates those. Otherwise only
		/// DataValue of the slot's gauge changes; the label and range stay as AssignChannel set
		/// them.
		/// </summary>
		public void UpdateChannel(Project project, ChannelDefinition chan, int index = -1)
		{
			// Both stay Unassigned when the project setting matches no case. Unassigned channels
			// never reach the comparisons below, so nothing then matches.
			eChannelType engChanType = eChannelType.Unassigned;
			eChannelType gearChanType = eChannelType.Unassigned;

			//This function gets called for every channel update anywhere, so lets restrict processing to those channels when we know we're interested in updating
			if (index < 0 && chan.ChannelType != eChannelType.Unassigned)
			{
				//We need to know which channels are assigned to the "standard" engine speed and gear position mimic elements:

				//Engine speed...
				switch (project.EngineSpeedType)
				{
					case eEngineSpeedType.CAN:
						{
							engChanType = eChannelType.EngineSpeed;
						}
						break;
					case eEngineSpeedType.Onboard_Tacho:
						{
							// With an onboard tacho, the engine speed source is whichever channel
							// type the project has given the Tacho usage.
							engChanType = project.Channels.FindUsage(eUsageType.Tacho);
						}
						break;
				}

				//Gear position...
				switch (project.GearSensorType)
				{
					case eGearSensorType.CAN:
						{
							gearChanType = eChannelType.GearNumber;
						}
						break;
					case eGearSensorType.Onboard_ADC:
						{
							// With an onboard ADC sensor, the gear source is the channel type that
							// has the Gear_position usage.
							gearChanType = project.Channels.FindUsage(eUsageType.Gear_position);
						}
						break;
				}

				//Which mimic images need updating?
				//Engine speed...
				if (chan.ChannelType == engChanType)
				{
					// The channel is stored before recolouring, so UpdateGearColour compares the
					// latest engine speed with the gear limits.
					engineSpeedChannel = chan;

					//We need to update the gear digit for this
					UpdateGearColour();

					// The rpm gauge takes its range, colour and conditions from the engine speed
					// channel on every update, not only once.
					rpmGauge.MinValue = chan.MinimumValue;
					rpmGauge.MaxValue = chan.MaximumValue;
					rpmGauge.ValueColour = chan.DefaultColour.ToColor();
					rpmGauge.Conditions = chan.Conditions;
					rpmGauge.DataValue = chan.Current;
				}
				else
				{
					//We need to update the gear digit for this
					if (chan.ChannelType == gearChanType)
					{
						digit.Caption = GearTable.GetDigit(chan.Current, chan.DecimalPlaces);
						gearChannel = chan;

						//whatever happens here, we need to update the colour of the gear number.
						UpdateGearColour();
					}
				}
			}
			else
			{
				// Also reached when index is below 0 for an Unassigned channel; no gauge has a
				// negative Tag, so nothing is found.
				GaugeBase gb = FindGauge(this, index);

				if (gb != null)
				{
					float value = chan.Current;

					if (project.GearSensorType == eGearSensorType.Onboard_ADC)
					{
						if (chan is ADCDefinition && (chan as ADCDefinition).Usage == eUsageType.Gear_position)
						{
							// Same 0 to 5 scaling as AssignChannel, so the value fits the 0 to 5
							// range that was set there.
							value = chan.Raw * 5f / 1023f;
						}
					}

					gb.DataValue = value;
				}
			}
		}

		/// <summary>
		/// Same rule as the EngineSpeed case of AssignChannel: the last gear condition whose Limit
		/// the stored engine speed reaches sets the digit colour. It does nothing until both
		/// channels have been seen.
		/// </summary>
		private void UpdateGearColour()
		{
			if (engineSpeedChannel != null && gearChannel != null)
			{
				Utilities.MyColor c = gearChannel.DefaultColour;

				foreach (ConditionalColourItem cci in gearChannel.Conditions)
				{
					//If the gear position channel has a limit defined
					if (engineSpeedChannel.Current >= cci.Limit)
						c = cci.Colour;
				}

				digit.ValueColour = c;
			}
		}
	}
}
