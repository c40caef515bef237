/*
 * Provides a modal collection editor for ConditionalColourList that limits how many items can be
 * added, by enabling and disabling the base dialog's Add and Remove buttons from a running count
 * in numItems. EditValue seeds that count from the incoming list and edits a clone of it. On OK it
 * sorts the clone by Limit and, only if the contents differ, copies them into the original list
 * and raises ElementChanged. CreateCollectionForm finds the buttons and hooks their clicks, and
 * the other overrides re-apply the button state as items change.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace Zenretia.Config
{
	public class ConditionalColourListEditor : CollectionEditor
	{
		public static event EventHandler<PropertyValueChangedEventArgs> ElementChanged;

		/// <summary>
		/// Add is disabled once numItems reaches this value, so the dialog's Add button cannot take
		/// the list past 15 items.
		/// </summary>
		const int MAX_ITEMS = 15;

		private IWindowsFormsEditorService service;
		protected System.Windows.Forms.Form frmCollectionEditorForm = null;
		protected Button addButton;
		protected Button removeButton;

		/// <summary>
		/// Shared by every override and handler here, and kept in step by EditValue, SetItems and
		/// the button clicks.
		/// </summary>
		int numItems;

		public ConditionalColourListEditor() : base(typeof(ConditionalColourList))
		{
		}

		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		protected override CollectionForm CreateCollectionForm()
		{
			CollectionForm collectionForm = base.CreateCollectionForm();
			this.frmCollectionEditorForm = collectionForm;

			TableLayoutPanel panMain;

			if(collectionForm.Controls.Count > 0)
			{
				panMain = collectionForm.Controls[0] as TableLayoutPanel;

				// The buttons are found by position: the main panel's second child is taken as the
				// button panel, with Add at index 0 and Remove at index 1.
				if(panMain != null && panMain.Controls.Count > 7)
				{
					TableLayoutPanel panel = panMain.Controls[1] as TableLayoutPanel;

					if(panel != null && panel.Controls.Count > 1)
					{
						addButton = panel.Controls[0] as Button;

						if(addButton != null)
						{
							addButton.Click += addButton_Click;
						}

						removeButton = panel.Controls[1] as Button;

						if(removeButton != null)
						{
							removeButton.Click += removeButton_Click;
						}

						addButton.Enabled = numItems < MAX_ITEMS;
						removeButton.Enabled = numItems > 0;
					}
				}

				// Mono's collection form has no TableLayoutPanels: its buttons sit on the form
				// itself, and its OK button closes the form without setting DialogResult.
				if(panMain == null)
				{
					foreach(Control c in collectionForm.Controls)
					{
						if(c is Button && c.Text == "OK")
						{
							((Button)c).DialogResult = DialogResult.OK;
						}

						if(c is Button && c.Text == "Add")
						{
							addButton = (Button)c;
							addButton.Click += addButton_Click;
						}

						if(c is Button && c.Text == "Remove")
						{
							removeButton = (Button)c;
							removeButton.Click += removeButton_Click;
						}
					}
				}
			}

			return collectionForm;
		}

		protected override object SetItems(object editValue, object[] value)
		{
			// SetItems receives the whole item array, so the count is reset from its length rather
			// than adjusted.
			numItems = value.Length;

			addButton.Enabled = (numItems < MAX_ITEMS);
			removeButton.Enabled = (numItems > 0);

			return base.SetItems(editValue, value);
		}

		private void removeButton_Click(object sender, EventArgs e)
		{
			// This keeps the count from going below zero if Remove fires with nothing counted.
			if(numItems > 0)
			{
				numItems--;
			}

			addButton.Enabled = (numItems < MAX_ITEMS);
			removeButton.Enabled = (numItems > 0);
		}

		private void addButton_Click(object sender, EventArgs e)
		{
			// The base form has added the item by now.
			numItems++;

			addButton.Enabled = (numItems < MAX_ITEMS);
			removeButton.Enabled = (numItems > 0);
		}

		protected override string GetDisplayText(object value)
		{
			addButton.Enabled = (numItems < MAX_ITEMS);
			removeButton.Enabled = (numItems > 0);

			return base.GetDisplayText(value);
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if(value != null)
			{
				numItems = (value as ConditionalColourList).Count;
			}
			else
			{
				numItems = 0;
			}

			// The timer fires once, about 20 ms later, inside the modal dialog's message loop. It
			// then stops and disposes itself, after applying the button state to the form that is
			// now built and shown.
			Timer tim = new System.Windows.Forms.Timer();
			tim.Interval = 20;
			tim.Tick += (sender, e) =>
			{
				tim.Stop();
				tim.Dispose();

				if(addButton != null)
				{
					addButton.Enabled = (numItems < MAX_ITEMS);
					removeButton.Enabled = (numItems > 0);
				}
			};
			tim.Start();

			if(provider != null)
			{
				service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			}

			if(service != null)
			{
				// A property with no list yet is edited as an empty one.
				ConditionalColourList clrList = (value as ConditionalColourList) ?? new ConditionalColourList();
				// Editing a clone leaves the caller's list untouched when the dialog is cancelled.
				ConditionalColourList newList = clrList.Clone();

				newList = base.EditValue(context, provider, newList) as ConditionalColourList;

				if(this.frmCollectionEditorForm.DialogResult == DialogResult.OK)
				{
					// Items are sorted by ascending Limit, so limits 50, 10, 30 become 10, 30, 50,
					// before the comparison below.
					newList.Sort((ConditionalColourItem x, ConditionalColourItem y) =>
					{
						return x.Limit.CompareTo(y.Limit);
					});

					// Lists of equal length are compared item by item. If they match, the original
					// is returned and ElementChanged is not raised.
					bool sameList = (newList.Count == clrList.Count);

					if(sameList)
					{
						for(int i = 0; i < clrList.Count; i++)
						{
							sameList &= clrList[i].Equals(newList[i]);
						}
					}

					if(sameList)
					{
						return clrList;
					}

					// The new contents are copied into the original instance, so the caller keeps
					// the same list object.
					clrList.Clear();
					clrList.AddRange(newList);

					if(ElementChanged != null)
					{
						ElementChanged(this, null);
					}

					return clrList;
				}

				return clrList;
			}

			// Without an editor service no dialog is shown, and the value comes back unchanged.
			return value;
		}
	}
}
