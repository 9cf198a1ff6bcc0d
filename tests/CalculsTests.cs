/*
 * Checks the sizing rules of Calculs directly, with no dialog open: totals from realiseCalculs,
 * its error codes, reference suffixes from getReference, extract flows and tank averages from
 * debitReprise, and the reglette that lanceRecherche returns. Two helpers build the buildings,
 * always with segmentation 21 and dwellings of one bathroom and one WC. Expected values are either
 * plain arithmetic on the flows named in the comments or read back from the shared
 * Calculs.caissonsMain for the same dwelling. As a result, most tests check how Calculs combines
 * its table values, not the table values themselves.
 */
using Caissons;
using Xunit;

namespace TelviLin.Tests
{
    // The rules that the balancing and the unit search rest on.
    public class CalculsTests
    {
        /// <summary>
        /// A column count of 0 leaves nbColonnes to realiseCalculs, which fills it in, as the last
        /// case of the first test shows.
        /// </summary>
        static Calculs Batiment(string ventilation, int nbNiveaux, int nbColonnes, params LogementSimple[] logements)
        {
            Calculs calculs = new Calculs { typeVentilation = ventilation, segmentationProduit = "21", nbNiveaux = nbNiveaux, nbColonnes = nbColonnes };
            calculs.logements.AddRange(logements);
            return calculs;
        }

        static LogementSimple Logement(string type, int nbLogements, string aquacosy = null)
        {
            // Each dwelling gets one bathroom and one WC and no nbSdbWc, so a T3 from here is the
            // one the code 3011 names in the blowing test.
            return new LogementSimple { typeHabitation = type, nbSdb = 1, nbWc = 1, nbLogements = nbLogements, aquacosy = aquacosy };
        }

        [Fact]
        public void RealiseCalculs_FacteurDesCuisinesParColonne()
        {
            // AUTO T1: kitchen 20 to 75 m3/h, bathroom and WC 15 each; the file gives one column.
            foreach (var bande in new[] { (3, 1.0), (4, 0.8), (5, 0.6), (6, 0.5) })
            {
                // Each pair is a dwelling count and the factor expected for it; all of them stand
                // on one level and one column.
                Calculs calculs = Batiment("AUTO", 1, 1, Logement("T1", bande.Item1));
                Assert.Equal(0, calculs.realiseCalculs());
                Assert.Equal(1, calculs.nbColonnes);
                // Only the kitchen's range of 75 - 20 = 55 is scaled, and the bathroom and WC add
                // a flat 30; for 4 dwellings at 0.8 that is 4 × (20 + 44 + 30) = 376.
                Assert.Equal(bande.Item1 * (20 + bande.Item2 * 55 + 30), calculs.QMax, 6);
                // The minimum is never reduced: 20 + 15 + 15 = 50 per dwelling, so 200 for four.
                Assert.Equal(bande.Item1 * 50, calculs.QMin, 6);
            }
            // Computed: 6 dwellings of 2 rooms on one level give 12 columns, so no reduction.
            Calculs calcule = Batiment("AUTO", 1, 0, Logement("T1", 6));
            calcule.realiseCalculs();
            Assert.Equal(12, calcule.nbColonnes);
            // With 12 columns each carries at most one dwelling's outlets, so the factor stays 1
            // and each T1 counts its full 75 + 30 = 105.
            Assert.Equal(6 * 105, calcule.QMax, 6);
        }

        [Fact]
        public void RealiseCalculs_HygroGazGardeLeFacteur1()
        {
            // Six hygro T1 count 18 outlets: 18 on one column, 3 on six.
            Calculs gaz = Batiment("HYGROGAZ", 1, 1, Logement("T1", 6));
            Calculs gazReparti = Batiment("HYGROGAZ", 1, 6, Logement("T1", 6));
            Calculs hygro = Batiment("HYGROB", 1, 1, Logement("T1", 6));
            Calculs hygroReparti = Batiment("HYGROB", 1, 6, Logement("T1", 6));
            foreach (Calculs calculs in new[] { gaz, gazReparti, hygro, hygroReparti })
                calculs.realiseCalculs();

            // For HYGROGAZ, moving the same 18 outlets onto one column or spreading them over six
            // gives the same maximum.
            Assert.Equal(gazReparti.QMax, gaz.QMax, 6);
            // For HYGROB, the single column of 18 outlets gives a lower maximum than six columns
            // of 3, so the reduction grows with the outlets per column.
            Assert.True(hygro.QMax < hygroReparti.QMax);
        }

        [Fact]
        public void RealiseCalculs_BatimentIncorrect()
        {
            // A building with no level is refused with -1.
            Assert.Equal(-1, Batiment("AUTO", 0, 0, Logement("T3", 2)).realiseCalculs());
            LogementSimple sansSalleDeBain = new LogementSimple { typeHabitation = "T3", nbWc = 1, nbLogements = 2 };
            // A dwelling with no nbSdb makes the building incorrect, and realiseCalculs reports
            // this with -2 rather than -1.
            Calculs incorrect = Batiment("AUTO", 1, 0, Logement("T3", 2), sansSalleDeBain);
            Assert.False(incorrect.isBatimentCorrect());
            Assert.Equal(-2, incorrect.realiseCalculs());
            // A dwelling with no type has no code and is not checked.
            Assert.True(Batiment("AUTO", 1, 0, new LogementSimple(), Logement("T3", 2)).isBatimentCorrect());
        }

        [Fact]
        public void RealiseCalculs_SoufflageEnDoubleFluxSeulement()
        {
            Calculs simple = Batiment("HYGROB", 1, 0, Logement("T3", 4));
            simple.realiseCalculs();
            // With single flow, nothing is blown in.
            Assert.Equal(0, simple.QMaxIns);

            // The dwelling with only a count has no type, so the expected totals below count the
            // four T3 alone.
            Calculs doubleFlux = Batiment("HYGROB", 1, 0, Logement("T3", 4), new LogementSimple { nbLogements = 1 });
            doubleFlux.typeFlux = TypeFlux.HYGROA;
            Assert.Equal(0, doubleFlux.realiseCalculs());
            ConfigLogementInsufflation soufflage = Calculs.caissonsMain.getBoucheInsufflation(3, "HYGROB", "3011", false);
            // Each T3 adds the qvMax of the supply outlet that caissonsMain gives for its code,
            // and QMinIns adds its qvMin the same way.
            Assert.Equal(4 * soufflage.qvMax, doubleFlux.QMaxIns, 6);
            Assert.Equal(4 * soufflage.qvMin, doubleFlux.QMinIns, 6);
        }

        [Fact]
        public void GetReference_SuffixeSelonLaPiece()
        {
            Calculs calculs = new Calculs();
            // Under AUTO, written here in lower case, the reference comes back unchanged.
            Assert.Equal("BH/10/45/45I", calculs.getReference("auto", 0, "BH/10/45/45I"));
            Assert.Equal("", calculs.getReference("HYGROB", 2, "be 15 j"));
            // Under HYGROB, rooms 0 and 2 get " E" appended, room 4 keeps its reference as given,
            // and the room-2 reference "be 15 j" gives an empty string.
            Assert.Equal("BH 20/105 E", calculs.getReference("HYGROB", 0, "BH 20/105"));
            Assert.Equal("BW 30 E", calculs.getReference("HYGROB", 2, "BW 30"));
            Assert.Equal("BH 5/40", calculs.getReference("HYGROB", 4, "BH 5/40"));
        }

        [Fact]
        public void DebitReprise_AutoSansPartsParClasse()
        {
            Calculs auto = Batiment("AUTO", 1, 0, Logement("T3", 10));
            InfoLogement infoAuto = Calculs.caissonsMain.getInfo("AUTO", "", "T3", 1, 1, 0, 0, false);
            // Under AUTO the extract flow is 10 times the dwelling's debit, and the share by
            // class, debitRep3a, stays 0.
            Assert.Equal(10 * infoAuto.debit, auto.debitReprise("", false), 6);
            Assert.Equal(0, auto.debitRep3a);

            Calculs hygro = Batiment("HYGROB", 1, 0, Logement("T3", 10));
            InfoLogement info = Calculs.caissonsMain.getInfo("HYGROB", "", "T3", 1, 1, 0, 0, false);
            Assert.Equal(10 * info.Qvrep, hygro.debitReprise("", false), 6);
            // Under HYGROB the extract flow is 10 times Qvrep, and debitRep3a is that total scaled
            // by the dwelling's cdep3a.
            Assert.Equal(10 * info.Qvrep * info.cdep3a, hygro.debitRep3a, 6);
        }

        [Fact]
        public void DebitReprise_MoyennesDesBallons()
        {
            // T1 is offered no 200L tank: that dwelling is not counted.
            Calculs calculs = Batiment("HYGROB", 1, 0, Logement("T2", 30, "100L"), Logement("T3", 10, "100L"),
                Logement("T4", 5, "200L"), Logement("T1", 7, "200L"));
            calculs.aquacosy = true;
            calculs.debitReprise("", false);

            // The 100L average is weighted by dwelling count, (30 × T2 + 10 × T3) / 40, while the
            // 200L group holds the five T4 alone.
            double moyenne = (30 * DebitBallon("T2") + 10 * DebitBallon("T3")) / 40;
            Assert.Equal(40, calculs.nbLogt100);
            Assert.Equal(moyenne, calculs.qvRepMoy100, 6);
            Assert.Equal(5, calculs.nbLogt200);
            Assert.Equal(DebitBallon("T4"), calculs.qvRepMoy200, 6);
            double ua = 0, cop = 0, pabs = 0;
            Calculs.caissonsMain.calculDonneesAeraulix("HYGROB", "100L", moyenne, ref ua, ref cop, ref pabs, false);
            // COP and absorbed power must be what calculDonneesAeraulix gives for the 100L tank at
            // that weighted average flow.
            Assert.Equal(cop, calculs.copAquacosy100, 6);
            Assert.Equal(pabs, calculs.PabsAquacosy100, 6);
        }

        static double DebitBallon(string type)
        {
            return Calculs.caissonsMain.infoAquacosy("HYGROB", "", type, 1, 1, 0, 0, false, "")[0].debit;
        }

        [Fact]
        public void LanceRecherche_FuiteEtCoefficientBnr()
        {
            double Reglette(string segmentation, int classeEtancheite, double qMax, double crbBnr)
            {
                Calculs calculs = new Calculs { segmentationProduit = segmentation, classeEtancheite = classeEtancheite };
                // qMax is passed as both the minimum and the maximum flow, with 100 as the fifth
                // argument and crbBnr as the ninth; only the reglette of the first result is
                // compared.
                return calculs.lanceRecherche(qMax, qMax, 0, 100, 0, 0, 0, "", crbBnr, 0, 0, 0, 0)[0].reglette;
            }
            // With segmentation 31 the tightness class makes no difference; with 21 classes 3 and
            // 5 give different reglettes.
            Assert.Equal(Reglette("31", 3, 2000, 1), Reglette("31", 5, 2000, 1), 6);
            Assert.NotEqual(Reglette("21", 3, 2000, 1), Reglette("21", 5, 2000, 1));
            // With segmentation 21, 2000 × 1 and 1000 × 2 give the same reglette, so here flow and
            // crbBnr enter as a product.
            Assert.Equal(Reglette("21", 3, 2000, 1), Reglette("21", 3, 1000, 2), 6);
        }
    }
}
