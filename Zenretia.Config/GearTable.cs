/*
 * Keeps a table of gear entries, each with a glyph, a value and a ratio, and turns property
 * changes on any entry into collection-change notifications from the owning GearTable, so that a
 * bound view refreshes on add, edit, replace, remove or clear. The entries and the table
 * round-trip through ISerializable data keyed by item index, and through a packed binary form of
 * eight bytes per entry. GetDigit turns a numeric gear reading into the text shown for it. The
 * odometer definition exposes only its name property and adds no bytes to the binary output.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.IO;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Utilities;
using OrderedPropertyGrid;

namespace Zenretia.Config
{
    #region Gear Table

    /// <summary>
    /// Gear Information
    /// </summary>
    [Serializable]
    public class GearTableItem
    {
        #region Attributes

        /// <summary>
        /// Glyph name
        /// </summary>
        protected GearNumber glyph;
        /// <summary>
        /// Item value nad glyph code
        /// </summary>
        protected int val;
        /// <summary>
        /// Ratio
        /// </summary>
        protected double ratio;

        #endregion Attributes

        #region Properties

        /// <summary>
        /// Glyph
        /// </summary>
        public GearNumber Glyph
        {
            get { return glyph; }
            set
            {
                // The event is raised only when the glyph really changes, so setting the same
                // value again makes no notification.
                if (glyph != value)
                {
                    glyph = value;
                    DoPropertyChanged("Glyph");
                }
            }
        }

        /// <summary>
        /// Value
        /// </summary>
        public int Value
        {
            get
            {
                return val;
            }
            set
            {
                if (val != value)
                {
                    val = value;
                    DoPropertyChanged("Value");
                }
            }
        }

        /// <summary>
        /// Ratio
        /// </summary>
        public double Ratio
        {
            get
            {
                return ratio;
            }
            set
            {
                // Rounding comes before the comparison, so 2.71828 is stored as 2.7183, and
                // setting 2.71829 afterwards raises no event because it also rounds to 2.7183.
                value = Math.Round(value, 4);

                if (ratio != value)
                {
                    ratio = value;
                    DoPropertyChanged("Ratio");
                }
            }
        }

        #endregion Properties

        #region Notification

        /// <summary>
        /// Subscribers are left out of serialization, so a deserialized item starts with no
        /// handlers; the GearTable deserialization constructor subscribes again through Add.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Notification

        #region Constructors

        public GearTableItem()
        {
        }

        #endregion Constructors

        protected void DoPropertyChanged(string propName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }

        #region Binary

        /// <summary>
        /// Writes an 8-byte record: the glyph as one byte, a zero pad byte, the value as an
        /// unsigned 16-bit number, and the ratio as a 4-byte float. FromBinary reads the same
        /// layout, and only values from 0 to 65535 come back unchanged.
        /// </summary>
        public void GetBinary(BinaryWriter wr)
        {
            wr.Write((byte)Glyph);
            wr.Write((byte)0);
            wr.Write((ushort)Value);
            wr.Write((float)Ratio);
            wr.Flush();
        }

        #endregion Binary

        #region Public methods

        /// <summary>
        /// Two items are equal when their glyph and value match; the ratio is not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            GearTableItem item = (obj as GearTableItem);

            if (item == null)
                return false;

            if(item.Glyph.Equals(Glyph))
                return item.Value.Equals(Value);
            else
                return false;

        }

        /// <summary>
        /// The new item has no PropertyChanged subscribers, so it can be inserted into another
        /// table without linking to the source's handlers.
        /// </summary>
        public GearTableItem Clone()
        {
            return new GearTableItem()
            {
                Glyph = Glyph,
                Value = Value,
                ratio = Ratio
            };
        }

        public static GearTableItem FromBinary(BinaryReader br)
        {
            GearTableItem item = new GearTableItem();
            item.Glyph = (GearNumber)br.ReadByte();
            // Skips the pad byte that GetBinary writes after the glyph.
            br.ReadByte();
            item.Value = br.ReadUInt16();
            // The float is widened to double and goes through the Ratio setter, so it is rounded
            // to four places again.
            item.Ratio = br.ReadSingle();

            return item;
        }
        #endregion Public methods
    }

    /// <summary>
    /// Gear Table
    /// </summary>
    [Serializable]
    public class GearTable : Collection<GearTableItem>, INotifyCollectionChanged, ISerializable
    {
        public GearTable()
        {
            // A new table, and a deserialized one without a stored tolerance, start with a
            // tolerance of 200.
            Tolerance = 200;
        }

        /// <summary>
        /// RPM Tolerance
        /// </summary>
        public int Tolerance { get; set; }

        string[] GearDigits = new string[] {"R", "N", "1", "2", "3", "4", "5", "6", "7", "8" };

        #region Notification
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// After the item is inserted, the table subscribes to it, so any later edit to the item
        /// also raises CollectionChanged. The Add event carries a copy of all items, not just the
        /// new one. An item inserted twice is subscribed twice.
        /// </summary>
        protected override void InsertItem(int index, GearTableItem item)
        {
            base.InsertItem(index, item);
            item.PropertyChanged += new PropertyChangedEventHandler(item_PropertyChanged);
            if (CollectionChanged != null)
                CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new List<GearTableItem>(this.Items)));
        }

        /// <summary>
        /// An edit to any item is reported as an Add with a snapshot of the whole table, the same
        /// shape that InsertItem and SetItem send.
        /// </summary>
        void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (CollectionChanged != null)
                CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new List<GearTableItem>(this.Items)));
        }
        protected override void SetItem(int index, GearTableItem item)
        {
            // The replaced item is released and the new one subscribed, as in RemoveItem and
            // InsertItem.
            this.Items[index].PropertyChanged -= new PropertyChangedEventHandler(item_PropertyChanged);
            base.SetItem(index, item);
            item.PropertyChanged += new PropertyChangedEventHandler(item_PropertyChanged);
            if (CollectionChanged != null)
                CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new List<GearTableItem>(this.Items)));
        }
        /// <summary>
        /// The item is captured before removal so the Remove event can report it with its old
        /// index. A new delegate instance unsubscribes correctly, because delegate equality
        /// compares the target and the method.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            GearTableItem item = this.Items[index];
            item.PropertyChanged -= new PropertyChangedEventHandler(item_PropertyChanged);
            base.RemoveItem(index);
            if (CollectionChanged != null)
                CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
        }
        /// <summary>
        /// Handlers are detached before the base clear, while the items are still reachable, and
        /// then one Reset event replaces per-item notices.
        /// </summary>
        protected override void ClearItems()
        {
            foreach (GearTableItem item in this.Items)
                item.PropertyChanged -= new PropertyChangedEventHandler(item_PropertyChanged);
            base.ClearItems();
            if (CollectionChanged != null)
                CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
        #endregion Notification

        #region Binary

        /// <summary>
        /// Writes the entries back to back with no count and no tolerance, so a table of n entries
        /// gives 8n bytes.
        /// </summary>
        public void GetBinary(BinaryWriter wr)
        {
            foreach (GearTableItem item in this)
            {
                item.GetBinary(wr);
            }
            wr.Flush();
        }

        #endregion Binary

        #region Serialization

        /// <summary>
        /// Stores the count, the tolerance and one entry per item under the keys Item_0 to
        /// Item_(n-1). The deserialization constructor reads them back in the same index order.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("NumOfItems", Count);
            info.AddValue("Tolerance", Tolerance);
            int i = 0;
            string key;

            foreach (GearTableItem item in this)
            {
                key = "Item_" + i.ToString();
                info.AddValue(key, item, typeof(GearTableItem));
                ++i;
            }
        }

        /// <summary>
        /// Rebuilds the table through Add so each item gets the change subscription. A table
        /// stored without a Tolerance entry keeps the default of a new table.
        /// </summary>
        GearTable(SerializationInfo info, StreamingContext context) : this()
        {
            int nItems = info.GetInt32("NumOfItems");

            for (int i = 0; i < nItems; i++)
            {
                string key = "Item_" + i.ToString();
                GearTableItem item = (GearTableItem)info.GetValue(key, typeof(GearTableItem));
                this.Add(item);
            }

            // The entries are scanned instead of requesting Tolerance directly, so a missing key
            // leaves the default.
            foreach (SerializationEntry entry in info)
            {
                if (entry.Name == "Tolerance")
                    Tolerance = (int)entry.Value;
            }
        }

        /// <summary>
        /// Truncates the reading toward zero and then picks the text. For example, 3.9 gives "3",
        /// and -0.5 gives 0, which shows "N". Readings of 65535, 255 or -1 show "R", 254 shows "-",
        /// and any other value shows its integer text.
        /// </summary>
        public string GetDigit(double current, int dp)
        {
            int n = (int)current;

            switch(n)
            {
                case 0:
                    return "N";
                case 65535:
                case 255:
                case -1:
                    return "R";
                case 254:
                    return "-";
                default:
                    return n.ToString();
            }

        }

        #endregion Serialization
    }

    #endregion Gear table

    #region Odometer

    [Serializable]
    public class OdometerDefinition : ChannelDefinition
    {
        /// <summary>
        /// Reports true only for a descriptor named "name", compared without regard to case.
        /// </summary>
        public bool PropertyShown(PropertyDescriptor descr)
        {
            if (descr.Name.Equals("name", StringComparison.InvariantCultureIgnoreCase))
                return true;
            return false;
        }

        #region Binary
        /// <summary>
        /// Writes nothing, so an odometer adds zero bytes to the binary stream.
        /// </summary>
        public override void GetBinary(BinaryWriter wr)
        { }
        #endregion Binary
    }

    #endregion Odometer
}
