/*
 * Runs whole jobs through Calculs.lanceCalculs: each test writes an input file, queues with Quand
 * what to do on each form the job opens, and then reads the XML that the job writes to its output
 * path. Each Quand is set up before the call that opens its form, and a step that opens a further
 * form queues that form's handler inside its own action. In this way FormComplement, FormBatiment
 * and the message boxes run one after another within a single call. Lance goes through Execute, so
 * an assertion that fails inside a dialog step fails the test after the call returns. The last
 * tests check file import, dwelling codes in both directions and input files that cannot be read.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Caissons;
using Xunit;
using static TelviLin.Tests.Dialogue;

namespace TelviLin.Tests
{
    // One test a job, through Calculs and its dialogs as the host drives them.
    public class JobsTests
    {
        /// <summary>
        /// A header line followed by a T3 line and a T4 line;
        /// FormBatiment_EditeLesLogementsPuisRecalcule appends a third line with no type to it.
        /// </summary>
        const string Collectif = "HYGROB;3;21;2;0;80;-999;69;450;0\nT3;0;1;1;0;12\nT4;1;0;1;1;8\n";

        static string Lance(Calculs calculs, string contenu)
        {
            string sortie = Path.GetTempFileName();
            // lanceCalculs must return 0; the output path is handed back for XElement.Load.
            Assert.Equal(0, Execute(() => calculs.lanceCalculs(Fichier(contenu), sortie)));
            return sortie;
        }

        static Button BoutonBatiment(FormComplement form)
        {
            // Searches child controls at every depth and requires exactly one button with that
            // name.
            return (Button)form.Controls.Find("batimentBtn", true).Single();
        }

        [Fact]
        public void LanceCalculs_Logements_ExporteLeCaissonChoisi()
        {
            Calculs calculs = new Calculs();
            Declinaison choisie = null;
            Quand<FormComplement>(form =>
            {
                // Column 5 holds the reglette; the first one is read before the pressure changes
                // so that the two can be compared.
                string regletteA80 = form.userControlCaisson1.listView1.Items[0].SubItems[5].Text;
                form.userControlCaisson1.pressionXBox.Text = "120";
                ListViewItem premier = form.userControlCaisson1.listView1.Items[0];
                // Typing 120 in the pressure box recomputes the list at once, so the first line's
                // reglette changes.
                Assert.NotEqual(regletteA80, premier.SubItems[5].Text);
                choisie = (Declinaison)premier.Tag;
                premier.Selected = true;
                form.choixCaissonBtn.PerformClick();
            });
            XElement export = XElement.Load(Lance(calculs, Collectif));

            Assert.Equal(choisie.nom, (string)export.Element("nom"));
            // The reference joins the chosen declinaison's name with the pressure typed in the
            // form.
            Assert.Equal("Garrelix " + choisie.nom + " 120 Pa", (string)export.Element("reference"));
            Assert.True(calculs.QMax > calculs.QMin && calculs.QMin > 0);
            Assert.Equal(calculs.QMax, (double)export.Element("qmax"), 6);
            Assert.Equal(calculs.QMin, (double)export.Element("qmin"), 6);
            CaissonResultat resultat = choisie.caissonResultat;
            // The exported peak power leaves out the part due to blowing in.
            Assert.Equal(resultat.puissancePointe - resultat.puissancePointeInsufflation, (double)export.Element("puissancePointe"), 6);
            Assert.Equal(Calculs.caissonsMain.getTemperature("69", 450), (double)export.Element("temperatureExterieure"));
        }

        [Fact]
        public void LanceCalculs_Tertiaire_ExporteLesDebitsDuFichier()
        {
            Calculs calculs = new Calculs();
            Quand<FormComplement>(form =>
            {
                // Choosing the second flow option lets the file's blowing flow, 1800, show up as
                // qmaxIns and qv.
                form.userControlCaisson1.fluxBox.SelectedIndex = 1;
                form.userControlCaisson1.listView1.Items[0].Selected = true;
                form.choixCaissonBtn.PerformClick();
            });
            XElement export = XElement.Load(Lance(calculs, "AUTO;3;31;2000;120;1800;100;-999;2A;100\n"));

            // qmin and qmax both come from the file's 2000, not from any dwelling calculation.
            Assert.Equal(2000, (double)export.Element("qmin"));
            Assert.Equal(2000, (double)export.Element("qmax"));
            Assert.Equal(1800, (double)export.Element("qmaxIns"));
            Assert.Equal(1800, (double)export.Element("qv"));
            Assert.True((double)export.Element("puissancePointeInsufflation") > 0);
            Assert.True((bool)export.Element("surpressAll"));
            Assert.Equal(Calculs.caissonsMain.getTemperature("2A", 100), (double)export.Element("temperatureExterieure"));
        }

        [Fact]
        public void Choisir_DuocosyEnAuto_ExporteLaReferenceHygroA()
        {
            Quand<FormComplement>(form =>
            {
                // The unit is found by its label, and Single fails if it is listed twice or not at
                // all.
                form.userControlCaisson1.listView1.Items.Cast<ListViewItem>().Single(i => i.Text == "Duocosy HR HY").Selected = true;
                form.choixCaissonBtn.PerformClick();
            });
            XElement export = XElement.Load(Lance(new Calculs(), "AUTO;3;12;1;1;100;-5\nT4;0;1;1;0;1\n"));

            // The export keeps AUTO as its ventilation type, while its flows are the HygroA ones
            // for a T4 with that unit.
            InfoLogement reference = Calculs.caissonsMain.getInfo("HygroA", "Duocosy HR HY", "T4", 1, 1, 0, 0, true);
            Assert.Equal("AUTO", (string)export.Element("typeVentilation"));
            Assert.Equal(reference.Qvrep, (double)export.Element("qmax"), 6);
            Assert.Equal(reference.QvSou, (double)export.Element("qmaxIns"), 6);
        }

        [Fact]
        public void Choisir_SansLigne_ResteOuvertPuisFermerEcritLeVide()
        {
            Quand<FormComplement>(form =>
            {
                // With no line selected the choose button does nothing visible; the form stays
                // open until it is closed.
                form.choixCaissonBtn.PerformClick();
                Assert.True(form.Visible);
                form.Close();
            });
            XElement export = XElement.Load(Lance(new Calculs(), Collectif));

            // Closing without a choice still writes an export, named VIDE with a qmax of 0.
            Assert.Equal("VIDE", (string)export.Element("nom"));
            Assert.Equal(0, (double)export.Element("qmax"));
        }

        [Fact]
        public void FormBatiment_EditeLesLogementsPuisRecalcule()
        {
            Calculs calculs = new Calculs();
            double qMaxAvant = 0;
            string regletteAvant = null, regletteApres = null;
            bool message = false;
            Quand<FormComplement>(complement =>
            {
                // Read inside the dialog, so these are the values before any edit in FormBatiment.
                qMaxAvant = calculs.QMax;
                regletteAvant = complement.userControlCaisson1.listView1.Items[0].SubItems[5].Text;
                Quand<FormBatiment>(batiment =>
                {
                    DataGridView grille = Grille(batiment);
                    // The uncoded dwelling gets no row; the last line starts a new one.
                    Assert.Equal(3, grille.Rows.Count);
                    Assert.Equal("T3", grille[0, 0].Value);
                    Assert.False(grille.Columns[5].Visible);
                    grille.CurrentCell = grille[0, 0];
                    // The current cell is set first so that leaving this row later raises the
                    // grid's row-leave handling.
                    grille[0, 0].Value = "T5";
                    // Choosing T5 resets columns 1 to 4 to 0 and column 6 to 1; column 5, the
                    // hidden tank column, is not checked.
                    Assert.Equal(new object[] { "T5", 0, 0, 0, 0, 1 }, new[] { 0, 1, 2, 3, 4, 6 }.Select(i => grille[i, 0].Value));
                    grille.CurrentCell = grille[0, 1];
                    // Moving to the next row ends the edit of row 0, which then shows orange.
                    Assert.Equal(Color.Orange, grille.Rows[0].DefaultCellStyle.BackColor);

                    QuandMessage(boite =>
                    {
                        message = true;
                        boite.Close();
                        Quand<FormBatiment>(ouvert =>
                        {
                            // Columns 2 and 3 become the bathroom and WC counts and column 6 the
                            // dwelling count, as the code 5011 and the 30 checked at the end show.
                            grille[2, 0].Value = 1;
                            grille[3, 0].Value = 1;
                            grille[6, 0].Value = 30;
                            ouvert.Close();
                        });
                    });
                    // Closing with row 0 as edited does not close the form: it stays visible and a
                    // message box opens; the message step fixes the row and closes the form for
                    // good.
                    batiment.Close();
                    Assert.True(batiment.Visible);
                });
                BoutonBatiment(complement).PerformClick();
                // Read after the button returns, so this is the list recomputed from the edited
                // dwellings.
                regletteApres = complement.userControlCaisson1.listView1.Items[0].SubItems[5].Text;
                complement.Close();
            });
            // The appended line has an empty type, so it is the dwelling that the grid leaves
            // without a row.
            Lance(calculs, Collectif + ";0;1;1;0;4\n");

            Assert.True(message);
            Assert.Equal("5011", calculs.logements[0].code);
            Assert.Equal(30, calculs.logements[0].nbLogements);
            Assert.True(calculs.QMax > qMaxAvant);
            Assert.NotEqual(regletteAvant, regletteApres);
        }

        [Fact]
        public void Aquacosy_AjouteLaPerteDeChargeEtLaColonneDesBallons()
        {
            const string contenu = "HYGROB;3;21;1;1;80;-7\nT3;0;1;1;0;1\n";
            Calculs sans = new Calculs();
            Quand<FormComplement>(form => form.Close());
            Lance(sans, contenu);
            Calculs calculs = new Calculs { aquacosy = true };
            Quand<FormComplement>(complement =>
            {
                // T3: peaks 105 + 40 + 15 = 160 m3/h, a loss of 18.96 Pa, rounded up to 19.
                CaissonResultat attendu = sans.lanceRecherche(sans.QMin, sans.QMax, sans.QvRep, 80 + 19, 0, 0, 0, "", 1, 0, 0, 0, 0)[0];
                ListViewItem premier = complement.userControlCaisson1.listView1.Items[0];
                Assert.Equal(attendu.reglette, ((Declinaison)premier.Tag).caissonResultat.reglette, 6);
                Quand<FormBatiment>(batiment =>
                {
                    DataGridView grille = Grille(batiment);
                    // With aquacosy on, the tank column is shown and holds the T3's 100L.
                    Assert.True(grille.Columns[5].Visible);
                    Assert.Equal("100L", grille[5, 0].Value);
                    batiment.Close();
                });
                BoutonBatiment(complement).PerformClick();
                complement.Close();
            });
            Lance(calculs, contenu);

            Assert.Equal("100L", calculs.logements[0].aquacosy);
        }

        [Fact]
        public void ImporteCalculs_AccepteUnExportEtRefuseUnAutreFichier()
        {
            // A file whose root is Garrelix is taken and its path returned; any other root gives
            // an empty path and a message box.
            string export = Fichier("<Garrelix><nom>Zone 250</nom></Garrelix>");
            string autre = Fichier("<Autre/>");
            bool message = false;

            Assert.Equal(export, Importe(export));
            // The message handler is queued only now, so that the first import runs without one.
            QuandMessage(boite => { message = true; boite.Close(); });
            Assert.Equal("", Importe(autre));
            Assert.True(message);
        }

        // Types the path into Mono's file dialog and presses Open.
        static string Importe(string chemin)
        {
            Quand<Form>(dialogue =>
            {
                // Among the dialog's combo boxes, the one of exactly the ComboBox type that is
                // still empty takes the path.
                dialogue.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = chemin;
                dialogue.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
            });
            // importeCalculs opens the file dialog inside this call, so the handler above has to
            // be queued first.
            return Execute(() => new Calculs().importeCalculs("21"));
        }

        [Fact]
        public void LogementSimple_CodeDansLesDeuxSens()
        {
            LogementSimple logement = new LogementSimple { typeHabitation = "T4opt", nbSdbWc = 1, nbSdb = 0, nbWc = 1 };
            // The code is built as the digit of the type, then nbSdbWc, nbSdb and nbWc, then the
            // suffix: T4opt with 1, 0 and 1 gives 4101opt.
            Assert.Equal("4101opt", logement.code);
            Assert.Equal("42101opt", logement.codeCollectif(1));

            // Setting the code sets the type and all three counts back from it.
            logement.code = "3021";
            Assert.Equal("T3", logement.typeHabitation);
            Assert.Equal(new[] { 0, 2, 1 }, new[] { logement.nbSdbWc, logement.nbSdb, logement.nbWc });
            Assert.Equal("3021", logement.code);
            logement.code = "5012opt";
            Assert.Equal("T5opt", logement.typeHabitation);
            Assert.Equal("5012opt", logement.code);
            // A two-character code leaves typeHabitation as it was.
            logement.code = "21";
            Assert.Equal("T5opt", logement.typeHabitation);

            // A dwelling with no type gives an empty code, and an empty collective code as well.
            Assert.Equal("", new LogementSimple().code);
            Assert.Equal("", new LogementSimple().codeCollectif(1));
        }

        [Theory]
        [InlineData("HYGROB;3;21;2;0;80\nT3;0;1;1;0;12\n")]
        [InlineData("HYGROB;3;21;2;0;80;-7\nT3;0;1;1;0\n")]
        [InlineData("HYGROB;3;21;2;0;80;-7\nT3;0;x;1;0;12\n")]
        [InlineData("AUTO;3;31;2000;120;1800;100;-7;75\n")]
        [InlineData("HYGROB;3;21;0;0;80;-7\nT3;0;1;1;0;12\n")]
        public void LanceCalculs_FichierIllisible_RendMoinsUnSansDialogue(string contenu)
        {
            bool dialogue = false;
            // This handler would close any form that opened and note that it did; it is disposed
            // afterwards so that it cannot act in later tests.
            Timer timer = Quand<Form>(form => { dialogue = true; form.Close(); });

            // Each case differs from a file that reads: a header or dwelling line one field short,
            // an x where a number is expected, a tertiary line one field shorter than the one in
            // the tertiary test, or a 0 in the header's fourth field.
            Assert.Equal(-1, new Calculs().lanceCalculs(Fichier(contenu), Path.GetTempFileName()));
            timer.Dispose();
            Assert.False(dialogue);
        }
    }
}
