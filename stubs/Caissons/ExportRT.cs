// Replacement for the maker's Caissons library, which can't be had here: the XML export of the
// chosen unit, read back by the host and by Calculs.importeCalculs.
using System;
using System.Globalization;
using System.Reflection;
using System.Xml;

namespace Caissons
{
    public static class ExportRT
    {
        // Writes one element per argument, named after it, under the product's root element.
        public static void creeXml(string outputPath, string typeVentilation, int flux, string nom, string reference,
            bool bT3Optimise, double qmin, double qmax, double qvRep, double qminIns, double qmaxIns, double qv,
            double puissanceBase, double puissancePointe, double puissanceBaseInsufflation,
            double puissancePointeInsufflation, double reglette, double temperatureExterieure, bool surpressAll,
            bool floodTriphase, bool primaireReversible, double smea, int nbSalleEau, string cdep)
        {
            object[] valeurs = { typeVentilation, flux, nom, reference, bT3Optimise, qmin, qmax, qvRep, qminIns,
                qmaxIns, qv, puissanceBase, puissancePointe, puissanceBaseInsufflation, puissancePointeInsufflation,
                reglette, temperatureExterieure, surpressAll, floodTriphase, primaireReversible, smea, nbSalleEau, cdep };
            ParameterInfo[] parametres = MethodBase.GetCurrentMethod().GetParameters();
            using (XmlWriter writer = XmlWriter.Create(outputPath, new XmlWriterSettings { Indent = true }))
            {
                writer.WriteStartElement("Garrelix");
                for (int i = 0; i < valeurs.Length; i++)
                    writer.WriteElementString(parametres[i + 1].Name, Convert.ToString(valeurs[i], CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            }
        }
    }
}
