/*
 * Sizes ventilation flows for a building of dwellings and passes them to the unit selection in
 * CaissonsMain. lanceCalculs reads a semicolon-separated input file into the public fields and the
 * logements list. For housing segmentations it then runs realiseCalculs, which counts outlets per
 * name, sums their minimum and maximum flows with a kitchen reduction coefficient, and fills QMin,
 * QMax, the supply flows, the return flow and the aquacosy figures. It then opens FormComplement,
 * whose control receives this instance. lanceRecherche takes the flows as arguments, adds leakage
 * and any aquacosy pressure, and calls caissonsMain.lanceCalculs. All state lives in instance
 * fields, except caissonsMain, which is static and shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Caissons;

namespace TelviLin
{
    public class Calculs
    {
        /// <summary>
        /// lisDonneesEntrees overwrites this with the header's first field, spaces removed and
        /// upper-cased. The code compares it with "AUTO" and "HYGROGAZ".
        /// </summary>
        public string typeVentilation = "AUTO";
        /// <summary>
        /// The first character picks the path: '3' reads the flows directly (tertiary) and '1'
        /// marks a VMC zone building. A second character of '2' switches typeFlux to HYGROA. An
        /// empty value skips the balancing in lanceCalculs.
        /// </summary>
        public string segmentationProduit = "";
        /// <summary>
        /// Cast to int and passed as the flux index to getInfoBouche and getSmea. Any value other
        /// than SIMPLE makes realiseCalculs also compute the supply flows.
        /// </summary>
        public Caissons.TypeFlux typeFlux = Caissons.TypeFlux.SIMPLE;
        /// <summary>
        /// Used as a divisor in the column count. realiseCalculs returns -1 when it is zero and
        /// there are dwellings.
        /// </summary>
        public int nbNiveaux;
        /// <summary>
        /// Zero means "compute it": realiseCalculs then stores its computed column count here, so
        /// the value persists into later calls.
        /// </summary>
        public int nbColonnes;
        /// <summary>
        /// A value of -999 read from the file is replaced by caissonsMain.getTemperature for the
        /// departement and altitude.
        /// </summary>
        public int temperatureExterieure = -10;
        /// <summary>
        /// One entry per dwelling line of the input file. Each entry's nbLogements multiplies all
        /// its outlet counts and flows.
        /// </summary>
        public List<LogementSimple> logements = new List<LogementSimple>();
        /// <summary>
        /// getTauxFuite turns class 3 into a leakage rate of 5 and any other value into 12.
        /// </summary>
        public int classeEtancheite = 3;   // 3 ou 5
        /// <summary>
        /// Read from the header in both branches. lanceRecherche adds the aquacosy pressure
        /// surcharge to the pressure it is given.
        /// </summary>
        public int pressionExtraction;
        /// <summary>
        /// Set only by the tertiary branch of lisDonneesEntrees.
        /// </summary>
        public int pressionInsufflation;
        /// <summary>
        /// When set, lanceRecherche adds a computed pressure loss, recherche searches VMC zone
        /// buildings as segmentation "13", and debitReprise gathers the per-tank return flows.
        /// </summary>
        public bool aquacosy;              // Possibilité d'empiéter sur les pertes de charge

        private bool localPoubelles;
        /// <summary>
        /// Reset to false at each read. It becomes true only when a housing header has at least ten
        /// fields and its tenth field is non-zero.
        /// </summary>
        public bool bT3Optimise;
        /// <summary>
        /// Read from the eleventh field of a tertiary header and 1.0 by default. lanceRecherche
        /// receives its coefficient as a parameter instead.
        /// </summary>
        public double crbBnr = 1.0;
        public string departement;
        public int altitude;

        /// <summary>
        /// Module flows read from fields twelve to fifteen of a tertiary header when they are
        /// present.
        /// </summary>
        public double debitExtraitmoduleOcc = 0;
        public double debitExtraitmoduleInOcc = 0;
        public double debitSouffleModuleOcc = 0;
        public double debitSouffleModuleInocc = 0;
        /// <summary>
        /// Sum over dwellings of getSmea times nbLogements, recomputed by realiseCalculs.
        /// </summary>
        public double smea = 0;

        /// <summary>
        /// Results for dwellings with a 100L tank: qvRepMoy100 is the average return flow per
        /// dwelling over nbLogt100 dwellings, and ua, cop and Pabs come from
        /// caissonsMain.calculDonneesAeraulix.
        /// </summary>
        public double copAquacosy100 = 0;
        public double uaAquacosy100 = 0;
        public double PabsAquacosy100 = 0;
        public double qvRepMoy100 = 0;
        public int nbLogt100 = 0;

        /// <summary>
        /// Same figures for the dwellings whose aquacosy value is anything other than "100L".
        /// </summary>
        public double copAquacosy200 = 0;
        public double uaAquacosy200 = 0;
        public double PabsAquacosy200 = 0;
        public double qvRepMoy200 = 0;
        public int nbLogt200 = 0;

        /// <summary>
        /// Return flows that debitReprise weights by the cdep1, cdep2, cdep3a and cdep3b
        /// coefficients of each dwelling type. They are used only outside AUTO mode.
        /// </summary>
        public double debitRep1 = 0;
        public double debitRep2 = 0;
        public double debitRep3a = 0;
        public double debitRep3b = 0;
        /// <summary>
        /// Passed to caissonsMain.infoAquacosy when debitReprise gathers the aquacosy data.
        /// </summary>
        public string  cdepCaisson = string.Empty;

        /// <summary>
        /// Mapped through getSuffixeBouche to the suffix added to kitchen and WC references, " E"
        /// for "Electrique".
        /// </summary>
        private string typeBoucheCuisine = "Electrique";
        private string typeBoucheWc = "Electrique";

        /// <summary>
        /// Totals produced by realiseCalculs, or read from a tertiary header, where minimum and
        /// maximum start equal. QvRep is set only outside AUTO mode.
        /// </summary>
        public double QMin = 0;
        public double QMax = 0;
        public double QvRep = 0;
        public double QMinIns = 0;
        public double QMaxIns = 0;
        /// <summary>
        /// Rebuilt by realiseCalculs: one reference string per outlet per dwelling, with an empty
        /// string for the excepted names in getReference.
        /// </summary>
        List<string> listeBouches;
        int nbBouchesCuisine;
        int nbBouchesSdb;

        /// <summary>
        /// Static, so every Calculs instance queries the same catalogue object.
        /// </summary>
        static public CaissonsMain caissonsMain = new CaissonsMain(); 
        /// <summary>
        /// Stored by lanceCalculs before the dialog opens, so the form's control can read it from
        /// this instance.
        /// </summary>
        public string outputPath;
        
        //-------------------------------------------------------
        public bool isTertiaire()
        {
            // An empty segmentation returns false here, even though lanceCalculs also skips the
            // balancing for it.
            return segmentationProduit.Length > 0 && segmentationProduit[0] == '3';
        }

        //-------------------------------------------------------
        public bool isConfigurationCorrecte(LogementSimple logement)
        {
            // A dwelling is valid when the kitchen outlet lookup (category 0, flux index 1
            // whatever typeFlux is) returns a non-empty name. The VMC zone flag is on only for
            // segmentations starting with '1'.
            string configLogement = logement.code;
            string typeVentilationMaj = typeVentilation.ToUpper();

            bool vmc_zone = false;
            if (segmentationProduit.Length > 0 && segmentationProduit[0] == '1')
            {
                vmc_zone = true;
            }

            InfoBouche infoBouche = caissonsMain.getInfoBouche(1, typeVentilationMaj, 
                configLogement, 0, vmc_zone, false);

            return infoBouche.nom.Length != 0;
        }

        //-------------------------------------------------------
        public bool isBatimentCorrect()
        {
            // Dwellings with a null or empty code are skipped rather than rejected, and an empty
            // list is accepted. The first invalid code stops the scan.
            foreach (LogementSimple logement in logements)
            {
                if (logement.code != null && logement.code.Length != 0
                    && !isConfigurationCorrecte(logement))
                    return false;
            }
            return true;
        }

        //-------------------------------------------------------
        public bool isBoucheCuisineManuelle()
        {
            return ("Manuelle" == typeBoucheCuisine);
        }

        //-------------------------------------------------------
        public static string getSuffixeBouche(string typeBouche)
        {
            // Maps an outlet type to its reference suffix. For example, "Optique à piles" gives "
            // I". Unknown types get no suffix, the same as "Manuelle".
            switch (typeBouche)
            {
                case "Manuelle":
                    return "";
                case "Electrique":
                    return " E";
                case "Optique BT":
                case "Elec 12V(BT)":
                    return " BT";
                case "Optique à piles":
                case "A pile (hygro)":
                    return " I";
            }
            return "";
        }

        //-------------------------------------------------------
        public string getReference(string typeVentilation, int typeBouche, string nom)
        {
            // In AUTO mode the catalogue name is returned as is. Otherwise the suffix depends on
            // the outlet category.
            if (typeVentilation.ToUpper() == "AUTO")
                return nom;

            // The excepted names are compared without case or spaces, so "be 15 j" matches BE15J.
            // They yield an empty reference that still goes into listeBouches.
            string newName = nom.ToUpper().Replace(" ", "");
            if (newName == "BH/10/45/45I" || newName == "BE15J" || newName == "BE30J" || newName == "BN30")   // une exception
                return "";

            string suffixe = string.Empty;
            // 0 is the kitchen and 2 the WC, both suffixed from their outlet type; 1 and 3 get no
            // suffix. realiseCalculs also passes 4 (bathroom with WC), which reaches the default
            // branch and also keeps the name bare. Example: kitchen "BH 30" with "Electrique"
            // gives "BH 30 E".
            switch (typeBouche)
            {
                case 0:
                    suffixe = getSuffixeBouche(typeBoucheCuisine);
                    break;
                case 1:
                    suffixe = "";
                    break;
                case 2:
                    suffixe = getSuffixeBouche(typeBoucheWc);
                    break;
                case 3:
                    suffixe = "";
                    break;
                default:
                    break;
            }
            return nom + suffixe;
        }

        //-------------------------------------------------------
        private bool lisDonneesEntrees(string filepath)
        {
            // The first non-empty line is the header and every later non-empty line describes one
            // dwelling type. lig counts only non-empty lines.
            char[] delimiter = new char[] { ';' };
            int lig = 0;
            // Cleared first, so reading a second file replaces the dwellings instead of appending
            // to them.
            logements.Clear();

            bT3Optimise = false;

            // Ouverture du fichier d'entrées
            StreamReader SR = new StreamReader(filepath);
            try
            {
                while (SR.EndOfStream == false)
                {
                    // Lecture d'une ligne
                    string slig = SR.ReadLine();
                    if (slig.Length == 0)
                        continue;
                    string[] elmt = slig.Split(delimiter);
                    if (lig == 0)  // la première ligne est une exception
                    {
                        // Headers with fewer than seven fields are rejected.
                        if (elmt.Length <= 6)   // Pour les T2 1L et 2L, le dernier param n'est pas utile
                            return false;
                        typeVentilation = elmt[0].Replace(" ", "").ToUpper();
                        // The header conversions outside the inner try throw on non-numeric text
                        // instead of returning false. The finally block still closes the reader.
                        classeEtancheite = Convert.ToInt16(elmt[1]);
                        segmentationProduit = elmt[2];
                        // An empty segmentation fails this test and is read with the tertiary
                        // field layout below.
                        if (segmentationProduit.Length > 0 && segmentationProduit[0] != '3')
                        {
                            nbNiveaux = Convert.ToInt16(elmt[3]);
                            nbColonnes = Convert.ToInt16(elmt[4]);
                            pressionExtraction = Convert.ToInt16(elmt[5]);
                            temperatureExterieure = Convert.ToInt16(elmt[6]);
                            // typeFlux is only ever raised to HYGROA here; otherwise it keeps its
                            // value from before the read.
                            if (segmentationProduit.Length > 1 && segmentationProduit[1] == '2')
                                typeFlux = TypeFlux.HYGROA;
                            // Fields eight to ten (departement, altitude, optimisation flag) are
                            // read only when the header has at least ten fields.
                            if (elmt.Length >= 10)
                            {
                                departement = elmt[7];
                                altitude = Convert.ToInt16(elmt[8]);
                                if (temperatureExterieure == -999)
                                    temperatureExterieure = (int)caissonsMain.getTemperature(departement, altitude);
                                bT3Optimise = Convert.ToInt16(elmt[9]) != 0;
                            }
                        } // fin test en cas de Batiment T3
                        else   // cas du T3
                        {
                            // A tertiary header gives one extract flow and one supply flow, each
                            // used as both minimum and maximum.
                            QMax = Convert.ToInt32(elmt[3]);
                            QMin = QMax;
                            pressionExtraction = Convert.ToInt32(elmt[4]);
                            QMaxIns = Convert.ToInt32(elmt[5]);
                            QMinIns = QMaxIns;
                            pressionInsufflation = Convert.ToInt32(elmt[6]);

                            // Nouveaux champ en T3
                            if (elmt.Length < 10)
                                return false;   // vieux format
                            temperatureExterieure = Convert.ToInt16(elmt[7]);
                            departement = elmt[8];
                            altitude = Convert.ToInt16(elmt[9]);
                            if (temperatureExterieure == -999)
                                temperatureExterieure = (int)caissonsMain.getTemperature(departement, altitude);

                            // Each optional field is read only if the line reaches it. A
                            // conversion failure returns false, but the fields read before it keep
                            // their new values.
                            try
                            {
                                if (elmt.Length >= 11)
                                    crbBnr = Convert.ToDouble(elmt[10]);
                                if (elmt.Length >= 12)
                                    debitExtraitmoduleOcc = Convert.ToDouble(elmt[11]);
                                if (elmt.Length >= 13)
                                    debitExtraitmoduleInOcc = Convert.ToDouble(elmt[12]);
                                if (elmt.Length >= 14)
                                    debitSouffleModuleOcc = Convert.ToDouble(elmt[13]);
                                if (elmt.Length >= 15)
                                    debitSouffleModuleInocc = Convert.ToDouble(elmt[14]);
                            }
                            catch (Exception)
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // A dwelling line needs at least six fields. Fields are in this order:
                        // type, bathrooms with WC, bathrooms, WCs, shower rooms, dwelling count.
                        if (elmt.Length <= 5)
                            return false;
                        try
                        {
                            LogementSimple logement = new LogementSimple();
                            logement.typeHabitation = elmt[0].ToUpper();
                            // Any type containing "OPT", such as "T3 OPT", is stored as plain
                            // "T3".
                            if (logement.typeHabitation.Contains("OPT"))
                                logement.typeHabitation = "T3"; // Le T3 OPT remplace le T3 classique
                            logement.nbSdbWc = Convert.ToInt16(elmt[1]);
                            logement.nbSdb = Convert.ToInt16(elmt[2]);
                            logement.nbWc = Convert.ToInt16(elmt[3]);
                            logement.nbSalleEau = Convert.ToInt16(elmt[4]);
                            logement.nbLogements = Convert.ToInt16(elmt[5]);
                            logements.Add(logement);
                        }
                        catch (Exception)
                        {
                            return false;
                        }
                    }
                    // Advanced only for non-empty lines, so blank lines before the header do not
                    // shift it.
                    lig++;
                }
            }
            finally
            {
                // The reader is closed on every path, the early returns and exceptions included.
                SR.Close();
            }
            return true;
        }

        //-------------------------------------------------------
        /// <summary>
        /// Equilibrage des débits
        /// </summary>
        /// <param name="inputPath">Chemin du fichier d'entrées</param>
        /// <param name="outputPath">Chemin du fichier de sorties</param>
        /// <returns>0: pas d'erreur, -1: erreur de lecture du fichier input ou aucun niveau,
        /// -2: configuration de logement incorrecte</returns>
        public int lanceCalculs(string inputPath, string outputPath)
        {
            // Returns -1 when the file is rejected. Reading errors that throw are not caught here.
            if (lisDonneesEntrees(inputPath) == false)
                return -1;

            int error = 0;
            // Tertiary (T3) flows come straight from the file, so the balancing is skipped. An
            // empty segmentation code skips it too. A balancing error returns without the dialog.
            if (segmentationProduit.Length > 0 && segmentationProduit[0] != '3') // Différent de T3
                error = realiseCalculs();
            // The balancing's -1 or -2 returns here, before outputPath is stored and without
            // opening the dialog.
            if (error != 0)
                return error;

            this.outputPath = outputPath;
            // The dialog is modal. Its control reads this instance's fields, so they must be
            // filled before init is called.
            FormComplement userForm = new FormComplement();
            userForm.userControlCaisson1.init(this);
            userForm.ShowDialog();

            // At this point error is always 0.
            return error;
        }

        //---------------------------------------------------------------------------
        public string importeCalculs(string segmentation)
        {
            // Returns the chosen file name, or an empty string when the dialog is cancelled or the
            // file is rejected.
            OpenFileDialog fileDialog = new OpenFileDialog();

            fileDialog.Filter = "Import|*.xml|All files|*.*||";
            fileDialog.DefaultExt = "*.xml";
            if (DialogResult.OK != fileDialog.ShowDialog())
                return "";

            try
            {
                StreamReader xsr = new StreamReader(fileDialog.FileName);
                string contenu = xsr.ReadToEnd().ToUpper();
                xsr.Close();
                // The file is upper-cased before the search, so the marker matches in any case. A
                // read failure takes the same path as a missing marker.
                int index = contenu.IndexOf("GARRELIX"); // contrôle simple de l'intégrité du fichier
                if (index < 0)
                    throw new Exception();
            }
            catch (Exception)
            {
                MessageBox.Show("Ce fichier n'est pas un fichier Xml Garrelix");
                return "";
            }
            
            return fileDialog.FileName;
        }

        //---------------------------------------------------------------------------
        public int realiseCalculs()
        {
            // Every total and counter is reset, so repeated runs do not accumulate.
            smea = 0;
            QMin = QMax = 0;
            QMinIns = QMaxIns = 0;
            int nbCuisines = 0;
            int nbSanitaires = 0;
            int nbLogementsTotal = 0;
            int nb;
            nbBouchesCuisine = 0;
            nbBouchesSdb = 0;
            Dictionary<string, int> listeOccurrences = new Dictionary<string, int>();
            Dictionary<string, InfoBouche> listeInfoBouches = new Dictionary<string, InfoBouche>();
            Dictionary<string, int> listeCategorieBouche = new Dictionary<string, int>(); // cuisine, sdb, wc, salleEau
            listeBouches = new List<string>();
            
            // Checked before any division by nbNiveaux. With no dwellings at all, the method later
            // returns 0 instead.
            if (logements.Count > 0 && nbNiveaux == 0)
                return -1;

            if (isBatimentCorrect() == false)
                return -2;

            // calcul du nombre d'entrees moyen
            foreach (LogementSimple logement in logements)
            {
                string hab = logement.typeHabitation;
                string configLogement = logement.code;
                nbLogementsTotal += logement.nbLogements;
                string typeVentilationMaj = typeVentilation;

                // Smea
                smea += getSmea((int)typeFlux, typeVentilationMaj, configLogement) * logement.nbLogements;

                // Kitchen: one outlet per dwelling. listeOccurrences counts outlets per catalogue
                // name, listeInfoBouches keeps the last InfoBouche seen for each name, and
                // listeCategorieBouche keeps the last category written for it.
                if (logement.nbLogements > 0)
                {
                    InfoBouche infoBouche = caissonsMain.getInfoBouche((int)typeFlux, typeVentilationMaj,
                        configLogement, 0, false, false);
                    // continue skips all the rest of this dwelling, including its sanitary outlets
                    // and its share of nbSanitaires and nbCuisines. nbLogementsTotal has already
                    // counted it.
                    if (infoBouche == null || infoBouche.nom == null)
                        continue;
                    if (listeOccurrences.ContainsKey(infoBouche.nom) == false)
                        listeOccurrences.Add(infoBouche.nom, 0);
                    listeOccurrences[infoBouche.nom] += logement.nbLogements;
                    listeInfoBouches[infoBouche.nom] = infoBouche;
                    listeCategorieBouche[infoBouche.nom] = 0; // cuisine
                    nbBouchesCuisine += logement.nbLogements;
                    for (int idx = 0; idx < logement.nbLogements; idx++)
                    {
                        listeBouches.Add(getReference(typeVentilationMaj, 0, infoBouche.nom));
                    }
                }
                // Nomenclature
                if (logement.nbSdbWc > 0)
                {
                    // Category 4 is the bathroom with WC. second is true from the second outlet of
                    // a kind onward, so the lookup can return a different outlet for extra rooms.
                    for (int ii = 0; ii < logement.nbSdbWc; ii++)
                    {
                        bool second = ii > 0;
                        InfoBouche infoBouche = caissonsMain.getInfoBouche((int)typeFlux,
                            typeVentilationMaj, configLogement, 4, false, second);
                        if (infoBouche != null)
                        {
                            if (listeOccurrences.ContainsKey(infoBouche.nom) == false)
                                listeOccurrences.Add(infoBouche.nom, 0);
                            listeOccurrences[infoBouche.nom] += logement.nbLogements;
                            listeInfoBouches[infoBouche.nom] = infoBouche;
                            // Recorded as category 1 (bathroom), so the coefficient loop treats it
                            // like any sanitary outlet.
                            listeCategorieBouche[infoBouche.nom] = 1; // sdb
                            nbBouchesSdb += logement.nbLogements;
                            for (int idx = 0; idx < logement.nbLogements; idx++)
                            {
                                listeBouches.Add(getReference(typeVentilationMaj, 4, infoBouche.nom));
                            }
                        }
                    }
                }
                if (logement.nbSdb > 0)
                {
                    for (int ii = 0; ii < logement.nbSdb; ii++)
                    {
                        bool second = ii > 0;
                        InfoBouche infoBouche = caissonsMain.getInfoBouche((int)typeFlux,
                            typeVentilationMaj, configLogement, 1, false, second);
                        if (infoBouche != null)
                        {
                            if (listeOccurrences.ContainsKey(infoBouche.nom) == false)
                                listeOccurrences.Add(infoBouche.nom, 0);
                            listeOccurrences[infoBouche.nom] += logement.nbLogements;
                            listeInfoBouches[infoBouche.nom] = infoBouche;
                            listeCategorieBouche[infoBouche.nom] = 1; // sdb
                            nbBouchesSdb += logement.nbLogements;
                            for (int idx = 0; idx < logement.nbLogements; idx++)
                            {
                                listeBouches.Add(getReference(typeVentilationMaj, 1, infoBouche.nom));
                            }
                        }
                    }
                }
                if (logement.nbWc > 0)
                {
                    for (int ii = 0; ii < logement.nbWc; ii++)
                    {
                        bool second = ii > 0;
                        InfoBouche infoBouche = caissonsMain.getInfoBouche((int)typeFlux,
                            typeVentilationMaj, configLogement, 2, false, second);
                        if (infoBouche != null)
                        {
                            if (listeOccurrences.ContainsKey(infoBouche.nom) == false)
                                listeOccurrences.Add(infoBouche.nom, 0);
                            listeOccurrences[infoBouche.nom] += logement.nbLogements;
                            listeInfoBouches[infoBouche.nom] = infoBouche;
                            listeCategorieBouche[infoBouche.nom] = 2; // wc
                            for (int idx = 0; idx < logement.nbLogements; idx++)
                            {
                                listeBouches.Add(getReference(typeVentilationMaj, 2, infoBouche.nom));
                            }
                        }
                    }
                }
                // A single lookup stands for all shower rooms, and its count is multiplied by
                // nbSalleEau.
                if (logement.nbSalleEau > 0)
                {
                    InfoBouche infoBouche = caissonsMain.getInfoBouche((int)typeFlux,
                       typeVentilationMaj, configLogement, 3, false, false);
                    if (infoBouche != null)
                    {
                        if (listeOccurrences.ContainsKey(infoBouche.nom) == false)
                            listeOccurrences.Add(infoBouche.nom, 0);
                        listeOccurrences[infoBouche.nom] += logement.nbSalleEau * logement.nbLogements;
                        listeInfoBouches[infoBouche.nom] = infoBouche;
                        listeCategorieBouche[infoBouche.nom] = 3; // salle d'eau
                        for (int idx = 0; idx < logement.nbSalleEau * logement.nbLogements; idx++)
                        {
                            listeBouches.Add(getReference(typeVentilationMaj, 3, infoBouche.nom));
                        }
                    }
                }
                // Room count summed over all dwellings, the basis of the average used to size the
                // units.
                nbSanitaires += (logement.nbSdb + logement.nbWc + logement.nbSdbWc + logement.nbSalleEau) * logement.nbLogements;

                // In AUTO mode only powered kitchen outlets count. Otherwise every extract outlet
                // counts: bathrooms (with or without WC), WCs, shower rooms, plus one for the kitchen.
                if (typeVentilationMaj.ToUpper() == "AUTO")
                {
                    if (isBoucheCuisineManuelle() == false)
                    {
                        nbCuisines += logement.nbLogements;
                    }
                }
                else
                {
                    // Outside AUTO this counts every extract outlet plus the kitchen. Example: 1
                    // bathroom and 1 WC give 3 per dwelling.
                    nb = logement.nbSdb + logement.nbWc + logement.nbSalleEau + logement.nbSdbWc + 1;
                    nbCuisines += nb * logement.nbLogements;
                }
            }
            // No dwellings: returns 0 with all flows left at zero.
            if (nbLogementsTotal == 0)
                return 0;

            // calcul du nb de caissons
            double moySanitaire = (double)nbSanitaires / nbLogementsTotal;
            int nbPieceParCaisson = (moySanitaire < 1.29 ? 1 :
                (moySanitaire < 2.29 ? 2 :
                (moySanitaire < 3.29 ? 3 : 4)));
            int nbColonnesCalcul = (int)Math.Ceiling((double)nbLogementsTotal / nbNiveaux * nbPieceParCaisson);
            if (nbColonnesCalcul == 0)
                return 0;
            // A column count given in the file overrides the computed one for the coefficient
            // below.
            if (nbColonnes == 0)
                nbColonnes = nbColonnesCalcul;
            else
                nbColonnesCalcul = nbColonnes;

            // calcul des debits mini et maxi
            double nbCuisineParCaisson = (double)nbCuisines / nbColonnesCalcul;
            double crcCuisine = nbCuisineParCaisson > 3 ? (nbCuisineParCaisson > 4 ? (nbCuisineParCaisson > 5 ? 0.5 : 0.6) : 0.8) : 1;
            if (typeVentilation.ToUpper() == "HYGROGAZ")
                crcCuisine = 1;
            foreach (string nom in listeOccurrences.Keys)
            {
                InfoBouche infoBouche = listeInfoBouches[nom];
                int occ = listeOccurrences[nom];

                double qvMax = 0;
                double qvMin = 0;
                double crc = crcCuisine;
                // In AUTO mode the reduction applies only to powered kitchen outlets. Sanitary
                // outlets and manual kitchens use 1.
                if (typeVentilation.ToUpper() == "AUTO")
                {
                    if (listeCategorieBouche[infoBouche.nom] != 0 || (listeCategorieBouche[infoBouche.nom] == 0 && isBoucheCuisineManuelle()))
                    {
                        crc = 1;
                    }
                }
                if (typeVentilation.ToUpper() == "HYGROGAZ")
                {
                    crc = 1;
                }
                double prix = 0;
                // calcule returns the flows of a single outlet for the coefficient. The price is
                // not used.
                infoBouche.calcule(crc, ref qvMax, ref qvMin, ref prix);

                // Each outlet's flow is multiplied by its total count across the building.
                QMax += qvMax * occ;
                QMin += qvMin * occ;
            }
            if (typeFlux != TypeFlux.SIMPLE)
                calculeDebitInsufflation();
            // calcul du debit de reprise
            if (typeVentilation.ToUpper() != "AUTO")
            {
                // Outside AUTO, the return flow comes from the per-dwelling catalogue data with no
                // product name.
                QvRep = debitReprise("", false);
            }
            else
            {
                // Daily average per dwelling, with 22 hours at the minimum flow and 2 at the
                // maximum. Example: QMin 300, QMax 900 and 10 dwellings give (6600 + 1800) / 240 =
                // 35.
                qvRepMoy100 = (22.0 * QMin + 2.0 * QMax) / (24 * nbLogementsTotal);
                caissonsMain.calculDonneesAeraulix(typeVentilation, "100L", qvRepMoy100, ref uaAquacosy100, 
                    ref copAquacosy100, ref PabsAquacosy100, false);
            }
            return 0;
        }

        //---------------------------------------------------------------------------
        public double getSmea(int typeFlux, string typeVentilationBatiment, string configLogement)
        {
            // Spaces are removed and the text upper-cased before the lookup. A dwelling with no
            // supply configuration contributes 0.
            string typeVentilationMaj = typeVentilationBatiment.Replace(" ", "").ToUpper();
            ConfigLogementInsufflation cli = caissonsMain.getBoucheInsufflation(typeFlux, typeVentilationMaj, configLogement, false);
            if (cli == null)
                return 0;

            return cli.smea;
        }

        //---------------------------------------------------------------------------
        public List<CaissonResultat> lanceRecherche(double QMin, double QMax, double QvRep, int pression
            , double QMinIns, double QMaxIns, int pressionIns, string outputPath, double crdBnr, double qvRep1, double qvRep2, double qvRep3a, double qvRep3b)
        {
            // The pressure loss is added to the extract pressure and is also passed on separately
            // as pdcAeraulix.
            int surPression = 0;
            if (aquacosy)
            {
                // En aquacosy, on calcule la pression max nécessaire pour faire passer 
                // l'air aux bouches en fonction du nombre d'entrées d'air
                surPression = calculePertesChargeAeraulix();
                pression += surPression; // en Pascal
            }

            // Cas du T1 et du T2 VMC Zone
            string typeHabi = string.Empty;
            int sdbwc = 0;
            int sdb = 0;
            int wc = 0;
            int salleEau = 0;
            // For a VMC zone, only the first dwelling's type and room counts describe the
            // building.
            if (segmentationProduit.Length > 0 && segmentationProduit[0] == '1' && logements.Count > 0)
            {
                typeHabi = logements[0].typeHabitation;
                sdbwc = logements[0].nbSdbWc;
                sdb = logements[0].nbSdb;
                wc = logements[0].nbWc;
                salleEau = logements[0].nbSalleEau;
            }

            // Leakage comes from the airtightness class and is forced to 0 for tertiary.
            int fuite = getTauxFuite();
            if (isTertiaire())
                fuite = 0;

            // Minimum and maximum flows for supply and extract are multiplied by crdBnr here, so
            // recherche gets 1.0 for it. QvRep is passed unscaled.
            return recherche(QMinIns*crdBnr, QMaxIns*crdBnr, pressionIns, fuite, QMin*crdBnr, QMax*crdBnr, pression, QvRep, 
                0, typeHabi, sdb, wc, salleEau, sdbwc, false, "", "", "", "", "", outputPath, surPression, 1.0,
                qvRep1, qvRep2, qvRep3a, qvRep3b);
        }

        private int getTauxFuite()
        {
            return classeEtancheite == 3 ? 5 : 12;
        }

        //---------------------------------------------------------------------------
        private List<CaissonResultat> recherche(double debitBaseAirNeuf, double debitMaxiAirNeuf, int pressionAirNeuf,
            int fuiteAir, double debitBaseAirRejet, double debitMaxiAirRejet, int pressionAirRejet, double debitReprise, 
            int nbSanitaires, string logement, int nbSdb, int nbWc, int nbSalleEau, int nbSdbWc,
            bool bSoufflageRaccorde, string typeReseau, string moteur, string isolation,
            string raccordement, string alimentation, string outputPath, int pdcAeraulix, double crdBnr, 
            double qvRep1, double qvRep2, double qvRep3a, double qvRep3b)
        {
            // With all four flows at zero, no search runs and an empty list is returned.
            if (debitBaseAirNeuf == 0 && debitMaxiAirNeuf == 0 && debitBaseAirRejet == 0 && debitMaxiAirRejet == 0)
                return new List<CaissonResultat>();

            string typeCaisson = segmentationProduit;
            // An aquacosy VMC zone building is searched as segmentation "13".
            if (aquacosy && typeCaisson.Length > 0 && typeCaisson[0] == '1')
                typeCaisson = "13";
                        
            // caissonsMain.lanceCalculs takes the extract flows first and the supply flows second,
            // the reverse of this method's parameters.
            return caissonsMain.lanceCalculs(typeCaisson, debitBaseAirRejet, debitMaxiAirRejet, pressionAirRejet,
                debitBaseAirNeuf, debitMaxiAirNeuf, pressionAirNeuf, fuiteAir, typeVentilation, debitReprise,
                nbSanitaires, false, false, false, null, logement,
                nbSdb, nbWc, nbSalleEau, nbSdbWc, bSoufflageRaccorde, typeReseau, moteur, isolation,
                raccordement, alimentation, pdcAeraulix, crdBnr, qvRep1, qvRep2, qvRep3a, qvRep3b);
        }

        //---------------------------------------------------------------------------
        public double debitReprise(string nomProduit, bool bMaisonIndividuelle)
        {
            // All return and aquacosy accumulators are reset, so each call recomputes them from
            // logements.
            double QvRepFinal = 0;
            int nbLogements = 0;
            debitRep1 = 0;
            debitRep2 = 0;
            debitRep3a = 0;
            debitRep3b = 0;
            qvRepMoy100 = 0;
            nbLogt100 = 0;
            qvRepMoy200 = 0;
            nbLogt200 = 0;

            string typeVentilationMaj = typeVentilation.ToUpper();
            foreach (LogementSimple logement in logements)
            {
                string typeHab = logement.typeHabitation;

                // Nomenclature
                InfoLogement info = caissonsMain.getInfo(typeVentilationMaj, nomProduit, typeHab,
                    logement.nbSdb, logement.nbWc, logement.nbSalleEau,
                    logement.nbSdbWc, bMaisonIndividuelle);
                // AUTO sums the catalogue's debit per dwelling. Other modes sum Qvrep and split it
                // with the cdep coefficients into the four debitRep totals.
                if (typeVentilation.ToUpper() == "AUTO")
                    QvRepFinal += info.debit * logement.nbLogements;
                else
                {
                    QvRepFinal += info.Qvrep * logement.nbLogements;
                    debitRep1 += info.Qvrep * logement.nbLogements * info.cdep1;
                    debitRep2 += info.Qvrep * logement.nbLogements * info.cdep2;
                    debitRep3a += info.Qvrep * logement.nbLogements * info.cdep3a;
                    debitRep3b += info.Qvrep * logement.nbLogements * info.cdep3b;
                }
                nbLogements += logement.nbLogements;

                // Only catalogue entries whose aqua value equals the dwelling's aquacosy value
                // count. Any value other than "100L" goes to the 200L group.
                if (aquacosy)
                {
                    List<InfoAquacosy> listeAquacosy = caissonsMain.infoAquacosy(typeVentilationMaj, string.Empty, typeHab,
                    logement.nbSdb, logement.nbWc, logement.nbSalleEau, logement.nbSdbWc, false, cdepCaisson);
                    foreach (InfoAquacosy infoAquacosy in listeAquacosy)
                    {
                        if (infoAquacosy.aqua == logement.aquacosy)
                        {
                            if (logement.aquacosy == "100L")
                            {
                                qvRepMoy100 += infoAquacosy.debit * logement.nbLogements;
                                nbLogt100 += logement.nbLogements;
                            }
                            else
                            {
                                qvRepMoy200 += infoAquacosy.debit * logement.nbLogements;
                                nbLogt200 += logement.nbLogements;
                            }
                        }
                    }
                }
            }

            // The sums become per-dwelling averages, and the 100L ua, cop and Pabs fields are then
            // set from the returned InfoAquacosy.
            if (nbLogt100 > 0)
            {
                qvRepMoy100 = qvRepMoy100 / nbLogt100;
                InfoAquacosy infoAqua = caissonsMain.calculDonneesAeraulix(typeVentilationMaj, "100L", qvRepMoy100,
                        ref uaAquacosy100, ref copAquacosy100, ref PabsAquacosy100, false);
                uaAquacosy100 = infoAqua.ua;
                copAquacosy100 = infoAqua.cop;
                PabsAquacosy100 = infoAqua.pabs;
            }
            
            if (nbLogt200 > 0)
            {
                qvRepMoy200 = qvRepMoy200 / nbLogt200;
                InfoAquacosy infoAqua200 = caissonsMain.calculDonneesAeraulix(typeVentilationMaj, "200L", qvRepMoy200,
                    ref uaAquacosy200, ref copAquacosy200, ref PabsAquacosy200, false);

                uaAquacosy200 = infoAqua200.ua;
                copAquacosy200 = infoAqua200.cop;
                PabsAquacosy200 = infoAqua200.pabs;
            }
            // Total return flow for the building, not an average.
            return QvRepFinal;
        }

        //---------------------------------------------------------------------------
        private void calculeDebitInsufflation()
        {
            // Always looked up with flux index 3, whatever typeFlux is. The totals are reset first
            // so the sums start clean.
            QMinIns = 0;
            QMaxIns = 0;
            foreach (LogementSimple logement in logements)
            {
                string config = logement.code;

                // Nomenclature
                ConfigLogementInsufflation cli = caissonsMain.getBoucheInsufflation(3, 
                    typeVentilation, config, false);
                // A dwelling with no supply configuration adds no supply flow.
                if (cli != null)
                {
                    QMinIns += cli.qvMin * logement.nbLogements;
                    QMaxIns += cli.qvMax * logement.nbLogements;
                }
            }
        }

        //---------------------------------------------------------------------------
        private int calculeDebitMax(LogementSimple logement)
        {
            // Peak extract flow of one dwelling, using coefficient 1, so no kitchen reduction
            // applies.
            int Qmax = 0;
            double qvMax = 0;
            double qvMin = 0;
            double prix = 0;

            // Cuisine
            int idx_typeFlux = (int)typeFlux;
            string configLogement = logement.code;
            string typeVentilationMaj = typeVentilation.ToUpper();
            InfoBouche infoBouche = caissonsMain.getInfoBouche(idx_typeFlux, typeVentilationMaj, configLogement, 0, false, false);
            // Each outlet's maximum is cut to an integer before it is added, so fractional flows
            // are dropped outlet by outlet.
            infoBouche.calcule(1, ref qvMax, ref qvMin, ref prix);
            Qmax += (int)qvMax;

            // Nomenclature
            if (logement.nbSdbWc > 0)
            {
                for (int ii = 0; ii < logement.nbSdbWc; ii++)
                {
                    bool second = ii > 0;
                    infoBouche = caissonsMain.getInfoBouche(idx_typeFlux, typeVentilationMaj, configLogement, 4, false, second);
                    infoBouche.calcule(1, ref qvMax, ref qvMin, ref prix);
                    Qmax += (int)qvMax;
                }
            }
            if (logement.nbSdb > 0)
            {
                for (int ii = 0; ii < logement.nbSdb; ii++)
                {
                    bool second = ii > 0;
                    infoBouche = caissonsMain.getInfoBouche(idx_typeFlux, typeVentilationMaj, configLogement, 1, false, second);
                    infoBouche.calcule(1, ref qvMax, ref qvMin, ref prix);
                    Qmax += (int)qvMax;
                }
            }
            if (logement.nbWc > 0)
            {
                for (int ii = 0; ii < logement.nbWc; ii++)
                {
                    bool second = ii > 0;
                    infoBouche = caissonsMain.getInfoBouche(idx_typeFlux, typeVentilationMaj, configLogement, 2, false, second);
                    infoBouche.calcule(1, ref qvMax, ref qvMin, ref prix);
                    Qmax += (int)qvMax;
                }
            }
            if (logement.nbSalleEau > 0)
            {
                infoBouche = caissonsMain.getInfoBouche(idx_typeFlux, typeVentilationMaj, configLogement, 3, false, false);
                infoBouche.calcule(1, ref qvMax, ref qvMin, ref prix);
                // One lookup gives the flow of a single shower room, multiplied by the number of
                // shower rooms.
                Qmax += (int)qvMax * logement.nbSalleEau;
            }
            return Qmax;
        }

        //---------------------------------------------------------------------------
        private int calculePertesChargeAeraulix()
        {
            // Keeps the worst-case loss over all dwellings. An empty list gives 0.
            double maxPerteCharge = 0;
            foreach (LogementSimple logement in logements)
            {
                // Adds 5 per shower room to the peak flow, then applies a quadratic fit. Example:
                // Qmax 100 gives 3.849 + 5.259 + 0.690 = 9.80, rounded up to 10.
                int Qmax = calculeDebitMax(logement) + logement.nbSalleEau * 5;
                double pertes = 0.0003849 * Math.Pow(Qmax, 2.0)
                   + 0.0525892 * Qmax
                   + 0.6903298;
               
                if (pertes > maxPerteCharge)
                    maxPerteCharge = pertes;
            }
            return (int)Math.Ceiling(maxPerteCharge);
        }
    }
}
