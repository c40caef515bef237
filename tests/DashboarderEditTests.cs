/*
 * Drives the main window's non-public event handlers by reflection on a frmMain that is never
 * shown, and checks both the project they change and what the lists and gauges show. Every test
 * starts from NewForm, which forces a handle on every ObjectListView field, runs CreateNewProject
 * and hands back the form's private project. Call and Get reach members of any visibility. Drop,
 * Feed and EditInPlace stand in for a drag onto a list, a live value from the dash and a
 * click-edit-commit on a cell. Most tests clear Project.Dirty just before an edit, so the later
 * assertion shows that this edit set it again.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Xunit;
using Zenretia.Config;
using Zenretia.Dashboarder;

namespace Tests
{
    /// <summary>
    /// The main window's editing jobs, run through frmMain's own handlers. In the "Config"
    /// collection because Project keeps static state (CurrentProject, Changed, Loaded).
    /// </summary>
    [Collection("Config")]
    public class DashboarderEditTests
    {
        /// <summary>
        /// Covers public and non-public instance members, so designer fields and handlers are
        /// found; static members are not.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Looks a method up by name alone: an overloaded name makes GetMethod throw
        /// AmbiguousMatchException, and an unknown name gives null, so Invoke then throws
        /// NullReferenceException.
        /// </summary>
        static object Call(object o, string name, params object[] args)
        {
            try
            {
                return o.GetType().GetMethod(name, Any).Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                // Unwraps the reflection wrapper so that the handler's own exception or failed
                // assertion is what xUnit reports.
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Reads a field, not a property; the cast throws InvalidCastException if the field's value
        /// is not a T.
        /// </summary>
        static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        /// <summary>
        /// The main window on a new project, as File -> New leaves it. The window is not shown:
        /// Shown would open the test host's command line as a project file.
        /// </summary>
        static frmMain NewForm(out Project p)
        {
            frmMain f = new frmMain();
            // Mono's ListView keeps a selection only once it has a handle.
            foreach (FieldInfo field in typeof(frmMain).GetFields(Any).Where(x => x.FieldType == typeof(ObjectListView)))
                ((ObjectListView)field.GetValue(f)).Handle.ToString();
            // Runs after the handles exist, so selections made while the new project is loaded are
            // kept.
            Call(f, "CreateNewProject");
            p = Get<Project>(f, "project");
            return f;
        }

        /// <summary>Edit -> New Page with a template, then the new page selected in the list.</summary>
        static Page AddPage(frmMain f, int template)
        {
            // The template number travels in the Tag of a fresh menu item passed as sender, in
            // place of a real menu click.
            Call(f, "mnuNewPage_Click", new ToolStripMenuItem { Tag = template }, EventArgs.Empty);
            ObjectListView pages = Get<ObjectListView>(f, "lstPages");
            // The selection handler is run by hand, as a click would run it; the page returned is
            // whatever the list has selected afterwards.
            Call(f, "lstPages_SelectedIndexChanged", pages, EventArgs.Empty);
            return (Page)pages.SelectedObject;
        }

        /// <summary>
        /// With the defaults the drop lands on the list background at index -1; SourceModels holds
        /// the single model and is set by reflection because the test builds the arguments itself.
        /// </summary>
        static ModelDropEventArgs Drop(object model, DropTargetLocation where = DropTargetLocation.Background, int index = -1)
        {
            ModelDropEventArgs e = new ModelDropEventArgs();
            typeof(ModelDropEventArgs).GetProperty("SourceModels").SetValue(e, new ArrayList { model });
            e.DropTargetLocation = where;
            e.DropTargetIndex = index;
            return e;
        }

        /// <summary>Live data for a channel, as a status message from the dash gives it.</summary>
        static void Feed(ChannelDefinition c, float value)
        {
            // The maximum is set before Current, so the values these tests feed (up to 4000) lie
            // below it.
            c.MaximumValue = 10000;
            c.Current = value;
            c.Valid = true;
            // Runs last, once Current and Valid are both in place.
            c.Recalculate();
        }

        static OLVListItem Item(ObjectListView list, object model)
        {
            // ModelToItem is reached through Call and gives the list row that shows the model.
            return (OLVListItem)Call(list, "ModelToItem", model);
        }

        /// <summary>The list's own in-place editor on a cell, as a click opens it.</summary>
        static void EditInPlace(ObjectListView list, object model, OLVColumn column, Action<Control> setEditor)
        {
            // Selects the row first, then opens the editor on that row and on the column's index
            // within the list.
            list.SelectedObject = model;
            Call(list, "StartCellEdit", Item(list, model), list.Columns.IndexOf(column));
            // The editor is taken to be the list's last child control, which the started edit has
            // just added.
            setEditor(list.Controls.Cast<Control>().Last());
            // Commits through the list's normal path, so the column's setter and the form's edit
            // handlers run.
            list.FinishCellEdit();
        }

        [Fact]
        public void PagesAreAddedShownMovedAndDeleted()
        {
            Project p;
            using (frmMain f = NewForm(out p))
            {
                ObjectListView pages = Get<ObjectListView>(f, "lstPages");
                // The pages are named Page1 and Page2 in the order they are added, and the mimic
                // takes the template of the last one added (7).
                Page first = AddPage(f, 3);
                Page second = AddPage(f, 7);
                Assert.Equal(new[] { "Page1", "Page2" }, p.Pages.Select(x => x.Name));
                Assert.Equal(7, Get<mimic>(f, "mimic").Template);

                // The portrait menu item is passed as sender, which sets the project's orientation
                // and swaps the list's large image list.
                Call(f, "mnuPageOrientation_SelectedIndexChanged", Get<ToolStripMenuItem>(f, "mnuPortrait"), EventArgs.Empty);
                Assert.Equal(eOrientation.Portrait, p.Orientation);
                Assert.Same(Get<ImageList>(f, "imageListPortrait"), pages.LargeImageList);

                // Dragged above the first page: the project's order follows the list's.
                Call(f, "lstPages_ModelDropped", pages, Drop(second, DropTargetLocation.AboveItem, 0));
                // AboveItem at index 0 puts second in front of first.
                Assert.Equal(new[] { second, first }, p.Pages);
                Assert.Equal(p.Pages.Cast<object>(), pages.Objects.Cast<object>());

                // Cleared here so that the assertion below shows the delete set it again.
                p.Dirty = false;
                // Removes the selected page (second); first is selected afterwards and the title
                // gains a trailing "*".
                Call(f, "delMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { first }, p.Pages);
                Assert.Same(first, pages.SelectedObject);
                Assert.True(p.Dirty);
                Assert.EndsWith("*", f.Text);
            }
        }

        [Fact]
        public void GaugeTakesADroppedChannelAndIsCleared()
        {
            Project p;
            using (frmMain f = NewForm(out p))
            using (Form host = new Form())
            {
                // The mimic looks for its gauges among the visible controls, so it is shown on
                // its own; the window itself is not shown (see NewForm).
                mimic m = Get<mimic>(f, "mimic");
                host.Controls.Add(m);
                host.Show();
                // With template 8 the mimic shows textGauge3, the gauge that slot 2 is checked
                // against below.
                Page page = AddPage(f, 8);
                TextGauge gauge = Get<TextGauge>(m, "textGauge3");
                p.Dirty = false;

                // Assigns the dropped channel to slot 2 of the current page, and the gauge takes
                // the channel's label.
                Call(f, "mimic_ChannelModified", m, new MimicModifiedEventArgs(p.Channels[eChannelType.EngineOilTemperature], 2));
                Assert.Equal(eChannelType.EngineOilTemperature, page.Channels[2]);
                Assert.Equal("EOT", gauge.Label);
                Assert.True(p.Dirty);

                // A null channel clears the slot to Unassigned, and the gauge shows "---".
                Call(f, "mimic_ChannelModified", m, new MimicModifiedEventArgs(null, 2));
                Assert.Equal(eChannelType.Unassigned, page.Channels[2]);
                Assert.Equal("---", gauge.Label);
            }
        }

        /// <summary>
        /// The two sources are fed different values (4000 and 2500), so the number on the bar shows
        /// which channel was read.
        /// </summary>
        [Theory]
        [InlineData(eEngineSpeedType.CAN, 4000)]
        [InlineData(eEngineSpeedType.Onboard_Tacho, 2500)]
        public void RevBarFollowsTheEngineSpeedSetting(eEngineSpeedType source, double shown)
        {
            Project p;
            using (frmMain f = NewForm(out p))
            {
                AddPage(f, 8);
                p.EngineSpeedType = source;
                ADCDefinition tacho = (ADCDefinition)p.Channels[eChannelType.ADC2];
                // Marking ADC2 as a tacho input makes it the onboard speed source.
                tacho.Usage = eUsageType.Tacho;
                Feed(p.Channels[eChannelType.EngineSpeed], 4000);
                Feed(tacho, 2500);

                // The timer handler copies the live values onto the mimic, including the rev bar
                // read below.
                Call(f, "timer2_Tick", null, EventArgs.Empty);
                Assert.Equal(shown, Get<LinearGauge>(Get<mimic>(f, "mimic"), "rpmGauge").DataValue);
            }
        }

        [Fact]
        public void ChannelIsShownEditedAddedAndDeleted()
        {
            Project p;
            using (frmMain f = NewForm(out p))
            {
                ObjectListView channels = Get<ObjectListView>(f, "lstChannels");
                PropertyGrid grid = Get<PropertyGrid>(f, "propChannel");
                ToolStripMenuItem delete = Get<ToolStripMenuItem>(f, "mnuDeleteChannel");

                // The supply voltage has no scaling curve; another analogue input has one.
                foreach (eChannelType type in new[] { eChannelType.ADC6, eChannelType.ADC2 })
                {
                    channels.SelectedObject = p.Channels[type];
                    Call(f, "lstChannels_SelectedIndexChanged", channels, EventArgs.Empty);
                    Assert.Same(p.Channels[type], grid.SelectedObject);
                    Call(f, "propChannel_SelectedObjectsChanged", grid, EventArgs.Empty);
                    Assert.Equal(type == eChannelType.ADC2, TypeDescriptor.GetProperties(grid.SelectedObject)["Curve"].IsBrowsable);
                }

                // A channel dropped on the list as plain data reaches the Dropped subscribers of
                // the sink that Shown gives the list.
                bool dropped = false;
                ChannelDropSink sink = new ChannelDropSink();
                channels.DropSink = sink;
                sink.Dropped += (s, e) => dropped = true;
                // DragEventArgs takes screen coordinates, so the point 5,5 inside the list is
                // converted first.
                System.Drawing.Point at = channels.PointToScreen(new System.Drawing.Point(5, 5));
                // OnDragDrop is called on the list itself, with the channel wrapped in a
                // DataObject and Copy as both the allowed effect and the chosen effect.
                Call(channels, "OnDragDrop", new DragEventArgs(new DataObject(p.Channels[eChannelType.ADC2]), 0, at.X, at.Y, DragDropEffects.Copy, DragDropEffects.Copy));
                Assert.True(dropped);

                p.Channels[eChannelType.ADC2].Label = "OILT";
                // The label is changed on the model; the grid handler marks the project changed
                // and refreshes the row's text.
                Call(f, "propChannel_PropertyValueChanged", grid, null);
                Assert.True(p.Dirty);
                Assert.Equal("OILT", Item(channels, p.Channels[eChannelType.ADC2]).Text);

                // ADC2, a fixed channel, is still selected, so the menu leaves Delete disabled.
                Call(f, "mnuChannelsContext_Opening", null, new CancelEventArgs());
                Assert.False(delete.Enabled);
                // The new custom channel fills the Custom1 slot and becomes the list's selection.
                Call(f, "newCustomChannelToolStripMenuItem_Click", null, EventArgs.Empty);
                CustomCANDefinition custom = Assert.IsType<CustomCANDefinition>(channels.SelectedObject);
                Assert.Same(custom, p.Channels[eChannelType.Custom1]);
                Page page = AddPage(f, 8);
                // The custom channel is referenced from a page slot, from Aux2 and from a transmit
                // field, so the delete must clear all three.
                p.AssignChannel(page, 0, custom.ChannelType);
                p.Aux2.Channel1 = custom.ChannelType;
                p.TxTemplates[0].Fields[0].Channel = (byte)custom.ChannelType;

                // With the custom channel selected, the same menu now enables Delete.
                Call(f, "mnuChannelsContext_Opening", null, new CancelEventArgs());
                Assert.True(delete.Enabled);
                Call(f, "deleteToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Null(p.Channels[eChannelType.Custom1]);
                Assert.DoesNotContain(custom, channels.Objects.Cast<object>());
                // Nothing points at it any more, so a new Custom1 isn't shown in its place.
                Assert.Equal(eChannelType.Unassigned, page.Channels[0]);
                Assert.Equal(eChannelType.Unassigned, p.Aux2.Channel1);
                Assert.Equal((byte)eChannelType.Unassigned, p.TxTemplates[0].Fields[0].Channel);
            }
        }

        /// <summary>
        /// Oil pressure and ADC2 can raise an alarm, while ADC1 and the odometer cannot; the
        /// handler answers with Copy or None.
        /// </summary>
        [Theory]
        [InlineData(eChannelType.EngineOilPressure, true)]
        [InlineData(eChannelType.ADC2, true)]
        [InlineData(eChannelType.ADC1, false)]
        [InlineData(eChannelType.Odometer, false)]
        public void AlarmDropTakesOnlyChannelsThatCanAlarm(eChannelType type, bool taken)
        {
            Project p;
            using (frmMain f = NewForm(out p))
            {
                ModelDropEventArgs e = Drop(p.Channels[type]);
                Call(f, "lstAlarms_ModelCanDrop", null, e);
                Assert.Equal(taken ? DragDropEffects.Copy : DragDropEffects.None, e.Effect);
            }
        }

        [Fact]
        public void AlarmIsAddedEditedInPlaceAndDeleted()
        {
            Project p;
            using (frmMain f = NewForm(out p))
            {
                ObjectListView alarms = Get<ObjectListView>(f, "lstAlarms");
                ChannelDefinition eop = p.Channels[eChannelType.EngineOilPressure];
                // A drop on the background turns the channel's alarm on and shows its row checked.
                Call(f, "lstAlarms_ModelDropped", alarms, Drop(eop));
                Assert.True(eop.AlarmEnabled);
                Assert.True(Item(alarms, eop).Checked);

                p.Dirty = false;
                // The threshold editor is a NumericUpDown; 2.5m entered there is stored as 2.5f.
                EditInPlace(alarms, eop, Get<OLVColumn>(f, "colAlarmThreshold"), c => ((NumericUpDown)c).Value = 2.5m);
                Assert.Equal(2.5f, eop.AlarmThreshold);
                Assert.True(p.Dirty);

                // Deletes the selected alarm (eop): its alarm is turned off and the list is left
                // empty.
                Call(f, "deleteToolStripMenuItem_Click_1", null, EventArgs.Empty);
                Assert.False(eop.AlarmEnabled);
                Assert.Equal(0, alarms.Items.Count);
            }
        }

        [Fact]
        public void TransmitFieldTakesAChannelInPlace()
        {
            Project p;
            using (frmMain f = NewForm(out p))
            {
                ObjectListView templates = Get<ObjectListView>(f, "lstTemplates");
                ObjectListView fields = Get<ObjectListView>(f, "lstTemplateChannels");
                CANTransmitTemplate t = p.TxTemplates[0];
                templates.SelectedObject = t;
                // Selecting the template fills the field list that EditInPlace edits below.
                Call(f, "lstTemplates_SelectedIndexChanged", templates, EventArgs.Empty);
                CANTransmitField field = t.Fields[0];
                // A new field carries no channel (0x7F): no live value.
                Assert.Equal("-", Call(f, "getCanLiveData", field));

                // Engine speed is code 0x00.
                EditInPlace(fields, field, Get<OLVColumn>(f, "colTxMsgChannel"), c =>
                {
                    ComboBox cb = (ComboBox)c;
                    // The combo's items are CANTransmitField objects; the one whose Channel equals
                    // the engine speed code is picked.
                    cb.SelectedItem = cb.Items.Cast<CANTransmitField>().First(x => x.Channel == (byte)eChannelType.EngineSpeed);
                });
                Assert.Equal((byte)eChannelType.EngineSpeed, field.Channel);
                // The template's channel names now list the edited field.
                Assert.Equal("EngineSpeed", t.ChannelNames);
                Assert.True(p.Dirty);

                // Two bytes wide: the live value is no longer cut to its low byte.
                EditInPlace(fields, field, Get<OLVColumn>(f, "colTxMsgSize"), c => ((ComboBox)c).SelectedItem = CANDefinitionSize.Word);
                Assert.Equal(CANDefinitionSize.Word, field.Size);
                Feed(p.Channels[eChannelType.EngineSpeed], 1000);
                // 1000 comes out as four hex digits, "03E8", for a two-byte field, or as "1000" in
                // decimal, depending on the saved setting.
                Assert.Equal(Zenretia.Dashboarder.Properties.Settings.Default.CANIdsAsHex ? "03E8" : "1000", Call(f, "getCanLiveData", field));

                // The alarm field is On while any channel's Alarm is set (not negative), as its icon shows.
                field.Channel = (byte)CANTransmitFieldSpecial.Alarm;
                // 0x0101 is 257 in decimal; setting Alarm to 1 on one channel turns the field On,
                // so its live value is this OnValue.
                field.OnValue = 0x0101;
                p.Channels[eChannelType.EngineOilPressure].Alarm = 1;
                Assert.Equal(Zenretia.Dashboarder.Properties.Settings.Default.CANIdsAsHex ? "0101" : "257", Call(f, "getCanLiveData", field));
            }
        }

        [Fact]
        public void GearTableAndProjectGridEdits()
        {
            Project p;
            using (frmMain f = NewForm(out p))
            {
                ObjectListView gears = Get<ObjectListView>(f, "lstGears");
                // Each click adds one gear table item.
                Call(f, "btnNewGearTableItem_Click", null, EventArgs.Empty);
                Call(f, "btnNewGearTableItem_Click", null, EventArgs.Empty);
                Assert.Equal(2, p.GearTable.Count);

                // Sample takes the gear sensor's live raw value.
                p.GearSensorType = eGearSensorType.Onboard_ADC;
                p.Channels[eChannelType.ADC1].Raw = 612;
                p.Dirty = false;
                Call(f, "btnSample_Click", null, EventArgs.Empty);
                // The sample goes into the item selected in the list.
                Assert.Equal(612, ((GearTableItem)gears.SelectedObject).Value);
                Assert.True(p.Dirty);

                // Removes the selected item, leaving one.
                Call(f, "btnDeleteGearTableItem_Click", null, EventArgs.Empty);
                Assert.Equal(1, p.GearTable.Count);

                p.Dirty = false;
                // Switching to Calculated and running the project grid's handler makes the gear
                // ratio column visible.
                p.GearSensorType = eGearSensorType.Calculated;
                Call(f, "propProject_PropertyValueChanged", Get<PropertyGrid>(f, "propProject"), null);
                Assert.True(p.Dirty);
                Assert.True(Get<OLVColumn>(f, "colGearRatio").IsVisible);
            }
        }

        /// <summary>The general settings tab's editors write the project and mark it changed.</summary>
        [Theory]
        [InlineData("auxUsage2", "udValue1")]
        [InlineData("autoJump1", "udValue1")]
        [InlineData("GearCalcTest", "udValue")]
        public void GeneralSettingEditMarksTheProjectChanged(string editor, string box)
        {
            Project p;
            using (frmMain f = NewForm(out p))
            {
                // The jump is enabled before any page exists, so it keeps no page (-1); the
                // editors are bound again once a page is added.
                Call(Get<AutoJump>(f, "autoJump1"), "chkEnabled_Click", null, EventArgs.Empty);
                AddPage(f, 8);
                Call(f, "tabMain_SelectedIndexChanged", null, EventArgs.Empty);
                p.Dirty = false;
                // Setting Value on the editor's NumericUpDown raises its ValueChanged, as typing
                // into the box would.
                Get<NumericUpDown>(Get<Control>(f, editor), box).Value = 7;
                Assert.True(p.Dirty);
                // Each editor writes a different project value, picked here from the editor's
                // name.
                Assert.Equal(7f, editor == "auxUsage2" ? p.Aux2.Value1 : editor == "autoJump1" ? p.AutoPageJump.Value1 : p.GearCalcTest.Value);
            }
        }
    }
}
