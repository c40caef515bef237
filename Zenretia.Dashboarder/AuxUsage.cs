/*
 * A user control that edits one AuxClass of a Project: assigning Aux copies its usage, channels,
 * tests, joiner and values into the combo boxes and up-downs, and each later user edit writes
 * every field back into the same AuxClass and sets project.Dirty. Project must be assigned before
 * Aux, because the Aux setter reads project.Channels to fill both channel lists. The itsMe flag
 * separates these two directions so that loading never counts as an edit.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Zenretia.Config;

namespace Zenretia.Dashboarder
{
    public partial class AuxUsage : UserControl
    {
        /// <summary>
        /// Shared with the Aux setter and the drop-down handler, which both rebuild the channel
        /// lists from it.
        /// </summary>
        protected Project project;
        public Project Project
        {
            get { return project; }
            set
            {
                project = value;
                Visible = (project != null);
            }
        }

        /// <summary>
        /// True only while the Aux setter pushes values into the controls, so the change handlers
        /// skip writing them back and leave project.Dirty alone.
        /// </summary>
        protected Boolean itsMe;

        protected AuxClass aux;
        public AuxClass Aux
        {
            get { return aux; }
            set
            {
                aux = value;
                if (aux == null)
                {
                    Visible = false;
                }
                else
                {
                    Visible = true;
                    itsMe = true;
                    cmbUsage.SelectedIndex = (Int32)aux.Usage;
                    cmbChannel1.Items.Clear();
                    cmbChannel2.Items.Clear();
                    foreach (ChannelDefinition cd in project.Channels)
                    {
                        cmbChannel1.Items.Add(cd);
                        cmbChannel2.Items.Add(cd);
                    }
                    // The stored channel is used as the key into project.Channels to find the
                    // definition to select.
                    cmbChannel1.SelectedItem = project.Channels[aux.Channel1];
                    cmbChannel2.SelectedItem = project.Channels[aux.Channel2];
                    cmbTest1.SelectedIndex = (Int32)aux.Test1;
                    cmbTest2.SelectedIndex = (Int32)aux.Test2;
                    cmbJoiner.SelectedIndex = (Int32)aux.Joiner;
                    // NumericUpDown's range is -20000 to 20000; a stored value outside it shows as
                    // the nearest limit, since assigning it would throw with itsMe still set.
                    udValue1.Value = Math.Max(udValue1.Minimum, Math.Min(udValue1.Maximum, (Decimal) aux.Value1));
                    udValue2.Value = Math.Max(udValue2.Minimum, Math.Min(udValue2.Maximum, (Decimal) aux.Value2));
                    // Called directly because the handlers that normally call it are muted by
                    // itsMe.
                    SetVisibility();
                    itsMe = false;
                }
            }
        }

        /// <summary>
        /// Sets each value box's decimal places from its chosen channel definition. Panel
        /// visibility is read from aux rather than the combos, which is why the handler updates aux
        /// first.
        /// </summary>
        void SetVisibility()
        {
            if (cmbChannel1.SelectedItem != null)
            {
                ChannelDefinition cd = cmbChannel1.SelectedItem as ChannelDefinition;
                udValue1.DecimalPlaces = cd.DecimalPlaces;
            }
            if (cmbChannel2.SelectedItem != null)
            {
                ChannelDefinition cd = cmbChannel2.SelectedItem as ChannelDefinition;
                udValue2.DecimalPlaces = cd.DecimalPlaces;
            }
            pnlTest.Visible = aux.Usage == eAuxUsage.Channel_Comparison;
            pnlTest2.Visible = (aux.Joiner != eJoiner.Unused);
        }

        public AuxUsage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wired to the usage, joiner, both test and both channel combos, so any one change
        /// rewrites all of these fields. A channel combo with no selection leaves its stored
        /// channel as it was.
        /// </summary>
        private void cmbUsage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!itsMe)
            {
                aux.Usage = (eAuxUsage)cmbUsage.SelectedIndex;
                aux.Joiner = (eJoiner)cmbJoiner.SelectedIndex;
                aux.Test1 = (eTestType)cmbTest1.SelectedIndex;
                aux.Test2 = (eTestType)cmbTest2.SelectedIndex;
                if (cmbChannel1.SelectedItem != null)
                {
                    aux.Channel1 = (cmbChannel1.SelectedItem as ChannelDefinition).ChannelType;
                }
                if (cmbChannel2.SelectedItem != null)
                {
                    aux.Channel2 = (cmbChannel2.SelectedItem as ChannelDefinition).ChannelType;
                }
                project.Dirty = true;
                SetVisibility();
            }
        }

        /// <summary>
        /// Shared by both up-downs, so both values are saved whichever one changed.
        /// </summary>
        private void udValue1_ValueChanged(object sender, EventArgs e)
        {
            if (!itsMe)
            {
                aux.Value1 = (Single)udValue1.Value;
                aux.Value2 = (Single) udValue2.Value;
                project.Dirty = true;
            }
        }

        /// <summary>
        /// Refills both channel lists with the project's current channels each time either list
        /// opens, saving the selections first because clearing the items drops them.
        /// </summary>
        private void cmbChannel1_DropDown(object sender, EventArgs e)
        {
            Object o1 = cmbChannel1.SelectedItem;
            Object o2 = cmbChannel2.SelectedItem;
            cmbChannel1.Items.Clear();
            cmbChannel2.Items.Clear();
            foreach (ChannelDefinition cd in Project.Channels)
            {
                cmbChannel1.Items.Add(cd);
                cmbChannel2.Items.Add(cd);
            }
            // A selection no longer in the project is not restored and stays empty.
            if (project.Channels.Contains(o1))
            {
                cmbChannel1.SelectedItem = o1;
            }
            if (project.Channels.Contains(o2))
            {
                cmbChannel2.SelectedItem = o2;
            }
        }
    }
}
