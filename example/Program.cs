/*
 * Runs a console walkthrough of the library. It computes parameters for two soils and for one
 * unknown symbol, then puts the two soils in a SoilsTable. It saves a GeoProject and opens it
 * again, and it writes the table and a borehole to .bc files in a temp folder, printing each file
 * as read back. Last, it prints the sample files from Testy, with Pokaz turning the reader's
 * nested lists back into text in parentheses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DordaTec;
using DordaTec.Boreholes;
using DordaTec.Files;

namespace DordaTec.Example
{
    /// <summary>
    /// Shows how a caller uses the library: soil parameters, a soils table, a project, a borehole,
    /// saving them as .bc files and reading the example files shipped in Testy.
    /// </summary>
    class Program
    {
        static void Main()
        {
            // UTF8Encoding(false) writes no byte-order mark, and UTF-8 lets the Polish letters in
            // the labels and names print.
            Console.OutputEncoding = new UTF8Encoding(false);
            string folder = Path.Combine(Path.GetTempPath(), "DordaTec.Example");
            // CreateDirectory does nothing if the folder already exists, so later runs reuse it
            // and overwrite the three files.
            Directory.CreateDirectory(folder);
            Console.WriteLine("Pliki zapisywane w: " + folder);
            // The same day.month.year string goes into both the table file and the borehole file.
            string data = DateTime.Now.ToString("dd.MM.yyyy");

            // parametry gruntu z symbolu i ID albo IL
            Soil ps = new Soil { LayerSymbol = "IIa", Name = "Ps", ID = 0.5, IL = -1 };
            // Ps gets a density index with IL -1; the tests expect Calculate to give it, for
            // example, M0 98000 and no error flag.
            ps.Calculate();
            PokazGrunt(ps);
            // The (B) in G(B) is the consolidation letter; the tests expect plain G with only IL
            // to set the error flag.
            Soil gb = new Soil { LayerSymbol = "I", Name = "G(B)", ID = -1, IL = 0.3 };
            gb.Calculate();
            PokazGrunt(gb);
            // X is not a known symbol, so the line below is expected to print true.
            Soil nieznany = new Soil { LayerSymbol = "III", Name = "X", ID = 0.5, IL = -1 };
            nieznany.Calculate();
            Console.WriteLine($"X, ID 0.5: errorsInAnyParameters = {nieznany.errorsInAnyParameters}");

            // tabela gruntów
            SoilsTable st = new SoilsTable();
            st.Table.Add(ps);
            st.Table.Add(gb);
            // Index 1 selects gb, the second soil added, so the line below prints G(B); the tests
            // show that an index out of range leaves the current soil as it was.
            st.CurrentSoilId = 1;
            Console.WriteLine($"Tabela gruntów: {st.Table.Count} grunty, bieżący: {st.CurrentSoil.Name}");

            // projekt zapisany i otwarty ponownie
            string sciezkaProjektu = Path.Combine(folder, "projekt.bc");
            // The file is written and then read back through the path constructor; with no file at
            // that path, the tests expect empty names instead.
            Save.SaveGeoProjectToBCFile(new GeoProject("Przepust w km 12+300", "Dokumentacja geotechniczna", "Pracownia Łódź"), sciezkaProjektu);
            GeoProject projekt = new GeoProject(sciezkaProjektu);
            Console.WriteLine($"Projekt z pliku: {projekt.NazwaZamierzeniaBudowlanego} | {projekt.NazwaOpracowanieGeo} | {projekt.NazwaFirmyGeo}");

            string sciezkaTabeli = Path.Combine(folder, "grunty.bc");
            // "1" and the date become the first two items of the file, followed by one list per
            // soil.
            Save.SaveTableToBCFile(sciezkaTabeli, st.Table, "1", data);
            Console.WriteLine("Tabela gruntów w pliku: " + Pokaz(Odczyt.OdczytajDaneZPlikuBC(sciezkaTabeli)));

            // odwiert z warstwami i poziomem terenu
            BoreholeN odwiert = new BoreholeN("Otwór 1");
            // The last three arguments are the top depth Z1, the bottom depth Z2 and a final 0.
            // The layers follow on from each other: 0–1.2 and 1.2–5.
            odwiert.SoilLayers.Add(new SoilLayer(gb, 0, 1.2, 0));
            odwiert.SoilLayers.Add(new SoilLayer(ps, 1.2, 5, 0));
            // TerrainLevel is set after the layers because setting it fills each layer's Z2r as
            // terrain minus Z2: 104.2 − 1.2 = 103 and 104.2 − 5 = 99.2. Thickness is Z2 − Z1,
            // which gives 1.2 and 3.8.
            odwiert.TerrainLevel = 104.2;
            foreach (SoilLayer l in odwiert.SoilLayers)
            {
                Console.WriteLine($"Warstwa {l.Soil.Name}: Z1 = {l.Z1}, Z2 = {l.Z2}, miąższość = {l.Thickness}, Z2r = {l.Z2r}");
            }
            string sciezkaOdwiertu = Path.Combine(folder, "odwiert.bc");
            // Each saved layer is written with its soil's SoilID. With no water readings, the
            // three water lists are written as nil.
            Save.SaveOdwiertToBCFile(sciezkaOdwiertu, odwiert, st, data);
            Console.WriteLine("Odwiert w pliku: " + Pokaz(Odczyt.OdczytajDaneZPlikuBC(sciezkaOdwiertu)));

            // przykładowe pliki z katalogu Testy
            Console.WriteLine("Testy\\Przepust.par: " + Pokaz(Odczyt.OdczytajDaneZPlikuParametrowGruntu()));
            // Neither reader takes a path; both read their fixed sample files in the Testy
            // subfolder next to the application.
            Console.WriteLine("Testy\\Przepust_1.odw: " + Pokaz(Odczyt.OdczytajDaneZPlikuOdwiertu()));
        }

        static void PokazGrunt(Soil s)
        {
            Console.WriteLine($"{s.Name}, ID {s.ID}, IL {s.IL}: IP = {s.IP}, ciężar = {s.Gamma}, kąt tarcia = {s.Fi}, spójność = {s.Coh}, " +
                $"M0 = {s.M0}, E0 = {s.E0}, M = {s.M}, q = {s.q}, t = {s.t}, m = {s.Coef_m}, nośny = {s.IsBearing}, spoisty = {s.isCohesive}, błędy = {s.errorsInAnyParameters}");
        }

        //zagnieżdżone listy z pliku .bc z powrotem w nawiasach
        static string Pokaz(object o)
        {
            List<object> lista = o as List<object>;
            // Recurses through the nested lists: a List<object> becomes its items in parentheses,
            // joined by spaces, and anything else uses ToString. For example, the list "1", ("ID",
            // "-") prints as (1 (ID -)).
            return lista == null ? o.ToString() : "(" + string.Join(" ", lista.Select(Pokaz)) + ")";
        }
    }
}
