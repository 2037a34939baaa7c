/*
 * Pairs a display value with an associated value for a combo box; the list shows the display
 * part's text, and sorting compares display parts only, so items with equal displays compare as
 * equal whatever their values.
 */
using System;

namespace RetailMobileLib.Util {

	/// <summary> Holder for the Item & Value tied to a ComboBox</summary>
	public class ComboBoxItem<TDisplay, TValue> : IComparable<ComboBoxItem<TDisplay, TValue>> where TDisplay : IComparable {

		protected TDisplay display;
		protected TValue value;

		public TDisplay Display {
			get { return this.display; }
			set { this.display = value; }
		}

		public TValue Value {
			get { return this.value; }
			set { this.value = value; }
		}

		public ComboBoxItem(TDisplay display, TValue value) {
			this.display = display;
			this.value = value;
		}

		public override string ToString() {
			return this.display.ToString();
		}

		#region IComparable<ComboBoxItem<TDisplay,TValue>> Members

		public int CompareTo(ComboBoxItem<TDisplay, TValue> other) {
			return this.Display.CompareTo(other.Display);
		}

		#endregion

	}

}
