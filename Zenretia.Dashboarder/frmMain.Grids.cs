/*
 * Event handlers for the main form's channel list, gear table, property grids, CAN transmit
 * templates, alarm list, menus and dashboard mimic. A timer drains the shared newMessages
 * collection under thisLock, redrawing changed channel rows and passing values to the mimic gauges
 * of the selected page. The project and channel property grids hide properties that do not apply
 * by setting each descriptor's browsable flag and then refreshing; the gridRefreshing flag stops
 * the refresh from re-entering those handlers. Transmit-field and alarm cells are edited with
 * ComboBoxes built when the edit starts and read back when it finishes, and a two-byte transmit
 * field claims the row after it as its upper byte. Almost every edit sets project.Dirty.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;

using System.IO;
using System.Xml.Serialization;

using Zenretia.Config;
using SerialComms;
using OrderedPropertyGrid;

namespace Zenretia.Dashboarder
{
  public partial class frmMain : Form
  {
    # region Timer handler
    
    /// <summary>
    /// Runs on the UI thread. Each ChannelDefinition in newMessages has its row redrawn and, when a
    /// page is selected, is passed to the mimic.
    /// </summary>
    private void timer2_Tick(object sender, EventArgs e)
    {
      // Reading and clearing newMessages both happen inside one lock on thisLock, so an entry
      // added under the same lock is either handled in this tick or left for the next one, never
      // cleared without being seen.
      lock (thisLock)
      {
        // Refresh any channel values viewed
        Page page = lstPages.SelectedObject as Page;

        foreach (ChannelDefinition channel in newMessages)
        {
          lstChannels.RefreshObject(channel);
          if (page != null)
          {
            // A channel type can sit in more than one slot of a page, so every matching slot index
            // is updated, not just the first.
            for (int i = 0; i < page.Channels.Length; i++)
            {
              if (page.Channels[i] == channel.ChannelType)
              {
                mimic.UpdateChannel(project, channel, i);
              }
            }
            // The else-if chain picks at most one branch per channel, chosen by where the project
            // takes engine speed and gear from. Index -1 hands the channel to the mimic without
            // tying it to any page slot.
            if (project.EngineSpeedType == eEngineSpeedType.CAN
            && channel.ChannelType == eChannelType.EngineSpeed)
            {
              mimic.UpdateChannel(project, channel, -1);
            }
            else if (project.EngineSpeedType == eEngineSpeedType.Onboard_Tacho
            && channel is ADCDefinition
            && (channel as ADCDefinition).Usage == eUsageType.Tacho)
            {
              mimic.UpdateChannel(project, channel, -1);
            }
            else if (project.GearSensorType == eGearSensorType.CAN
            && channel.ChannelType == eChannelType.GearNumber)
            {
              mimic.UpdateChannel(project, channel, -1);
            }
            else if (project.GearSensorType == eGearSensorType.Onboard_ADC
            && channel is ADCDefinition
            && (channel as ADCDefinition).Usage == eUsageType.Gear_position)
            {
              mimic.UpdateChannel(project, channel, -1);
            }
          }
        }
        // Everything in the collection was handled above, so it is emptied for the next batch.
        newMessages.Clear();

        // Refresh the bound channel boxes in the CAN transmit templates
        if (lstTemplateChannels.Objects != null)
        {
          // Every transmit-field row is redrawn on each tick, so values shown in those rows follow
          // the incoming data.
          foreach (object rowObject in lstTemplateChannels.Objects)
          {
            lstTemplateChannels.RefreshObject(rowObject);
          }
        }
      }
    }

    #endregion

    #region Gear table event handlers
    
    /// <summary>
    /// Adds a default GearTableItem, reloads the list from project.GearTable and selects the new
    /// row.
    /// </summary>
    private void btnNewGearTableItem_Click(object sender, EventArgs e)
    {
      if (project != null)
      {
        GearTableItem gear = new GearTableItem();
        project.AddGear(gear);
        lstGears.SetObjects(project.GearTable);
        // The ratio column applies only to calculated gears; the value column and sample button
        // apply to every other sensor type, so exactly one of the two columns is visible.
        colGearRatio.IsVisible = (project.GearSensorType == eGearSensorType.Calculated);
        colGearValue.IsVisible = !(project.GearSensorType == eGearSensorType.Calculated);
        btnSample.Visible = !(project.GearSensorType == eGearSensorType.Calculated);
        lstGears.RebuildColumns();
        lstGears.SelectedObject = gear;
      }
    }
    
    /// <summary>
    /// Copies the gear sensor channel's current Raw reading into the selected gear's Value. Nothing
    /// happens when no gear sensor channel is set.
    /// </summary>
    private void btnSample_Click(object sender, EventArgs e)
    {
      if (project != null && lstGears.SelectedObject != null)
      {
        ChannelDefinition c = project.GearSensorChannel;
        if (c != null)
        {
          (lstGears.SelectedObject as GearTableItem).Value = (ushort)c.Raw;
          project.Dirty = true;
          lstGears.RefreshObject(lstGears.SelectedObject);
        }
      }
    }
    
    /// <summary>
    /// After removal, the selection stays at the same position or moves to the new last row. For
    /// example, deleting row 2 of 3 leaves 2 rows and selects row 1; deleting the only row gives
    /// Count - 1 = -1, which leaves nothing selected.
    /// </summary>
    private void btnDeleteGearTableItem_Click(object sender, EventArgs e)
    {
      if (project != null && lstGears.SelectedObject != null)
      {
        int i = lstGears.SelectedIndex;
        GearTableItem gear = lstGears.SelectedObject as GearTableItem;
        project.RemoveGear(gear);
        lstGears.SetObjects(project.GearTable);
        lstGears.SelectedIndex = Math.Min(i, project.GearTable.Count - 1);
      }
    }

		/// <summary>
		/// Marks the project changed after any gear cell edit and redraws the selected row.
		/// </summary>
		void lstGears_CellEditFinished(object sender, BrightIdeasSoftware.CellEditEventArgs e)
		{
      if (project != null)
      {
        project.Dirty = true;
      }
      lstGears.RefreshObject(lstGears.SelectedObject);
		}

    #endregion

    #region Project grid event handlers
    
    /// <summary>
    /// A change to one project property can change which others apply, so the visibility pass is
    /// run again after the mimic is redrawn.
    /// </summary>
    void propProject_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
    {
      project.Dirty = true;
      DrawMimic();
      propProject_SelectedObjectsChanged(s, e);
    }

    #endregion

    #region Main menu event handlers
    
    /// <summary>
    /// Picks an image, lets the Splash dialog prepare it, then queues the image as
    /// WriteSplashMessage chunks followed by a ResetMessage.
    /// </summary>
    private void sendSplashScreenToDashboardToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // The dialog title gives the size limit for the project's orientation: 320 x 240 for
      // landscape and 240 x 320 for any other orientation.
      if (project.Orientation == eOrientation.Landscape)
      {
        dlgOpenImage.Title = "Open image file - image will be clipped to 320 x 240 pixels maximum size";
      }
      else
      {
        dlgOpenImage.Title = "Open image file - image will be clipped to 240 x 320 pixels maximum size";
      }
      if (dlgOpenImage.ShowDialog() == DialogResult.OK)
      {
        Splash splash = new Splash();
        splash.Orientation = project.Orientation;
        splash.Pathname = dlgOpenImage.FileName;
        if (splash.ShowDialog() == DialogResult.OK)
        {
          byte[] imageData = splash.Stream.ToArray();
          int transferLength = imageData.Length;
          int start = 0;
          int messageCount = 0;
          // On the first pass xferSize is 0, so start and transferLength do not change; every
          // later pass sends up to CONFIG_XFER_SIZE bytes. With a 600-byte image and a transfer
          // size of 256, the messages are the header, then 256, 256 and 88 bytes, so messageCount
          // ends at 4.
          while (transferLength > 0)
          {
            int xferSize;
            if (messageCount == 0)
            {
              // First message needs to describe the whole file
              xferSize = 0;
            }
            else
            {
              xferSize = Math.Min(SerialEncDec.CONFIG_XFER_SIZE, transferLength);
            }
            WriteSplashMessage message = new WriteSplashMessage();
            message.Data = new byte[xferSize];
            Array.Copy(imageData, start, message.Data, 0, xferSize);
            message.StartLocation = start;
            message.Length = xferSize;
            CommsManager.AddMessage(message);
            // The first (empty) message is queued four times in all, but it adds only one to
            // messageCount.
            if (messageCount == 0)
            {
              CommsManager.AddMessage(message);
              CommsManager.AddMessage(message);
              CommsManager.AddMessage(message);
            }
            transferLength -= xferSize;
            start += xferSize;
            messageCount++;
          }
          // The progress maximum is messageCount. An empty image queues no chunks, but it still
          // starts progress at 0 and queues the reset.
          frmProgress.StartProgress("Send Splash To Dashboard", 0, messageCount, true);
          CommsManager.AddMessage(new ResetMessage());
        }
      }
    }

    private void clearSplashScreenToolStripMenuItem_Click(object sender, EventArgs e)
    {
      CommsManager.AddMessage(new ClearSplashMessage());
    }

    private void resetDashboardToolStripMenuItem_Click(object sender, EventArgs e)
    {
      CommsManager.AddMessage(new ResetMessage());
    }

    # endregion
    
    #region Channel grid event handlers
    
    /// <summary>
    /// Colours cells from the project's speed sources and the channel's alarm and validity state.
    /// </summary>
    void lstChannels_FormatCell(object sender, BrightIdeasSoftware.FormatCellEventArgs e)
    {
      ChannelDefinition channel = e.Model as ChannelDefinition;

      // The engine speed channel is greyed out when speed comes from the onboard tacho, and the
      // ground speed channel is greyed out when it comes from the onboard sensor. These colours
      // apply to every column of that row.
      if ((project.EngineSpeedType == eEngineSpeedType.Onboard_Tacho && channel.ChannelType == eChannelType.EngineSpeed)
      || (project.GroundSpeedType == eGroundSpeedType.Onboard_Sensor
      && channel.ChannelType == eChannelType.GroundSpeed))
      {
        // This channel is not in use
        e.SubItem.ForeColor = Color.Silver;
        e.SubItem.BackColor = Color.White;
      }
      else if (e.Column == colChannelAbbr)
      {
        // A negative Alarm shows normal colours; zero or more marks the abbreviation white on red.
        e.SubItem.ForeColor = (channel.Alarm < 0)? Color.Black: Color.White;
        e.SubItem.BackColor = (channel.Alarm < 0)? Color.White: Color.Red;
      }
      else if (e.Column == colChannelRaw || e.Column == colChannelValue)
      {
        // Raw and value cells of channels that are not Valid are drawn in gray.
        e.SubItem.ForeColor = (channel.Valid)? Color.Black: Color.Gray;
      }
    }

		void lstChannels_MouseHover(object sender, EventArgs e)
		{}

    /// <summary>
    /// The tooltip is the channel's name. ADC channels other than ADC6 also show their Usage, as in
    /// "name usage".
    /// </summary>
    void lstChannels_CellToolTipShowing(object sender, BrightIdeasSoftware.ToolTipShowingEventArgs e)
    {
      if (e.Item != null)
      {
        ChannelDefinition channel = e.Item.RowObject as ChannelDefinition;
        e.Text = channel.Name;
        if (channel is ADCDefinition
        && channel.ChannelType != eChannelType.ADC6)
        {
          e.Text = string.Format("{0} {1}", channel.Name, (channel as ADCDefinition).Usage);
        }
      }
    }

    void lstChannels_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The channel property grid always shows the row selected in the channel list.
      propChannel.SelectedObject = lstChannels.SelectedObject;
    }

    /// <summary>
    /// Groups the channel list into channels received over CAN and the dash's own inputs.
    /// </summary>
    private object GroupKeyGetter(object rowObject)
    {
      ChannelDefinition channel = rowObject as ChannelDefinition;
      // Any channel that is not a CANDefinition, of whatever kind, falls in the "Onboard" group.
      return channel is CANDefinition ? "CAN" : "Onboard";
    }

    /// <summary>
    /// The list's own channels are already in it, so dropping them again adds nothing. DBC
    /// signals and OBD2 PIDs set up the CAN channel they are dropped on.
    /// </summary>
    void lstChannels_ModelCanDrop(object sender, BrightIdeasSoftware.ModelDropEventArgs e)
    {
      // Handled is set and Effect is cleared first, so every early return below refuses the drop.
      // Only the first dragged model is checked.
      e.Handled = true;
      e.Effect = DragDropEffects.None;
      if (project == null || e.SourceModels == null || e.SourceModels.Count == 0)
      {
        return;
      }
      if (e.SourceModels[0] is ChannelDefinition)
      {
        e.InfoMessage = "Channel already in the channel list";
        return;
      }
      DBCSignal signal = e.SourceModels[0] as DBCSignal;
      if (signal != null)
      {
        // A DBC signal sets up the CAN channel it is dropped on.
        if (!(e.TargetModel is CANDefinition))
        {
          e.InfoMessage = "Drop the signal onto a CAN channel";
        }
        else if (signal.Rtype == Kvaser.Kvadblib.Kvadblib.SignalType.Float
        || signal.Rtype == Kvaser.Kvadblib.Kvadblib.SignalType.Double
        || DBCSignalBytes(signal) > 2)
        {
          e.InfoMessage = "Signal does not fit in a byte or word";
        }
        else
        {
          e.Effect = DragDropEffects.Copy;
        }
        return;
      }
      // Only a PID that holds at least one byte can be dropped, and only onto a CAN channel.
      OBD2PID pid = e.SourceModels[0] as OBD2PID;
      if (pid != null)
      {
        // An OBD2 PID sets up the CAN channel it is dropped on.
        if (!(e.TargetModel is CANDefinition))
          e.InfoMessage = "Drop the PID onto a CAN channel";
        else if (pid.Bytes == 0)
          e.InfoMessage = "This PID holds no value";
        else
          e.Effect = DragDropEffects.Copy;
        return;
      }
    }

    /// <summary>
    /// Relies on ModelCanDrop having accepted the drop. It configures the target CAN channel from
    /// the first dropped model; any other pairing does nothing.
    /// </summary>
    void lstChannels_ModelDropped(object sender, BrightIdeasSoftware.ModelDropEventArgs e)
    {
      e.Handled = true;
      if (e.SourceModels[0] is DBCSignal && e.TargetModel is CANDefinition)
      {
        SetFromDBCSignal(e.TargetModel as CANDefinition, e.SourceModels[0] as DBCSignal);
        return;
      }
      if (e.SourceModels[0] is OBD2PID && e.TargetModel is CANDefinition)
      {
        (e.SourceModels[0] as OBD2PID).SetUp(e.TargetModel as CANDefinition);
        lstChannels.RefreshObject(e.TargetModel);
        propChannel.Refresh();
        project.Dirty = true;
        return;
      }
    }

    /// <summary>
    /// Bytes a DBC signal spans from the byte that holds its start bit (the lowest bit of an
    /// Intel signal, the highest bit of a Motorola one).
    /// </summary>
    private static int DBCSignalBytes(DBCSignal signal)
    {
      // In Intel order the start bit counts from the bottom of its byte; in Motorola order it
      // counts from the top. Example: Intel start 12, length 10 gives bitInByte 4 and (4 + 10 + 7)
      // / 8 = 2 bytes. Motorola start 7, length 8 gives 0 and 1 byte.
      int bitInByte = signal.Encoding == Kvaser.Kvadblib.Kvadblib.SignalEncoding.Intel ? signal.Startbit % 8 : 7 - signal.Startbit % 8;
      return (bitInByte + signal.Length + 7) / 8;
    }

    /// <summary>
    /// Reads the signal where the DBC file puts it: its first byte, one or two bytes in the
    /// signal's byte order, its bits masked, and value = raw x factor + offset.
    /// </summary>
    private void SetFromDBCSignal(CANDefinition def, DBCSignal signal)
    {
      bool intel = signal.Encoding == Kvaser.Kvadblib.Kvadblib.SignalEncoding.Intel;
      bool signed = signal.Rtype == Kvaser.Kvadblib.Kvadblib.SignalType.Signed;
      int bytes = DBCSignalBytes(signal);
      def.Id = (uint)signal.Message.Id;
      // The byte that holds the start bit is read first. For Intel order that is the low byte,
      // read little-endian; for Motorola order it is the high byte, read big-endian.
      def.Position = signal.Startbit / 8;
      if (bytes == 1)
        def.Size = signed ? CANDefinitionSize.Signed_Byte : CANDefinitionSize.Byte;
      else
        def.Size = signed ? CANDefinitionSize.Signed_Word : CANDefinitionSize.Word;
      def.Endian = intel ? CANDefinitionEnd.Little : CANDefinitionEnd.Big;
      // Lowest bit of the signal within the byte or word read.
      int lowBit = intel ? signal.Startbit % 8 : signal.Startbit % 8 + 8 * (bytes - 1) - (signal.Length - 1);
      def.Mask = (ushort)(((1 << signal.Length) - 1) << lowBit);
      def.FormatType = CANDefinitionType.Simple;
      def.PreOffset = 0;
      def.Scale = (float)signal.Factor;
      def.Divisor = 1;
      def.PostOffset = (float)signal.Offset;
      // Many files give [0|0] for a signal without limits; the channel keeps its own limits then.
      if (signal.Maxval > signal.Minval)
      {
        def.MinimumValue = (float)signal.Minval;
        def.MaximumValue = (float)signal.Maxval;
      }
      lstChannels.RefreshObject(def);
      propChannel.Refresh();
      project.Dirty = true;
    }
    
    # endregion

    #region Property grid event handlers

    // Mono's PropertyGrid.Refresh sets SelectedObjects again, which raises SelectedObjectsChanged
    // anew; while a grid refreshes from its own handler the handlers do nothing.
    bool gridRefreshing;

    /// <summary>
    /// Does nothing while a grid refresh it started is under way. Otherwise it sets each project
    /// property's browsable flag from project.PropertyShown and redraws the grid.
    /// </summary>
    void propProject_SelectedObjectsChanged(object sender, EventArgs e)
    {
      if (gridRefreshing)
        return;
      foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(project))
      {
        descriptor.SetBrowseableAttribute(project.PropertyShown(descriptor));
      }
      // The flag stays set only around Refresh, so the SelectedObjectsChanged that Refresh raises
      // returns at once and does not loop.
      gridRefreshing = true;
      propProject.Refresh();
      gridRefreshing = false;
      if (project != null)
      {
        // The channel rows are redrawn as well, because lstChannels_FormatCell greys channels
        // according to the project's engine and ground speed sources.
        lstChannels.RefreshObjects(project.Channels);
      }
    }

    /// <summary>
    /// Each kind of channel says which of its properties apply (ADC usage, CAN format, odometer);
    /// the others are hidden before the grid redraws.
    /// </summary>
    void propChannel_SelectedObjectsChanged(object sender, EventArgs e)
    {
      if (gridRefreshing)
        return;
      object channel = propChannel.SelectedObject;
      if (channel != null)
      {
        foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(channel))
        {
          // Channel kinds other than ADC, CAN and odometer leave every property shown.
          bool shown = true;
          if (channel is ADCDefinition)
            shown = (channel as ADCDefinition).PropertyShown(descriptor);
          else if (channel is CANDefinition)
            shown = (channel as CANDefinition).PropertyShown(descriptor);
          else if (channel is OdometerDefinition)
            shown = (channel as OdometerDefinition).PropertyShown(descriptor);
          descriptor.SetBrowseableAttribute(shown);
        }
      }
      gridRefreshing = true;
      propChannel.Refresh();
      gridRefreshing = false;
    }

    /// <summary>
    /// Also raised by the colour conditions editor. The project is told of the change (which
    /// marks it changed and refreshes the lists and mimic), then the visible properties are
    /// worked out again, since a new usage or format shows others.
    /// </summary>
    void propChannel_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
    {
      // The channel is read from the grid itself, because this handler is also called for changes
      // made outside the grid.
      ChannelDefinition channel = propChannel.SelectedObject as ChannelDefinition;
      if (project != null && channel != null)
      {
        project.ModifyChannel(channel);
      }
      propChannel_SelectedObjectsChanged(s, e);
    }

    #endregion

    #region Gear table event handlers
    
    /// <summary>
    /// Sets up the NumericUpDown editor for a gear cell: a range of 0 to 65535, and whole numbers
    /// except in the ratio column.
    /// </summary>
    void lstGears_CellEditStarting(object sender, BrightIdeasSoftware.CellEditEventArgs e)
    {
      if (e.Control is NumericUpDown)
      {
        (e.Control as NumericUpDown).DecimalPlaces = 0;
        if (e.Column == colGearRatio)
        {
          // The ratio editor shows as many decimal places as the current value has. For example,
          // "2.35" has its point at index 1 and length 4, so it gets 2 places; "3" keeps 0.
          string valueString = e.Value.ToString();
          int decimalPointIndex = valueString.IndexOf(".");
          if (decimalPointIndex > 0)
          {
            (e.Control as NumericUpDown).DecimalPlaces = valueString.Length - decimalPointIndex - 1;
          }
        }
        (e.Control as NumericUpDown).Minimum = 0;
        (e.Control as NumericUpDown).Maximum = 65535;
        (e.Control as NumericUpDown).Bounds = e.CellBounds;
      }
    }

    # endregion

    #region File menu handlers
    
    /// <summary>
    /// Any cell still being edited in the four editable lists is committed before a File menu
    /// command can act on the project.
    /// </summary>
    void fileMenuItem_DropDownOpening(object sender, EventArgs e)
    {
      lstTemplates.FinishCellEdit();
      lstTemplateChannels.FinishCellEdit();
      lstGears.FinishCellEdit();
      lstAlarms.FinishCellEdit();
      // The splash menu text gives the size limit for the current orientation. An orientation
      // other than the two listed leaves the text as it was.
      switch (project.Orientation)
      {
        case eOrientation.Landscape:
        {
          sendSplashScreenToDashboardToolStripMenuItem.Text = "Send splash screen to dashboard - max 320 x 240 pixels";
          break;
        }
        case eOrientation.Portrait:
        {
          sendSplashScreenToDashboardToolStripMenuItem.Text = "Send splash screen to dashboard - max 240 x 320 pixels";
          break;
        }
      }
    }

    # endregion
    
    #region Mimic event handlers
    
    private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
    {
      // The mimic is redrawn to fit the space left after the splitter moves.
      DrawMimic();
    }

    /// <summary>
    /// A channel dropped on a gauge, or cleared from its menu (null channel), goes into that slot
    /// of the selected page. Slots past the page's channels (the last max-value tiles) take none.
    /// </summary>
    void mimic_ChannelModified(object sender, MimicModifiedEventArgs e)
    {
      Page page = lstPages.SelectedObject as Page;
      if (project != null && page != null && e.Index < page.Channels.Length)
      {
        // The project slot is updated first, then the mimic. A null channel is stored as
        // Unassigned, and the same null is passed to the mimic to clear that gauge.
        project.AssignChannel(page, e.Index, (e.Channel != null) ? e.Channel.ChannelType : eChannelType.Unassigned);
        mimic.AssignChannel(project, e.Channel, e.Index);
      }
    }

    void lstPages_CellToolTipShowing(object sender, BrightIdeasSoftware.ToolTipShowingEventArgs e)
    {
    }

	  void mimic_MouseHover(object sender, EventArgs e)
	  {
	  }

    void lstPages_MouseHover(object sender, EventArgs e)
    {
      // The hint is placed at the mouse position, converted to the form's coordinates, because the
      // tooltip is shown on the form; lstPages_MouseLeave hides it again.
      toolTip1.Show("Right click to add or remove pages. Drag and drop pages to change scroll order.", this, PointToClient(Control.MousePosition));
    }

    void lstPages_MouseLeave(object sender, EventArgs e)
    {
      toolTip1.Hide(this);
    }
    
    # endregion
    
    #region Settings event handlers
    
    void showRawADCToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // One handler serves both menu items: the clicked sender decides the saved setting, and the
      // two checks are always set opposite to each other.
      Properties.Settings.Default.ShowRawADC = (sender == showRawADCToolStripMenuItem);
      Properties.Settings.Default.Save();
      showRawADCToolStripMenuItem.Checked = Properties.Settings.Default.ShowRawADC;
      showADCAsVoltageToolStripMenuItem.Checked = !Properties.Settings.Default.ShowRawADC;
      // Channel rows are redrawn so raw or voltage display takes effect at once.
      lstChannels.RefreshObjects(project.Channels);
    }
    
    void mnuShowAsHex_Click(object sender, EventArgs e)
    {
      // Follows the same pattern as the ADC setting: the clicked item picks hex or decimal, the
      // setting is saved, and the checks are set opposite to each other.
      Properties.Settings.Default.CANIdsAsHex = (sender == mnuShowAsHex);
      Properties.Settings.Default.Save();
      mnuShowAsHex.Checked = Properties.Settings.Default.CANIdsAsHex;
      mnuShowAsDecimal.Checked = !Properties.Settings.Default.CANIdsAsHex;
      // Setting the selected object again and refreshing redraws the channel grid, whose ids
      // follow the chosen base. The DBC list and both template lists are also redrawn, since their
      // text reads CANIdsAsHex.
      propChannel.SelectedObject = lstChannels.SelectedObject;
      propChannel.Refresh();
      dbcImportList.RefreshList();
      if (lstTemplates.Objects != null)
      {
        foreach (object rowObject in lstTemplates.Objects)
        {
          lstTemplates.RefreshObject(rowObject);
        }
      }
      if (lstTemplateChannels.Objects != null)
      {
        foreach (object rowObject in lstTemplateChannels.Objects)
        {
          lstTemplateChannels.RefreshObject(rowObject);
        }
      }
    }

    # endregion
    
    #region CAN TX templates event handlers
    
    void lstTemplates_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The field list is cleared first, so with no template selected it stays empty.
      lstTemplateChannels.Items.Clear();
      if (lstTemplates.SelectedObject != null)
      {
        CANTransmitTemplate template = lstTemplates.SelectedObject as CANTransmitTemplate;
        lstTemplateChannels.SetObjects(template.Fields);
      }
    }

    void lstTemplates_CellEditFinished(object sender, BrightIdeasSoftware.CellEditEventArgs e)
    {
      if (project != null)
      {
        project.Dirty = true;
      }
    }

    void lstTemplateChannels_CellEditFinished(object sender, BrightIdeasSoftware.CellEditEventArgs e)
    {
      if (project != null)
      {
        project.Dirty = true;
      }
    }
    
    /// <summary>
    /// Builds the editor for a transmit-field cell. Dirty is set as soon as any edit starts,
    /// whether or not it is kept.
    /// </summary>
    void lstTemplateChannels_CellEditStarting(object sender, BrightIdeasSoftware.CellEditEventArgs e)
    {
      project.Dirty = true;
      CANTransmitField curField = e.RowObject as CANTransmitField;
      if (e.Column == colTxMsgChannel)
      {
        // Prefix columns cannot have Channel assigned
        int i = e.ListViewItem.Index;
        // A field that follows a two-byte field holds that field's upper byte, so its channel
        // cannot be chosen on its own.
        if (i > 0)
        {
          // A field is a continuation when the field before it is a Word or Signed_Word, and then
          // its channel cannot be edited.
          CANTransmitField prevField = lstTemplateChannels.GetModelObject(i - 1) as CANTransmitField;
          if (prevField != null
          &&(prevField.Size == CANDefinitionSize.Word || prevField.Size == CANDefinitionSize.Signed_Word))
          {
            e.Cancel = true;
          }
        }
        
        if (!e.Cancel)
        {
          ComboBox cb = new ComboBox()
          {
            Bounds = e.CellBounds,
            DropDownStyle = ComboBoxStyle.DropDownList
          };
          // The Unassigned entry comes first at index 0, so it is selected when the field's
          // channel matches nothing in the list.
          cb.Items.Add(new CANTransmitField("CRUD", (byte)eChannelType.Unassigned, CANDefinitionSize.Byte));
          int selectedIndex = 0;
          // Only channel types that the project defines are offered. ADC6 is listed as "Supply
          // voltage", and ADC1 is followed by an extra gear-sensor millivolt entry.
          foreach (eChannelType kind in Enum.GetValues(typeof(eChannelType)))
          {
            ChannelDefinition channel = project.Channels[kind];
            if (channel != null)
            {
              if (kind == eChannelType.ADC6)
              {
                CANTransmitField field = new CANTransmitField("Supply voltage", (byte)kind, CANDefinitionSize.Byte);
                if (field.Channel == curField.Channel)
                {
                  // Taking Count just before Add gives the index the item is about to get. If the
                  // third item added matches, Count is 2 and index 2 is selected.
                  selectedIndex = cb.Items.Count;
                }
                cb.Items.Add(field);
              }
              else
              {
                CANTransmitField field = new CANTransmitField(channel.Label, (byte)kind, CANDefinitionSize.Byte);
                if (field.Channel == curField.Channel)
                {
                  selectedIndex = cb.Items.Count;
                }
                cb.Items.Add(field);
                if (kind == eChannelType.ADC1)
                {
                  field = new CANTransmitField("Gear sensor mV", (byte)CANTransmitFieldSpecial.GearSensorMV, CANDefinitionSize.Byte);
                  if (field.Channel == curField.Channel)
                  {
                    selectedIndex = cb.Items.Count;
                  }
                  cb.Items.Add(field);
                }
              }
            }
          }
          
          // ---Add some other possible entries---
          CANTransmitField f = new CANTransmitField("Alarm", (byte)CANTransmitFieldSpecial.Alarm, CANDefinitionSize.Byte);
          if (f.Channel == curField.Channel)
          {
            selectedIndex = cb.Items.Count;
          }
          cb.Items.Add(f);
          f = new CANTransmitField("Constant", (byte)CANTransmitFieldSpecial.Constant, CANDefinitionSize.Byte);
          if (f.Channel == curField.Channel)
          {
            selectedIndex = cb.Items.Count;
          }
          cb.Items.Add(f);
          cb.SelectedIndex = selectedIndex;
          e.Control = cb;
          // The handler is attached after SelectedIndex is set, so setting the starting choice
          // does not fire it.
          cb.SelectedIndexChanged += new EventHandler(cb_TxChannelSelectedIndexChanged);
        }
      }
      else if (e.Column == colTxMsgSize)
      {
        ComboBox cb = new ComboBox()
        {
          Bounds = e.CellBounds,
          DropDownStyle = ComboBoxStyle.DropDownList
        };
        int selectedIndex = 0;
        // GetValues returns the sizes in value order. Later handlers cast cb.SelectedIndex
        // straight back to CANDefinitionSize, which holds only while the enum values run 0, 1, 2
        // and so on.
        foreach (CANDefinitionSize size in Enum.GetValues(typeof(CANDefinitionSize)))
        {
          if (size == curField.Size)
          {
            selectedIndex = cb.Items.Count;
          }
          cb.Items.Add(size);
        }
        cb.SelectedIndex = selectedIndex;
        e.Control = cb;
        cb.SelectedIndexChanged += new EventHandler(cb_TxSizeSelectedIndexChanged);
      }
      else if (e.Column == colTxMsgOnValue || e.Column == colTxMsgOffValue)
      {
        // On and off cells can be edited only for switchable fields. The on column passes
        // defaultShow true and the off column false, so a Constant field has an editable on value
        // but no off value.
        e.Cancel = !SwitchValueGetter(curField, (e.Column == colTxMsgOnValue));
      }
    }
    
    /// <summary>
    /// Applies each choice to the selected field at once, while the combo is still open.
    /// </summary>
    private void cb_TxChannelSelectedIndexChanged(object sender, EventArgs e)
    {
      ComboBox cb = sender as ComboBox;
      if (cb.SelectedItem != null)
      {
        CANTransmitField field = lstTemplateChannels.SelectedObject as CANTransmitField;
        CANTransmitField selectedField = cb.SelectedItem as CANTransmitField;
        if (field != null && selectedField != null)
        {
          field.Channel = selectedField.Channel;
          // Unassigned (0x7F) means the field carries no data, so it is forced back to one byte;
          // the following row is redrawn first since it may no longer be a continuation byte.
          if (field.Channel == (byte)eChannelType.Unassigned)
          {
            if (field.SizeInBytes > 1)
            {
              // In case 2-bytes is being changed to 1 byte
              BrightIdeasSoftware.OLVListItem i = lstTemplateChannels.GetNextItem(lstTemplateChannels.SelectedItem);
              if (i != null)
              {
                lstTemplateChannels.RefreshObject(i.RowObject);
              }
            }
            field.Size = CANDefinitionSize.Byte;
          }
          // Fields that are not switchable have both switch values set to zero.
          if (!SwitchValueGetter(field, true))
          {
            field.OnValue = 0;
            field.OffValue = 0;
          }
        }
      }
    }
    
    /// <summary>
    /// Applies a size choice to the selected field at once. Everything after setting Size runs only
    /// when a row follows the field.
    /// </summary>
    private void cb_TxSizeSelectedIndexChanged(object sender, EventArgs e)
    {
      ComboBox cb = sender as ComboBox;
      if (cb.SelectedIndex >= 0)
      {
        CANTransmitField field = lstTemplateChannels.SelectedObject as CANTransmitField;
        CANDefinitionSize size = (CANDefinitionSize)cb.SelectedIndex;
        field.Size = size;
        BrightIdeasSoftware.OLVListItem i = lstTemplateChannels.GetNextItem(lstTemplateChannels.SelectedItem);
        if (i != null)
        {
          // Shrinking to one byte keeps only the low byte of the switch values: 0x1234 becomes
          // 0x34.
          if (field.SizeInBytes == 1)
          {
            // In case 2-bytes is being changed to 1 byte
            field.OnValue &= 0xFF;
            field.OffValue &= 0xFF;
          }
          else
          {
            // Growing to two bytes turns the next row into this field's upper byte, so it is reset
            // to an Unassigned single byte. If that row was itself two bytes wide, the row after
            // it loses its owner and is reset too.
            CANTransmitField nextField = i.RowObject as CANTransmitField;
            if (nextField.SizeInBytes == 2)
            {
              // In case 1-byte is being changed to 2 bytes and next field is 2-byte
              BrightIdeasSoftware.OLVListItem j = lstTemplateChannels.GetNextItem(i);
              if (j != null)
              {
                (j.RowObject as CANTransmitField).Size = CANDefinitionSize.Byte;
                (j.RowObject as CANTransmitField).Channel = (byte)eChannelType.Unassigned;
                lstTemplateChannels.RefreshObject(j.RowObject);
              }
            }
            nextField.Channel = (byte)eChannelType.Unassigned;
            nextField.Size = CANDefinitionSize.Byte;
            lstTemplateChannels.RefreshObject(i.RowObject);
          }
          lstTemplateChannels.RefreshObject(field);
          lstTemplates.RefreshObject(lstTemplates.SelectedObject);
        }
      }
    }

    /// <summary>
    /// Walks the list to find the row. A row that follows a two-byte field shows the owning field's
    /// text. A row that is not found shows an empty string.
    /// </summary>
    private object TxMsgChannelAspectGetter(object rowObject)
    {
      CANTransmitField prevField = null;
      foreach (CANTransmitField field in lstTemplateChannels.Objects)
      {
        if (field == rowObject)
        {
          return (prevField != null && prevField.SizeInBytes == 2)? prevField.ToString(): field.ToString();
        }
        prevField = field;
      }
      return "";
    }
    
    /// <summary>
    /// Check whether a field is a switchable I/O field
    /// </summary>
    private bool SwitchValueGetter(CANTransmitField field, bool defaultShow = true)
    {
      // Unassigned (0x7F) is never switchable; 0x63 (alarm) always is, 0x65 (constant) follows
      // defaultShow, and any other code counts only when it maps to an ADC used as a switch.
      if (field.Channel != (byte)eChannelType.Unassigned)
      {
        if (field.Channel == (byte)CANTransmitFieldSpecial.Alarm)
        {
          // This is an alarm field - always show an on value
          return true;
        }
        else if (field.Channel == (byte)CANTransmitFieldSpecial.Constant)
        {
          return defaultShow;
        }
        else
        {
          eChannelType kind = (eChannelType)field.Channel;
          ChannelDefinition channel = project.Channels[kind];
          if (channel is ADCDefinition)
          {
            ADCDefinition c = channel as ADCDefinition;
            if (c.Usage == eUsageType.Digital)
            {
              return true;
            }
          }
        }
      }
      return false;
    }
    /// <summary>
    /// On/off states are only applicable to Switch type fields
    /// </summary>
    private object TxMsgOnValueAspectGetter(object rowObject)
    {
      // Switch values appear only for switchable fields. In hex mode they are padded to the field
      // size, so 10 shows as "0A" for one byte or "000A" for two.
      CANTransmitField field = rowObject as CANTransmitField;
      if (SwitchValueGetter(field, true))
      {
        if (!Properties.Settings.Default.CANIdsAsHex)
        {
          return field.OnValue.ToString();
        }
        else
        {
          return field.OnValue.ToString((field.SizeInBytes == 1)? "X2": "X4");
        }
      }
      return "";
    }

    /// <summary>
    /// On/off states are only applicable to Switch type fields
    /// </summary>
    private object TxMsgOffValueAspectGetter(object rowObject)
    {
      CANTransmitField field = rowObject as CANTransmitField;
      // Uses defaultShow false, so Constant fields show no off value while they do show an on
      // value.
      if (SwitchValueGetter(field, false))
      {
        if (!Properties.Settings.Default.CANIdsAsHex)
        {
          return field.OffValue.ToString();
        }
        else
        {
          return field.OffValue.ToString((field.SizeInBytes == 1)? "X2": "X4");
        }
      }
      return "";
    }

    /// <summary>
    /// Reads back the editors built in lstTemplateChannels_CellEditStarting. Any exception, such as
    /// from ushort.Parse on text like "abc" or "70000", is swallowed, and the field keeps its old
    /// value.
    /// </summary>
    void lstTemplateChannels_CellEditFinishing(object sender, BrightIdeasSoftware.CellEditEventArgs e)
    {
      try
      {
        CANTransmitField field = e.RowObject as CANTransmitField;
        if (e.Column == colTxMsgChannel)
        {
          if (!e.Cancel)
          {
            ComboBox cb = e.Control as ComboBox;
            // A new delegate for the same target and method compares equal, so this removes the
            // handler that was attached when the edit started.
            cb.SelectedIndexChanged -= new EventHandler(cb_TxChannelSelectedIndexChanged);
            // Cancel stays set unless a valid choice is found, so an empty selection discards the
            // edit.
            e.Cancel = true;
            if (cb.SelectedItem != null)
            {
              CANTransmitField selectedField = cb.SelectedItem as CANTransmitField;
              if (selectedField != null)
              {
                field.Channel = selectedField.Channel;
                if (!SwitchValueGetter(field, true))
                {
                  field.OnValue = 0;
                  field.OffValue = 0;
                }
                e.NewValue = selectedField.Channel;
                lstTemplateChannels.RefreshObject(field);
                lstTemplates.RefreshObject(lstTemplates.SelectedObject);
                e.Cancel = false;
              }
            }
          }
        }
        else if (e.Column == colTxMsgSize)
        {
          if (!e.Cancel)
          {
            ComboBox cb = e.Control as ComboBox;
            cb.SelectedIndexChanged -= new EventHandler(cb_TxSizeSelectedIndexChanged);
            e.Cancel = true;
            if (cb.SelectedIndex >= 0)
            {
              // Mirrors cb_TxSizeSelectedIndexChanged but tests the chosen size itself, and the
              // change reaches the field through NewValue rather than being set here.
              CANDefinitionSize size = (CANDefinitionSize)cb.SelectedIndex;
              e.NewValue = size;
              BrightIdeasSoftware.OLVListItem i = lstTemplateChannels.GetNextItem(e.ListViewItem);
              if (i != null)
              {
                // As in the live handler, a one-byte size masks the switch values to their low
                // byte, and a two-byte size frees the next row and, when needed, the one after it.
                if (size == CANDefinitionSize.Byte || size == CANDefinitionSize.Signed_Byte)
                {
                  field.OnValue &= 0xFF;
                  field.OffValue &= 0xFF;
                }
                else
                {
                  CANTransmitField nextField = i.RowObject as CANTransmitField;
                  if (nextField.SizeInBytes == 2)
                  {
                    // In case 1-byte is being changed to 2 bytes and next field is 2-byte
                    BrightIdeasSoftware.OLVListItem j = lstTemplateChannels.GetNextItem(i);
                    if (j != null)
                    {
                      (j.RowObject as CANTransmitField).Size = CANDefinitionSize.Byte;
                      (j.RowObject as CANTransmitField).Channel = (byte)eChannelType.Unassigned;
                      lstTemplateChannels.RefreshObject(j.RowObject);
                    }
                  }
                  nextField.Channel = (byte)eChannelType.Unassigned;
                  nextField.Size = CANDefinitionSize.Byte;
                }
                lstTemplateChannels.RefreshObject(i.RowObject);
              }
              lstTemplateChannels.RefreshObject(field);
              lstTemplates.RefreshObject(lstTemplates.SelectedObject);
              e.Cancel = false;
            }
          }
        }
        else if (e.Column == colTxMsgOnValue)
        {
          field.OnValue = ushort.Parse(e.NewValue.ToString());
        }
        else if (e.Column == colTxMsgOffValue)
        {
          field.OffValue = ushort.Parse(e.NewValue.ToString());
        }
      }
      catch (Exception)
      {
      }
    }

    void lstTemplateChannels_FormatCell(object sender, BrightIdeasSoftware.FormatCellEventArgs e)
    {
      if (e.Column == colTxMsgChannel)
      {
        // Prefix columns cannot have Channel assigned
        bool editable = true;
        // A channel cell is drawn in gray when the row before it is two bytes wide, matching the
        // rows whose channel edit is cancelled.
        if (e.DisplayIndex > 0)
        {
          CANTransmitField prevField = lstTemplateChannels.GetModelObject(e.DisplayIndex - 1) as CANTransmitField;
          editable = prevField.SizeInBytes == 1;
        }
        e.SubItem.ForeColor = (editable)? Color.Black: Color.Gray;
      }
      else if (e.Column == colTxMsgOnValue || e.Column == colTxMsgOffValue)
      {
        CANTransmitField field = e.Model as CANTransmitField;
        // Switch cells that do not apply are drawn white on white, so any value they hold does not
        // show.
        if (SwitchValueGetter(field, (e.Column == colTxMsgOnValue)))
        {
          e.SubItem.ForeColor = Color.Black;
          e.SubItem.BackColor = Color.White;
        }
        else
        {
          e.SubItem.ForeColor = Color.White;
          e.SubItem.BackColor = Color.White;
        }
      }
    }

    void cANMessageIdsToolStripMenuItem_Click(object sender, EventArgs e)
    {
    }

    # endregion

    #region Alarms event handlers
     
    void lstAlarms_CellEditFinished(object sender, BrightIdeasSoftware.CellEditEventArgs e)
    {
      // A cancelled alarm edit leaves the project unchanged.
      if (project != null && !e.Cancel)
      {
        project.Dirty = true;
      }
    }

    void lstAlarms_CellEditStarting(object sender, BrightIdeasSoftware.CellEditEventArgs e)
    {
      ChannelDefinition channel = e.RowObject as ChannelDefinition;
      if (e.Column == colAlarmCondition)
      {
        // The combo position is the numeric value of AlarmTestType, and the lambda casts the
        // position back. This holds only while every eTestType member gets a case below, in value
        // order starting at 0.
        int selectedIndex = (int)channel.AlarmTestType;
        ComboBox cb = new ComboBox()
        {
          Bounds = e.CellBounds,
          DropDownStyle = ComboBoxStyle.DropDownList
        };
        foreach (eTestType item in Enum.GetValues(typeof(eTestType)))
        {
          switch (item)
          {
            case eTestType.EqualTo: cb.Items.Add("="); break;
            case eTestType.NotEqualTo: cb.Items.Add("<>"); break;
            case eTestType.LessThan: cb.Items.Add("<"); break;
            case eTestType.LessThanOrEqualTo: cb.Items.Add("<="); break;
            case eTestType.GreaterThan: cb.Items.Add(">"); break;
            case eTestType.GreaterThanOrEqualTo: cb.Items.Add(">="); break;
            default: break;
          }
        }
        cb.SelectedIndex = selectedIndex;
        e.Control = cb;
        // The choice is written straight to the alarm's channel. CancelCellEdit then closes the
        // editor without a second write, and the project is marked changed.
        cb.SelectedIndexChanged += (o, args) =>
        {
          if (cb.SelectedIndex >= 0 && lstAlarms.SelectedObject != null)
          {
            ChannelDefinition c = lstAlarms.SelectedObject as ChannelDefinition;
            c.AlarmTestType = (eTestType)cb.SelectedIndex;
            lstAlarms.RefreshObject(c);
            lstAlarms.CancelCellEdit();
            project.Dirty = true;
          }
        };
      }
    }
    # endregion
  }
}
