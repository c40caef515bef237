/*
 * Exercises the editors a property grid opens for configuration values (colour, bit mask, scale
 * curve and colour conditions) without a grid, plus the curve chart's mouse handling and the gear
 * table's serialization and change events. GridEdit plays the grid: it is both the type descriptor
 * context and the editor service, so UITypeEditor.EditValue runs as from the "..." button, and its
 * User delegate decides what happens when the editor asks for a dialog. An editor that shows its
 * dialog by itself is worked through WhileOpen instead, which polls the open modal forms from a
 * Windows Forms timer.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using BrightIdeasSoftware;
using Xunit;
using Zenretia.Config;

namespace Tests
{
    /// <summary>
    /// The property grid's side of an edit: the edited object and property, and the editor
    /// service whose ShowDialog stands for the user working the dialog.
    /// </summary>
    class GridEdit : ITypeDescriptorContext, IWindowsFormsEditorService
    {
        public object Instance { get; private set; }
        public PropertyDescriptor PropertyDescriptor { get; private set; }
        public IContainer Container { get { return null; } }
        /// <summary>
        /// Defaults to a real modal ShowDialog; tests replace it with code that works the form and
        /// returns its DialogResult, which ShowDialog hands back to the editor.
        /// </summary>
        public Func<Form, DialogResult> User = f => f.ShowDialog();

        public GridEdit(object instance, string property)
        {
            Instance = instance;
            // The indexer gives null for a property the object lacks, and Edit then fails with a
            // NullReferenceException.
            PropertyDescriptor = TypeDescriptor.GetProperties(instance)[property];
        }

        /// <summary>Opens the property's own editor, as the grid's "..." button does.</summary>
        public object Edit()
        {
            UITypeEditor editor = (UITypeEditor)PropertyDescriptor.GetEditor(typeof(UITypeEditor));
            // Only modal editors are accepted, since DropDownControl here does nothing and a
            // drop-down editor would never be worked.
            Assert.Equal(UITypeEditorEditStyle.Modal, editor.GetEditStyle(this));
            // This object is passed both as context and as service provider, so the editor finds
            // the service through GetService; the value it returns is what each test asserts.
            return editor.EditValue(this, this, PropertyDescriptor.GetValue(Instance));
        }

        public object GetService(Type t) { return t == typeof(IWindowsFormsEditorService) ? this : null; }
        public DialogResult ShowDialog(Form f) { return User(f); }
        public void OnComponentChanged() { }
        public bool OnComponentChanging() { return true; }
        public void DropDownControl(Control c) { }
        public void CloseDropDown() { }
    }

    [Collection("Config")]
    public class ConfigEditorTests
    {
        static T Field<T>(object o, string name)
        {
            // With these flags GetField finds only fields declared on the object's own class, not
            // private fields of a base class; a name not found gives null and so a
            // NullReferenceException.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static Button ButtonOf(Form f, string text)
        {
            return f.Controls.OfType<Button>().Single(b => b.Text == text);
        }

        /// <summary>
        /// Works a dialog that the code shows modally itself: once it is open, drive runs on it.
        /// Any other modal window (an error message) is closed. Returns what drive threw.
        /// </summary>
        static Exception WhileOpen<T>(Action<T> drive, Action run) where T : Form
        {
            Exception error = null;
            bool driven = false;
            // A Windows Forms timer ticks on the UI thread's message loop, so the handler runs
            // only while run pumps messages, as the modal loop of a shown dialog does.
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += delegate
            {
                // Stopped during the tick so that drive, which may pump messages itself, cannot
                // re-enter the handler; it is started again at the end.
                timer.Stop();
                // ToList takes a snapshot because closing a form removes it from
                // Application.OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !f.InvokeRequired).ToList())
                {
                    // Only the first form of type T is driven; later ones and every other modal
                    // form are just closed.
                    if (f is T && !driven)
                    {
                        driven = true;
                        try
                        {
                            drive((T)f);
                        }
                        catch (Exception e)
                        {
                            // An exception thrown inside a tick would reach the message loop
                            // instead of the test, so it is kept and returned for the caller to
                            // assert on.
                            error = e;
                        }
                    }
                    // A form that drive already closed through its OK button is no longer visible
                    // and is left alone; closing one still shown ends its modal loop so that run
                    // can return.
                    if (f.Visible)
                        f.Close();
                }
                timer.Start();
            };
            timer.Start();
            try
            {
                run();
            }
            finally
            {
                timer.Dispose();
            }
            // Without this, a dialog that never opened would pass silently, because none of
            // drive's checks would have run.
            Assert.True(driven, typeof(T).Name + " was not shown");
            return error;
        }

        [Fact]
        public void ColourEditorGivesTheChosenColour()
        {
            ChannelDefinition chan = new ChannelDefinition();
            object result = null;

            // WhileOpen<Form> takes the first modal form of any type, here the colour dialog's own
            // form.
            Exception error = WhileOpen<Form>(f =>
            {
                // Mono's colour dialog form; its owner is the ColorDialog the editor opened.
                Field<ColorDialog>(f, "owner").Color = Color.FromArgb(10, 200, 30);
                ButtonOf(f, "OK").PerformClick();
            }, () => result = new GridEdit(chan, "DefaultColour").Edit());

            Assert.True(error == null, error?.ToString());
            Assert.Equal(new Utilities.MyColor(10, 200, 30), result);
        }

        /// <summary>
        /// Worked cases: the word mask 0x1234 with bit 15 set becomes 0x9234; the byte mask keeps
        /// 0x34, and toggling bit 0 makes it 0x35.
        /// </summary>
        [Theory]
        [InlineData(CANDefinitionSize.Word, 0x1234, "checkBox15", 0x9234)]
        // A byte mask keeps its low 8 bits only.
        [InlineData(CANDefinitionSize.Byte, 0x1234, "checkBox0", 0x35)]
        public void BitmaskEditorTogglesBits(CANDefinitionSize size, int mask, string box, int expected)
        {
            CANDefinition can = new CANDefinition { Size = size, Mask = (ushort)mask };
            GridEdit edit = new GridEdit(can, "Mask");
            edit.User = f =>
            {
                f.Show();
                Application.DoEvents();
                CheckBox check = Field<CheckBox>(f, box);
                // CheckBox has no PerformClick, so its protected OnClick is invoked, which toggles
                // the box while AutoCheck is on, as it is by default.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(check, new object[] { EventArgs.Empty });
                ((Button)f.AcceptButton).PerformClick();
                // The accept button sets the form's DialogResult; that result goes back to the
                // editor as if ShowDialog had returned it.
                f.Close();
                return f.DialogResult;
            };

            Assert.Equal((ushort)expected, edit.Edit());
        }

        [Fact]
        public void ScaleCurveListAndChartEditTheSameCurve()
        {
            // The second point starts at 60, so the 100 that Reset puts there shows that Reset
            // ran.
            ADCDefinition adc = new ADCDefinition { ChannelType = eChannelType.ADC2, Label = "Oil" };
            adc.Curve.Points[1].Y = 60;
            object result = null;

            Exception error = WhileOpen<ScaleCurveForm>(f =>
            {
                ObjectListView list = Field<ObjectListView>(f, "lstPoints");
                CurveEditorBase chart = f.chart;
                // Reset puts the straight line between the limits in the chart and the list.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<Button>(f, "Reset"), new object[] { EventArgs.Empty });
                Assert.Equal(100f, chart.ScaledValues[1].Y);
                Assert.Equal(chart.ScaledValues, list.Objects.Cast<PointF>());
                // A value typed into the list moves the chart's point.
                Rectangle cell = list.Items[1].SubItems[1].Bounds;
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + 3, cell.Y + 3, 0) });
                list.Controls.OfType<TextBox>().Single().Text = "40";
                list.FinishCellEdit();
                Assert.Equal(40f, chart.ScaledValues[1].Y);
                // A point moved on the chart shows in the list.
                chart.SelectedIndex = 0;
                chart.SetScaledValue(new PointF(chart.ScaledValues[0].X, 10));
                Assert.Equal(10f, ((PointF)list.GetModelObject(0)).Y);
                // The dialog keeps its controls disabled for its first half second.
                Button ok = Field<Button>(f, "OK");
                // Waits at most 100 rounds of 20 ms, two seconds, for OK to become enabled.
                for (int i = 0; i < 100 && !ok.Enabled; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                ok.PerformClick();
            }, () => result = new GridEdit(adc, "Curve").Edit());

            Assert.True(error == null, error?.ToString());
            // The X values 0 and 1023 are Reset's limits; the Y values 10 and 40 come from the
            // chart move and the list edit.
            Assert.Equal(new[] { new PointF(0, 10), new PointF(1023, 40) }, ((ScaleCurve)result).Points);
        }

        /// <summary>
        /// Cancel must leave the list as it was (500 once, or thirteen times); OK keeps both
        /// additions, the limit of 50 and the removal of the first item.
        /// </summary>
        [Theory]
        [InlineData("OK", 1, new double[] { 50, 100 })]
        [InlineData("Cancel", 1, new double[] { 500 })]
        // The second Add reaches the 15 conditions a channel may have.
        [InlineData("Cancel", 13, new double[] { 500, 500, 500, 500, 500, 500, 500, 500, 500, 500, 500, 500, 500 })]
        // A channel without a list gets one.
        [InlineData("OK", 0, new double[] { 50 })]
        public void ColourConditionsAddEditRemove(string close, int count, double[] limits)
        {
            ChannelDefinition chan = new ChannelDefinition();
            for (int i = 0; i < count; i++)
                chan.Conditions.Add(new ConditionalColourItem { Limit = 500 });
            if (count == 0)
                chan.Conditions = null;
            ConditionalColourList conditions = chan.Conditions;
            GridEdit edit = new GridEdit(chan, "Conditions");
            // Mono's collection form: Add, Remove, OK and Cancel buttons, a list and a grid.
            edit.User = f =>
            {
                f.Show();
                ListBox list = Field<ListBox>(f, "itemsList");
                PropertyGrid grid = Field<PropertyGrid>(f, "itemDisplay");
                ButtonOf(f, "Add").PerformClick();
                ButtonOf(f, "Add").PerformClick();
                // Add stays enabled only while the list holds fewer than 15 items: 1 + 2 = 3
                // leaves it on, 13 + 2 = 15 turns it off.
                Assert.Equal(list.Items.Count < 15, ButtonOf(f, "Add").Enabled);
                TypeDescriptor.GetProperties(grid.SelectedObject)["Limit"].SetValue(grid.SelectedObject, 50.0);
                list.ClearSelected();
                list.SelectedIndex = 0;
                ButtonOf(f, "Remove").PerformClick();
                ButtonOf(f, close).PerformClick();
                return f.DialogResult;
            };

            object result = edit.Edit();

            // An existing list must come back as the same object, edited in place or left alone on
            // Cancel; only a null list is replaced by a new one.
            if (conditions != null)
                Assert.Same(conditions, result);
            Assert.Equal(limits, ((ConditionalColourList)result).Select(c => c.Limit));
        }

        static void Mouse(CurveEditorBase chart, string handler, int x, int y)
        {
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(chart, new object[] { new MouseEventArgs(MouseButtons.None, 0, x, y, 0) });
        }

        [Fact]
        public void CurveChartTakesTheMouseBeforeItsPointsArePaintedAndKeepsScaledLimits()
        {
            CurveEditorBase chart = new CurveEditorBase { XEnd = 1023, ScaleFactorX = 1, YEnd = 100, ScaleFactorY = 10 };
            // The handlers run with no points set, then with an empty array, then with two points;
            // the test fails if any of them throws.
            Mouse(chart, "OnMouseMove", 60, 60);
            Mouse(chart, "OnMouseDown", 60, 60);
            chart.Values = new PointF[0];
            Mouse(chart, "OnMouseMove", 60, 60);
            chart.Values = new[] { new PointF(0, 0), new PointF(1023, 9.5f) };
            Mouse(chart, "OnMouseMove", 60, 60);
            Mouse(chart, "OnMouseDown", 60, 60);

            // Up on a point at raw 9.5 stops at the axis end: scaled 100 is raw 10.
            chart.SelectedIndex = 1;
            chart.UpdateRawYValue(1);
            Assert.Equal(10f, chart.Values[1].Y);
        }

        [Fact]
        public void GearTableKeepsItemsAndToleranceAndNamesEachChange()
        {
            GearTable table = new GearTable { Tolerance = 350 };
            table.Add(new GearTableItem { Glyph = GearNumber._2nd, Value = 400, Ratio = 1.5 });
            table.Add(new GearTableItem { Glyph = GearNumber._3rd, Value = 300, Ratio = 1.2 });
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, table);
            stream.Position = 0;
            GearTable read = (GearTable)formatter.Deserialize(stream);

            Assert.Equal(350, read.Tolerance);
            Assert.Equal(table, read);
            Assert.Equal(1.2, read[1].Ratio);

            // A removal names the removed item; Clear resets, and a cleared item tells no more.
            List<NotifyCollectionChangedEventArgs> changes = new List<NotifyCollectionChangedEventArgs>();
            read.CollectionChanged += (s, e) => changes.Add(e);
            GearTableItem first = read[0], second = read[1];
            read.RemoveAt(0);
            read.Clear();
            second.Value = 1;
            // The joined actions pin both the order and the count of events, so a third event from
            // the item change would fail the test.
            Assert.Equal("Remove Reset", string.Join(" ", changes.Select(e => e.Action)));
            Assert.Same(first, changes[0].OldItems[0]);
        }
    }
}
