// Replacement for the Infragistics WinForms controls, which can't be had here, built on
// System.Windows.Forms: the data source that holds the rows an UltraGrid shows.
using System;
using System.ComponentModel;
using System.Linq;

namespace Infragistics.Win.UltraWinDataSource
{
    public class UltraDataSource : Component, ISupportInitialize
    {
        // Raised when a row is added and when a value of a row is set.
        internal event Action<UltraDataRow> RowAdded;
        internal event Action<UltraDataRow, int> ValueChanged;

        public UltraDataSource(IContainer container)
        {
            container.Add(this);
            Band = new UltraDataBand();
            Rows = new UltraDataRowsCollection(this);
        }
        public UltraDataBand Band { get; private set; }
        public UltraDataRowsCollection Rows { get; private set; }

        public void BeginInit() { }
        public void EndInit() { }

        internal void ligneAjoutee(UltraDataRow row)
        {
            if (RowAdded != null)
                RowAdded(row);
        }
        internal void valeurChangee(UltraDataRow row, int index)
        {
            if (ValueChanged != null)
                ValueChanged(row, index);
        }
    }

    public class UltraDataBand
    {
        public UltraDataBand()
        {
            Columns = new KeyedList<UltraDataColumn>(c => c.Key);
        }
        public KeyedList<UltraDataColumn> Columns { get; private set; }
        public DefaultableBoolean ReadOnly { get; set; }
    }

    public class UltraDataColumn
    {
        public UltraDataColumn(string key)
        {
            Key = key;
            DataType = typeof(string);
        }
        public string Key { get; private set; }
        public Type DataType { get; set; }
    }

    public class UltraDataRowsCollection : System.Collections.Generic.List<UltraDataRow>
    {
        readonly UltraDataSource source;

        internal UltraDataRowsCollection(UltraDataSource source)
        {
            this.source = source;
        }
        public UltraDataRow Add()
        {
            UltraDataRow row = new UltraDataRow(source);
            Add(row);
            source.ligneAjoutee(row);
            return row;
        }
    }

    // A row's values by column position; an empty value is DBNull.
    public class UltraDataRow
    {
        readonly UltraDataSource source;
        readonly object[] valeurs;

        internal UltraDataRow(UltraDataSource source)
        {
            this.source = source;
            valeurs = Enumerable.Repeat((object)DBNull.Value, source.Band.Columns.Count).ToArray();
        }
        public object Tag { get; set; }
        public object this[int index]
        {
            get { return valeurs[index]; }
            set
            {
                valeurs[index] = value ?? DBNull.Value;
                source.valeurChangee(this, index);
            }
        }
    }
}
