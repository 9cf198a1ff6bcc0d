/*
 * Holds one dwelling type as a type text plus four room counts and converts it to and from a
 * compact code: the type character, three single-digit counts, then an optional opt suffix.
 */
using System;

namespace TelviLin
{
    public class LogementSimple
    {
        #region Variables
        public String typeHabitation;
        public int nbSdbWc;
        public int nbSdb;
        public int nbWc;
        public int nbSalleEau;
        public int nbLogements;
        public int id;
		public String aquacosy;	//AQUACOSY / AQUATHERM / CRAWL VENT
        #endregion

        #region Getters / Setters
        public String code
        {
            get
            {
                if (this.typeHabitation == null || this.typeHabitation.Length == 0)
                    return String.Empty;

                // The first character of the type is dropped and opt is detected only after
                // position 0; for example "T3opt" with counts 1, 0, 1 gives "3101opt", and "T3"
                // gives "3101".
                String tmp = this.typeHabitation.Replace("opt","");
                bool opt = this.typeHabitation.IndexOf("opt") > 0;
                String ret = String.Format("{0}{1}{2}{3}", tmp.Substring(1),nbSdbWc,nbSdb,nbWc);
                if (opt)
                    ret += "opt";

                return ret;
            }
            set
            {
                String codeTmp = value.ToUpper();
                // Codes shorter than four characters are ignored; otherwise "3101OPT" sets
                // typeHabitation to "T3opt" and the counts to 1, 0, 1. Each count is read from one
                // character, so a non-digit there throws.
                if (codeTmp.Length < 4)
                    return;
                bool opt = codeTmp.IndexOf("OPT") > 0;
                this.typeHabitation = "T" + codeTmp.Substring(0, 1);
                if (opt)
                    this.typeHabitation += "opt";
                this.nbSdbWc = Convert.ToInt16(codeTmp.Substring(1, 1));
                this.nbSdb = Convert.ToInt16(codeTmp.Substring(2, 1));
                this.nbWc = Convert.ToInt16(codeTmp.Substring(3, 1));
            }
        }
        #endregion

		#region methodes	
		//renvoie le code type d'habitation sur 5 carateres avec le plan de ventilation tagui, ou tguo (collectif)
		//iTypeBouche est l'id type bouche
		//id type bouchte = 1 = standard
		//id type bouchte = 2 = optimise
		public string codeCollectif(int iTypeBouche)
		{
            String codef = this.code;
            if (codef.Length == 0)
                return string.Empty;

            // Inserts iTypeBouche + 1 after the type character: code "3101" with 1 gives "32101";
            // a dwelling without a type yields an empty string.
            return string.Format("{0}{1}{2}", codef.Substring(0,1), (iTypeBouche + 1).ToString(), codef.Substring(1));
		}
		#endregion
    }
}
