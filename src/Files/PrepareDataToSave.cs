/*
 * Builds the nested List<object> trees that TextCoding writes as LISP lists and FillFromFile reads
 * back, one builder per file kind. Each tree starts with header strings, followed by (name value)
 * pairs or keyed sublists in the fixed order the readers expect. Every value is turned into a
 * string first, decimals with the invariant culture, and DajLstObjParametr writes a value of "-1"
 * as "-".
 */
using DordaTec.Boreholes;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace DordaTec.Files
{
    public class PrepareDataToSave
    {
        //przygotowanie danych do zapisu
        public static List<object> SoilTablePrepare(ObservableCollection<Soil> table, string idObject, string dataModyfikacji)
        {
            List<object> temp = new List<object>();
            temp.Add(idObject);
            temp.Add(dataModyfikacji);

            foreach (Soil soil in table)
            {
                List<object> daneGruntu = new List<object>();
                string soilId = soil.SoilID.ToString();
                daneGruntu.Add(soilId);
                DodajParametr(ref daneGruntu, "SymbWar", soil.LayerSymbol);
                DodajParametr(ref daneGruntu, "SymbGr", soil.Name);
                DodajParametr(ref daneGruntu, "ID", soil.ID.ToString(CultureInfo.InvariantCulture));
                DodajParametr(ref daneGruntu, "IL", soil.IL.ToString(CultureInfo.InvariantCulture));
                DodajParametr(ref daneGruntu, "IP", soil.IP.ToString());
                DodajParametr(ref daneGruntu, "CiezarObj", soil.Gamma.ToString(CultureInfo.InvariantCulture));
                DodajParametr(ref daneGruntu, "KatTarcia", soil.Fi.ToString(CultureInfo.InvariantCulture));
                DodajParametr(ref daneGruntu, "Spojnosc", soil.Coh.ToString(CultureInfo.InvariantCulture));
                DodajParametr(ref daneGruntu, "M", soil.M.ToString());
                DodajParametr(ref daneGruntu, "Mo", soil.M0.ToString());
                DodajParametr(ref daneGruntu, "Eo", soil.E0.ToString());
                DodajParametr(ref daneGruntu, "q", soil.q.ToString());
                DodajParametr(ref daneGruntu, "ti", soil.t.ToString());
                DodajParametr(ref daneGruntu, "WspMat", soil.Coef_m.ToString(CultureInfo.InvariantCulture));
                // IsBearing is written as Tak or Nie; the reader treats only Tak as true.
                DodajParametr(ref daneGruntu, "czynosna", soil.IsBearing ? "Tak" : "Nie");
                temp.Add(daneGruntu);
            }

            return temp;
        }

        /// <summary>
        /// The modification date written is the dataModyfikacji argument, not
        /// odwiert.DataModyfikacji. Layers go under the key lstWarstwGrOdw as (SoilID (SymbGrOdw
        /// name) (Miazszosc thickness) (PoziomSpongu base)), and FillBoreholeFromBCFile reads these
        /// elements by position.
        /// </summary>
        public static List<object> BorholePrepare(BoreholeN odwiert, string dataModyfikacji)
        {
            List<object> temp = new List<object>();
            string idOdwiertu = odwiert.ID_BH_CPT;
            temp.Add(idOdwiertu);
            temp.Add(dataModyfikacji);

            List<object> lstWarstw = new List<object>();
            lstWarstw.Add("lstWarstwGrOdw");
            List<object> warstwy = new List<object>();

            foreach (SoilLayer ly in odwiert.SoilLayers)
            {
                List<object> temp2 = new List<object>();
                string id = ly.Soil.SoilID;
                temp2.Add(id);
                DodajParametr(ref temp2, "SymbGrOdw", ly.Soil.Name2.ToString());
                DodajParametr(ref temp2, "Miazszosc", ly.Thickness.ToString(CultureInfo.InvariantCulture));
                DodajParametr(ref temp2, "PoziomSpongu", ly.Z2.ToString(CultureInfo.InvariantCulture));
                warstwy.Add(temp2);
            }

            lstWarstw.Add(warstwy);
            temp.Add(lstWarstw);
            // Next come the terrain level, then water levels split by GraphType1 into lstWoda1 and
            // lstWoda2, then seepages under lstWoda3. Each is a keyed list of the form (key
            // value).
            temp.Add(DajLstObjParametr("pozOdw", odwiert.TerrainLevel.ToString(CultureInfo.InvariantCulture)));
            DopiszWode(odwiert, temp, "lstWoda1", true);
            DopiszWode(odwiert, temp, "lstWoda2", false);
            DopiszSaczenia(odwiert, temp, "lstWoda3");

            return temp;
        }

        /// <summary>
        /// Three strings, in the order FillProjektGeoFromBcFile assigns them.
        /// </summary>
        public static List<object> GeoProjectPrepare(GeoProject proj)
        {
            List<object> temp = new List<object>();
            temp.Add(proj.NazwaZamierzeniaBudowlanego);
            temp.Add(proj.NazwaOpracowanieGeo);
            temp.Add(proj.NazwaFirmyGeo);
            return temp;
        }

        //dopisanie poziomów wód do zapisania
        private static void DopiszWode(BoreholeN odwiert, List<object> daneDoZapisu, string strWoda, bool czySym1)
        {
            // Only levels whose GraphType1 equals czySym1 are written, each as a (Pn Pu) pair. If
            // none match, even with levels present, the list becomes (key nil), and TextCoding
            // writes nil unquoted. One level with GraphType1 true gives lstWoda1 ((pn pu)) and
            // lstWoda2 nil.
            List<object> temp = new List<object>();
            temp.Add(strWoda);
            if (odwiert.WaterLevels.Count > 0)
            {
                List<object> temp2 = new List<object>();
                foreach (SoilWater w in odwiert.WaterLevels)
                {
                    if (w.GraphType1 == czySym1)
                    {
                        DodajParametr(ref temp2, w.Pn.ToString(CultureInfo.InvariantCulture), w.Pu.ToString(CultureInfo.InvariantCulture));
                    }
                }
                if (temp2.Count > 0) temp.Add(temp2);
            }
            if (temp.Count == 1) temp.Add("nil");
            daneDoZapisu.Add(temp);
        }
        //dopisanie saczenia do zapisania
        private static void DopiszSaczenia(BoreholeN odwiert, List<object> daneDoZapisu, string strWoda)
        {
            List<object> temp = new List<object>();
            temp.Add(strWoda);
            if (odwiert.WaterFiltrations.Count > 0)
            {
                // Filtrations are written as a flat list of numbers, not pairs, and
                // DajLstObjZLstString applies no "-1" mapping.
                List<string> tempP = new List<string>();
                List<object> tempP1;
                foreach (SoilWater pp in odwiert.WaterFiltrations)
                {
                    tempP.Add(pp.Filtration.ToString(CultureInfo.InvariantCulture));
                }
                tempP1 = DajLstObjZLstString(tempP);
                temp.Add(tempP1);
            }
            if (temp.Count == 1) temp.Add("nil");
            daneDoZapisu.Add(temp);
        }

        //dodanie do listy w liscie nowo utworzonej listy para (aa bb)
        private static void DodajParametr(ref List<object> daneGruntu, string v, string str)
        {
            List<object> tempDane = DajLstObjParametr(v, str);
            daneGruntu.Add(tempDane);
        }
        //stworzenie listy para (aa bb) dla lstObj
        private static List<object> DajLstObjParametr(string v, string str)
        {
            List<string> lstList = new List<string>();
            lstList.Add(v);
            // The comparison is on the exact text: -1.0 formatted with the invariant culture is
            // "-1" and becomes "-", while "-1.5" is kept.
            lstList.Add(str == "-1" ? "-" : str);
            return lstList.Cast<object>().ToList();
        }
        //utworzenie lstObj z lstString
        private static List<object> DajLstObjZLstString(List<string> lst)
        {
            return lst.Cast<object>().ToList();
        }

    }
}
