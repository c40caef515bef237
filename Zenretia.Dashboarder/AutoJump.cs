/*
 * Edits one page-jump condition: a target page and up to two channel tests (channel, comparison,
 * value) joined by Unused, Or or And. Project must be set before Jump, because the Jump setter
 * fills the lists from Project.Pages and Project.Channels. It then copies the jump into the
 * controls while itsMe is true, so the change handlers don't write back. User edits return through
 * chkEnabled_Click and udValue1_ValueChanged, which update jump, mark the project dirty and call
 * SetVisibility.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Zenretia.Config;

namespace Zenretia.Dashboarder {
	/// <summary>
	/// UI controlled to define an auto page jump condition
	/// </summary>
	public partial class AutoJump: UserControl {
		protected Project project;
		/// <summary>
		/// True only while the Jump setter loads controls; the handlers check it so that loading
		/// neither rewrites jump nor sets project.Dirty.
		/// </summary>
		protected bool itsMe;
		/// <summary>
		/// Page object last picked, so PageIndex can follow that page when the list order changes.
		/// </summary>
		protected Page selectedPage;
		protected PageJumpClass jump;
		
		/// <summary>
		/// Gets and sets the page jump
		/// </summary>
		public PageJumpClass Jump {
			get {
				return jump;
			}
			set {
				jump = value;
				if ( jump == null ) {
					Visible = false;
				} else {
					Visible = true;
					itsMe = true;
					chkEnabled.Checked = jump.Enabled;
					cmbPage.Items.Clear();
					foreach ( Page p in Project.Pages ) {
						cmbPage.Items.Add( p );
					}
					// A remembered page still in the project wins; its index is written back, e.g.
					// page moved from 2 to 0 gives PageIndex 0. Otherwise a stored index in range
					// is used; an out-of-range one leaves no page selected.
					if ( selectedPage != null ) {
						if ( project.Pages.IndexOf( selectedPage ) >= 0 ) {
							cmbPage.SelectedIndex = project.Pages.IndexOf( selectedPage );
							jump.PageIndex = cmbPage.SelectedIndex;
						} else if ( jump.PageIndex >= 0 && jump.PageIndex < project.Pages.Count ) {
							cmbPage.SelectedIndex = jump.PageIndex;
							selectedPage = project.Pages[jump.PageIndex];
						}
					} else if ( jump.PageIndex >= 0 && jump.PageIndex < project.Pages.Count ) {
						cmbPage.SelectedIndex = jump.PageIndex;
						selectedPage = project.Pages[jump.PageIndex];
					}
                    cmbChannel1.Items.Clear();
					cmbChannel2.Items.Clear();
					foreach ( ChannelDefinition cd in Project.Channels ) {
						cmbChannel1.Items.Add( cd );
						cmbChannel2.Items.Add( cd );
					}
					// Channel1 and Channel2 are used as indexes into Project.Channels.
					cmbChannel1.SelectedItem = Project.Channels[jump.Channel1];
					cmbChannel2.SelectedItem = Project.Channels[jump.Channel2];
					// The enum values are used as combo indexes, so their order must match the
					// operator list and the Unused/Or/And list.
					cmbTest1.SelectedIndex = (int)jump.Test1;
					cmbTest2.SelectedIndex = (int)jump.Test2;
					cmbJoiner.SelectedIndex = (int)jump.Joiner;
					// Clamped to the ±20000 range of the up-downs, e.g. 25000 shows as 20000; an
					// out-of-range Value would throw.
					udValue1.Value = Math.Max( udValue1.Minimum, Math.Min( udValue1.Maximum, (decimal)jump.Value1 ) );
					udValue2.Value = Math.Max( udValue2.Minimum, Math.Min( udValue2.Maximum, (decimal)jump.Value2 ) );
					SetVisibility();
					itsMe = false;
				}
			}
		}

		/// <summary>
		/// Set project
		/// </summary>
		public Project Project {
			get {
				return project;
			}
			set {
				project = value;
				Visible = !( project == null );
			}
		}

		private void SetVisibility() {
			// Page list and tests appear only when enabled. The second test hides while the joiner
			// is Unused.
			lblPage.Visible = jump.Enabled;
			cmbPage.Visible = jump.Enabled;
			if ( cmbChannel1.SelectedItem != null ) {
				ChannelDefinition cd = cmbChannel1.SelectedItem as ChannelDefinition;
				udValue1.DecimalPlaces = cd.DecimalPlaces;
			}
			if ( cmbChannel2.SelectedItem != null ) {
				ChannelDefinition cd = cmbChannel2.SelectedItem as ChannelDefinition;
				udValue2.DecimalPlaces = cd.DecimalPlaces;
			}
			pnlTest.Visible = jump.Enabled;
			pnlTest2.Visible = !( jump.Joiner == eJoiner.Unused );
		}


		/// <summary>
		/// Constructor
		/// </summary>
		public AutoJump() {
			InitializeComponent();
		}

		private void udValue1_ValueChanged( object sender, EventArgs e ) {
			if ( !itsMe ) {
				// Both up-downs share this handler, so both values are stored.
				jump.Value1 = (float)udValue1.Value;
				jump.Value2 = (float)udValue2.Value;
				project.Dirty = true;
			}
		}

		/// <summary>
		/// Both channel lists share this handler and are refilled, picking up channels added since
		/// loading. A previous selection is kept only if the project still holds it.
		/// </summary>
		private void cmbChannel1_DropDown( object sender, EventArgs e ) {
			object it1 = cmbChannel1.SelectedItem;
			object it2 = cmbChannel2.SelectedItem;
			cmbChannel1.Items.Clear();
			cmbChannel2.Items.Clear();
			foreach ( ChannelDefinition cd in Project.Channels ) {
				cmbChannel1.Items.Add( cd );
				cmbChannel2.Items.Add( cd );
			}
			if ( project.Channels.Contains( it1 ) ) {
				cmbChannel1.SelectedItem = it1;
			}
			if ( project.Channels.Contains( it2 ) ) {
				cmbChannel2.SelectedItem = it2;
			}
		}

		private void chkEnabled_Click( object sender, EventArgs e ) {
			if ( !itsMe ) {
                // The checkbox and every combo share this handler, which copies all control state
                // into jump. No page selection stores -1 and clears selectedPage.
                if ( cmbPage.SelectedIndex >= 0 && cmbPage.SelectedIndex < cmbPage.Items.Count ) {
					selectedPage = project.Pages[cmbPage.SelectedIndex];
				} else {
					selectedPage = null;
				}
				jump.PageIndex = cmbPage.SelectedIndex;
				jump.Enabled = chkEnabled.Checked;
				jump.Joiner = (eJoiner)cmbJoiner.SelectedIndex;
				jump.Test1 = (eTestType)cmbTest1.SelectedIndex;
				jump.Test2 = (eTestType)cmbTest2.SelectedIndex;
				// With no channel selected, the previous channel is kept.
				if ( cmbChannel1.SelectedItem != null ) {
					jump.Channel1 = ( cmbChannel1.SelectedItem as ChannelDefinition ).ChannelType;
				}
				if ( cmbChannel2.SelectedItem != null ) {
					jump.Channel2 = ( cmbChannel2.SelectedItem as ChannelDefinition ).ChannelType;
				}
				project.Dirty = true;
				SetVisibility();
			}
		}
	}
}
