// Replacement for the maker's Caissons library, which can't be had here: a small catalogue of
// outlets, water-heater tanks and ventilation units of its own, and the lookups and the unit
// selection that TelviLin calls, computed from their inputs.
using System;
using System.Collections.Generic;

namespace Caissons
{
    public class CaissonsMain
    {
        // Base outdoor temperature for heating design (°C, below 200 m), by department 01 to 95.
        static readonly int[] temperaturesBase = {
            -10, -7, -8, -8, -10, -5, -6, -10, -5, -10, -5, -8, -5, -7, -8, -5, -5, -7, -8, -2,
            -10, -4, -8, -5, -12, -6, -7, -7, -4, -5, -5, -5, -5, -5, -4, -7, -7, -10, -10, -5,
            -7, -10, -8, -5, -7, -6, -5, -8, -7, -4, -10, -12, -7, -15, -12, -4, -15, -10, -9, -7,
            -7, -9, -8, -5, -5, -5, -15, -15, -10, -10, -10, -7, -10, -10, -5, -7, -7, -7, -7, -9,
            -5, -5, -5, -6, -5, -7, -8, -15, -10, -15, -7, -7, -7, -7, -7 };

        static readonly string[] ventilations = { "AUTO", "HYGROA", "HYGROB", "HYGROGAZ" };

        // Kitchen flows by dwelling type T1 to T7 (m3/h): fixed-flow base, hygro base, peak.
        static readonly int[] cuisineBase = { 20, 30, 45, 45, 45, 45, 45 };
        static readonly int[] cuisineBaseHygro = { 10, 15, 20, 20, 25, 25, 25 };
        static readonly int[] cuisinePointe = { 75, 90, 105, 120, 135, 135, 135 };

        // Duct classes and their overrun coefficients.
        static readonly string[] classes = { "1", "2", "3a", "3b" };
        static readonly double[] coefficientsClasse = { 1.0, 1.05, 1.1, 1.15 };

        // Water-heater tanks: average exhaust flow (m3/h) against COP and absorbed power (W).
        static readonly double[] qvTable = { 30, 60, 90, 120 };
        static readonly double[] cop100 = { 2.1, 2.6, 2.9, 3.1 };
        static readonly double[] cop200 = { 2.3, 2.8, 3.1, 3.3 };
        static readonly double[] pabs100 = { 290, 320, 345, 365 };
        static readonly double[] pabs200 = { 400, 440, 470, 495 };

        // Units: family (segmentation), name, flow at 0 Pa (m3/h), highest pressure (Pa),
        // fan efficiency, duct class, double flow, variants.
        class Caisson
        {
            public string famille, nom, cdep;
            public double q0, pMax, rendement;
            public bool doubleFlux;
            public string[] variantes;

            public Caisson(string famille, string nom, double q0, double pMax, double rendement,
                string cdep, bool doubleFlux, params string[] suffixes)
            {
                this.famille = famille;
                this.nom = nom;
                this.q0 = q0;
                this.pMax = pMax;
                this.rendement = rendement;
                this.cdep = cdep;
                this.doubleFlux = doubleFlux;
                variantes = suffixes.Length == 0 ? new string[] { nom } : Array.ConvertAll(suffixes, s => nom + s);
            }

            // Flow that the fan curve gives at that pressure.
            public double debit(double pression)
            {
                return pression >= pMax ? 0 : q0 * Math.Sqrt(1 - pression / pMax);
            }

            // Electrical power (W) at that flow and pressure.
            public double puissance(double debit, double pression)
            {
                return debit == 0 ? 0 : 5 + debit * pression / 3600.0 / rendement;
            }
        }

        static readonly Caisson[] catalogue = {
            new Caisson("1", "Zone 250", 300, 200, 0.30, "1", false),
            new Caisson("1", "Zone 400", 480, 250, 0.32, "1", false),
            new Caisson("1", "Duocosy HR HY", 350, 220, 0.35, "1", true),
            new Caisson("13", "Zone AQ 350", 380, 280, 0.30, "2", false),
            new Caisson("13", "Duo AQ 350", 380, 280, 0.33, "2", true),
            new Caisson("2", "Collectif 1000", 1300, 350, 0.40, "2", false, " mono", " tri"),
            new Caisson("2", "Collectif 2500", 3200, 400, 0.45, "3a", false, " mono", " tri"),
            new Caisson("2", "Collectif 5000", 6200, 450, 0.50, "3b", false, " tri"),
            new Caisson("2", "Collectif 8000", 9500, 500, 0.55, "3b", false, " tri"),
            new Caisson("2", "Collectif DF 3000", 3600, 400, 0.45, "3a", true, " tri"),
            new Caisson("3", "Tertiaire 2500", 3200, 500, 0.50, "2", false, " mono", " tri"),
            new Caisson("3", "Tertiaire 6000", 7500, 600, 0.55, "3b", false, " tri"),
            new Caisson("3", "Tertiaire DF 4000", 5000, 500, 0.50, "3a", true, " tri")
        };

        //-------------------------------------------------------
        public double getTemperature(string departement, int altitude)
        {
            int numero;
            double temperature = -10;
            if (int.TryParse(departement, out numero) && numero >= 1 && numero <= temperaturesBase.Length)
                temperature = temperaturesBase[numero - 1];
            else if (departement == "2A" || departement == "2B")
                temperature = -2;
            if (altitude > 200)
                temperature -= (altitude - 200) / 200;
            return temperature;
        }

        //-------------------------------------------------------
        static int indexVentilation(string typeVentilation)
        {
            return Array.IndexOf(ventilations, (typeVentilation ?? "").Replace(" ", "").ToUpper());
        }

        // Type digit (1 to 7) of a dwelling code, or 0 when the catalogue has no configuration for
        // it: unknown ventilation or dwelling type, no bathroom or no WC.
        static int typeLogement(int ventilation, string code)
        {
            if (ventilation < 0 || code == null || code.Length < 4)
                return 0;
            int type = code[0] - '0';
            int nbSdbWc = code[1] - '0';
            if (type < 1 || type > 7 || nbSdbWc + code[2] - '0' == 0 || nbSdbWc + code[3] - '0' == 0)
                return 0;
            return type;
        }

        //-------------------------------------------------------
        // typeBouche: 0 kitchen, 1 bathroom, 2 WC, 3 other shower room, 4 bathroom with WC.
        public InfoBouche getInfoBouche(int typeFlux, string typeVentilation, string configLogement,
            int typeBouche, bool vmcZone, bool second)
        {
            int ventilation = indexVentilation(typeVentilation);
            int type = typeLogement(ventilation, configLogement);
            if (type == 0)
                return new InfoBouche("", 0, 0, 0);
            bool hygro = ventilation > 0;
            switch (typeBouche)
            {
                case 0:
                    int qBase = (ventilation == 1 || ventilation == 2 ? cuisineBaseHygro : cuisineBase)[type - 1];
                    int qPointe = cuisinePointe[type - 1];
                    return new InfoBouche((hygro ? "BH " : "BA ") + qBase + "/" + qPointe, qBase, qPointe, hygro ? 48 : 22);
                case 1:
                case 4:
                    int qSdb = type == 1 ? 15 : 30;
                    return hygro ? new InfoBouche("BH 5/" + (qSdb + 10), 5, qSdb + 10, 40)
                        : new InfoBouche("BA " + qSdb + " SdB", qSdb, qSdb, 15);
                case 2:
                    int qWc = second || type < 4 ? 15 : 30;
                    return hygro ? new InfoBouche("BE" + qWc + "J", 5, qWc, 35)
                        : new InfoBouche("BA " + qWc + " WC", qWc, qWc, 15);
                default:
                    return hygro ? new InfoBouche("BH 5/30", 5, 30, 40) : new InfoBouche("BA 15 SdE", 15, 15, 15);
            }
        }

        // The extract outlets of a dwelling, none when the catalogue has no configuration for it.
        List<InfoBouche> bouches(string typeVentilation, string code, int nbSalleEau)
        {
            List<InfoBouche> liste = new List<InfoBouche>();
            InfoBouche cuisine = getInfoBouche(1, typeVentilation, code, 0, false, false);
            if (cuisine.nom.Length == 0)
                return liste;
            liste.Add(cuisine);
            int[] nombres = { code[2] - '0', code[3] - '0', nbSalleEau, code[1] - '0' };
            for (int typeBouche = 1; typeBouche <= 4; typeBouche++)
                for (int ii = 0; ii < nombres[typeBouche - 1]; ii++)
                    liste.Add(getInfoBouche(1, typeVentilation, code, typeBouche, false, ii > 0));
            return liste;
        }

        static string codeLogement(string typeHabitation, int nbSdbWc, int nbSdb, int nbWc)
        {
            if (typeHabitation == null || typeHabitation.Length < 2)
                return "";
            return typeHabitation.Substring(1, 1) + nbSdbWc + nbSdb + nbWc;
        }

        //-------------------------------------------------------
        // debit: the dwelling's base flow; Qvrep: its daily average with 2 hours at peak.
        public InfoLogement getInfo(string typeVentilation, string nomProduit, string typeHabitation,
            int nbSdb, int nbWc, int nbSalleEau, int nbSdbWc, bool bMaisonIndividuelle)
        {
            InfoLogement info = new InfoLogement();
            foreach (InfoBouche bouche in bouches(typeVentilation, codeLogement(typeHabitation, nbSdbWc, nbSdb, nbWc), nbSalleEau))
            {
                info.debit += bouche.qvBase;
                info.Qvrep += (22 * bouche.qvBase + 2 * bouche.qvPointe) / 24;
            }
            info.QvSou = info.Qvrep;
            info.cdep1 = coefficientsClasse[0];
            info.cdep2 = coefficientsClasse[1];
            info.cdep3a = coefficientsClasse[2];
            info.cdep3b = coefficientsClasse[3];
            return info;
        }

        //-------------------------------------------------------
        // Tanks that suit the dwelling: 100L up to T3, 200L from T3 on.
        public List<InfoAquacosy> infoAquacosy(string typeVentilation, string nomProduit, string typeHabitation,
            int nbSdb, int nbWc, int nbSalleEau, int nbSdbWc, bool bMaisonIndividuelle, string cdep)
        {
            List<InfoAquacosy> liste = new List<InfoAquacosy>();
            InfoLogement info = getInfo(typeVentilation, nomProduit, typeHabitation, nbSdb, nbWc, nbSalleEau, nbSdbWc, bMaisonIndividuelle);
            if (info.Qvrep == 0)
                return liste;
            double debit = info.Qvrep * coefficientsClasse[Math.Max(0, Array.IndexOf(classes, cdep))];
            int type = typeHabitation[1] - '0';
            if (type <= 3)
                liste.Add(new InfoAquacosy { aqua = "100L", debit = debit });
            if (type >= 3)
                liste.Add(new InfoAquacosy { aqua = "200L", debit = debit });
            return liste;
        }

        //-------------------------------------------------------
        public InfoAquacosy calculDonneesAeraulix(string typeVentilation, string aqua, double qvRepMoy,
            ref double ua, ref double cop, ref double pabs, bool b)
        {
            bool grand = aqua == "200L";
            ua = grand ? 1.6 : 1.1;
            cop = interpole(qvRepMoy, grand ? cop200 : cop100);
            pabs = interpole(qvRepMoy, grand ? pabs200 : pabs100);
            return new InfoAquacosy { aqua = aqua, debit = qvRepMoy, ua = ua, cop = cop, pabs = pabs };
        }

        static double interpole(double qv, double[] valeurs)
        {
            if (qv <= qvTable[0])
                return valeurs[0];
            for (int i = 1; i < qvTable.Length; i++)
                if (qv <= qvTable[i])
                    return valeurs[i - 1] + (valeurs[i] - valeurs[i - 1]) * (qv - qvTable[i - 1]) / (qvTable[i] - qvTable[i - 1]);
            return valeurs[valeurs.Length - 1];
        }

        //-------------------------------------------------------
        // Air inlets of the dwelling (hygro inlets for HYGROB and HYGROGAZ) and its supply flows,
        // balanced with its extract.
        public ConfigLogementInsufflation getBoucheInsufflation(int typeFlux, string typeVentilation, string configLogement, bool b)
        {
            int ventilation = indexVentilation(typeVentilation);
            int type = typeLogement(ventilation, configLogement);
            if (type == 0)
                return null;
            ConfigLogementInsufflation cli = new ConfigLogementInsufflation();
            cli.smea = (ventilation >= 2 ? 22 : 30) * (type + 1);
            foreach (InfoBouche bouche in bouches(typeVentilation, configLogement, 0))
            {
                cli.qvMin += bouche.qvBase;
                cli.qvMax += bouche.qvPointe;
            }
            return cli;
        }

        //-------------------------------------------------------
        public List<CaissonResultat> lanceCalculs(string typeCaisson, double debitBaseAirRejet, double debitMaxiAirRejet,
            int pressionAirRejet, double debitBaseAirNeuf, double debitMaxiAirNeuf, int pressionAirNeuf, int fuiteAir,
            string typeVentilation, double debitReprise, int nbSanitaires, bool b1, bool b2, bool b3, string s,
            string logement, int nbSdb, int nbWc, int nbSalleEau, int nbSdbWc, bool bSoufflageRaccorde,
            string typeReseau, string moteur, string isolation, string raccordement, string alimentation,
            int pdcAeraulix, double crdBnr, double qvRep1, double qvRep2, double qvRep3a, double qvRep3b)
        {
            List<CaissonResultat> resultats = new List<CaissonResultat>();
            string famille = typeCaisson == "13" ? "13" : typeCaisson.Substring(0, Math.Min(1, typeCaisson.Length));
            double fuite = (100 + fuiteAir) / 100.0;
            double qvPointe = debitMaxiAirRejet * fuite * crdBnr;
            bool doubleFlux = debitMaxiAirNeuf > 0;
            double[] qvRepClasses = { qvRep1, qvRep2, qvRep3a, qvRep3b };
            foreach (Caisson caisson in catalogue)
            {
                double qvDispo = caisson.debit(pressionAirRejet);
                if (caisson.famille != famille || caisson.doubleFlux != doubleFlux || qvPointe == 0 || qvDispo < qvPointe
                    || caisson.debit(pressionAirNeuf) < debitMaxiAirNeuf * crdBnr)
                    continue;
                CaissonResultat resultat = new CaissonResultat();
                resultat.cdep = caisson.cdep;
                resultat.QvRep = qvRepClasses[Array.IndexOf(classes, caisson.cdep)];
                if (resultat.QvRep == 0)
                    resultat.QvRep = debitReprise;
                resultat.QvSou = debitMaxiAirNeuf * crdBnr;
                resultat.reglette = 100 * qvPointe / qvDispo;
                resultat.puissanceBaseInsufflation = caisson.puissance(debitBaseAirNeuf * crdBnr, pressionAirNeuf);
                resultat.puissancePointeInsufflation = caisson.puissance(resultat.QvSou, pressionAirNeuf);
                resultat.puissanceBase = caisson.puissance(debitBaseAirRejet * fuite * crdBnr, pressionAirRejet)
                    + resultat.puissanceBaseInsufflation;
                resultat.puissancePointe = caisson.puissance(qvPointe, pressionAirRejet) + resultat.puissancePointeInsufflation;
                foreach (string variante in caisson.variantes)
                    resultat.declinaisons.Add(new Declinaison { nom = variante, caissonResultat = resultat });
                resultats.Add(resultat);
            }
            return resultats;
        }
    }
}
