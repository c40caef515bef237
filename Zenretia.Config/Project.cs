/*
 * Holds one dash configuration: display, sensor, CAN and speed-calculation settings, plus pages,
 * channel definitions, a gear table and CAN transmit templates. It is stored in two forms. One is
 * XML, written by SaveToFile or ToString and read back through Load, LoadXML and FromStream. The
 * other is a packed binary layout, and GetBinary and FromBinary must keep that layout in step
 * field by field. Edits go through setters and the Add/Remove/Move methods, which set Dirty; Dirty
 * raises the static Changed event only when the flag flips. Every constructed project becomes
 * CurrentProject, and the static Loaded event fires from the constructor and again when loading or
 * fixed-channel creation ends.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Zenretia.Config
{
	/// <summary>
	/// Members marked Browsable(false) are kept out of a PropertyGrid. Category, DisplayName and
	/// Description label the members that are shown, and PropertyOrder ranks a member among the
	/// others in its category.
	/// </summary>
	[Serializable()]
	[System.ComponentModel.TypeConverter(typeof(OrderedPropertyGrid.PropertySorter))]
	public class Project
	{
		#region fields
		/// <summary>
		/// The number of transmit templates a project holds. FromStream pads or trims to it,
		/// CreateFixedChannels adds this many, and both binary methods write or read exactly this
		/// many.
		/// </summary>
		const int TX_TEMPLATE_MAX = 10;
		/// <summary>
		/// Set by every constructor, so it is the project constructed most recently. That includes
		/// one built by XmlSerializer or FromBinary, even when that load later fails.
		/// </summary>
		public static Project CurrentProject;
		/// <summary>
		/// The constructor overwrites this start value with 600. Values assigned through the
		/// TyreCircumference setter are kept within 300..3000.
		/// </summary>
		protected int tyreCircumference = 300;
		[System.ComponentModel.Browsable(false)]
		public uint Version;
		protected bool dirty;
		/// <summary>
		/// Holds "[Untitled]" until the project is loaded from a file or saved; Save compares
		/// against that marker without regard to case.
		/// </summary>
		protected string pathName;
		protected eOrientation orientation;

		protected GearTable gearTable = new GearTable();
		protected PageCollection pages = new PageCollection();
		protected PageCollection alarmNames = new PageCollection();
		protected ChannelDefinitionCollection channels = new ChannelDefinitionCollection();
		protected CANTransmitTemplateCollection txTemplates = new CANTransmitTemplateCollection();

		/// <summary>
		/// Static, so listeners hear every project; the sender is the project whose Dirty flag
		/// flipped.
		/// </summary>
		public static event EventHandler<EventArgs> Changed;

		/// <summary>
		/// Raised with the project as sender and null event args.
		/// </summary>
		public static event EventHandler<EventArgs> Loaded;

		
		protected Utilities.MyColor gaugeLabelColor;
		protected Utilities.MyColor gaugeValueColor;  
		#endregion

		[System.ComponentModel.Browsable(false)]
		[XmlIgnore]
		public bool Dirty 
		{ 
			get
			{
				return dirty;
			}

			set
			{
				// Comparing first means repeated sets of the same value raise Changed only once.
				if (dirty != value)
				{
					dirty = value;
					if (Changed != null) Changed(this, EventArgs.Empty);

				}
			}
		}


		#region properties
		[XmlIgnore()]
		[System.ComponentModel.Browsable(false)]
		public string PathName { get { return this.pathName; } }

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Category("Aux Output")]
		[System.ComponentModel.DisplayName("Aux 1")]
		[System.ComponentModel.Description("Aux 1 used for")]
		[OrderedPropertyGrid.PropertyOrder(0)]
		public AuxClass Aux1			{ get; set; }

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Category("Aux Output")]
		[System.ComponentModel.DisplayName("Aux 2")]
		[System.ComponentModel.Description("Aux 2 used for")]
		[OrderedPropertyGrid.PropertyOrder(1)]
		public AuxClass Aux2			{ get; set; }

		[System.ComponentModel.Browsable(false)]
		public PageJumpClass AutoPageJump { get; set; }

		[System.ComponentModel.DisplayName("Gear Sensor Type")]
		[System.ComponentModel.Category("Sensor Types")]
		[OrderedPropertyGrid.PropertyOrder(0)]
		public eGearSensorType GearSensorType { get; set; }

		/// <summary>
		/// Resolves the channel that carries the gear number. With a CAN sensor it is the
		/// GearNumber definition. With Onboard_ADC it is the first ADC whose usage is
		/// Gear_position. Any other sensor type, or an ADC search with no match, gives null.
		/// </summary>
		[XmlIgnore()]
		[System.ComponentModel.Browsable(false)]
		public ChannelDefinition GearSensorChannel
		{
			get
			{
				if (GearSensorType == eGearSensorType.CAN)
				{
					return this.channels[eChannelType.GearNumber];
				}

				if (GearSensorType == eGearSensorType.Onboard_ADC)
				{
					foreach (ChannelDefinition chanDef in this.channels)
					{
						if (chanDef is ADCDefinition && (chanDef as ADCDefinition).Usage == eUsageType.Gear_position) return chanDef;
					}
				}

				return null;
			}
		}

		[System.ComponentModel.DisplayName("RPM Sensor Type")]
		[System.ComponentModel.Category("Sensor Types")]
		[OrderedPropertyGrid.PropertyOrder(1)]
		public eEngineSpeedType EngineSpeedType { get; set; }

		/// <summary>
		/// Same lookup as GearSensorChannel, for engine speed. CAN gives the EngineSpeed
		/// definition, Onboard_Tacho gives the first ADC used as Tacho, and anything else gives
		/// null.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[XmlIgnore()]
		public ChannelDefinition EngineSpeedChannel
		{
			get
			{
				if (EngineSpeedType == eEngineSpeedType.CAN)
				{
					return this.channels[eChannelType.EngineSpeed];
				}

				if (EngineSpeedType == eEngineSpeedType.Onboard_Tacho)
				{
					foreach (ChannelDefinition chanDef in this.channels)
					{
						if (chanDef is ADCDefinition && (chanDef as ADCDefinition).Usage == eUsageType.Tacho) return chanDef;
					}
				}

				return null;
			}
		}

		[System.ComponentModel.DisplayName("Ground Speed Sensor Type")]
		[System.ComponentModel.Category("Sensor Types")]
		[OrderedPropertyGrid.PropertyOrder(2)]
		public eGroundSpeedType GroundSpeedType { get; set; }
		
		[System.ComponentModel.DisplayName("Tacho Pulses")]
		[System.ComponentModel.Category("Onboard Tacho")]
		[System.ComponentModel.Description("Pulses per two engine revolutions")]
		[OrderedPropertyGrid.PropertyOrder(0)]
		public byte TachoPulses		{ get; set; }

		[System.ComponentModel.DisplayName("Orientation")]
		[System.ComponentModel.Category("Misc")]
		[System.ComponentModel.Description("Screen orientation")]
		public eOrientation Orientation
		{ 
			get 
			{ 
				return this.orientation; 
			} 
			// Only a real change marks the project dirty.
			set 
			{ 
				if (orientation!=value)
				{
					orientation = value;
					Dirty = true;
				}
			} 
		}

		[System.ComponentModel.DisplayName("CAN 1 Speed")]
		[System.ComponentModel.Category("CAN")]
		[System.ComponentModel.Description("CAN bus 1 baud rate")]
		[OrderedPropertyGrid.PropertyOrder(0)]
		public eCanBusSpeed CANBus1Speed { get; set; }

		[System.ComponentModel.DisplayName("CAN 2 Speed")]
		[System.ComponentModel.Category("CAN")]
		[System.ComponentModel.Description("CAN bus 2 baud rate")]
		[OrderedPropertyGrid.PropertyOrder(1)]
		public eCanBusSpeed CANBus2Speed { get; set; }

		[System.ComponentModel.DisplayName("Tyre Circumference in mm")]
		[System.ComponentModel.Category("Speed Calculations")]
		[System.ComponentModel.Description("Tyre circumference in mm")]
		[OrderedPropertyGrid.PropertyOrder(0)]
		public int TyreCircumference
		{
			get
			{
				return this.tyreCircumference;
			}

			set
			{
				// Clamps to 300..3000 mm. For example, 100 becomes 300, 5000 becomes 3000 and 700
				// stays 700. FromBinary also sets the value through here.
				this.tyreCircumference = Math.Min(3000, Math.Max(300, value));
			}
		}

		[System.ComponentModel.DisplayName("Wheel Sensor Teeth")]
		[System.ComponentModel.Category("Speed Calculations")]
		[System.ComponentModel.Description("Number of sensor teeth")]
		[OrderedPropertyGrid.PropertyOrder(0)]
		public byte WheelPulses		{ get; set; }

		[System.ComponentModel.DisplayName("Speed Units")]
		[System.ComponentModel.Category("Speed Calculations")]
		[System.ComponentModel.Description("Speed Units miles or kilometers per hour")]
		[OrderedPropertyGrid.PropertyOrder(2)]
		public eSpeedUnits ESpeedUnits { get; set; }

		[System.ComponentModel.DisplayName("Final Gear Drive Ratio")]
		[System.ComponentModel.Category("Speed Calculations")]
		[OrderedPropertyGrid.PropertyOrder(3)]
		public float FinalDriveRatio	{ get; set; }

		[System.ComponentModel.DisplayName("Min. RPM for gear calculations")]
		[System.ComponentModel.Category("Speed Calculations")]
		[OrderedPropertyGrid.PropertyOrder(4)]
		public short RpmGearCalcThreshold { get; set; }

		[System.ComponentModel.Browsable(false)]
		public SimpleCondition GearCalcTest	{ get; set; }
				

		[System.ComponentModel.Browsable(false)]
		public StatsParameters Stats	{ get; set; }

		[System.ComponentModel.Browsable(false)]
		public LoggingParameters Logging { get; set; }

		#endregion

		/// <summary>
		/// Not stored in Project. It reads and writes the gear table's own Tolerance and marks
		/// dirty only when the value differs.
		/// </summary>
		[System.ComponentModel.DisplayName("Gear Tolerance")]
		[System.ComponentModel.Category("Misc")]
		[System.ComponentModel.Description("Gear sensor tolerance")]
		public int GearTolerance
		{
			get
			{
				return this.gearTable.Tolerance;
			}
			set
			{
				if (value != this.gearTable.Tolerance)
				{
					this.gearTable.Tolerance = value;
					Dirty = true;
				}
			}
		}

		/// <summary>
		/// Read-only, so the instance made with the project is kept for its whole life. The
		/// constructor subscribes to that instance's CollectionChanged.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public GearTable GearTable
		{
			get
			{
				return this.gearTable;
			}
		}

		#region Gear mgmt
		public event GearModifiedEventHandler GearModified;

		protected void DoGearModified(GearModifiedEventArgs ev)
		{
			if (GearModified != null) GearModified(this, ev);
		}

		/// <summary>
		/// Raises GearModified with Added, then marks the project dirty. This happens only when the
		/// exact object is not already in the table.
		/// </summary>
		public void AddGear(GearTableItem def)
		{
			// The same item is not added twice; an equal new item (e.g. a second default) is.
			if (!System.Linq.Enumerable.Any(this.GearTable, g => object.ReferenceEquals(g, def)))
			{
				this.GearTable.Add(def);
				this.DoGearModified(new GearModifiedEventArgs(def, GearModifiedEventType.Added));
				this.Dirty = true;
			}
		}

		/// <summary>
		/// Uses the table's Contains and Remove, which compare with Equals, not by reference as
		/// AddGear does. The event carries the object that was passed in.
		/// </summary>
		public void RemoveGear(GearTableItem def)
		{
			if (this.GearTable.Contains(def))
			{
				this.GearTable.Remove(def);
				this.DoGearModified(new GearModifiedEventArgs(def, GearModifiedEventType.Removed));
				this.Dirty = true;
			}
		}

		public delegate void GearModifiedEventHandler(object sender, GearModifiedEventArgs e);

		public enum GearModifiedEventType
		{
			Added,
			Removed,
			Modified
		}

		/// <summary>
		/// Carries the affected gear item and the kind of change. Only Added and Removed are raised
		/// in this class.
		/// </summary>
		public class GearModifiedEventArgs : EventArgs
		{
			public GearTableItem Def;
			public GearModifiedEventType EventType;

			public GearModifiedEventArgs(GearTableItem g, GearModifiedEventType t)
			{
				this.Def = g;
				this.EventType = t;
			}


		}
		#endregion

		/// <summary>
		/// Defaults to Silver. GetBinary stores it as an ARGB int after ReverseColourBitOrder, and
		/// FromBinary applies the same function when reading it back.
		/// </summary>
		[System.ComponentModel.DisplayName("Gauge Label Color")]
		[System.ComponentModel.Description("Colour of gauge labels")]
		[System.ComponentModel.Editor(typeof(Utilities.MyColorEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Utilities.MyColor GaugeLabelColor
		{
			get
			{
				return this.gaugeLabelColor;
			}
			set
			{
				if (this.gaugeLabelColor != value)
				{
					this.gaugeLabelColor = value;
					Dirty = true;
				}
			}
		}

		/// <summary>
		/// Defaults to White and goes through the same binary conversion as GaugeLabelColor.
		/// </summary>
		[System.ComponentModel.DisplayName("Gauge Value Color")]
		[System.ComponentModel.Description("Colour of gauge values")]
		[System.ComponentModel.Editor(typeof(Utilities.MyColorEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Utilities.MyColor GaugeValueColor
		{
			get
			{
				return this.gaugeValueColor;
			}
			set
			{
				if (this.gaugeValueColor != value)
				{
					this.gaugeValueColor = value;
					Dirty = true;
				}
			}
		}

		#region channels and pages
		[System.ComponentModel.Browsable(false)]
		public PageCollection Pages
		{
			get
			{
				return this.pages;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public PageCollection AlarmNames
		{
			get
			{
				return this.alarmNames;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public ChannelDefinitionCollection Channels
		{
			get
			{
				return this.channels;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public CANTransmitTemplateCollection TxTemplates
		{
			get
			{
				return this.txTemplates;
			}
		}

		/// <summary>
		/// Works without an instance, through CurrentProject. With no current project, or a sensor
		/// type other than Onboard_ADC, it gives GearNumber. With Onboard_ADC it gives the type of
		/// the first ADC used for gear position, or ADC1 if there is none.
		/// </summary>
		public static eChannelType GearChannel
		{
			get
			{
				eChannelType gear = eChannelType.GearNumber;

				if (CurrentProject != null && CurrentProject.GearSensorType == eGearSensorType.Onboard_ADC)
				{
					foreach (ChannelDefinition chanDef in CurrentProject.channels)
					{
						if (chanDef is ADCDefinition && (chanDef as ADCDefinition).Usage == eUsageType.Gear_position) return chanDef.ChannelType;
					}

					return eChannelType.ADC1;
				}

				return gear;
			}
		}


		#endregion
		#region loading
		/// <summary>
		/// Opens a file dialog in Documents\Zenretia\Dash Configs and creates that folder first. A
		/// failure to create it is ignored, and a cancelled dialog returns null.
		/// </summary>
		public static Project Load()
		{
			string docsPath = Utilities.Utilities.GetSpecialPath(Utilities.Utilities.SpecialFolder.MyDocuments);

			docsPath += @"\Zenretia\Dash Configs";

			try
			{
				System.IO.Directory.CreateDirectory(docsPath);
			}
			catch (Exception)
			{
			}

			OpenFileDialog open = new OpenFileDialog();
			open.InitialDirectory = docsPath;

			if (open.ShowDialog() == DialogResult.OK)
			{
				return Load(open.FileName);
			}

			return null;
		}


		/// <summary>
		/// Extracts the config XML from a sectioned text file. Lines count as config until a header
		/// line (starting "___" and ending "___:") says otherwise, and "___CONFIG___:" turns
		/// collection back on. For example, the lines "___INFO___:", "x", "___CONFIG___:",
		/// "&lt;a&gt;", "&lt;/a&gt;", "___DATA___:" give "&lt;a&gt;&lt;/a&gt;". A plain XML file
		/// with no headers is taken whole.
		/// </summary>
		public static Project Load(string filename)
		{
			bool isConfig = true;

			try
			{
				StreamReader sr = new StreamReader(filename);
				if (sr != null)
				{
					string configString = string.Empty;

					string line;
					while ((line = sr.ReadLine()) != null)
					{
						if (!string.IsNullOrEmpty(line))
						{
							if (line.StartsWith("___CONFIG___:"))
							{
								isConfig = true;
								continue;
							}

							// Any other header ends collection. Reading stops here once some
							// config is held; before that, the loop keeps going so a later CONFIG
							// section can still be found.
							if (line.StartsWith("___") && line.EndsWith("___:"))
							{
								isConfig = false;

								if (string.IsNullOrEmpty(configString))
								{
									continue;
								}
								
								break;
							}

							// Lines starting with ";" are skipped as comments, and kept lines are
							// joined with no separator.
							if (!line.StartsWith(";"))
							{
								if (isConfig)
								{
									configString += line;
								}
							}
						}
					}
					sr.Close();

					if (!string.IsNullOrEmpty(configString))
					{
						Project p = LoadXML(configString);
						// The path is recorded only when the XML parsed into a project.
						if (p!=null) p.pathName = filename;
						return p;
					}
				}
			}
			catch (Exception)
			{
				// Any exception while reading shows a message box, and the method then returns
				// null.
				MessageBox.Show(@"Error reading config file", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			
			}
			return null;
		}

		public static Project LoadXML(string x)
		{
			// Turns the string into UTF-16 bytes, the encoding that ToString's StringWriter
			// declares, and deserializes them from memory.
			System.IO.MemoryStream stream = new MemoryStream(System.Text.Encoding.GetEncoding("utf-16").GetBytes(x));
			return FromStream(stream);
		}

		/// <summary>
		/// Deserializes, then brings the result to the shape the rest of the code expects. Missing
		/// page and channel names are filled in, the template count is made exactly
		/// TX_TEMPLATE_MAX, ADC6 is forced to supply-voltage settings, and Odometer and Trip are
		/// added if absent. Any exception along the way is shown in a message box and gives null.
		/// </summary>
		protected static Project FromStream(Stream s)
		{
			try
			{
				// The extra types let XmlSerializer handle the derived channel definitions.
				// ToString and SaveToFile list the same types, and the lists must stay equal for
				// files to load back.
				XmlSerializer serializer = new XmlSerializer(typeof(Project), new Type[] { typeof(CANDefinition), typeof(CustomCANDefinition), typeof(ADCDefinition), typeof(OdometerDefinition) });
				Project result = serializer.Deserialize(s) as Project;

				foreach (Page screen in result.Pages)
				{
					if (string.IsNullOrEmpty(screen.Name))
					{
						// Names come from the page collection, so unnamed pages take generated
						// names one by one in page order.
						screen.Name = result.Pages.GeneratePageName();
					}
				}

				foreach (ChannelDefinition chanDef in result.channels)
				{
					if (string.IsNullOrEmpty(chanDef.Name))
					{
						chanDef.Name = chanDef.ChannelType.ToString();
					}
				}

				// For example, a file with 7 templates gets 3 empty ones appended, and one with 12
				// loses the last 2.
				while (result.txTemplates.Count < TX_TEMPLATE_MAX)
				{
					CANTransmitTemplate t = new CANTransmitTemplate();
					result.TxTemplates.Add(t);
				}

				while (result.txTemplates.Count > TX_TEMPLATE_MAX)
				{
					result.txTemplates.RemoveAt(result.txTemplates.Count - 1);
				}

				// ADC6 is always reset to 0..20 with one decimal and Supply_voltage usage,
				// whatever the file says. This matches the definition CreateFixedChannels makes.
				result.channels[eChannelType.ADC6].MinimumValue = 0;
				result.channels[eChannelType.ADC6].MaximumValue = 20;
				result.channels[eChannelType.ADC6].DecimalPlaces = 1;
				(result.channels[eChannelType.ADC6] as ADCDefinition).Usage = eUsageType.Supply_voltage;

				if (result.channels[eChannelType.Odometer] == null)
				{
					result.channels.Add(new OdometerDefinition() { ChannelType = eChannelType.Odometer, Name = "Odometer", Label = "Odometer" });
				}

				if (result.channels[eChannelType.Trip] == null)
				{
					result.channels.Add(new OdometerDefinition() { ChannelType = eChannelType.Trip, Name = "Trip", Label = "Trip", DecimalPlaces = 1 });
				}

				// Odometer and Trip limits, and the Trip decimals, are forced after the null
				// checks, so they apply to stored and newly added definitions alike.
				result.channels[eChannelType.Odometer].MaximumValue = 10000000;
				result.channels[eChannelType.Trip].MaximumValue = 10000000;
				result.channels[eChannelType.Trip].DecimalPlaces = 1;

				// Setters that XmlSerializer ran, such as Orientation or GearTolerance, may have
				// set Dirty. Clearing it here makes a fresh load count as unsaved-free, and raises
				// Changed if the flag flips.
				result.Dirty = false;
				if (Loaded!= null) Loaded(result, null);
				
				return result;
			}
			catch (Exception ex)
			{
				MessageBox.Show(@"Error opening: " + ex.Message);
			}

			return null;
		}
		#endregion

		/// <summary>
		/// Runs for new projects, for XmlSerializer and for FromBinary alike. It registers the
		/// project as CurrentProject before anything is loaded into it.
		/// </summary>
		public Project()
		{
			CurrentProject = this;
			this.orientation = eOrientation.Landscape;
			this.pathName = "[Untitled]";
			this.CANBus1Speed = eCanBusSpeed._1_Mb;
			this.CANBus2Speed = eCanBusSpeed._1_Mb;
			this.gaugeLabelColor = new Utilities.MyColor(Color.Silver);
			this.gaugeValueColor = new Utilities.MyColor(Color.White);
			this.dirty = false;
			this.gearTable.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(gearTable_CollectionChanged);

			this.Aux1 = new AuxClass();
			this.Aux2 = new AuxClass();
			// Assigned to the field, so the setter's clamp is not used; 600 already lies inside
			// 300..3000.
			this.tyreCircumference = 600;
			this.TachoPulses = 2;
			this.WheelPulses = 1;
			this.AutoPageJump = new PageJumpClass();
			this.GearCalcTest = new SimpleCondition();
			// Each project attaches its own handler to the static Stats and Logging events. The
			// handler then checks the sender so that only this project's parameters mark it dirty.
			StatsParameters.Changed -= StatsParameters_Changed;
			StatsParameters.Changed += StatsParameters_Changed;

			LoggingParameters.Changed -= StatsParameters_Changed;
			LoggingParameters.Changed += StatsParameters_Changed;

			this.Stats = new StatsParameters();
			this.Logging = new LoggingParameters();
			// At this point the project has no channels or templates yet. Loaded fires again once
			// CreateFixedChannels or a load finishes.
			if (Loaded != null) Loaded(this, null);
		}

		private void StatsParameters_Changed(object sender, EventArgs e)
		{
			// The events are static, so every project hears them; only its own parameters mark it.
			if (sender == this.Stats || sender == this.Logging) this.Dirty = true;
		}

		/// <summary>
		/// Any change to the gear table marks the project dirty, including adds made while loading.
		/// </summary>
		void gearTable_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			this.Dirty = true;
		}

		#region saving
		/// <summary>
		/// Falls back to the Save As dialog when no real path is known, and returns whether a file
		/// was written.
		/// </summary>
		public bool Save()
		{
			if (string.IsNullOrEmpty(this.pathName) || this.pathName.Equals(@"[untitled]", StringComparison.InvariantCultureIgnoreCase))
			{
				return this.SaveAs();
			}

			return this.SaveToFile(this.pathName);
		}

		/// <summary>
		/// Returns the whole project as XML. The declaration names utf-16, so the string can go
		/// straight back through LoadXML.
		/// </summary>
		public override string ToString()
		{
			StringWriter stream = new StringWriter();

			XmlSerializer serializer = new XmlSerializer(typeof(Project), new Type[] { typeof(CANDefinition), typeof(CustomCANDefinition), typeof(ADCDefinition), typeof(OdometerDefinition) });
			serializer.Serialize(stream, this);

			return stream.ToString();
		}

		/// <summary>
		/// FileMode.Create replaces any existing file. The file holds bare XML with no section
		/// headers, which Load(filename) reads whole. Path and Dirty change only after a successful
		/// write.
		/// </summary>
		private bool SaveToFile(string s)
		{
			try
			{
				using (FileStream stream = new FileStream(s, FileMode.Create))
				{
					XmlSerializer serializer = new XmlSerializer(typeof(Project), new Type[] { typeof(CANDefinition), typeof(CustomCANDefinition), typeof(ADCDefinition), typeof(OdometerDefinition) });
					serializer.Serialize(stream, this);
					stream.Flush();
					stream.Close();
				}

				this.pathName = s;
				Dirty = false;
				return true;
			}
			catch (Exception ex)
			{
				// On failure a message box is shown and false is returned; pathName and Dirty are
				// left unchanged.
				MessageBox.Show(@"Error saving: " + ex.Message);
			}
			return false;
		}

		/// <summary>
		/// Uses the same Documents folder as Load() and returns false if the dialog is cancelled.
		/// </summary>
		public bool SaveAs()
		{
			string docsPath = Utilities.Utilities.GetSpecialPath(Utilities.Utilities.SpecialFolder.MyDocuments);

			docsPath += @"\Zenretia\Dash Configs";

			try
			{
				System.IO.Directory.CreateDirectory(docsPath);
			}
			catch (Exception)
			{
			}

			SaveFileDialog save = new SaveFileDialog();
			save.InitialDirectory = docsPath;
			if (save.ShowDialog() == DialogResult.OK)
			{
				return this.SaveToFile(save.FileName);
			}

			return false;
		}
		#endregion
		#region Pages
		/// <summary>
		/// The index is clamped to 0..Count. For example, with 3 pages an index of -2 inserts first
		/// and 10 appends. The second argument is passed to the Page constructor.
		/// </summary>
		public Page AddScreen(int i, int t)
		{
			Page pg = new Page(t);
			this.pages.Insert(Math.Max(0, Math.Min(i, this.pages.Count)), pg);
			Dirty = true;
			return pg;
		}

		/// <summary>
		/// Marks the project dirty even if the page was not in the list.
		/// </summary>
		public void RemoveScreen(Page scr)
		{
			this.pages.Remove(scr);
			Dirty = true;
		}

		/// <summary>
		/// destIndex is a position in the list before the page is taken out; the default appends.
		/// With [A,B,C,D], moving A to 3 removes A and inserts at 2, giving [B,C,A,D]. Moving D to
		/// 0 gives [D,A,B,C]. A page not in the list is inserted at destIndex.
		/// </summary>
		public Page MoveScreen(Page scr, int destIndex = int.MaxValue)
		{
			int srcIndex = this.pages.IndexOf(scr);

			if (destIndex > this.pages.Count)
			{
				destIndex = this.pages.Count;
			}

			if (srcIndex >= 0)
			{
				this.pages.RemoveAt(srcIndex);
				this.pages.Insert(destIndex > srcIndex ? destIndex - 1: destIndex, scr);
				Dirty = true;
				return scr;
			}

			this.pages.Insert(destIndex, scr);
			Dirty = true;
			return scr;
		}
		#endregion		
		#region channel management
		public event ChannelModifiedEventHandler ChannelModified;

		protected void DoChannelModified(ChannelModifiedEventArgs ev)
		{
			if (ChannelModified != null) ChannelModified(this, ev);
		}

		/// <summary>
		/// Raises Added and marks dirty only when Contains finds no equal definition.
		/// </summary>
		public void AddChannel(ChannelDefinition def)
		{
			if (!this.channels.Contains(def))
			{
				this.channels.Add(def);
				this.DoChannelModified(new ChannelModifiedEventArgs(def, ChannelModifiedEventType.Added));
				this.Dirty = true;
			}
		}

		/// <summary>
		/// Drops every subscriber of the named event on obj by setting its backing delegate field
		/// to null. The field is looked up on ChannelDefinition and its base types, not on obj's
		/// own runtime type. If no field is found, nothing happens.
		/// </summary>
		public static void ClearEventInvocations(ChannelDefinition obj, string eventName)
		{
			FieldInfo fi = GetEventField(typeof(ChannelDefinition), eventName);
			if (fi == null) return;
			fi.SetValue(obj, null);
		}

		/// <summary>
		/// Walks from the given type up through its bases. At each level it first looks for a
		/// non-public field with the event's own name whose type is a delegate, as a field-like
		/// event has. It then looks for a field named "EVENT_" plus the upper-cased name. It
		/// returns the first match, or null.
		/// </summary>
		private static FieldInfo GetEventField(Type type, string eventName)
		{
			FieldInfo field = null;
			while (type != null)
			{
				/* Find events defined as field */
				field = type.GetField(eventName, BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic);
				if (field != null && (field.FieldType == typeof(MulticastDelegate) || field.FieldType.IsSubclassOf(typeof(MulticastDelegate))))
					break;

				/* Find events defined as property { add; remove; } */
				field = type.GetField("EVENT_" + eventName.ToUpper(), BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic);
				if (field != null)
					break;
				type = type.BaseType;
			}
			return field;
		}


		/// <summary>
		/// References are matched by ChannelType. Everything is reset before the Removed event is
		/// raised, so handlers already see the cleaned-up project.
		/// </summary>
		public void RemoveChannel(ChannelDefinition def)
		{
			if (this.channels.Contains(def))
			{
				this.channels.Remove(def);

				// Everything that pointed at the removed channel is reset to Unassigned, so a channel
				// added later under the same type is not picked up in its place.
				if (this.Aux1.Channel1 == def.ChannelType) this.Aux1.Channel1 = eChannelType.Unassigned;
				if (this.Aux1.Channel2 == def.ChannelType) this.Aux1.Channel2 = eChannelType.Unassigned;
				if (this.Aux2.Channel1 == def.ChannelType) this.Aux2.Channel1 = eChannelType.Unassigned;
				if (this.Aux2.Channel2 == def.ChannelType) this.Aux2.Channel2 = eChannelType.Unassigned;
				if (this.AutoPageJump.Channel1 == def.ChannelType) this.AutoPageJump.Channel1 = eChannelType.Unassigned;
				if (this.AutoPageJump.Channel2 == def.ChannelType) this.AutoPageJump.Channel2 = eChannelType.Unassigned;
				if (this.GearCalcTest.Channel == def.ChannelType) this.GearCalcTest.Channel = eChannelType.Unassigned;
				foreach (Page page in this.pages)
					for (int i = 0; i < page.Channels.Length; i++)
						if (page.Channels[i] == def.ChannelType) page.Channels[i] = eChannelType.Unassigned;
				// A transmit field left without a channel goes back to one byte, as the editor does.
				foreach (CANTransmitTemplate template in this.txTemplates)
					foreach (CANTransmitField field in template.Fields)
						if (field.Channel == (byte)def.ChannelType)
						{
							field.Channel = (byte)eChannelType.Unassigned;
							field.Size = CANDefinitionSize.Byte;
						}

				// Stops the removed definition from calling listeners that subscribed to its
				// DataChanged event.
				ClearEventInvocations(def, @"DataChanged");

				this.DoChannelModified(new ChannelModifiedEventArgs(def, ChannelModifiedEventType.Removed));
				this.Dirty = true;
			}
		}

		/// <summary>
		/// Changes nothing in the definition; it only announces a change and marks the project
		/// dirty, and only for a definition in the collection.
		/// </summary>
		public void ModifyChannel(ChannelDefinition def)
		{
			if (this.channels.Contains(def))
			{
				this.DoChannelModified(new ChannelModifiedEventArgs(def, ChannelModifiedEventType.Modified));
				this.Dirty = true;
			}
		}

		public delegate void ChannelModifiedEventHandler(object sender, ChannelModifiedEventArgs e);

		public enum ChannelModifiedEventType
		{
			Added,
			Removed,
			Modified
		}

		public class ChannelModifiedEventArgs : EventArgs
		{
			public ChannelDefinition Def;
			public ChannelModifiedEventType EventType;

			public ChannelModifiedEventArgs(ChannelDefinition d, ChannelModifiedEventType t)
			{
				this.Def = d;
				this.EventType = t;
			}
		}

		/// <summary>
		/// Fills a new project with 20 standard definitions: 12 CAN channels, ADC1..ADC6 and
		/// Odometer/Trip. It also adds TX_TEMPLATE_MAX empty templates. Channels are added
		/// directly, with no ChannelModified events and no duplicate check, so this is meant for an
		/// empty project.
		/// </summary>
		public void CreateFixedChannels()
		{
			ChannelDefinition[] definitions = new ChannelDefinition[]
            {
                new CANDefinition() { ChannelType = eChannelType.EngineSpeed,     		Name = "Engine Speed",       Label = "RPM"},
                new CANDefinition() { ChannelType = eChannelType.GearNumber,      		Name = "Gear number",        Label = "GEAR"},
                new CANDefinition() { ChannelType = eChannelType.ThrottlePosition,	    Name = "Throttle position",  Label = "TPS"},
                new CANDefinition() { ChannelType = eChannelType.EngineOilPressure,   	Name = "Engine oil pressure",                             Label = "EOP"},
                new CANDefinition() { ChannelType = eChannelType.EngineOilTemperature,  Name = "Engine oil temperature",                         Label = "EOT" },
                new CANDefinition() { ChannelType = eChannelType.EngineCoolantTemperature,      Name = "Engine coolant temperature",           Label = "ECT" },
                new CANDefinition() { ChannelType = eChannelType.ManifoldAbsolutePressure,      Name = "Manifold absolute pressure",           Label = "MAP" },
                new CANDefinition() { ChannelType = eChannelType.InletAirTemperature,    Name = "Inlet air temperature",                 Label = "IAT" },
                new CANDefinition() { ChannelType = eChannelType.FuelPressure,      Name = "Fuel pressure",                              Label = "FP" },
                new CANDefinition() { ChannelType = eChannelType.GearboxOilTemperature,      Name = "Gearbox oil temperature",                       Label = "GOT" },
                new CANDefinition() { ChannelType = eChannelType.Lambda,      Name = "Lambda",                       Label = "Lambda" },
                new CANDefinition() { ChannelType = eChannelType.GroundSpeed,      Name = "Ground speed",                  Label = "Speed" },
                
                new ADCDefinition() { ChannelType = eChannelType.ADC1,              Name = "Gear position",                                 Label = "GEAR", Usage = eUsageType.Gear_position },
                new ADCDefinition() { ChannelType = eChannelType.ADC2,              Name = "ADC2",                                          Label = "ADC2", Usage = eUsageType.Analogue },
                new ADCDefinition() { ChannelType = eChannelType.ADC3,              Name = "ADC3",                                          Label = "ADC3", Usage = eUsageType.Analogue },
                new ADCDefinition() { ChannelType = eChannelType.ADC4,              Name = "ADC4",                                          Label = "ADC4", Usage = eUsageType.Analogue },
                new ADCDefinition() { ChannelType = eChannelType.ADC5,              Name = "ADC5",                                          Label = "ADC5", Usage = eUsageType.Analogue },
                new ADCDefinition() { ChannelType = eChannelType.ADC6,           	Name = "Supply voltage",                                Label = "Batt-V", Usage = eUsageType.Supply_voltage, DecimalPlaces = 1, MaximumValue = 20 },

				new OdometerDefinition() { ChannelType = eChannelType.Odometer,              Name = "Odometer",                                 Label = "Odometer", MaximumValue = 10000000},
				new OdometerDefinition() { ChannelType = eChannelType.Trip,              Name = "Trip",                                 Label = "Trip", DecimalPlaces = 1, MaximumValue = 10000000},
            };

			foreach (ChannelDefinition def in definitions)
			{
				this.channels.Add(def);
			}

			for (int i = 0; i < TX_TEMPLATE_MAX; i++)
			{
				this.TxTemplates.Add(new CANTransmitTemplate());
			}

			// A new project is complete only now; the constructor's Loaded came before its channels.
			if (Loaded != null) Loaded(this, null);
		}
		#endregion

		/// <summary>
		/// Dirty is set only when the slot changes. The index goes straight into the page's channel
		/// array.
		/// </summary>
		public void AssignChannel(Page page, int index, eChannelType typ)
		{
			if (page.Channels[index] != typ)
			{
				page.Channels[index] = typ;
				Dirty = true;
			}
		}

		/// <summary>
		/// Writes the binary layout that FromBinary reads, in the same order: a fixed header, the
		/// sub-records, pages, channels, gears, templates, and then one fixed-size curve block per
		/// ADC.
		/// </summary>
		public void GetBinary(BinaryWriter wr)
		{
			wr.Write(Utilities.Utilities.FindVersionNumber());		// uint32 version number
			wr.Write(Utilities.Utilities.ReverseColourBitOrder(this.gaugeLabelColor.ToColor()).ToArgb());		// uint32
			wr.Write(Utilities.Utilities.ReverseColourBitOrder(this.gaugeValueColor.ToColor()).ToArgb());		// uint32
			wr.Write((byte)this.orientation);										// uint8
			wr.Write((byte)this.CANBus1Speed);										// uint8
			wr.Write((byte)this.CANBus2Speed);										// uint8
			// The counts are cast to one byte, so a count above 255 wraps; for example, 300 pages
			// are written as 44.
			wr.Write((byte)this.Pages.Count);										// uint8
			// The count byte is two less than Channels.Count.
			wr.Write((byte)(this.Channels.Count-2));								// uint8
			wr.Write((byte)this.GearTable.Count);									// uint8
			wr.Write((short)this.GearTolerance);									// uint16
			wr.Write((short)this.tyreCircumference);								// uint16;
			wr.Write((byte)this.ESpeedUnits);										// uint8
			wr.Write((byte)this.EngineSpeedType);									// uint8
			wr.Write((byte)this.GearSensorType);									// uint8
			wr.Write((byte)this.GroundSpeedType);									// uint8
			wr.Write(this.TachoPulses);										// uint8
			wr.Write(this.WheelPulses);										// uint8

			// These sub-records are read back in this same order by StatsParameters,
			// LoggingParameters, AuxClass, PageJumpClass and SimpleCondition FromBinary.
			this.Stats.GetBinary(wr);
			this.Logging.GetBinary(wr);
			this.Aux1.GetBinary(wr);
			this.Aux2.GetBinary(wr);
			this.AutoPageJump.GetBinary(wr);

			wr.Write(this.FinalDriveRatio);
			wr.Write(this.RpmGearCalcThreshold);
			this.GearCalcTest.GetBinary(wr);


			// pages
			this.Pages.GetBinary(wr);

			// now the channels
			this.Channels.GetBinary(wr);

			// and the gears
			this.GearTable.GetBinary(wr);

			this.txTemplates.GetBinary(wr);

			//
			// Now the curves for the ADCs
			//

			for( eChannelType e = eChannelType.ADC1; e != eChannelType.ADC6; ++e)
			{
				// The loop steps from ADC1 and stops on reaching ADC6, so ADC6's curve is never
				// written. Each block is a ushort length, NUM_SCALE_POINTS X values,
				// NUM_SCALE_POINTS Y floats, then MinScale and MaxScale.
				ADCDefinition def = this.channels[e] as ADCDefinition;
				// Curves longer than NUM_SCALE_POINTS are cut to that many points.
				int len = Math.Min(ScaleCurve.NUM_SCALE_POINTS, def.Curve.Points.Length);
				wr.Write((ushort)len);

				for( int i = 0; i < len; ++i)
				{
					// X is written as ushort and read back by FromBinary as Int16, so the same
					// bits come back unchanged for values 0..32767.
					wr.Write((ushort)def.Curve.Points[i].X);
				}

				// Pads the X block with zeros up to NUM_SCALE_POINTS entries. For example, a
				// 4-point curve writes 4 X values and then 6 zero ushorts.
				for (int i = len; i < ScaleCurve.NUM_SCALE_POINTS; ++i)
				{
					wr.Write((ushort)0);
				}

				for( int i = 0; i < len; ++i)
				{
					wr.Write(def.Curve.Points[i].Y);
				}

				for (int i = len; i < ScaleCurve.NUM_SCALE_POINTS; ++i)
				{
					wr.Write((float)0);
				}

				wr.Write(def.MinScale);
				wr.Write(def.MaxScale);
				
			}

			wr.Flush();
		}

		/// <summary>
		/// Starts from a project with the fixed channels, so each channel record read later
		/// replaces its default by type and keeps the default Name. Unlike FromStream, any
		/// exception returns null with no message, and Dirty is not cleared at the end.
		/// </summary>
		public static Project FromBinary(MemoryStream ms)
		{
			try
			{
				BinaryReader reader = new BinaryReader(ms);

				Project result = new Project();
				result.CreateFixedChannels();

				result.Version = reader.ReadUInt32();
				result.GaugeLabelColor = new Utilities.MyColor(Utilities.Utilities.ReverseColourBitOrder(Color.FromArgb(reader.ReadInt32())));
				result.GaugeValueColor = new Utilities.MyColor(Utilities.Utilities.ReverseColourBitOrder(Color.FromArgb(reader.ReadInt32())));
				result.Orientation = (eOrientation)reader.ReadByte();
				result.CANBus1Speed = (eCanBusSpeed)reader.ReadByte();
				result.CANBus2Speed = (eCanBusSpeed)reader.ReadByte();
				int nPages = reader.ReadByte();
				int nChannels = reader.ReadByte();
				int nGears = reader.ReadByte();
				// Both values pass through their setters, so the tolerance lands in the gear table
				// and the circumference is clamped.
				result.GearTolerance = reader.ReadInt16();
				result.TyreCircumference = reader.ReadInt16();
				result.ESpeedUnits = (eSpeedUnits) reader.ReadByte();
				result.EngineSpeedType = (eEngineSpeedType) reader.ReadByte();
				result.GearSensorType = (eGearSensorType) reader.ReadByte();
				result.GroundSpeedType = (eGroundSpeedType) reader.ReadByte();
				result.TachoPulses = reader.ReadByte();
				result.WheelPulses = reader.ReadByte();
				result.Stats = StatsParameters.FromBinary(reader);
				result.Logging = LoggingParameters.FromBinary(reader);
				result.Aux1 = AuxClass.FromBinary(reader);
				result.Aux2 = AuxClass.FromBinary(reader);
				result.AutoPageJump = PageJumpClass.FromBinary(reader);
				result.FinalDriveRatio = reader.ReadSingle();
				result.RpmGearCalcThreshold = reader.ReadInt16();
				result.GearCalcTest = SimpleCondition.FromBinary(reader);

				// pages
				for (int i = 0; i < nPages; ++i)
				{
					Page page = Page.FromBinary(reader);
					result.Pages.Add(page);
				}

				// now the channels
				for( int i = 0; i < nChannels; ++i)
				{
					// get the channel number so we can lookup the def it is to replace and get the channel name, etc etc
					ChannelDefinition chanDef = ChannelDefinitionFactory.FromBinary(reader);

					if (chanDef != null)
					{
						// The binary record carries no name, so the replaced definition's name is
						// copied over before the old one is removed.
						ChannelDefinition oldDef = result.Channels[chanDef.ChannelType];

						if (oldDef != null)
						{
							chanDef.Name = oldDef.Name;
							result.Channels.Remove(oldDef);
						}

						result.Channels.Add(chanDef);
					}
				}

				// and the gears
				for( int i = 0; i < nGears; ++i)
				{
					GearTableItem item = GearTableItem.FromBinary(reader);
					result.GearTable.Add(item);
				}

				// Removes the empty templates CreateFixedChannels added, so that exactly
				// TX_TEMPLATE_MAX are read in their place.
				result.txTemplates.Clear();

				for (int i = 0; i < TX_TEMPLATE_MAX; ++i)
				{
					var template = CANTransmitTemplate.FromBinary(reader);
					result.TxTemplates.Add(template);
				}

				//
				// Now the curves for the ADCs
				//
				for (eChannelType e = eChannelType.ADC1; e != eChannelType.ADC6; ++e)
				{
					ADCDefinition def = result.Channels[e] as ADCDefinition;
					// The length read here sizes the curve. Unused slots up to NUM_SCALE_POINTS are
					// still read and discarded so the reader stays aligned with the fixed-size
					// blocks that GetBinary writes.
					short len = reader.ReadInt16();
					def.Curve = new ScaleCurve(len);
					int i = 0;
					for (; i < def.Curve.Points.Length; ++i)
					{
						def.Curve.Points[i].X = reader.ReadInt16();
					}
					for (; i < ScaleCurve.NUM_SCALE_POINTS; ++i)
					{
						reader.ReadInt16();
					}

					i = 0;
					for (; i < def.Curve.Points.Length; ++i)
					{
						def.Curve.Points[i].Y = reader.ReadSingle();
					}
					for (; i < ScaleCurve.NUM_SCALE_POINTS; ++i)
					{
						reader.ReadSingle();
					}

					def.MinScale = reader.ReadSingle();
					def.MaxScale = reader.ReadSingle();					
				}

				// Ensures Odometer and Trip exist and sets their limits, as FromStream does; the
				// Trip decimals are not forced here.
				if (result.channels[eChannelType.Odometer] == null)
				{
					result.channels.Add(new OdometerDefinition() { ChannelType = eChannelType.Odometer, Name = "Odometer", Label = "Odometer" });
				}

				if (result.channels[eChannelType.Trip] == null)
				{
					result.channels.Add(new OdometerDefinition() { ChannelType = eChannelType.Trip, Name = "Trip", Label = "Trip" });
				}

				result.channels[eChannelType.Odometer].MaximumValue = 10000000;
				result.channels[eChannelType.Trip].MaximumValue = 10000000;

				if (Loaded != null) Loaded(result, null);
				return result;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Returns false if the descriptor has any Browsable(false) attribute and true otherwise,
		/// including when it has no Browsable attribute at all.
		/// </summary>
		public bool PropertyShown(System.ComponentModel.PropertyDescriptor descr)
		{
			Attribute[] attrs = new Attribute[descr.Attributes.Count];
			descr.Attributes.CopyTo(attrs, 0);

			foreach( Attribute attr in attrs)
			{
				if (attr is System.ComponentModel.BrowsableAttribute )
				{
					if ((attr as System.ComponentModel.BrowsableAttribute).Browsable == false) return false;
				}
			}

			return true;
		}
	}
}
