/*
 * Lets the user edit a building's dwelling types in a grid whose rows are tied to the
 * LogementSimple objects held in calculs.logements. Load adds one data-source row per dwelling
 * with a non-empty code and stores that dwelling in the row's Tag, so each cell edit is written
 * straight back to the shared object. After a cell edit the row's values are copied into the
 * dwelling and, when bAquacosy is set, the offered Aquacosy volumes are rebuilt. After a row edit
 * its colour shows whether calculs accepts it, and closing is refused while calculs reports the
 * building as incorrect.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDataSource;
using Caissons;

namespace TelviLin
{
    public partial class FormBatiment : Form
    {
        /// <summary>
        /// Must be assigned before the form loads, because Load reads its logements list and the
        /// handlers call its checks.
        /// </summary>
        public Calculs calculs;
        /// <summary>
        /// When false, the Aquacosy column is hidden and the volume list is never rebuilt.
        /// </summary>
        public bool bAquacosy;

        public FormBatiment()
        {
            InitializeComponent();
        }

        private void FormBatiment_Load(object sender, EventArgs e)
        {
            UltraGridColumn typeHabitationColumn = ultraGridCollectif.DisplayLayout.Bands[0].Columns["Logement"];

            ValueList typeHabitationValueList = new ValueList();
            typeHabitationValueList.ValueListItems.Add("T1");
            typeHabitationValueList.ValueListItems.Add("T2");
            typeHabitationValueList.ValueListItems.Add("T3");
            typeHabitationValueList.ValueListItems.Add("T4");
            typeHabitationValueList.ValueListItems.Add("T5");
            typeHabitationValueList.ValueListItems.Add("T6");
            typeHabitationValueList.ValueListItems.Add("T7");

            typeHabitationColumn.ValueList = typeHabitationValueList;

            // Row cells are filled by index in data-source column order: 0 Logement, 1 nbSdb, 2
            // NbWc, 3 nbSalleEau, 4 Qte, 5 nbSdbWc, 6 Aquacosy.
            foreach (LogementSimple logement in calculs.logements)
            {
                // A dwelling with a null or empty code gets no row, so it can't be edited here.
                if ((logement.code == null) || (logement.code.Length == 0))
                    continue;
                UltraDataRow row = ultraDataSourceListeLogements.Rows.Add();
                row[0] = logement.typeHabitation;
                row[1] = logement.nbSdb;
                row[2] = logement.nbWc;
                row[3] = logement.nbSalleEau;
                row[4] = logement.nbLogements;
                row[5] = logement.nbSdbWc;
                row[6] = logement.aquacosy;
                // The Tag holds a reference to the dwelling, which the handlers read back to write
                // edits into it.
                row.Tag = logement;
            }
            this.ultraGridCollectif.DisplayLayout.Bands[0].Columns["Aquacosy"].Hidden = !bAquacosy;
            // Replays a cell update on nbSalleEau for each row. That column is neither index 0 nor
            // Aquacosy, so no counts are reset and only the Aquacosy choice list is built from the
            // loaded values.
            foreach (UltraGridRow row in ultraGridCollectif.Rows)
            {
                ultraGridCollectif_AfterCellUpdate(this, new CellEventArgs(row.Cells["nbSalleEau"]));
            }
        }

        private void ultraGridCollectif_AfterCellUpdate(object sender, CellEventArgs e)
        {
            LogementSimple logement = null;
            if (e != null)
            {
                logement = (e.Cell.Row.ListObject as UltraDataRow).Tag as LogementSimple;
            }
            if (e != null)
            {
                // Choosing a new dwelling type clears the fixture counts and sets the quantity to
                // 1 before the values are copied back below.
                if (e.Cell.Column.Index == 0)
                {
                    e.Cell.Row.Cells["nbSdb"].Value = 0;
                    e.Cell.Row.Cells["nbWc"].Value = 0;
                    e.Cell.Row.Cells["nbSalleEau"].Value = 0;
                    e.Cell.Row.Cells["nbSdbWc"].Value = 0;
                    e.Cell.Row.Cells["Qte"].Value = 1;
                    e.Cell.Row.Cells["nbSdbWc"].Activation = Activation.AllowEdit;
                }

                // Empty (DBNull) cells become an empty type or a count of 0.
                logement.typeHabitation = Convert.IsDBNull(e.Cell.Row.Cells[0].Value) ? "" : e.Cell.Row.Cells[0].Value.ToString();

                logement.nbSdbWc = Convert.IsDBNull(e.Cell.Row.Cells["nbSdbWc"].Value) ? 0 : Convert.ToInt32(e.Cell.Row.Cells["nbSdbWc"].Value);
                logement.nbSdb = Convert.IsDBNull(e.Cell.Row.Cells["nbSdb"].Value) ? 0 : Convert.ToInt32(e.Cell.Row.Cells["nbSdb"].Value);
                logement.nbWc = Convert.IsDBNull(e.Cell.Row.Cells["nbWc"].Value) ? 0 : Convert.ToInt32(e.Cell.Row.Cells["nbWc"].Value);
                logement.nbSalleEau = Convert.IsDBNull(e.Cell.Row.Cells["nbSalleEau"].Value) ? 0 : Convert.ToInt32(e.Cell.Row.Cells["nbSalleEau"].Value);
                logement.nbLogements = Convert.IsDBNull(e.Cell.Row.Cells["Qte"].Value) ? 0 : Convert.ToInt32(e.Cell.Row.Cells["Qte"].Value);
            }
            
            // An Aquacosy edit only records the chosen volume; any other edit rebuilds the volume
            // list from the dwelling's updated counts.
            if ((e != null) && (e.Cell.Column.Key == "Aquacosy"))
            {
                logement.aquacosy = e.Cell.Row.Cells["Aquacosy"].Value.ToString();
            }
            else
            {
                if (!bAquacosy)
                    return;
                ValueList aquacosyValueList = new ValueList();
                string type_vmc = calculs.typeVentilation;
                List<InfoAquacosy> _infoAquacosy = Calculs.caissonsMain.infoAquacosy(type_vmc, "", logement.typeHabitation, logement.nbSdb, logement.nbWc, logement.nbSalleEau, logement.nbSdbWc, false, "1");
                bool bValeurPresente = false;
                // Only 100L and 200L entries are offered. For example, with entries 100L and 200L
                // and a stored 200L, the stored 200L is kept; with a stored empty value, the
                // dwelling falls back to the first item, 100L.
                foreach (InfoAquacosy info in _infoAquacosy)
                {
                    
                    if(info.aqua == logement.aquacosy && (info.aqua == "100L" || info.aqua == "200L"))
                    {
                        bValeurPresente = true;
                    }
                    if (info.aqua == "100L")
                    {
                        aquacosyValueList.ValueListItems.Add("100L");
                    }
                    if (info.aqua == "200L")
                    {
                        aquacosyValueList.ValueListItems.Add("200L");
                    }
                    e.Cell.Row.Cells["Aquacosy"].ValueList = aquacosyValueList;
                }
                // The current volume is kept, and the cell left untouched, when it is still among
                // the offered ones.
                if (bValeurPresente)
                    return;
                if (aquacosyValueList.ValueListItems.Count > 0)
                {
                    logement.aquacosy = aquacosyValueList.ValueListItems[0].ToString();
                }
                else
                {
                    // When no volume is offered, the stored value is cleared and the cell loses
                    // its list.
                    logement.aquacosy = "";
                    e.Cell.Row.Cells["Aquacosy"].ValueList = null;
                }
                e.Cell.Row.Cells["Aquacosy"].Value = logement.aquacosy;
                
            }
        }

        private void ultraGridCollectif_AfterRowInsert(object sender, RowEventArgs e)
        {
            // A row added through the template row gets a new dwelling appended to
            // calculs.logements, so that dwelling is included in the building checks.
            LogementSimple logement = new LogementSimple();
            (e.Row.ListObject as UltraDataRow).Tag = logement;
            calculs.logements.Add(logement);
        }

        private void ultraGridCollectif_AfterRowUpdate(object sender, RowEventArgs e)
        {
            // Orange marks a row whose dwelling calculs rejects.
            if (isConfigurationCorrecte(e.Row) == false)
            {
                e.Row.Appearance.BackColor = Color.Orange;
            }
            else
            {
                e.Row.Appearance.BackColor = Color.White;
            }
        }

        private bool isConfigurationCorrecte(UltraGridRow row)
        {
            UltraDataRow dataRow;
            if ((dataRow = row.ListObject as UltraDataRow) != null)
            {
                LogementSimple logement;
                if ((logement = dataRow.Tag as LogementSimple) != null)
                {
                    return calculs.isConfigurationCorrecte(logement);
                }
            }

            // Rows not backed by a tagged data row count as incorrect.
            return false;
        }

        private void FormBatiment_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close, including the one from the Valider button's OK result, is cancelled while
            // the building is incorrect.
            if (calculs.isBatimentCorrect() == false)
            {
                MessageBox.Show("Certaines configurations de logement sont incorrectes.");
                e.Cancel = true;
            }
        }
    }
}
