// Stands in for the ObjectListView library (namespace BrightIdeasSoftware), which no registry
// serves. A small replacement built on System.Windows.Forms.ListView with only what this project
// calls: rows made from model objects, columns that read and write a model member by name or
// through delegates, in-place cell editing, check boxes, groups, per-cell formatting, cell tool
// tips, and drag and drop of model objects (ObjectListViewDragDrop.cs). The list never sorts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public delegate object AspectGetterDelegate(object rowObject);
    public delegate void AspectPutterDelegate(object rowObject, object newValue);
    public delegate object GroupKeyGetterDelegate(object rowObject);
    public delegate object ImageGetterDelegate(object rowObject);
    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);

    /// <summary>
    /// Reads and writes a public property or field of a model, given by name. A name the model
    /// does not have reads as null and is not written.
    /// </summary>
    internal static class Munger
    {
        private static MemberInfo Find(object model, string name)
        {
            if (model == null || string.IsNullOrEmpty(name))
                return null;
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
            PropertyInfo p = model.GetType().GetProperty(name, flags);
            if (p != null && p.GetIndexParameters().Length == 0)
                return p;
            return model.GetType().GetField(name, flags);
        }

        public static object Get(object model, string name)
        {
            MemberInfo m = Find(model, name);
            if (m is PropertyInfo)
                return ((PropertyInfo)m).GetValue(model, null);
            return m is FieldInfo ? ((FieldInfo)m).GetValue(model) : null;
        }

        public static Type MemberType(object model, string name)
        {
            MemberInfo m = Find(model, name);
            if (m is PropertyInfo)
                return ((PropertyInfo)m).PropertyType;
            return m is FieldInfo ? ((FieldInfo)m).FieldType : null;
        }

        /// <summary>Writes the value, converted to the member's type, if the member takes it.</summary>
        public static void Put(object model, string name, object value)
        {
            MemberInfo m = Find(model, name);
            try
            {
                if (m is PropertyInfo && ((PropertyInfo)m).CanWrite)
                    ((PropertyInfo)m).SetValue(model, Convert(value, ((PropertyInfo)m).PropertyType), null);
                else if (m is FieldInfo && !((FieldInfo)m).IsInitOnly)
                    ((FieldInfo)m).SetValue(model, Convert(value, ((FieldInfo)m).FieldType));
            }
            catch (Exception)
            {
                // A value the member cannot take (e.g. text that is not a number) leaves it unchanged.
            }
        }

        private static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
                return value;
            if (type.IsEnum)
                return value is string ? Enum.Parse(type, (string)value, true) : Enum.ToObject(type, value);
            if (value is string)
                return TypeDescriptor.GetConverter(type).ConvertFromString(null, CultureInfo.CurrentCulture, (string)value);
            return System.Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
        }
    }

    /// <summary>A column that shows one aspect of each row's model object.</summary>
    public class OLVColumn : ColumnHeader
    {
        private bool isVisible = true;

        public OLVColumn()
        {
            IsEditable = true;
            Sortable = true;
            Groupable = true;
            MinimumWidth = -1;
        }

        public string AspectName { get; set; }
        public AspectGetterDelegate AspectGetter { get; set; }
        public AspectPutterDelegate AspectPutter { get; set; }
        public GroupKeyGetterDelegate GroupKeyGetter { get; set; }
        public ImageGetterDelegate ImageGetter { get; set; }
        public string ImageAspectName { get; set; }
        public string ToolTipText { get; set; }
        public bool IsEditable { get; set; }
        public bool Sortable { get; set; }
        public bool Groupable { get; set; }
        public bool FillsFreeSpace { get; set; }
        public int MinimumWidth { get; set; }
        /// <summary>The cell shows its bool aspect as a check box; a click toggles it.</summary>
        public bool CheckBoxes { get; set; }
        public bool CellEditUseWholeCell { get; set; }

        /// <summary>Invisible columns are left out by ObjectListView.RebuildColumns.</summary>
        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }

        internal object GetValue(object rowObject)
        {
            if (AspectGetter != null)
                return AspectGetter(rowObject);
            return Munger.Get(rowObject, AspectName);
        }

        internal void PutValue(object rowObject, object newValue)
        {
            if (AspectPutter != null)
                AspectPutter(rowObject, newValue);
            else
                Munger.Put(rowObject, AspectName, newValue);
        }

        internal string GetStringValue(object rowObject)
        {
            object value = GetValue(rowObject);
            if (CheckBoxes && value is bool)
                return (bool)value ? "\u2611" : "\u2610";
            return value == null ? "" : System.Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        internal object GetImage(object rowObject)
        {
            if (ImageGetter != null)
                return ImageGetter(rowObject);
            return Munger.Get(rowObject, ImageAspectName);
        }

        internal object GetGroupKey(object rowObject)
        {
            return GroupKeyGetter != null ? GroupKeyGetter(rowObject) : GetValue(rowObject);
        }

        /// <summary>The type of value an editor must produce for this column.</summary>
        internal Type GetValueType(object rowObject, object value)
        {
            return value != null ? value.GetType() : Munger.MemberType(rowObject, AspectName);
        }
    }

    /// <summary>A row of an ObjectListView, with the model object it shows.</summary>
    public class OLVListItem : ListViewItem
    {
        public OLVListItem(object rowObject)
        {
            RowObject = rowObject;
            UseItemStyleForSubItems = false;
        }

        public object RowObject { get; set; }
    }

    /// <summary>A cell of an OLVListItem.</summary>
    public class OLVListSubItem : ListViewItem.ListViewSubItem
    {
        public OLVListSubItem()
        {
        }

        public OLVListSubItem(string text)
        {
            Text = text;
        }
    }

    public class CellEditEventArgs : EventArgs
    {
        internal CellEditEventArgs(OLVColumn column, Control control, Rectangle cellBounds, OLVListItem item, int subItemIndex)
        {
            Column = column;
            Control = control;
            CellBounds = cellBounds;
            ListViewItem = item;
            SubItemIndex = subItemIndex;
            RowObject = item.RowObject;
        }

        public OLVColumn Column { get; private set; }
        /// <summary>The editor; a CellEditStarting handler may put its own control here.</summary>
        public Control Control { get; set; }
        public Rectangle CellBounds { get; private set; }
        public OLVListItem ListViewItem { get; private set; }
        internal int SubItemIndex { get; private set; }
        public object RowObject { get; private set; }
        /// <summary>The aspect's value when the edit started.</summary>
        public object Value { get; set; }
        /// <summary>The value the editor holds; written back to the model unless Cancel is set.</summary>
        public object NewValue { get; set; }
        public bool Cancel { get; set; }
    }

    public class FormatCellEventArgs : EventArgs
    {
        public OLVListSubItem SubItem { get; internal set; }
        public OLVColumn Column { get; internal set; }
        public object Model { get; internal set; }
        /// <summary>The row's index in the list.</summary>
        public int DisplayIndex { get; internal set; }
    }

    public class ToolTipShowingEventArgs : EventArgs
    {
        /// <summary>The row under the pointer.</summary>
        public OLVListItem Item { get; internal set; }
        public OLVColumn Column { get; internal set; }
        /// <summary>The tip to show; empty or null shows none.</summary>
        public string Text { get; set; }
    }

    /// <summary>A ListView whose rows are model objects and whose columns are OLVColumns.</summary>
    public partial class ObjectListView : ListView, ISupportInitialize
    {
        public enum CellEditActivateMode { None, DoubleClick, SingleClickAlways }
        public enum ColumnSelectBehaviour { None }

        private readonly List<OLVColumn> allColumns = new List<OLVColumn>();
        private readonly ArrayList objects = new ArrayList();
        private bool building;
        private bool ending;
        private CellEditEventArgs editing;
        private ToolTip cellToolTip;
        private OLVListItem tipItem;
        private int tipColumn = -1;

        // Events
        public event CellEditEventHandler CellEditStarting;
        public event CellEditEventHandler CellEditValidating;
        public event CellEditEventHandler CellEditFinishing;
        public event CellEditEventHandler CellEditFinished;
        public event EventHandler<FormatCellEventArgs> FormatCell;
        public event EventHandler<ToolTipShowingEventArgs> CellToolTipShowing;

        // Properties that only style the list (or switch off menus it does not have), kept so the
        // designers can set them
        public Color HighlightBackgroundColor { get; set; }
        public Color HighlightForegroundColor { get; set; }
        public bool ShowSortIndicators { get; set; }
        public bool SortGroupItemsByPrimaryColumn { get; set; }
        public bool HasCollapsibleGroups { get; set; }
        public bool ShowFilterMenuOnRightClick { get; set; }
        public bool ShowHeaderInAllViews { get; set; }
        public bool ShowImagesOnSubItems { get; set; }
        public bool SelectColumnsOnRightClick { get; set; }
        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }

        /// <summary>FormatCell is raised for every cell only when this is set.</summary>
        public bool UseCellFormatEvents { get; set; }
        public CellEditActivateMode CellEditActivation { get; set; }
        public bool CellEditUseWholeCell { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<OLVColumn> AllColumns
        {
            get { return allColumns; }
        }

        /// <summary>
        /// The bool member of each model that the row's check box shows and sets; naming one
        /// turns the list's check boxes on.
        /// </summary>
        public string CheckedAspectName
        {
            get { return checkedAspectName; }
            set
            {
                checkedAspectName = value;
                if (!string.IsNullOrEmpty(value))
                    CheckBoxes = true;
            }
        }
        private string checkedAspectName;

        // ---- Model objects ----

        /// <summary>A copy of the model objects, in the order they are shown.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable Objects
        {
            get { return objects.ToArray(); }
        }

        public void SetObjects(IEnumerable collection)
        {
            objects.Clear();
            if (collection != null)
                foreach (object o in collection)
                    objects.Add(o);
            BuildList();
        }

        public void AddObject(object modelObject)
        {
            AddObjects(new object[] { modelObject });
        }

        public void AddObjects(ICollection modelObjects)
        {
            if (modelObjects == null)
                return;
            foreach (object o in modelObjects)
                objects.Add(o);
            BuildList();
        }

        internal void InsertObjects(int index, ICollection modelObjects)
        {
            objects.InsertRange(Math.Max(0, Math.Min(index, objects.Count)), modelObjects);
            BuildList();
        }

        public void ClearObjects()
        {
            SetObjects(null);
        }

        public int IndexOf(object modelObject)
        {
            return objects.IndexOf(modelObject);
        }

        public object GetModelObject(int index)
        {
            return (index >= 0 && index < objects.Count) ? objects[index] : null;
        }

        internal OLVListItem ModelToItem(object modelObject)
        {
            int i = IndexOf(modelObject);
            return (i >= 0 && i < Items.Count) ? (OLVListItem)Items[i] : null;
        }

        /// <summary>The row after the given one, or null at the end.</summary>
        public OLVListItem GetNextItem(OLVListItem itemToFind)
        {
            int i = itemToFind == null ? -1 : itemToFind.Index;
            return (i >= 0 && i + 1 < Items.Count) ? (OLVListItem)Items[i + 1] : null;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OLVListItem SelectedItem
        {
            get { return SelectedIndices.Count > 0 ? (OLVListItem)Items[SelectedIndices[0]] : null; }
            set { SelectedIndex = value == null ? -1 : value.Index; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndex
        {
            get { return SelectedIndices.Count > 0 ? SelectedIndices[0] : -1; }
            set
            {
                if (value == SelectedIndex && SelectedIndices.Count <= 1)
                    return;
                SelectedIndices.Clear();
                if (value >= 0 && value < Items.Count)
                {
                    Items[value].Selected = true;
                    Items[value].Focused = true;
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedObject
        {
            get { return SelectedIndex >= 0 ? ((OLVListItem)Items[SelectedIndex]).RowObject : null; }
            set { SelectedIndex = IndexOf(value); }
        }

        internal IList SelectedObjects
        {
            get
            {
                ArrayList list = new ArrayList();
                foreach (int i in SelectedIndices)
                    list.Add(((OLVListItem)Items[i]).RowObject);
                return list;
            }
        }

        public void EnsureModelVisible(object modelObject)
        {
            OLVListItem item = ModelToItem(modelObject);
            if (item != null)
                item.EnsureVisible();
        }

        /// <summary>Shows the model's current values again in its row.</summary>
        public void RefreshObject(object modelObject)
        {
            OLVListItem item = ModelToItem(modelObject);
            if (item == null)
                return;
            item.RowObject = objects[item.Index];
            FillItem(item, item.Index);
            Invalidate();
        }

        public void RefreshObjects(IList modelObjects)
        {
            if (modelObjects == null)
                return;
            foreach (object o in modelObjects)
                RefreshObject(o);
        }

        /// <summary>Shows the visible columns of AllColumns, in that order.</summary>
        public void RebuildColumns()
        {
            EndEditSilently();
            BeginUpdate();
            Columns.Clear();
            foreach (OLVColumn column in AllColumns)
                if (column.IsVisible)
                    Columns.Add(column);
            EndUpdate();
            BuildList();
        }

        // ---- Building the rows ----

        private void BuildList()
        {
            if (AllColumns.Count == 0)
                foreach (ColumnHeader column in Columns)
                    if (column is OLVColumn)
                        AllColumns.Add((OLVColumn)column);
            EndEditSilently();
            List<object> selected = new List<object>();
            foreach (int i in SelectedIndices)
                selected.Add(((OLVListItem)Items[i]).RowObject);

            building = true;
            BeginUpdate();
            try
            {
                Items.Clear();
                Groups.Clear();
                OLVListItem[] items = new OLVListItem[objects.Count];
                for (int i = 0; i < objects.Count; i++)
                {
                    items[i] = new OLVListItem(objects[i]);
                    FillItem(items[i], i);
                }
                MakeGroups(items);
                Items.AddRange(items);
                foreach (object o in selected)
                {
                    int i = IndexOf(o);
                    if (i >= 0)
                        Items[i].Selected = true;
                }
            }
            finally
            {
                EndUpdate();
                building = false;
            }
            ResizeFreeSpaceFillingColumns();
        }

        /// <summary>Puts the groups of the first column's group keys on the items, keys in order.</summary>
        private void MakeGroups(OLVListItem[] items)
        {
            OLVColumn column = Columns.Count > 0 ? Columns[0] as OLVColumn : null;
            if (!ShowGroups || column == null || column.GroupKeyGetter == null)
                return;
            SortedDictionary<string, ListViewGroup> groups = new SortedDictionary<string, ListViewGroup>(StringComparer.CurrentCulture);
            foreach (OLVListItem item in items)
            {
                object key = column.GetGroupKey(item.RowObject);
                string text = key == null ? "" : key.ToString();
                ListViewGroup group;
                if (!groups.TryGetValue(text, out group))
                    groups[text] = group = new ListViewGroup(text, text);
                item.Group = group;
            }
            foreach (ListViewGroup group in groups.Values)
                Groups.Add(group);
        }

        /// <summary>Sets the row's texts, image, check box and cell colours from its model.</summary>
        private void FillItem(OLVListItem item, int index)
        {
            object model = item.RowObject;
            bool wasBuilding = building;
            building = true;
            try
            {
                while (item.SubItems.Count > Math.Max(1, Columns.Count))
                    item.SubItems.RemoveAt(item.SubItems.Count - 1);
                item.ForeColor = ForeColor;
                item.BackColor = BackColor;
                for (int c = 0; c < Columns.Count; c++)
                {
                    OLVColumn column = Columns[c] as OLVColumn;
                    string text = column == null ? "" : column.GetStringValue(model);
                    if (c == 0)
                        item.Text = text;
                    else if (c < item.SubItems.Count)
                    {
                        item.SubItems[c].Text = text;
                        item.SubItems[c].ForeColor = ForeColor;
                        item.SubItems[c].BackColor = BackColor;
                    }
                    else
                        item.SubItems.Add(new OLVListSubItem(text));
                }
                OLVColumn primary = Columns.Count > 0 ? Columns[0] as OLVColumn : null;
                if (primary != null)
                {
                    object image = primary.GetImage(model);
                    if (image is string && ((string)image).Length > 0)
                        item.ImageKey = (string)image;
                    else if (image is int)
                        item.ImageIndex = (int)image;
                    else
                        item.ImageIndex = -1;
                }
                if (CheckBoxes)
                    item.Checked = Munger.Get(model, CheckedAspectName) as bool? ?? false;
                if (UseCellFormatEvents && FormatCell != null)
                {
                    for (int c = 0; c < Columns.Count; c++)
                    {
                        // The first cell is the item's own; its colours are copied back to the item.
                        OLVListSubItem sub = c == 0 ? new OLVListSubItem(item.Text) : item.SubItems[c] as OLVListSubItem;
                        if (sub == null)
                            continue;
                        sub.ForeColor = item.ForeColor;
                        sub.BackColor = item.BackColor;
                        FormatCellEventArgs args = new FormatCellEventArgs
                        {
                            SubItem = sub, Column = Columns[c] as OLVColumn, Model = model, DisplayIndex = index
                        };
                        FormatCell(this, args);
                        if (c == 0)
                        {
                            item.ForeColor = sub.ForeColor;
                            item.BackColor = sub.BackColor;
                        }
                    }
                }
            }
            finally
            {
                building = wasBuilding;
            }
        }

        private void ResizeFreeSpaceFillingColumns()
        {
            if (View != View.Details || Columns.Count == 0)
                return;
            int fixedWidth = 0;
            List<OLVColumn> fillers = new List<OLVColumn>();
            foreach (ColumnHeader column in Columns)
            {
                OLVColumn c = column as OLVColumn;
                if (c != null && c.FillsFreeSpace)
                    fillers.Add(c);
                else
                    fixedWidth += column.Width;
            }
            if (fillers.Count == 0)
                return;
            int free = (ClientSize.Width - fixedWidth - 4) / fillers.Count;
            foreach (OLVColumn c in fillers)
                c.Width = Math.Max(free, Math.Max(c.MinimumWidth, 20));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ResizeFreeSpaceFillingColumns();
        }

        protected override void OnItemCheck(ItemCheckEventArgs ice)
        {
            base.OnItemCheck(ice);
            if (building || string.IsNullOrEmpty(CheckedAspectName) || ice.Index < 0 || ice.Index >= Items.Count)
                return;
            Munger.Put(((OLVListItem)Items[ice.Index]).RowObject, CheckedAspectName, ice.NewValue == CheckState.Checked);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        // ---- Cell tool tips ----

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (CellToolTipShowing == null)
                return;
            int column;
            OLVListItem item = CellAt(e.Location, out column);
            if (item == tipItem && column == tipColumn)
                return;
            tipItem = item;
            tipColumn = column;
            if (cellToolTip == null)
                cellToolTip = new ToolTip();
            string text = null;
            if (item != null)
            {
                ToolTipShowingEventArgs args = new ToolTipShowingEventArgs
                {
                    Item = item, Column = column >= 0 && column < Columns.Count ? Columns[column] as OLVColumn : null
                };
                CellToolTipShowing(this, args);
                text = args.Text;
            }
            cellToolTip.SetToolTip(this, text ?? "");
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            tipItem = null;
            tipColumn = -1;
        }

        /// <summary>The row and column under a point of the client area.</summary>
        private OLVListItem CellAt(Point p, out int column)
        {
            column = -1;
            // HitTest refuses a point outside the list, where the mouse goes during a drag.
            if (!ClientRectangle.Contains(p))
                return null;
            ListViewHitTestInfo hit = HitTest(p);
            OLVListItem item = hit.Item as OLVListItem;
            if (item == null)
                return null;
            column = 0;
            if (View == View.Details)
                for (int c = 0; c < Columns.Count; c++)
                    if (CellBounds(item, c).Contains(p))
                        column = c;
            return item;
        }

        /// <summary>The cell's rectangle; outside the details view, the row's label.</summary>
        internal Rectangle CellBounds(OLVListItem item, int column)
        {
            if (View != View.Details)
                return item.GetBounds(ItemBoundsPortion.Label);
            Rectangle row = item.GetBounds(ItemBoundsPortion.Entire);
            int left = row.Left;
            foreach (ColumnHeader c in Columns)
                if (c.DisplayIndex < Columns[column].DisplayIndex)
                    left += c.Width;
            return new Rectangle(left, row.Top, Columns[column].Width, row.Height);
        }
    }
}
