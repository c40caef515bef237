// Stands in for the ObjectListView library (namespace BrightIdeasSoftware): in-place cell editing.
// A click (or double click, as CellEditActivation says) on an editable cell opens an editor made
// for the aspect's type (check box for bool, drop-down list for an enum, number box for numbers,
// text box otherwise); CellEditStarting may change or replace it. Enter, Tab, leaving the editor or
// FinishCellEdit end the edit: CellEditValidating (Cancel keeps the editor open), CellEditFinishing
// (Cancel keeps the model unchanged), the value is written through AspectPutter or AspectName,
// then CellEditFinished. Escape or CancelCellEdit end it without writing.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public partial class ObjectListView
    {
        internal bool IsCellEditing
        {
            get { return editing != null; }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (editing != null)
                FinishCellEdit();
            base.OnMouseDown(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left && CellEditActivation == CellEditActivateMode.SingleClickAlways)
                StartCellEditAt(e.Location);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (e.Button == MouseButtons.Left && CellEditActivation == CellEditActivateMode.DoubleClick)
                StartCellEditAt(e.Location);
        }

        /// <summary>Enter and Tab end the edit, Escape cancels it, before the form sees the key.</summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (editing != null)
            {
                if (keyData == Keys.Enter || keyData == Keys.Tab)
                {
                    FinishCellEdit();
                    return true;
                }
                if (keyData == Keys.Escape)
                {
                    CancelCellEdit();
                    return true;
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        private void StartCellEditAt(Point p)
        {
            int column;
            OLVListItem item = CellAt(p, out column);
            // A click on a row's check box only checks it.
            if (item != null && column >= 0 && !(CheckBoxes && column == 0 && p.X < CellBounds(item, 0).Left + 18))
                StartCellEdit(item, column);
        }

        /// <summary>Opens the editor on a cell, unless the column is not editable or a handler cancels.</summary>
        internal void StartCellEdit(OLVListItem item, int subItemIndex)
        {
            OLVColumn column = subItemIndex < Columns.Count ? Columns[subItemIndex] as OLVColumn : null;
            if (column == null || !column.IsEditable || item.ListView != this)
                return;
            if (editing != null)
                FinishCellEdit();
            if (editing != null)
                return;
            object model = item.RowObject;
            object value = column.GetValue(model);
            Rectangle bounds = CellBounds(item, subItemIndex);
            if (column.CheckBoxes && value is bool)
            {
                // A check box cell toggles at once, through the same events as any other edit.
                CellEditEventArgs toggle = new CellEditEventArgs(column, null, bounds, item, subItemIndex);
                toggle.Value = value;
                if (CellEditStarting != null)
                    CellEditStarting(this, toggle);
                if (toggle.Cancel)
                    return;
                toggle.NewValue = !(bool)value;
                Commit(toggle);
                return;
            }

            Control editor = MakeEditor(value, column.GetValueType(model, value));
            editor.Bounds = bounds;
            CellEditEventArgs args = new CellEditEventArgs(column, editor, bounds, item, subItemIndex);
            args.Value = value;
            if (CellEditStarting != null)
                CellEditStarting(this, args);
            if (args.Control != editor)
                editor.Dispose();
            if (args.Cancel || args.Control == null)
            {
                if (args.Control != null)
                    args.Control.Dispose();
                return;
            }
            if (args.Control.Bounds.IsEmpty)
                args.Control.Bounds = bounds;
            SelectedIndex = item.Index;
            editing = args;
            Controls.Add(args.Control);
            args.Control.BringToFront();
            args.Control.Leave += Editor_Leave;
            HookKeys(args.Control);
            args.Control.Focus();
            if (args.Control is TextBox)
                ((TextBox)args.Control).SelectAll();
            else if (args.Control is UpDownBase)
                ((UpDownBase)args.Control).Select(0, args.Control.Text.Length);
        }

        /// <summary>Enter and Escape reach the list from the editor and any control inside it.</summary>
        private void HookKeys(Control control)
        {
            control.KeyDown += Editor_KeyDown;
            foreach (Control child in control.Controls)
                HookKeys(child);
        }

        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (editing == null || (sender is ComboBox && ((ComboBox)sender).DroppedDown))
                return;
            if (e.KeyCode == Keys.Enter)
                FinishCellEdit();
            else if (e.KeyCode == Keys.Escape)
                CancelCellEdit();
            else
                return;
            e.Handled = true;
            e.SuppressKeyPress = true;
        }

        private void Editor_Leave(object sender, EventArgs e)
        {
            // Ends the edit after the focus has moved, so a handler may still read the editor.
            if (editing != null && editing.Control == sender && IsHandleCreated)
                BeginInvoke(new MethodInvoker(delegate
                {
                    if (editing != null && editing.Control == sender && !editing.Control.ContainsFocus)
                        FinishCellEdit();
                }));
        }

        private static Control MakeEditor(object value, Type type)
        {
            if (type == typeof(bool))
                return new CheckBox { Checked = value is bool && (bool)value, BackColor = SystemColors.Window };
            if (type != null && type.IsEnum)
            {
                ComboBox cb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                foreach (object v in Enum.GetValues(type))
                    cb.Items.Add(v);
                cb.SelectedItem = value;
                return cb;
            }
            if ((type == typeof(float) || type == typeof(double) || type == typeof(decimal))
                && Math.Abs(System.Convert.ToDouble(value ?? 0)) < 1e15)
            {
                decimal d = System.Convert.ToDecimal(value ?? 0m, CultureInfo.InvariantCulture);
                string s = d.ToString(CultureInfo.InvariantCulture);
                int places = s.IndexOf('.') < 0 ? 0 : s.Length - s.IndexOf('.') - 1;
                return NumberBox(-1e15m, 1e15m, Math.Min(Math.Max(places, 2), 6), d);
            }
            if (type == typeof(byte) || type == typeof(sbyte) || type == typeof(short) || type == typeof(ushort)
                || type == typeof(int) || type == typeof(uint) || type == typeof(long) || type == typeof(ulong))
            {
                decimal min = System.Convert.ToDecimal(type.GetField("MinValue").GetValue(null));
                decimal max = System.Convert.ToDecimal(type.GetField("MaxValue").GetValue(null));
                return NumberBox(min, max, 0, System.Convert.ToDecimal(value ?? 0));
            }
            return new TextBox { Text = value == null ? "" : System.Convert.ToString(value, CultureInfo.CurrentCulture) };
        }

        private static NumericUpDown NumberBox(decimal min, decimal max, int places, decimal value)
        {
            NumericUpDown box = new NumericUpDown { Minimum = min, Maximum = max, DecimalPlaces = places };
            box.Value = Math.Min(max, Math.Max(min, value));
            return box;
        }

        /// <summary>The value the editor holds.</summary>
        private static object EditorValue(Control control)
        {
            if (control is NumericUpDown)
            {
                NumericUpDown box = (NumericUpDown)control;
                // Takes in text typed but not yet confirmed.
                decimal typed;
                if (decimal.TryParse(box.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out typed))
                    return Math.Round(Math.Min(box.Maximum, Math.Max(box.Minimum, typed)), box.DecimalPlaces);
                return box.Value;
            }
            if (control is CheckBox)
                return ((CheckBox)control).Checked;
            if (control is ComboBox)
            {
                ComboBox cb = (ComboBox)control;
                return cb.SelectedItem ?? cb.Text;
            }
            return control.Text;
        }

        /// <summary>Ends the current edit, writing the editor's value to the model.</summary>
        public void FinishCellEdit()
        {
            if (editing == null || ending)
                return;
            CellEditEventArgs args = editing;
            args.NewValue = EditorValue(args.Control);
            args.Cancel = false;
            ending = true;
            try
            {
                if (CellEditValidating != null)
                    CellEditValidating(this, args);
            }
            finally
            {
                ending = false;
            }
            if (args.Cancel)
            {
                // The value was refused: the editor stays open.
                if (editing == args && args.Control != null)
                    args.Control.Focus();
                return;
            }
            if (editing == args)
                Commit(args);
        }

        /// <summary>Ends the current edit, leaving the model unchanged.</summary>
        public void CancelCellEdit()
        {
            if (editing == null || ending)
                return;
            CellEditEventArgs args = editing;
            args.NewValue = args.Value;
            args.Cancel = true;
            ending = true;
            try
            {
                if (CellEditFinishing != null)
                    CellEditFinishing(this, args);
            }
            finally
            {
                ending = false;
            }
            args.Cancel = true;
            CloseEditor(args);
            if (CellEditFinished != null)
                CellEditFinished(this, args);
        }

        /// <summary>Raises CellEditFinishing, writes the new value unless cancelled, raises CellEditFinished.</summary>
        private void Commit(CellEditEventArgs args)
        {
            ending = true;
            try
            {
                if (CellEditFinishing != null)
                    CellEditFinishing(this, args);
                if (!args.Cancel)
                    args.Column.PutValue(args.RowObject, args.NewValue);
            }
            finally
            {
                ending = false;
                CloseEditor(args);
            }
            RefreshObject(args.RowObject);
            if (CellEditFinished != null)
                CellEditFinished(this, args);
        }

        private void CloseEditor(CellEditEventArgs args)
        {
            if (editing == args)
                editing = null;
            Control control = args.Control;
            if (control == null || control.Parent != this)
                return;
            control.Leave -= Editor_Leave;
            bool hadFocus = control.ContainsFocus;
            Controls.Remove(control);
            // The editor may be closed from one of its own events: it is disposed afterwards.
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(control.Dispose));
            else
                control.Dispose();
            if (hadFocus)
                Focus();
        }

        /// <summary>Drops the editor without any event, when the rows are rebuilt under it.</summary>
        private void EndEditSilently()
        {
            if (editing != null && !ending)
                CloseEditor(editing);
        }
    }
}
