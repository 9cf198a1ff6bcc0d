/*
 * Lists each unit variant that calculs.lanceRecherche returns for the flows held in a shared
 * Calculs object, at the extract pressure typed in pressionXBox, one row per variant. init must be
 * called first: it fills the flow choice, copies the pressure from calculs, keeps calculs and
 * builds the list. The list is rebuilt on each edit of the pressure and again after the building
 * dialog, which works on the same Calculs object.
 */
using System;
using System.Windows.Forms;
using Caissons;

namespace TelviLin
{
    public partial class UserControlCaisson : UserControl
    {
        public Calculs calculs;

        #region constructeurs
        public UserControlCaisson()
        {
            InitializeComponent();
        }
        #endregion

        #region methodes
        public void init(Calculs calculs)
        {
            fluxBox.Items.Clear();
            fluxBox.Items.Add("Débit par pièce");
            fluxBox.Items.Add("Débit total");
            fluxBox.SelectedIndex = 0;
            // This runs before calculs is stored, so on a first call any TextChanged it raises
            // finds calculs null and does nothing, and remplitListe below builds the list once.
            pressionXBox.Text = calculs.pressionExtraction.ToString();
            this.calculs = calculs;
            remplitListe();
        }

        // One line per variant of each unit that fits at the pressure of pressionXBox; none while
        // the pressure is not a whole number.
        private void remplitListe()
        {
            listView1.Items.Clear();
            int pression;
            if (!int.TryParse(pressionXBox.Text, out pression))
                return;
            listView1.BeginUpdate();
            // Only the pressure comes from the box and it is not written back to
            // calculs.pressionExtraction; every other argument is read from calculs.
            foreach (CaissonResultat resultat in calculs.lanceRecherche(calculs.QMin, calculs.QMax, calculs.QvRep, pression,
                calculs.QMinIns, calculs.QMaxIns, calculs.pressionInsufflation, calculs.outputPath, calculs.crbBnr,
                calculs.debitRep1, calculs.debitRep2, calculs.debitRep3a, calculs.debitRep3b))
            {
                foreach (Declinaison declinaison in resultat.declinaisons)
                {
                    // Every variant of one unit repeats that unit's flows and powers. The setting
                    // is rounded to a whole percent, so 87.6 shows as 88%.
                    ListViewItem item = new ListViewItem(new string[] { declinaison.nom,
                        resultat.QvRep.ToString("0"), resultat.QvSou.ToString("0"),
                        resultat.puissanceBase.ToString("0.0"), resultat.puissancePointe.ToString("0.0"),
                        Math.Round(resultat.reglette).ToString() + "%" });
                    item.Tag = declinaison;
                    listView1.Items.Add(item);
                }
            }
            listView1.EndUpdate();
        }
        #endregion

        #region evenements
        private void pressionXBox_TextChanged(object sender, EventArgs e)
        {
            if (calculs != null)
                remplitListe();
        }

        // The building description changes the dwellings: the flows and the list follow.
        private void batimentBtn_Click(object sender, EventArgs e)
        {
            using (FormBatiment formBatiment = new FormBatiment())
            {
                formBatiment.calculs = calculs;
                formBatiment.bAquacosy = calculs.aquacosy;
                formBatiment.ShowDialog(this);
            }
            // Flows are recomputed only when segmentationProduit is non-empty and does not start
            // with '3'. The list is refilled either way, at the pressure still in the box.
            if (calculs.segmentationProduit.Length > 0 && calculs.segmentationProduit[0] != '3')
                calculs.realiseCalculs();
            remplitListe();
        }
        #endregion
    }
}
