using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TelviLin.Tests
{
    // Drives the dialogs that the code under test opens: a WinForms timer acts on a form once it
    // is shown, so that nothing waits for a person.
    static class Dialogue
    {
        static Exception erreur;

        public static Timer Quand<T>(Action<T> action) where T : Form
        {
            return Quand(form => form is T, form => action((T)form));
        }

        // Mono's message box.
        public static Timer QuandMessage(Action<Form> action)
        {
            return Quand(form => form.GetType().Name == "MessageBoxForm", action);
        }

        public static Timer Quand(Func<Form, bool> quel, Action<Form> action)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && quel(f));
                if (form == null)
                    return;
                timer.Dispose();
                try
                {
                    action(form);
                }
                catch (Exception ex)
                {
                    erreur = erreur ?? ex;
                    form.Dispose();
                }
            };
            timer.Start();
            return timer;
        }

        // Runs the call, then fails with what went wrong in a dialog step.
        public static T Execute<T>(Func<T> appel)
        {
            erreur = null;
            T resultat = appel();
            if (erreur != null)
                throw new Exception("dialog step failed", erreur);
            return resultat;
        }

        public static string Fichier(string contenu)
        {
            string chemin = Path.GetTempFileName();
            File.WriteAllText(chemin, contenu);
            return chemin;
        }

        public static DataGridView Grille(FormBatiment form)
        {
            return form.Controls.OfType<Infragistics.Win.UltraWinGrid.UltraGrid>().Single().Controls.OfType<DataGridView>().Single();
        }
    }
}
