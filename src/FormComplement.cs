/*
 * Lets the user pick one unit declination from the embedded list and exports that choice through
 * ExportRT.creeXml, with values read from the selected row, the flow and pressure selectors and
 * the shared calculs object. The Choisir handler derives powers, flags and flow bounds, exports,
 * then closes the form. The closing handler writes a placeholder export whenever DialogResult is
 * not OK, so an export is written both after a choice and when the window is closed without one.
 */
using System;
using System.Windows.Forms;

namespace TelviLin
{
    public partial class FormComplement : Form
    {
        
        #region constructeurs
        public FormComplement()
        {
            InitializeComponent();
        }
        #endregion

		#region evenements
        private void userControlCaisson1_Load(object sender, EventArgs e)
        {
        }
        public void choixCaissonBtn_Click(object sender, EventArgs e)
        {
			// With no row selected the click does nothing and the form stays open.
			if (this.userControlCaisson1.listView1.SelectedItems.Count == 0)
				return;

            // DialogResult must be OK before Close runs, otherwise the closing handler would also
            // write its placeholder export after this one.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            Caissons.Declinaison dec = this.userControlCaisson1.listView1.SelectedItems[0].Tag as Caissons.Declinaison;
            // Insufflation power is subtracted so base and peak keep only the remaining part; for
            // example base 50 with insufflation 20 gives 30.
            double puissanceBase = dec.caissonResultat.puissanceBase - dec.caissonResultat.puissanceBaseInsufflation;
            double puissancePointe = dec.caissonResultat.puissancePointe - dec.caissonResultat.puissancePointeInsufflation;
            double puissanceBaseInsufflation = dec.caissonResultat.puissanceBaseInsufflation;
            double puissancePointeInsufflation = dec.caissonResultat.puissancePointeInsufflation;

			double reglette = 0;
			// The regulation value comes from the sixth column when it exists, with the percent
			// sign stripped: "15%" becomes 15; a missing or empty cell leaves 0.
			if (this.userControlCaisson1.listView1.SelectedItems[0].SubItems.Count > 5)
			{
				if (this.userControlCaisson1.listView1.SelectedItems[0].SubItems[5].Text.Length > 0)
				{
					reglette = Convert.ToDouble(this.userControlCaisson1.listView1.SelectedItems[0].SubItems[5].Text.Replace("%",""));
				}
			}

            int flux = 0;// flux per salle
            // Index 0 of the flow selector exports flux 0 and sets both insufflation powers and
            // the regulation value to -1; any other index exports flux 1 and keeps them.
            if (userControlCaisson1.fluxBox.SelectedIndex == 0)
            {
                flux = 0;// flux per salle
                puissanceBaseInsufflation = -1;
                puissancePointeInsufflation = -1;
				reglette = -1;
            }
            else
            {
                flux = 1;//flux per total
            }

            double qv = dec.caissonResultat.QvSou;
            // The label carries the pressure text unless that text is exactly "0".
            String r = String.Format("Garrelix {0} {1} Pa", dec.nom, userControlCaisson1.pressionXBox.Text);
            if (userControlCaisson1.pressionXBox.Text == "0")
                r = String.Format("Garrelix {0}", dec.nom);
            bool flood_triphase = false;
			bool surpressAll = false;
            // The first character of segmentationProduit sets at most one flag: '3' surpressAll,
            // '1' flood_triphase, '2' primaireReversible; an empty string sets none, and
            // nbSalleEau stays 0 unless the character is '1'.
            if (userControlCaisson1.calculs.segmentationProduit.Length > 0)
            {
                char segProd = userControlCaisson1.calculs.segmentationProduit[0];
                if (segProd == '3')
                    surpressAll = true;
            }
           
            //calcule certaines données afin de savoir si c'est un bihoraire, reversible ou si la maison raccorde la VMC en flood de 3 phase
            int nbSalleEau = 0;
            if(userControlCaisson1.calculs.segmentationProduit.Length > 0 && userControlCaisson1.calculs.segmentationProduit[0]== '1')
            {
                 flood_triphase = true;
                 foreach (LogementSimple l in userControlCaisson1.calculs.logements)
                 {
                     // The wet rooms of every dwelling are summed for the export.
                     nbSalleEau += l.nbSalleEau + l.nbSdb + l.nbSdbWc + l.nbWc;
                 }

            }

            bool primaireReversible = false;
            if(userControlCaisson1.calculs.segmentationProduit.Length > 0 && userControlCaisson1.calculs.segmentationProduit[0]== '2')
            {
                primaireReversible = true;
            }
			double qvRep = dec.caissonResultat.QvRep;
			double qmin = userControlCaisson1.calculs.QMin;
			double qmax = userControlCaisson1.calculs.QMax;
            String cdep = dec.caissonResultat.cdep;

			// For this declination with ventilation type "Auto" in any letter case, reference
			// values come from the HygroA lookup: qvRep takes the lookup's Qvrep, qmin and qmax
			// both equal it, and QMinIns and QMaxIns on the shared calculs object are overwritten
			// with its QvSou and stay changed after this handler.
			if (dec.nom == "Duocosy HR HY" && string.Equals(userControlCaisson1.calculs.typeVentilation, "Auto", StringComparison.OrdinalIgnoreCase))
			{
				//on sort la valeur hygroA de reference
				String typeVentTmp = userControlCaisson1.calculs.typeVentilation;
				// typeVentilation is switched temporarily and restored afterwards, so the export
				// still receives the building's own type ("AUTO").
				userControlCaisson1.calculs.typeVentilation = "HYGROA";

				if (dec.nom.ToUpper() == "DUOCOSY HR HY")
				{
					// Only the first dwelling is looked up, so the dwelling list must not be empty
					// here.
					LogementSimple l = userControlCaisson1.calculs.logements[0];
					Caissons.InfoLogement iL = Calculs.caissonsMain.getInfo("HygroA", dec.nom, l.typeHabitation, l.nbSdb, l.nbWc, l.nbSalleEau, l.nbSdbWc, true);
					qvRep = iL.Qvrep;
					userControlCaisson1.calculs.QMinIns = iL.QvSou;
					userControlCaisson1.calculs.QMaxIns = iL.QvSou;
				}
				qmin = qvRep;
				qmax = qvRep;
				userControlCaisson1.calculs.typeVentilation = typeVentTmp;
			}

            
            Caissons.ExportRT.creeXml(userControlCaisson1.calculs.outputPath,
                userControlCaisson1.calculs.typeVentilation, flux, dec.nom, r, userControlCaisson1.calculs.bT3Optimise,
                qmin, qmax, qvRep, userControlCaisson1.calculs.QMinIns, userControlCaisson1.calculs.QMaxIns, qv, puissanceBase, puissancePointe,
                puissanceBaseInsufflation, puissancePointeInsufflation, reglette,
                userControlCaisson1.calculs.temperatureExterieure,
                surpressAll,flood_triphase, primaireReversible, userControlCaisson1.calculs.smea, nbSalleEau, cdep );



            this.Close();
        }
        #endregion

        private void FormComplement_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                //DIALOG OK
            }
            else
            {
                // Placeholder export: both names "VIDE", every flow, power, regulation and
                // temperature value 0, the three flags false, smea -1, no wet rooms and cdep "1",
                // with the current output path and ventilation type.
                Caissons.ExportRT.creeXml(userControlCaisson1.calculs.outputPath, userControlCaisson1.calculs.typeVentilation, 0, "VIDE", "VIDE", false, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, false, false, false, -1d, 0, "1");
            }
        }

        private void FormComplement_Load(object sender, EventArgs e)
        {
            
        }
    }
}
