// Stand-in for the DataDynamics SharpUI control library (a commercial Windows Forms library that no
// registry serves). Each control is the matching Windows Forms control with only the members that
// CIP's screens use. Every control implements ISupportInitialize, because the screens'
// InitializeComponent casts each one to it.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DataDynamics.Shared
{
	public enum ImageAlignment { MiddleCenter, Center, Grow }
}

namespace DataDynamics.SharpUI.Input
{
	using DataDynamics.Shared;

	/// <summary>Visual styles of a text or combo box; the screens' resources leave them empty.</summary>
	public class UiComboBoxStyles { }

	/// <summary>Visual styles of a label; the screens' resources leave them empty.</summary>
	public class UiSimpleControlStyles { }

	public class UiButton : Button, ISupportInitialize
	{
		public new ImageAlignment ImageAlign { get; set; }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class UiTextBox : TextBox, ISupportInitialize
	{
		public UiComboBoxStyles Styles { get; set; }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class UiLabel : Label, ISupportInitialize
	{
		public UiSimpleControlStyles Styles { get; set; }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class UiRadioButton : RadioButton, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>An entry of a UiComboBox: the value it stands for and the text it shows.</summary>
	public class UiComboBoxItem
	{
		public object ItemData;
		public string Text;
		public override string ToString() { return Text; }
	}

	/// <summary>A combo box whose entries carry a value (ItemData) beside their text.</summary>
	public class UiComboBox : ComboBox, ISupportInitialize
	{
		public class ItemCollection
		{
			private readonly UiComboBox owner;
			internal ItemCollection(UiComboBox owner) { this.owner = owner; }

			public UiComboBoxItem Add(object itemData, string text)
			{
				UiComboBoxItem item = new UiComboBoxItem { ItemData = itemData, Text = text };
				owner.BaseItems.Add(item);
				return item;
			}

			public void Sort(SortOrder order)
			{
				UiComboBoxItem[] items = new UiComboBoxItem[owner.BaseItems.Count];
				owner.BaseItems.CopyTo(items, 0);
				Array.Sort(items, (a, b) => string.Compare(a.Text, b.Text, StringComparison.CurrentCulture));
				if (order == SortOrder.Descending)
					Array.Reverse(items);
				owner.BaseItems.Clear();
				owner.BaseItems.AddRange(items);
			}

			public int Count { get { return owner.BaseItems.Count; } }
		}

		private readonly ItemCollection items;

		public UiComboBox() { items = new ItemCollection(this); }

		private ObjectCollection BaseItems { get { return base.Items; } }

		public new ItemCollection Items { get { return items; } }

		public new UiComboBoxItem SelectedItem { get { return base.SelectedItem as UiComboBoxItem; } }

		/// <summary>The ItemData of the selected entry; setting it selects the entry with that value, or
		/// nothing when no entry has it.</summary>
		public new object SelectedValue
		{
			get { return SelectedItem == null ? null : SelectedItem.ItemData; }
			set
			{
				int found = -1;
				for (int i = 0; i < BaseItems.Count; i++)
					if (Equals(((UiComboBoxItem)BaseItems[i]).ItemData, value)) { found = i; break; }
				SelectedIndex = found;
			}
		}

		/// <summary>Raised when the user closes the drop-down list.</summary>
		public event EventHandler CloseUp;

		protected override void OnDropDownClosed(EventArgs e)
		{
			base.OnDropDownClosed(e);
			if (CloseUp != null)
				CloseUp(this, e);
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}

namespace DataDynamics.SharpUI.Panels
{
	public class UiTabPage : TabPage, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
	}
}
