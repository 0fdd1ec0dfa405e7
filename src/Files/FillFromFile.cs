/*
 * Reads LISP-style files through Odczyt.OdczytajDaneZPlikuBC into nested lists of string atoms and
 * copies their contents into a GeoProject, a SoilsTable or a BoreholeN. Each method walks the
 * top-level list in order: plain strings fill header fields by position, and nested lists are
 * matched by their first element or by parameter names. The expected shapes mirror what
 * PrepareDataToSave builds, including "-" for a value of -1 and "nil" for an empty water list.
 * Reading happens before the try blocks, so a file that cannot be read throws to the caller, while
 * conversion errors are shown in a message box and stop the load part way.
 */
using DordaTec.Boreholes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace DordaTec.Files
{
    public class FillFromFile
    {
        /// <summary>
        /// Strings fill the three names in order; a fourth or later string overwrites the author,
        /// and non-string items are skipped. A slot counts as free while it holds the empty string,
        /// so an empty first string leaves that slot for the next string.
        /// </summary>
        public static void FillProjektGeoFromBcFile(GeoProject proj)
        {
            string nazwaZamierzenia = ""; //nazwa zamierzenia budowlanego
            string tytulOpracowania = ""; //tytuł opracowania
            string autorOpracowania = ""; //autor opracowania
            List<object> parsedArray = Odczyt.OdczytajDaneZPlikuBC(proj.ProjectPathGP);
            foreach (object item in parsedArray)
            {
                if (item is string)
                {
                    if (nazwaZamierzenia == "")
                    {
                        nazwaZamierzenia = (string)item;
                    }
                    else
                    {
                        if (tytulOpracowania == "")
                        {
                            tytulOpracowania = (string)item;
                        }
                        else
                        {
                            autorOpracowania = (string)item;
                        }
                    }
                }
            }
            proj.NazwaZamierzeniaBudowlanego = nazwaZamierzenia;
            proj.NazwaOpracowanieGeo = tytulOpracowania;
            proj.NazwaFirmyGeo = autorOpracowania;
        }

        /// <summary>
        /// Replaces the contents of st.Table with the soils in the file at path. The first string
        /// goes to idObject only if the caller passes idObject as the empty string; otherwise that
        /// string and every later one are written to dataModyfikacji, and the last one wins.
        /// </summary>
        public static void FillTableFromBCFile(SoilsTable st, ref string idObject, ref string dataModyfikacji, string path)
        {
            ObservableCollection<Soil> ST = st.Table;
            // The table is cleared before the file is read, so it stays empty if reading throws.
            if (ST != null && ST.Count > 0) //czyszczenie tabeli jeśli coś w niej jest
            {
                ST.Clear();
            }
            List<object> parsedArray = Odczyt.OdczytajDaneZPlikuBC(path);

            try
            {
                foreach (var item in parsedArray)
                {
                    if (item is string) //jeżeli początek pliku, to podstawa zapisany jako 
                    {
                        if (idObject == "")
                        {
                            idObject = (string)item;
                        }
                        else
                        {
                            dataModyfikacji = (string)item;
                        }
                    }
                    else //kolejne dane zapisane jako "lst rozpoczyna się od 0" - potem jest parametr oraz wartość 1
                    {
                        // Each non-string top-level item is one soil: a string inside it becomes
                        // the soil's SoilID, and every nested list is a (name value) pair.
                        Soil gst = new Soil();
                        IList lstItem = (IList)item;
                        foreach (object item2 in lstItem)
                        {
                            if (item2 is string)
                            {
                                gst.SoilID = item2.ToString();
                            }
                            else
                            {
                                IList lstTypParametr = (IList)item2;
                                string typParametruGruntu = (string)lstTypParametr[0];
                                string wartParametruGruntu = (string)lstTypParametr[1];
                                // "-" is turned into "-1" before any conversion, reversing
                                // DajLstObjParametr's mapping. For example, ("KatTarcia" "-") sets
                                // Fi to -1 and ("IP" "-") sets IP to -1.
                                if (wartParametruGruntu == "-") wartParametruGruntu = "-1";
                                if (typParametruGruntu == "SymbWar") gst.LayerSymbol = wartParametruGruntu;
                                if (typParametruGruntu == "SymbGr") gst.Name = wartParametruGruntu;
                                // Decimal values are parsed with the invariant culture, as the
                                // save side writes them, so "18.5" gives 18.5 whatever the
                                // system's decimal separator.
                                if (typParametruGruntu == "ID") gst.ID = wartParametruGruntu == "-" ? -1 : Convert.ToDouble(wartParametruGruntu, CultureInfo.InvariantCulture);
                                if (typParametruGruntu == "IL") gst.IL = wartParametruGruntu == "-" ? -1 : Convert.ToDouble(wartParametruGruntu, CultureInfo.InvariantCulture);
                                if (typParametruGruntu == "IP") gst.IP = int.Parse(wartParametruGruntu);
                                if (typParametruGruntu == "CiezarObj") gst.Gamma = wartParametruGruntu == "-" ? -1 : Convert.ToDouble(wartParametruGruntu, CultureInfo.InvariantCulture);
                                if (typParametruGruntu == "KatTarcia") gst.Fi = wartParametruGruntu == "-" ? -1 : Convert.ToDouble(wartParametruGruntu, CultureInfo.InvariantCulture);
                                if (typParametruGruntu == "Spojnosc") gst.Coh = wartParametruGruntu == "-" ? -1 : Convert.ToDouble(wartParametruGruntu, CultureInfo.InvariantCulture);
                                if (typParametruGruntu == "M") gst.M = int.Parse(wartParametruGruntu);
                                if (typParametruGruntu == "Mo") gst.M0 = int.Parse(wartParametruGruntu);
                                if (typParametruGruntu == "Eo") gst.E0 = int.Parse(wartParametruGruntu);
                                if (typParametruGruntu == "q") gst.q = int.Parse(wartParametruGruntu);
                                if (typParametruGruntu == "ti") gst.t = int.Parse(wartParametruGruntu);
                                if (typParametruGruntu == "WspMat") gst.Coef_m = wartParametruGruntu == "-" ? -1 : Convert.ToDouble(wartParametruGruntu, CultureInfo.InvariantCulture);
                                // IsBearing is true only for the exact text Tak; any other value,
                                // including "-1", sets it false. Parameter names not listed here
                                // are ignored.
                                if (typParametruGruntu == "czynosna") gst.IsBearing = wartParametruGruntu == "Tak";

                            }
                        }
                        // A soil is added only after all its pairs convert. On a conversion error
                        // the message box shows and no further soils are read, while soils added
                        // earlier stay in the table.
                        ST.Add(gst);
                    }
                }
            }
            catch (Exception ex) { System.Windows.MessageBox.Show("Exception: " + ex.Message, "FillTableFromBCFile", MessageBoxButton.OK, MessageBoxImage.Error); }
        }

        /// <summary>
        /// Rebuilds the layers, water levels and filtrations from the file. All three are cleared
        /// first, so loading the same borehole again does not repeat entries.
        /// </summary>
        public static void FillBoreholeFromBCFile(BoreholeN odwiert, SoilsTable ST, string path)
        {
            odwiert.SoilLayers.Clear(); // Czyszczenie kolekcji warstw gruntu
            odwiert.WaterLevels.Clear();
            odwiert.WaterFiltrations.Clear();
            // Null, not the empty string, marks the first slot as free, so the first string
            // becomes ID_BH_CPT even when it is empty; each later string overwrites
            // DataModyfikacji.
            string bhName = null;
            string bhChangeDate = null;
            List<object> parsedArray = Odczyt.OdczytajDaneZPlikuBC(path);

            try
            {
                foreach (var item in parsedArray)
                {
                    if (item is string) //jeżeli początek pliku, to podstawa parametrów zapisany jako string
                    {
                        if (bhName == null)
                        {
                            bhName = (string)item;
                            odwiert.ID_BH_CPT = bhName;
                        }
                        else
                        {
                            bhChangeDate = (string)item;
                            odwiert.DataModyfikacji = bhChangeDate;
                        }
                    }
                    else
                    {
                        IList lstItem = (IList)item;
                        if (lstItem[0].ToString() == "lstWarstwGrOdw") //jeżeli są dane warstw gruntowych
                        {
                            // Each layer entry has the form (id (name symbol) (name thickness)
                            // (name base)). Only the second element of each pair is read, so the
                            // pairs must stay in the order BorholePrepare writes them.
                            IList lstLayers = (IList)lstItem[1];//lst warstw gruntu
                            // Running top depth: Z1 is the sum of the thicknesses of earlier
                            // entries, while Z2 is taken from the file as stored. Thicknesses 0.3
                            // and 5 give the second layer Z1 = 0.3. The sum advances even when no
                            // soil in ST matches the ID.
                            double sumZ2 = 0;
                            foreach (var objLayer in lstLayers)
                            {
                                IList lstLayer = (IList)objLayer;
                                string ID = lstLayer[0].ToString();
                                IList lstSymbolGr = (IList)lstLayer[1];
                                IList lstMiaz = (IList)lstLayer[2];
                                IList lstZ2 = (IList)lstLayer[3];
                                string symbolGr = lstSymbolGr[1].ToString();
                                double miaz = Convert.ToDouble(lstMiaz[1], CultureInfo.InvariantCulture);
                                double z2 = Convert.ToDouble(lstZ2[1], CultureInfo.InvariantCulture);
                                // One layer is added for every table soil with that ID.
                                foreach (Soil SoilBase in ST.Table)
                                {
                                    if (SoilBase.SoilID.ToString() == ID)
                                    {
                                        // SoilBase is the table's own Soil object, so Name2 is set
                                        // on the shared table entry. The last layer read with that
                                        // ID decides its value.
                                        SoilBase.Name2 = symbolGr;
                                        SoilLayer layer = new SoilLayer(SoilBase, miaz);
                                        layer.Z1 = sumZ2;
                                        layer.Z2 = z2;
                                        odwiert.SoilLayers.Add(layer);
                                    }
                                }
                                sumZ2 += miaz;
                            }
                        }
                        if (lstItem[0].ToString() == "pozOdw") //jeżeli są dane pozimu terenu
                        {
                            double terrainLevel = Convert.ToDouble(lstItem[1], CultureInfo.InvariantCulture);
                            // The setter raises TerrainLevelChangedEvent and refreshes Z2r only
                            // for layers already added.
                            odwiert.TerrainLevel = terrainLevel;
                        }
                        if (lstItem[0].ToString() == "lstWoda1") //jeżeli są dane poziomów wód grnutowych sym1 (ustabilizowany)
                        {
                            // "nil" marks an empty list; otherwise each element is a (Pn Pu) pair.
                            // It is added with true as the third constructor argument here and
                            // with false under lstWoda2.
                            if (lstItem[1].ToString() != "nil")
                            {
                                IList lstWaterLevels = (IList)lstItem[1];//lst wody
                                foreach (var objWP in lstWaterLevels)
                                {
                                    IList lstWP = (IList)objWP;
                                    double pn = Convert.ToDouble(lstWP[0], CultureInfo.InvariantCulture);
                                    double pu = Convert.ToDouble(lstWP[1], CultureInfo.InvariantCulture);
                                    odwiert.WaterLevels.Add(new SoilWater(pn, pu, true));

                                }
                            }
                        }
                        if (lstItem[0].ToString() == "lstWoda2") //jeżeli są dane poziomów wód grnutowych sym2 (po wierceniu)
                        {
                            if (lstItem[1].ToString() != "nil")
                            {
                                IList lstWaterLevels = (IList)lstItem[1];//lst wody
                                foreach (var objWP in lstWaterLevels)
                                {
                                    IList lstWP = (IList)objWP;
                                    double pn = Convert.ToDouble(lstWP[0], CultureInfo.InvariantCulture);
                                    double pu = Convert.ToDouble(lstWP[1], CultureInfo.InvariantCulture);
                                    odwiert.WaterLevels.Add(new SoilWater(pn, pu, false));
                                }
                            }
                        }
                        if (lstItem[0].ToString() == "lstWoda3") //jeżeli są dane słączeń
                        {
                            if (lstItem[1].ToString() != "nil")
                            {
                                // Seepage entries are bare numbers, one SoilWater per value.
                                IList lstWaterLevels = (IList)lstItem[1];//lst
                                foreach (var objP in lstWaterLevels)
                                {
                                    string strP = objP.ToString();
                                    double p = Convert.ToDouble(strP, CultureInfo.InvariantCulture);
                                    odwiert.WaterFiltrations.Add(new SoilWater(p));
                                }
                            }
                        }

                    }
                }
                // Z2r is recomputed for every layer here because pozOdw may come before the layer
                // list, and in that case the TerrainLevel setter found no layers to update.
                foreach (SoilLayer layer in odwiert.SoilLayers)
                {
                    layer.Z2r = odwiert.TerrainLevel - layer.Z2;
                }
            }
            catch (Exception ex) { MessageBox.Show("Exception: " + ex.Message + "\n  " + path, "FillBoreholeFromBCFile", MessageBoxButton.OK, MessageBoxImage.Error); }
        }

    }
}
