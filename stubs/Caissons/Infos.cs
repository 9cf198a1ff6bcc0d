// Replacement for the maker's Caissons library, which can't be had here: the types that
// TelviLin reads from it, with only the members that it uses.
using System.Collections.Generic;

namespace Caissons
{
    public enum TypeFlux
    {
        SIMPLE = 1,
        HYGROA = 2
    }

    // An extract outlet of the catalogue: its base and peak flows (m3/h) and its price.
    public class InfoBouche
    {
        public string nom;
        internal double qvBase;
        internal double qvPointe;
        internal double prixBouche;

        internal InfoBouche(string nom, double qvBase, double qvPointe, double prixBouche)
        {
            this.nom = nom;
            this.qvBase = qvBase;
            this.qvPointe = qvPointe;
            this.prixBouche = prixBouche;
        }

        // crc is the kitchen simultaneity factor: 1 gives the peak flow, 0 the base flow.
        public void calcule(double crc, ref double qvMax, ref double qvMin, ref double prix)
        {
            qvMin = qvBase;
            qvMax = qvBase + crc * (qvPointe - qvBase);
            prix = prixBouche;
        }
    }

    public class InfoLogement
    {
        public double debit;
        public double Qvrep;
        public double QvSou;
        public double cdep1;
        public double cdep2;
        public double cdep3a;
        public double cdep3b;
    }

    public class InfoAquacosy
    {
        public string aqua;
        public double debit;
        public double ua;
        public double cop;
        public double pabs;
    }

    public class ConfigLogementInsufflation
    {
        public double smea;
        public double qvMin;
        public double qvMax;
    }

    public class CaissonResultat
    {
        public double puissanceBase;
        public double puissancePointe;
        public double puissanceBaseInsufflation;
        public double puissancePointeInsufflation;
        public double QvSou;
        public double QvRep;
        public string cdep;
        public double reglette;
        public List<Declinaison> declinaisons = new List<Declinaison>();
    }

    public class Declinaison
    {
        public string nom;
        public CaissonResultat caissonResultat;
    }
}
