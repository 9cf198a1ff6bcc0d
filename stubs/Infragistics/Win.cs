// Replacement for the Infragistics WinForms controls, which can't be had here, built on
// System.Windows.Forms: the shared types of Infragistics.Win that FormBatiment uses.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    public enum AutoCompleteMode { Append }
    public enum UIElementBorderStyle { Solid, Dotted }
    public enum GradientStyle { Vertical, Horizontal }
    public enum GradientAlignment { Element }
    public enum TextTrimming { EllipsisCharacter }
    public enum HeaderStyle { WindowsXPCommand }

    // Colours and text settings; only BackColor is followed, by the grid row that owns it.
    public class Appearance
    {
        Color backColor;
        internal event EventHandler Changed;

        public Color BackColor
        {
            get { return backColor; }
            set
            {
                backColor = value;
                if (Changed != null)
                    Changed(this, EventArgs.Empty);
            }
        }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public string TextHAlignAsString { get; set; }
    }

    // The choices of a dropdown cell or column.
    public class ValueList
    {
        public ValueList()
        {
            ValueListItems = new ValueListItemsCollection();
        }
        public ValueListItemsCollection ValueListItems { get; private set; }
    }

    public class ValueListItemsCollection : List<ValueListItem>
    {
        public ValueListItem Add(string text)
        {
            ValueListItem item = new ValueListItem(text);
            Add(item);
            return item;
        }
    }

    public class ValueListItem
    {
        readonly string text;

        internal ValueListItem(string text)
        {
            this.text = text;
        }
        public override string ToString()
        {
            return text;
        }
    }

    // A list whose items are also found by their key, ignoring case.
    public class KeyedList<T> : List<T>
    {
        readonly Func<T, string> cle;

        internal KeyedList(Func<T, string> cle)
        {
            this.cle = cle;
        }
        public T this[string key]
        {
            get { return this[IndexOf(key)]; }
        }
        public int IndexOf(string key)
        {
            return FindIndex(item => string.Equals(cle(item), key, StringComparison.OrdinalIgnoreCase));
        }
        public void AddRange(object[] items)
        {
            foreach (object item in items)
                Add((T)item);
        }
    }
}
