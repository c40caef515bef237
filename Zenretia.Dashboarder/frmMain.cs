/*
 * Sets up the main designer form: the constructor copies user settings into the shared config
 * settings, restores the saved window geometry and the recent-files menu, and wires list-column
 * delegates that format channel, alarm and CAN transmit values for display and parse edited cells
 * back into the objects. WndProc listens for device-change messages and asks the port scanner to
 * rescan when a device is removed, or when an arrival is followed by a device-node change.
 * getCanLiveData works out the value a CAN transmit field would carry from the current project's
 * channels, applying the selected template's byte order and the hex or decimal display setting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Zenretia.Config;
using Microsoft.Win32;
using SerialComms;
using Utilities;
using Zenretia.Dashboarder.Properties;
using System.Security.Permissions;
using System.Security;
using Settings = Zenretia.Dashboarder.Properties.Settings;

namespace Zenretia.Dashboarder {
	public partial class frmMain : Form {
		/// <summary>
		/// While this is null, getCanLiveData shows "-" for every field.
		/// </summary>
		Zenretia.Config.Project project;
		ComPortScanner scanner = new ComPortScanner();
		private const string MRU_REGISTRY_KEY = @"SOFTWARE\Zenretia\Dashboarder\Recent Files";
		protected WaitComms waitcomms = new WaitComms();
		private RearrangingDropSink dropSink;
		private ChannelDropSink chanSink;
		int contextClickIndex = 0;
		MruStripMenuInline mruMenu;
		private Progress frmProgress;
		object thisLock = new object();

		// Receive from Dash
		private MemoryStream memConfigRead;
		private BinaryWriter binConfigRead;
		private int expectedConfigRead;
		private int totalConfigRead;
		bool closeAfterDownload;
		private ushort DashCRC;
		private int DashVersion;
		private bool initialReadQuery;
		private bool decodingConfig;
		List<ChannelDefinition> newMessages = new List<ChannelDefinition>();
		private string PCVersion = Utilities.Utilities.FindVersion();
		private bool PCVersionAsked;

		/// <summary>
		/// Windows device-change message and event codes, compared against WParam in WndProc.
		/// </summary>
		private const int WM_DEVICECHANGE = 0x0219;
		private const int DBT_DEVICEARRIVAL = 0x8000;
		private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
		private const int DBT_DEVNODES_CHANGED = 0x0007;

		/// <summary>
		/// Set on device arrival and cleared once the following DBT_DEVNODES_CHANGED triggers a
		/// scan, or when a removal scans straight away.
		/// </summary>
		private bool waitDevNodesChanged;

		[DllImport("User32.dll")]
		public static extern int SetForegroundWindow(int hWnd);

		public frmMain() {
			this.InitializeComponent();
			// Keeps CANIdsAsHex and ShowRawADC in Zenretia.Config.Settings in step with every
			// later settings change, not only the values copied below.
			Settings.Default.PropertyChanged += new PropertyChangedEventHandler(Default_PropertyChanged);
			// An empty or missing folder is replaced by defaultFolder and saved at once, so later
			// code can rely on a folder being set.
			if (string.IsNullOrEmpty(Settings.Default.ConfigFolder)) {
				Settings.Default.ConfigFolder = defaultFolder;
				Settings.Default.Save();
			}
			Zenretia.Config.Settings.CANIdsAsHex = Settings.Default.CANIdsAsHex;
			Zenretia.Config.Settings.ShowRawADC = Settings.Default.ShowRawADC;

			// The saved geometry is restored only when both width and height are positive, so a
			// zero size is never applied.
			if (Settings.Default.DesignerWidth > 0 && Settings.Default.DesignerHeight > 0) {
				// Without a manual start position the form is placed at the default location.
				this.StartPosition = FormStartPosition.Manual;
				this.Location = new Point(Settings.Default.DesignerLocX, Settings.Default.DesignerLocY);
				this.Size = new Size(Settings.Default.DesignerWidth, Settings.Default.DesignerHeight);
			}

			mruMenu = new MruStripMenuInline(this.fileMenuItem, this.recentToolStripMenuItem, new Utilities.RecentFiles.ClickedHandler(this.OpenRecentFile), MRU_REGISTRY_KEY, true, 10);
			// Clear History is shown only when the recent-files list already has entries.
			mnuClearHistory.Visible = mruMenu.NumEntries > 0;

			// Automatically update the visible settings if project changes:
			Project.Changed += new EventHandler<EventArgs>(Project_Changed);
			
			colAlarmChannel.AspectGetter = delegate(Object rowObject) {
				ChannelDefinition c = rowObject as ChannelDefinition;
				return string.Format("{0} {1}", c.Label, c.Name);
			};
			// Shows the operator symbol for the alarm test; a test type not listed falls back to
			// the label-and-name text.
			colAlarmCondition.AspectGetter = rowObject => {
				ChannelDefinition c = rowObject as ChannelDefinition;
				switch (c.AlarmTestType) {
					case eTestType.EqualTo : return "=";
					case eTestType.NotEqualTo : return "<>";
					case eTestType.LessThan : return "<";
					case eTestType.LessThanOrEqualTo : return "<=";
					case eTestType.GreaterThan : return ">";
					case eTestType.GreaterThanOrEqualTo : return ">=";
				}
				return string.Format("{0} {1}", c.Label, c.Name);
			};
			// Each AspectPutter parses the edited text and assigns it; text that does not parse,
			// or overflows the target type, is ignored and the old value stays. float.Parse uses
			// the current culture.
			colAlarmDuration.AspectPutter = delegate(Object rowObject, Object value) {
				try {
					float n = float.Parse(value.ToString());
					(rowObject as ChannelDefinition).AlarmDuration = n;
				}
				catch (Exception ex) { }
			};
			colAlarmRPMThreshold.AspectPutter = delegate(Object rowObject, Object value) {
				try {
					// UInt16 accepts 0 to 65535; an entry such as 70000 overflows and is dropped
					// by the catch.
					UInt16 n = UInt16.Parse(value.ToString());
					(rowObject as ChannelDefinition).AlarmRPMThreshold = n;
				}
				catch (Exception ex) { }
			};
			colAlarmTPSThreshold.AspectPutter = delegate(Object rowObject, Object value) {
				try {
					UInt16 n = UInt16.Parse(value.ToString());
					(rowObject as ChannelDefinition).AlarmTPSThreshold = n;
				}
				catch (Exception ex) { }
			};
			colAlarmPersist.AspectPutter = delegate(Object rowObject, Object value) {
				try {
					float n = float.Parse(value.ToString());
					(rowObject as ChannelDefinition).AlarmPersistPeriod = n;
				}
				catch (Exception ex) { }
			};
			colAlarmValidationPeriod.AspectPutter = delegate(Object rowObject, Object value) {
				try {
					float n = float.Parse(value.ToString());
					(rowObject as ChannelDefinition).ValidationPeriod = n;
				}
				catch (Exception ex) { }
			};
			colAlarmThreshold.AspectPutter = delegate(Object rowObject, Object value) {
				try {
					float n = float.Parse(value.ToString());
					(rowObject as ChannelDefinition).AlarmThreshold = n;
				}
				catch (Exception ex) { }
			};
			colChannelValue.AspectGetter = delegate(Object rowObject) {
				ChannelDefinition c = rowObject as ChannelDefinition;
				if (!c.Valid) {
					return "---";
				}
				return c.CurrentAsString;
			};
			colChannelRaw.AspectGetter = delegate(Object rowObject) {
				ChannelDefinition c = rowObject as ChannelDefinition;
				if (!c.Valid) {
					return "---";
				}
				// Unless ShowRawADC is set, ADC counts are shown as volts with three decimals,
				// e.g. raw 512 becomes round(512*5000/1023) = 2502 mV, shown as "2.502". The
				// switch has only a default case, so every usage gets this conversion.
				if ((c is ADCDefinition) && !Settings.Default.ShowRawADC) {
					ADCDefinition adc = c as ADCDefinition;
					switch (adc.Usage) {
						default:
							double converted = Math.Round(c.Raw * 5000d / 1023d);
							converted = converted / 1000;
							return converted.ToString("F3");
					}
				}
				return c.Raw.ToString();
			};
			colChannelAbbr.ImageGetter = rowObject => {
				ChannelDefinition c = rowObject as ChannelDefinition;
				// An alarm icon appears only for channels whose Alarm is not negative.
				string s = (c.Alarm < 0) ? "" : "Alarm16";
				return s;
			};
			colTemplateId.AspectGetter = delegate(Object rowObject) {
				CANTransmitTemplate template = rowObject as CANTransmitTemplate;
				if (!Settings.Default.CANIdsAsHex) {
					return template.Id.ToString();
				}
				else {
					// With hex display on, the id is padded to 8 hex digits, e.g. 256 shows as
					// "00000100".
					return template.Id.ToString("X8");
				}
			};
			colTxMsgLiveValue.AspectGetter = delegate(Object rowObject) {
				return getCanLiveData(rowObject as CANTransmitField);
			};
			colTemplateId.AspectPutter = delegate(Object rowObject, Object value) {
				try {
					UInt32 n;
					if (Settings.Default.CANIdsAsHex) {
						// AllowHexSpecifier accepts bare hex digits such as "1A0"; a "0x" prefix
						// fails the parse and the edit is dropped.
						n = UInt32.Parse(value.ToString(), NumberStyles.AllowHexSpecifier);
					}
					else {
						n = UInt32.Parse(value.ToString());
					}
					(rowObject as CANTransmitTemplate).Id = n;
				}
				catch (Exception ex) { }
			};
			// The On and Off values follow the same CANIdsAsHex setting as the template id, both
			// for parsing and for display.
			colTxMsgOnValue.AspectPutter = delegate(Object rowObject, Object value) {
				try {
					UInt16 n;
					if (Settings.Default.CANIdsAsHex) {
						n = UInt16.Parse(value.ToString(), NumberStyles.AllowHexSpecifier);
					}
					else {
						n = UInt16.Parse(value.ToString());
					}
					(rowObject as CANTransmitField).OnValue = n;
				}
				catch (Exception ex) { }
			};
			colTxMsgOffValue.AspectPutter = delegate(Object rowObject, Object value) {
				try {
					UInt16 n;
					if (Settings.Default.CANIdsAsHex) {
						n = UInt16.Parse(value.ToString(), NumberStyles.AllowHexSpecifier);
					}
					else {
						n = UInt16.Parse(value.ToString());
					}
					(rowObject as CANTransmitField).OffValue = n;
				}
				catch (Exception ex) { }
			};
		}

		/// <summary>
		/// On arrival, the scan is held back until the matching DBT_DEVNODES_CHANGED message
		/// arrives; on removal it runs at once.
		/// </summary>
		protected override void WndProc(ref Message m) {
			if (m.Msg == WM_DEVICECHANGE) {
				Debug($"WM_DEVICECHANGE 0x{m.WParam.ToInt32():x} 0x{m.LParam.ToInt32():x}");
				switch (m.WParam.ToInt32()) {
					case DBT_DEVICEARRIVAL:
						waitDevNodesChanged = true;
						timWM.Start();	// timeout won't be allowed to elapse as new messages will restart timer
						break;
					case DBT_DEVICEREMOVECOMPLETE:
						waitDevNodesChanged = false;
						Debug("Scan for ports");
						scanner.ScanForPorts();
						break;
					default:
						// While no arrival is pending, other device-change messages are ignored.
						if (waitDevNodesChanged) {
							if (m.WParam.ToInt32() == DBT_DEVNODES_CHANGED) {
								waitDevNodesChanged = false;
								timWM.Stop();
								Debug("Scan for ports");
								scanner.ScanForPorts();
							}
						}
						break;
				}
			}
			// Every message, device-change or not, still goes to the base handler.
			base.WndProc(ref m);
		}

		private void Default_PropertyChanged(object sender, PropertyChangedEventArgs e) {
			Zenretia.Config.Settings.CANIdsAsHex = Settings.Default.CANIdsAsHex;
			Zenretia.Config.Settings.ShowRawADC = Settings.Default.ShowRawADC;
		}
		
		/// <summary>
		/// Returns the text of the value this transmit field would send now, or "-" when there is
		/// no project or the field is unassigned.
		/// </summary>
		protected string getCanLiveData(CANTransmitField field) {
			if (project != null) {
				int type = field.Channel;
				int size = field.SizeInBytes;
				if (type != (int)eChannelType.Unassigned) {
					UInt16 value = 0;
					ChannelDefinition cd = project.Channels[(Zenretia.Config.eChannelType)type];
					if (cd != null) {
						// Starting value is the channel's current reading cut to UInt16; the cases
						// below replace it for specific channel types.
						value = (UInt16)cd.Current;
						switch (type) {
							case (int)eChannelType.ADC5:
							case (int)eChannelType.ADC1:
							case (int)eChannelType.ADC2:
							case (int)eChannelType.ADC3:
							case (int)eChannelType.ADC4:
								eUsageType usage = (cd as ADCDefinition).Usage;
								switch (usage) {
									case eUsageType.Digital:
										// Digital inputs send OnValue for any nonzero raw reading
										// and OffValue for zero.
										value = cd.Raw != 0 ? field.OnValue : field.OffValue;
										break;
									default:
										value = (UInt16)Math.Round(cd.Current);
										break;
								}
								break;
							case (int)eChannelType.ADC6:
								// ADC6 is sent in tenths, e.g. 12.34 becomes 123.
								value = (UInt16)Math.Round(cd.Current * 10d);
								break;
							case (int)eChannelType.GearNumber:
								// Gear number is taken from project.GearSensorChannel rather than
								// from cd.
								value = (UInt16)project.GearSensorChannel.Current;
								break;
						}
					}
					else {
						// No channel exists for this type, so it is handled as a special field
						// type.
						switch (type) {
							case (int)CANTransmitFieldSpecial.Alarm:
								int alarmCount = 0;
								for (int i = 0; i < project.Channels.Count; ++i) {
									// Counts channels whose Alarm is not negative. Negative means
									// no alarm, matching the icon getter. Any match sends the On
									// value.
									if (project.Channels[i].Alarm >= 0) {
										++alarmCount;
									}
								}
								value = alarmCount > 0 ? field.OnValue : field.OffValue;
								break;
							case (int)CANTransmitFieldSpecial.GearSensorMV:
								cd = project.Channels[eChannelType.ADC1];
								if (size == 1) {
									// Integer arithmetic on the ADC1 count: raw 512 gives 25 for a
									// one-byte field and 2500 for a two-byte field.
									value = (UInt16)(cd.Raw * 50 / 1024);
								}
								else {
									value = (UInt16)(cd.Raw * 5000 / 1024);
								}
								break;
							case (int)CANTransmitFieldSpecial.Constant:
								value = field.OnValue;
								break;
						}
					}

					// A one-byte field keeps only the low 8 bits, e.g. 300 shows as 44, or "2C" in
					// hex.
					if (size == 1) {
						byte b1 = (byte)(value & 0xFF);
						if (!Settings.Default.CANIdsAsHex) {
							return b1.ToString();
						}
						else {
							return b1.ToString("X2");
						}
					}
					else {
						// Byte order comes from the template selected in lstTemplates, not from
						// the field; Intel order swaps the two bytes, e.g. 0x1234 becomes 0x3412.
						CANTransmitTemplate template = lstTemplates.SelectedObject as CANTransmitTemplate;
						if (template != null && template.ByteOrder == CANTransmitByteOrder.Intel) {
							byte b1 = (byte)(value & 0xFF);
							byte b2 = (byte)(value >> 8);
							value = (UInt16)(b1 << 8 | b2);
						}
						if (!Settings.Default.CANIdsAsHex) {
							return value.ToString();
						}
						else {
							return value.ToString("X4");
						}
					}
				}
			}
			return "-";
		}
	}
}
