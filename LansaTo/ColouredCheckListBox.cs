/*
 * Draws a list box where each item has a checkbox glyph, a text colour and a disabled flag. Check
 * and disabled state live in the control's own arrays, indexed by item position rather than stored
 * on the items. Clicking the glyph or pressing space toggles the check state and raises ItemTick.
 * Disabling an item also unchecks it, paints it grey and removes it from the selection. The colour
 * table can be written to and read back from a string of comma-separated ARGB integers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;


namespace LansaTo
{
    public class ColouredCheckListBox : ListBox
    {
        /// <summary>
        /// One flag per colour slot, where true means disabled; the constructor sizes it from
        /// ListColours, so it covers the same 32 positions.
        /// </summary>
        private bool[]      ListDisabled;
		/// <summary>
		/// Check state per item position, fixed at 100 entries whatever Items.Count is;
		/// SetItemChecked writes here and OnDrawItem reads it.
		/// </summary>
		private bool[]		ItemChecked = new bool[100];
  		private Color[]     ListColours;

		/// <summary>
		/// Returns the array field itself, so callers that write into it change the drawing colours
		/// without triggering an Invalidate.
		/// </summary>
		public Color[] ListOfColours{ get {return ListColours;} }
        protected int lastSelected = -1;

		public ColouredCheckListBox()
        {
		    // Entry i is the text colour for item i, and some colours repeat, e.g. DarkOrange at
		    // positions 4 and 12.
		    ListColours = new Color[] { Color.DeepSkyBlue,
                        Color.Crimson,
                        Color.Blue,
                        Color.DarkOliveGreen,
                        Color.DarkOrange,
                        Color.DarkCyan,
                        Color.DarkViolet,
                        Color.IndianRed,
                        Color.MediumPurple,
                        Color.DarkSalmon,
                        Color.Maroon,
                        Color.DarkSeaGreen,
                        Color.DarkOrange,
                        Color.DarkSalmon,
                        Color.DarkSlateGray,
                        Color.BlueViolet,
                        Color.Chartreuse,
                        Color.Coral,
                        Color.Crimson,
                        Color.DarkCyan,
                        Color.DarkGreen,
                        Color.PaleVioletRed,
                        Color.Aqua,
                        Color.DarkGoldenrod,
                        Color.Gold,
                        Color.Fuchsia,
                        Color.MediumSeaGreen,
                        Color.SaddleBrown,
                        Color.MediumOrchid,
                        Color.MediumSlateBlue,
                        Color.MediumVioletRed,
                        Color.MediumSpringGreen
                            };
		
            // Must run after the colour table is built so both arrays have the same length.
            this.ListDisabled = new bool[ListColours.Length];
			// Owner drawing sends every item through OnDrawItem, which paints the glyph and the
			// coloured text.
			this.DrawMode = DrawMode.OwnerDrawFixed;
		}

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // Captured before disabled entries are removed, so the base handler runs only when
            // SelectedIndex is unchanged after the removal.
            int lastsel = SelectedIndex;
            
            // remove any selections of disabled items...
            System.Collections.Generic.List<int> removedSelections = 
                new System.Collections.Generic.List<int>();

            
            for(int i = 0; i<this.SelectedIndices.Count; i++)
            {
                if(ListDisabled[this.SelectedIndices[i]])
                {
                    removedSelections.Add(this.SelectedIndices[i]);
                    this.SelectedIndices.Remove(this.SelectedIndices[i]);
                }
            }

            if (lastsel == this.SelectedIndex)
            {
                base.OnSelectedIndexChanged(e);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            const int WIDTH_OFFSET = 1;

            // -1 means no item was hit; clicks on disabled items do nothing here but still reach
            // the base handler.
            int index = this.IndexFromPoint(e.Location);

            if ((index != -1) && (!ListDisabled[index]))
            {
                CheckState oldState = (ItemChecked[index] ? CheckState.Checked : CheckState.Unchecked);

                var itemSize = this.GetItemRectangle(index);

                // Fallback width, replaced by the renderer's measured glyph width below.
                int checkBoxsize = 2;

                {
                    CheckBoxState _checkBoxState = (ItemChecked[index] ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);


                    // A temporary Graphics is needed because the glyph is measured outside a paint
                    // event; it is disposed right after.
                    Graphics g = this.CreateGraphics();
                    
                    checkBoxsize = CheckBoxRenderer.GetGlyphSize(g, _checkBoxState).Width;

                    g.Dispose();

                }

                // Centres the glyph vertically, e.g. a 13-pixel glyph in a 17-pixel row gives
                // (17-13)/2 = 2; negative results clamp to 0.
                int yOffset = Math.Max((itemSize.Height - checkBoxsize) / 2, 0);

                // Applies when the glyph is taller than the row, e.g. glyph 13 and row 10 give 0
                // above, then 10-13 = -3, so the glyph is bottom-aligned.
                if ((yOffset + checkBoxsize) > itemSize.Height)
                {
                    yOffset = itemSize.Height - checkBoxsize;
                }

                // The hit box for the glyph sits one pixel in from the item's left edge.
                Rectangle checkBoxBounds = new Rectangle(
                    itemSize.X + WIDTH_OFFSET, itemSize.Y + yOffset, checkBoxsize, checkBoxsize);


                // In right-to-left layout the hit box is mirrored to one pixel in from the right
                // edge.
                if (this.RightToLeft == RightToLeft.Yes)
                {
                    checkBoxBounds.X = itemSize.X + itemSize.Width - checkBoxsize - WIDTH_OFFSET;
                }

                // Any click on an enabled row selects it, whether or not it lands on the checkbox.
                this.SelectedIndex = index;

                if (checkBoxBounds.Contains(e.Location))
                {
                    // ItemTick fires before the toggle, so handlers get the pending state as
                    // NewValue while ItemChecked still holds the old value.
                    if (this.ItemTick != null)
                    {
                        this.ItemTick(this, new ItemCheckEventArgs(index, (ItemChecked[index] ? CheckState.Unchecked : CheckState.Checked), oldState));
                    }

                    this.SetItemChecked(index, !ItemChecked[index]);
                }
            }
            base.OnMouseClick(e);
        }

        /// <summary>
        /// Stores the state and repaints; no event is raised, so changes made from code are silent.
        /// </summary>
        public void SetItemChecked(int index, bool value)
        {
            ItemChecked[index] = value;
            this.Invalidate();
        }

        /// <summary>
        /// Only Checked maps to true, so Indeterminate is stored as unchecked.
        /// </summary>
        public void SetItemCheckState(int index, CheckState check)
        {
            SetItemChecked(index, (check == CheckState.Checked));
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Every key press is marked handled, not only the space bar.
            e.Handled = true;

            if ((e.KeyChar == ' ') && (this.SelectedIndex >= 0) && (!ListDisabled[this.SelectedIndex]))
            {
                // The toggle happens only when an ItemTick handler is attached, and unlike a click
                // the state is flipped before the event is raised.
                if (this.ItemTick != null)
                {
                    CheckState oldState = (ItemChecked[this.SelectedIndex] ? CheckState.Checked : CheckState.Unchecked); 

                    SetItemChecked(this.SelectedIndex, !ItemChecked[this.SelectedIndex]);

                    this.ItemTick(this, new ItemCheckEventArgs(this.SelectedIndex,
                        (oldState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked), oldState));
                }
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Skips the -1 index a list box can pass when drawing an empty area.
            if ((e.Index >= 0) && (e.Index < Items.Count))
            {
                // The glyph width doubles as its height for centring, and the glyph's left margin
                // equals its top margin; the text starts one row-height in from the left.
                Size glyphSize = CheckBoxRenderer.GetGlyphSize(e.Graphics, CheckBoxState.MixedNormal);
                int yOffset = (e.Bounds.Height - glyphSize.Width) / 2;
                string text = this.Items[e.Index].ToString();
                bool itemChecked = ItemChecked[e.Index];
               
                System.Drawing.StringFormat sf = new StringFormat();

                {
                    sf.LineAlignment = StringAlignment.Center;
                }

                // Disabled rows get a grey fill, an unchecked glyph and light text, and return
                // before the normal background and colour are drawn.
                if (ListDisabled[e.Index])
                {
                    e.Graphics.FillRectangle(Brushes.LightGray, e.Bounds);

                    CheckBoxRenderer.DrawCheckBox(e.Graphics,
                                                           new Point(yOffset, e.Bounds.Top + yOffset),
                                                           CheckBoxState.UncheckedNormal);
                    
                    e.Graphics.DrawString(text, this.Font, 
                        SystemBrushes.ControlLightLight,
                        new Rectangle(e.Bounds.Height, e.Bounds.Top,
                                      e.Bounds.Width - e.Bounds.Height, e.Bounds.Height), sf);
					
                    return;
                }

                e.DrawBackground();

                CheckBoxRenderer.DrawCheckBox(e.Graphics,
                                                       new Point(yOffset, e.Bounds.Top + yOffset),
                                                       (itemChecked ? CheckBoxState.CheckedNormal  : CheckBoxState.UncheckedNormal));

                // The text colour comes from the table by item position, so item i uses
                // ListColours[i].
                Brush _brush = new SolidBrush(ListColours[e.Index]);
                
                e.Graphics.DrawString(text, this.Font, _brush,
                    new Rectangle(e.Bounds.Height, e.Bounds.Top,
                                  e.Bounds.Width - e.Bounds.Height, e.Bounds.Height), sf);
                _brush.Dispose();
            }
        }

        /// <summary>
        /// Writes each colour as a signed ARGB integer joined by commas, e.g. opaque red 0xFFFF0000
        /// becomes -65536.
        /// </summary>
        public string ColoursToString()
        {
            string colours = "";

            for (int i = 0; i < ListColours.Length; i++)
            {
                int argb = ListColours[i].ToArgb();
                colours += argb.ToString();

                if (i < (ListColours.Length - 1))
                    colours += ',';
            }
            return colours;
        }

        /// <summary>
        /// Parses the format ColoursToString writes and does not change ListColours. The result has
        /// at least 23 entries, with unused slots left as the default Color. Int32.Parse throws on
        /// any non-numeric part.
        /// </summary>
        public Color[] ColoursFromString(String str)
        {
            Color[] colours = new Color[23];
            string[] strArray = new String[23];

            strArray = str.Split(',');
            if (strArray.Length > colours.Length)
                colours = new Color[strArray.Length];

            for (int i = 0; i < strArray.Length; i++)
            {
                int argb = Int32.Parse(strArray[i]);
                colours[i] = Color.FromArgb(argb);
            }

            return colours;
        }

        /// <summary>
        /// Any index outside the current items, including every index when the list is empty,
        /// returns Pink instead of throwing.
        /// </summary>
        public Color GetColour(int Index)
        {
            if ((Index >= 0) && (Index < this.Items.Count))
            {
                return ListColours[Index];
            }
            else
            {
                return Color.Pink;
            }
        }
        public void SetColour(int Index, Color Colour)
        {
            // Only existing items can be recoloured, so a colour cannot be set before its item is
            // added.
            if ((Index >= 0) && (Index < this.Items.Count))
            {
                    ListColours[Index] = Colour;
                    this.Invalidate();
            }
        }

        public bool GetEnabled(int Index)
        {
            if ((Index >= 0) && (Index < this.Items.Count))
            {
                return !this.ListDisabled[Index];
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Disabling clears the check so a disabled item never reads as checked; re-enabling leaves
        /// it unchecked.
        /// </summary>
        public void SetEnabled(int Index, bool value)
        {
            if ((Index >= 0) && (Index < this.Items.Count))
            {
                this.ListDisabled[Index] = !value;
                if (!value)
                {
                    this.ItemChecked[Index] = false;
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// Raised only for toggles made by the user; the args carry the index, the new state and
        /// the previous state.
        /// </summary>
        public event EventHandler<ItemCheckEventArgs> ItemTick;
    }
}
