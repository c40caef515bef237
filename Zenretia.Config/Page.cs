/*
 * Models a display page made of a template number, twelve gauge channel slots and a name of at
 * most twelve characters. The page and the collection of pages serialize through keyed
 * ISerializable data and through a fixed 26-byte binary record per page. The collection also
 * produces the next free default name of the form PageN.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.IO;
using System.Collections.ObjectModel;

namespace Zenretia.Config
{
    [Serializable]
    public class Page
    {
        private static int GAUGE_COUNT_MAX = 12;
        private static int PAGE_NAME_SIZE = 12;

        protected string name;
        protected eChannelType[] channels;

        /// <summary>
        /// Runs the parameterless constructor first, so the channels and the name are set up before
        /// the template is assigned.
        /// </summary>
        public Page(int t)
            : this()
        {
            this.Template = t;
        }

        public int Template { get; set; }
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                // A null or empty value is ignored and the old name stays. A value of only spaces
                // trims to "" and is stored as "". A name is trimmed and then cut to twelve
                // characters, so "  Engine data page 1 " becomes "Engine data ".
                if (!string.IsNullOrEmpty(value))
                {
                    string trimmed = value.Trim();
                    this.name = trimmed.Substring(0, Math.Min(trimmed.Length, PAGE_NAME_SIZE));
                }
            }
        }

        public eChannelType[] Channels
        {
            get
            {
                return channels;
            }

            // Always builds a fresh twelve-slot array, with unused slots marked Unassigned. Given
            // 3 channels, slots 3 to 11 are Unassigned. Given 15, only the first 12 are kept.
            set
            {
                channels = new eChannelType[GAUGE_COUNT_MAX];
                for (int i = 0; i < channels.Length; i++)
                    channels[i] = eChannelType.Unassigned;

                for (int i = 0; i < value.Length && i < channels.Length; i++)
                {
                    this.channels[i] = value[i];
                }
            }
        }

        public Page()
        {
            channels = new eChannelType[GAUGE_COUNT_MAX];
            for (int i = 0; i < channels.Length; i++)
                channels[i] = eChannelType.Unassigned;
            name = "";
        }

        public override string ToString()
        {
            return Name;
        }

        #region Binary

        /// <summary>
        /// The record is a 16-bit template, twelve channel bytes and twelve name bytes, 26 bytes in
        /// all. Each name char is cast to one byte, and shorter names are padded with zero bytes.
        /// </summary>
        public void GetBinary(BinaryWriter wr)
        {
            wr.Write((short)Template);
            foreach (eChannelType ch in Channels)
                wr.Write((byte)ch);

            string name = this.name;
            name = name.Substring(0, Math.Min(PAGE_NAME_SIZE, name.Length));
            int nameLen = PAGE_NAME_SIZE;

            foreach (char c in name)
            {
                wr.Write((byte)c);
                --nameLen;
            }

            while (nameLen > 0)
            {
                wr.Write((byte)0);
                --nameLen;
            }

            wr.Flush();
        }

        public static Page FromBinary(BinaryReader br)
        {
            Page p = new Page();

            p.Template = br.ReadInt16();
            // The getter returns the page's own array, so these assignments fill the page's
            // channels in place, reading exactly twelve bytes.
            for (int i = 0; i < p.Channels.Length; i++)
            {
                p.Channels[i] = (eChannelType)br.ReadByte();
            }
            
            // One byte is one char, as GetBinary wrote it, whatever the reader's encoding.
            char[] chars = Array.ConvertAll(br.ReadBytes(PAGE_NAME_SIZE), c => (char)c);
            StringBuilder sb = new StringBuilder();
            sb.Append(chars);
            // Removing the zero padding and going through the Name setter trims the result. A name
            // of all zero bytes becomes "", so the setter ignores it and the constructor's ""
            // stays.
            p.Name = sb.ToString().Replace("\0", "");

            return p;
        }

        #endregion Binary
    }

    [Serializable]
    public class PageCollection : Collection<Page>, ISerializable
    {
        public PageCollection()
        {}

        public Page this[string name]
        {
            get
            {
                return null;
            }
        }

        #region Serialization

        /// <summary>
        /// Rebuilds the pages in key order Item_0 to Item_(n-1), matching the order that
        /// GetObjectData writes.
        /// </summary>
        PageCollection(SerializationInfo info, StreamingContext context)
        {
            int nItems = info.GetInt32("NumOfItems");

            for (int i = 0; i < nItems; i++)
            {
                string key = "Item_" + i.ToString();
                Page item = (Page)info.GetValue(key, typeof(Page));
                this.Add(item);
            }
        }


        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("NumOfItems", Count);
            int i = 0;
            string key;

            foreach (Page item in this)
            {
                key = "Item_" + i.ToString();
                info.AddValue(key, item, typeof(Page));
                ++i;
            }
        }

        #endregion Serialization
        #region Binary

        /// <summary>
        /// Pages are written back to back with no count, so n pages give 26n bytes.
        /// </summary>
        public void GetBinary(BinaryWriter wr)
        {
            foreach (Page item in this.Items)
            {
                item.GetBinary(wr);
            }
            wr.Flush();
        }

        #endregion Binary

        /// <summary>
        /// Tries Page1, Page2 and so on, and returns the first name that no page uses, ignoring
        /// case. For example, with pages "page1" and "Page2" it returns "Page3". Pages with no name
        /// never block a candidate.
        /// </summary>
        public string GeneratePageName()
        {
            bool taken = false;
            int i = 1;
            string newPage = string.Format("Page{0}", i++);

            do
            {
                taken = false;
                foreach (Page p in this)
                {
                    if (!String.IsNullOrEmpty(p.Name))
                        if (p.Name.Equals(newPage, StringComparison.InvariantCultureIgnoreCase))
                        {
                            taken = true;
                            break;
                        }
                }
                if (!taken)
                    return newPage;

                newPage = string.Format("Page{0}", i++);
            }
            while(taken);

            return newPage;
        }
    }
}
