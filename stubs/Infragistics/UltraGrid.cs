// Replacement for the Infragistics WinForms controls, which can't be had here, built on
// System.Windows.Forms: the grid that FormBatiment uses, a DataGridView showing the rows of an
// UltraDataSource.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;

namespace Infragistics.Win.UltraWinGrid
{
    public enum ColumnStyle { IntegerNonNegativeWithSpin }
    public enum AllowAddNew { No, FixedAddRowOnTop }
    public enum CellClickAction { EditAndSelectText }
    public enum HeaderClickAction { SortSingle }
    public enum ScrollBounds { ScrollToFill }
    public enum ScrollStyle { Immediate }
    public enum Activation { AllowEdit }

    public delegate void CellEventHandler(object sender, CellEventArgs e);
    public delegate void RowEventHandler(object sender, RowEventArgs e);

    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(UltraGridCell cell)
        {
            Cell = cell;
        }
        public UltraGridCell Cell { get; private set; }
    }

    public class RowEventArgs : EventArgs
    {
        public RowEventArgs(UltraGridRow row)
        {
            Row = row;
        }
        public UltraGridRow Row { get; private set; }
    }

    public class UltraGrid : Control, ISupportInitialize
    {
        readonly DataGridView vue = new DataGridView();
        UltraDataSource source;
        // With AllowAddNew, the last line of the view is the one where the user starts a new row.
        bool ligneAjout;
        // The line the user has started, waiting for its data row.
        DataGridViewRow ligneSaisie;
        // True while the grid itself writes to the view.
        bool affichage;

        public event CellEventHandler AfterCellUpdate;
        public event RowEventHandler AfterRowInsert;
        public event RowEventHandler AfterRowUpdate;

        public UltraGrid()
        {
            DisplayLayout = new UltraGridLayout();
            Rows = new List<UltraGridRow>();
            vue.Dock = DockStyle.Fill;
            vue.CellValueChanged += vue_CellValueChanged;
            vue.RowLeave += vue_RowLeave;
            vue.DataError += (sender, e) => e.ThrowException = false;
            Controls.Add(vue);
        }
        public UltraGridLayout DisplayLayout { get; private set; }
        public List<UltraGridRow> Rows { get; private set; }

        public object DataSource
        {
            get { return source; }
            set
            {
                // Only an UltraDataSource is accepted here, cast without a check; the Infragistics
                // grid also binds to sources such as a DataTable, a DataSet or a list.
                source = (UltraDataSource)value;
                source.RowAdded += ajouteLigne;
                source.ValueChanged += afficheValeur;
            }
        }

        public void BeginInit() { }

        // The designer has set the band and the data source: one view column per band column.
        public void EndInit()
        {
            KeyedList<UltraGridColumn> colonnes = DisplayLayout.Bands[0].Columns;
            for (int i = 0; i < colonnes.Count; i++)
            {
                colonnes[i].Index = i;
                colonnes[i].grille = this;
                colonnes[i].indexDonnees = source.Band.Columns.IndexOf(colonnes[i].Key);
            }
            foreach (UltraGridColumn colonne in colonnes.OrderBy(c => c.Header.VisiblePosition))
                vue.Columns.Add(creeColonne(colonne));
            vue.AllowUserToAddRows = false;
            ligneAjout = DisplayLayout.Override.AllowAddNew != AllowAddNew.No;
            if (ligneAjout)
                vue.Rows.Add();
        }

        // A dropdown column where the column or one of its cells has a value list, else a text
        // column of its data type.
        DataGridViewColumn creeColonne(UltraGridColumn colonne)
        {
            DataGridViewColumn vueColonne;
            if (colonne.ValueList != null || Rows.Exists(r => r.Cells[colonne.Index].ValueList != null))
            {
                DataGridViewComboBoxColumn liste = new DataGridViewComboBoxColumn();
                if (colonne.ValueList != null)
                    liste.Items.AddRange(textes(colonne.ValueList));
                vueColonne = liste;
            }
            else
            {
                vueColonne = new DataGridViewTextBoxColumn();
                vueColonne.ValueType = source.Band.Columns[colonne.indexDonnees].DataType;
            }
            vueColonne.HeaderText = colonne.Header.Caption ?? colonne.Key;
            vueColonne.Visible = !colonne.Hidden;
            // Columns are never sortable in this stub and HeaderClickAction is never read, while
            // the Infragistics grid sorts by the clicked header when that action is SortSingle.
            vueColonne.SortMode = DataGridViewColumnSortMode.NotSortable;
            colonne.vueColonne = vueColonne;
            return vueColonne;
        }

        static object[] textes(ValueList valeurs)
        {
            return valeurs.ValueListItems.Select(item => (object)item.ToString()).ToArray();
        }

        internal void remplaceColonne(UltraGridColumn colonne)
        {
            int index = colonne.vueColonne.Index;
            vue.Columns.RemoveAt(index);
            vue.Columns.Insert(index, creeColonne(colonne));
            foreach (UltraGridRow row in Rows)
                changeListe(row.Cells[colonne.Index]);
        }

        // A cell with its own value list offers its choices, in a column made a dropdown for it.
        internal void changeListe(UltraGridCell cellule)
        {
            if (cellule.ValueList != null && !(cellule.Column.vueColonne is DataGridViewComboBoxColumn))
            {
                remplaceColonne(cellule.Column);
                return;
            }
            DataGridViewComboBoxCell liste = cellule.Row.ligne.Cells[cellule.Column.vueColonne.Index] as DataGridViewComboBoxCell;
            if (liste != null && cellule.Column.ValueList == null)
            {
                liste.Items.Clear();
                if (cellule.ValueList != null)
                    liste.Items.AddRange(textes(cellule.ValueList));
            }
            afficheCellule(cellule);
        }

        void afficheCellule(UltraGridCell cellule)
        {
            DataGridViewCell vueCellule = cellule.Row.ligne.Cells[cellule.Column.vueColonne.Index];
            if (Equals(vueCellule.Value, cellule.Value))
                return;
            affichage = true;
            vueCellule.Value = cellule.Value;
            affichage = false;
        }

        void ajouteLigne(UltraDataRow donnees)
        {
            DataGridViewRow ligne = ligneSaisie;
            if (ligne == null)
            {
                int index = vue.Rows.Count - (ligneAjout ? 1 : 0);
                vue.Rows.Insert(index, 1);
                ligne = vue.Rows[index];
            }
            ligneSaisie = null;
            UltraGridRow row = new UltraGridRow(this, donnees, ligne);
            ligne.Tag = row;
            Rows.Add(row);
        }

        void afficheValeur(UltraDataRow donnees, int index)
        {
            UltraGridRow row = Rows.Find(r => r.ListObject == donnees);
            UltraGridColumn colonne = DisplayLayout.Bands[0].Columns.Find(c => c.indexDonnees == index);
            if (row != null && colonne != null)
                afficheCellule(row.Cells[colonne.Index]);
        }

        internal void apresMaj(UltraGridCell cellule)
        {
            cellule.Row.modifiee = true;
            if (AfterCellUpdate != null)
                AfterCellUpdate(this, new CellEventArgs(cellule));
        }

        // A value typed in the new-row line starts a new row: AfterRowInsert, a new empty line
        // below it, then the value is stored.
        void vue_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (affichage || e.RowIndex < 0)
                return;
            DataGridViewRow ligne = vue.Rows[e.RowIndex];
            if (ligne.Tag == null)
            {
                ligneSaisie = ligne;
                source.Rows.Add();
                if (AfterRowInsert != null)
                    AfterRowInsert(this, new RowEventArgs(Rows[Rows.Count - 1]));
                vue.Rows.Add();
            }
            UltraGridRow row = (UltraGridRow)ligne.Tag;
            row.Cells.Find(c => c.Column.vueColonne.Index == e.ColumnIndex).Value = ligne.Cells[e.ColumnIndex].Value;
        }

        void vue_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            UltraGridRow row = e.RowIndex < vue.Rows.Count ? vue.Rows[e.RowIndex].Tag as UltraGridRow : null;
            if (row == null || !row.modifiee)
                return;
            row.modifiee = false;
            if (AfterRowUpdate != null)
                AfterRowUpdate(this, new RowEventArgs(row));
        }
    }

    public class UltraGridLayout
    {
        public UltraGridLayout()
        {
            Bands = new List<UltraGridBand>();
            GroupByBox = new GroupByBox();
            Override = new UltraGridOverride();
        }
        public List<UltraGridBand> Bands { get; private set; }
        public List<UltraGridBand> BandsSerializer { get { return Bands; } }
        public Appearance Appearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public GroupByBox GroupByBox { get; private set; }
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public UltraGridOverride Override { get; private set; }
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
    }

    public class GroupByBox
    {
        public Appearance Appearance { get; set; }
        public Appearance BandLabelAppearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public bool Hidden { get; set; }
        public Appearance PromptAppearance { get; set; }
    }

    public class UltraGridOverride
    {
        public Appearance ActiveCellAppearance { get; set; }
        public Appearance ActiveRowAppearance { get; set; }
        public AllowAddNew AllowAddNew { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public DefaultableBoolean AllowUpdate { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public Appearance CardAreaAppearance { get; set; }
        public Appearance CellAppearance { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public int CellPadding { get; set; }
        public Appearance GroupByRowAppearance { get; set; }
        public Appearance HeaderAppearance { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public Appearance RowAppearance { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
        public Appearance TemplateAddRowAppearance { get; set; }
    }

    public class UltraGridBand
    {
        /// <summary>
        /// This stub ignores key and parentIndex; in Infragistics they give the band its Key and
        /// its place under a parent band.
        /// </summary>
        public UltraGridBand(string key, int parentIndex)
        {
            Columns = new KeyedList<UltraGridColumn>(c => c.Key);
        }
        public KeyedList<UltraGridColumn> Columns { get; private set; }
        public int ColHeaderLines { get; set; }
    }

    public class ColumnHeader
    {
        public int VisiblePosition { get; set; }
        public string Caption { get; set; }
    }

    public class UltraGridColumn
    {
        bool hidden;
        ValueList valueList;
        internal UltraGrid grille;
        internal int indexDonnees;
        internal DataGridViewColumn vueColonne;

        public UltraGridColumn(string key)
        {
            Key = key;
            Header = new ColumnHeader();
        }
        public string Key { get; private set; }
        public int Index { get; internal set; }
        public ColumnHeader Header { get; private set; }
        public AutoCompleteMode AutoCompleteMode { get; set; }
        public ColumnStyle Style { get; set; }

        public bool Hidden
        {
            get { return hidden; }
            set
            {
                hidden = value;
                if (vueColonne != null)
                    vueColonne.Visible = !value;
            }
        }

        public ValueList ValueList
        {
            get { return valueList; }
            set
            {
                valueList = value;
                if (grille != null)
                    grille.remplaceColonne(this);
            }
        }
    }

    public class UltraGridRow
    {
        internal readonly DataGridViewRow ligne;
        internal bool modifiee;

        internal UltraGridRow(UltraGrid grille, UltraDataRow donnees, DataGridViewRow ligne)
        {
            this.ligne = ligne;
            ListObject = donnees;
            Cells = new KeyedList<UltraGridCell>(c => c.Column.Key);
            foreach (UltraGridColumn colonne in grille.DisplayLayout.Bands[0].Columns)
                Cells.Add(new UltraGridCell(this, colonne));
            Appearance = new Appearance();
            Appearance.Changed += (sender, e) => ligne.DefaultCellStyle.BackColor = Appearance.BackColor;
        }
        public object ListObject { get; private set; }
        public KeyedList<UltraGridCell> Cells { get; private set; }
        public Appearance Appearance { get; private set; }
    }

    public class UltraGridCell
    {
        ValueList valueList;

        internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
        {
            Row = row;
            Column = column;
        }
        public UltraGridRow Row { get; private set; }
        public UltraGridColumn Column { get; private set; }
        public Activation Activation { get; set; }

        public ValueList ValueList
        {
            get { return valueList; }
            set
            {
                valueList = value;
                Column.grille.changeListe(this);
            }
        }

        // Stored in the data row, then AfterCellUpdate is raised.
        public object Value
        {
            get { return ((UltraDataRow)Row.ListObject)[Column.indexDonnees]; }
            set
            {
                ((UltraDataRow)Row.ListObject)[Column.indexDonnees] = value;
                Column.grille.apresMaj(this);
            }
        }
    }
}
