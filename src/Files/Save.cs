/*
 * Each public method pairs a PrepareDataToSave builder with
 * TextCoding.ZapisPlikuLispWOdpowiednimKodowaniu, which overwrites the target file in Windows-1250
 * with one top-level item per line. The soil table, borehole and project files thus share one
 * writer and differ only in the tree handed to it. The two Zapisz methods pass their tree to the
 * writer unchanged.
 */
using DordaTec.Boreholes;
using DordaTec.Files;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Forms;


namespace DordaTec.Files
{
    public class Save
    {

        public static void SaveTableToBCFile(string filePathZapis, ObservableCollection<Soil> table, string idObject, string dataModyfikacji)
        {
            List<object> daneGruntu = PrepareDataToSave.SoilTablePrepare(table, idObject, dataModyfikacji);
            ZapiszDaneDoPlikuParametrowGruntu(filePathZapis, daneGruntu);
        }

        public static void SaveOdwiertToBCFile(string filePathZapis, BoreholeN odwiert, SoilsTable ST, string dataModyfikacji)
        {
            List<object> daneGruntuOdwiertu = PrepareDataToSave.BorholePrepare(odwiert, dataModyfikacji);
            ZapiszDaneDoPlikuOdwiertu(filePathZapis, daneGruntuOdwiertu);
        }

        public static void SaveGeoProjectToBCFile(GeoProject proj, string path)
        {
            List<object> daneProjektu = PrepareDataToSave.GeoProjectPrepare(proj);
            TextCoding.ZapisPlikuLispWOdpowiednimKodowaniu(daneProjektu, path);
        }

        //zapis pliku parametrów odwiertów do pliku
        public static void ZapiszDaneDoPlikuOdwiertu(string filePathZapis, List<object> dane)
        {
            TextCoding.ZapisPlikuLispWOdpowiednimKodowaniu(dane, filePathZapis);
        }
        //zapis pliku parametrów gruntu do pliku
        public static void ZapiszDaneDoPlikuParametrowGruntu(string filePathZapis, List<object> dane)
        {
            TextCoding.ZapisPlikuLispWOdpowiednimKodowaniu(dane, filePathZapis);
        }

    }
}
