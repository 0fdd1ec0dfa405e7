/*
 * Reads a file's text and turns it into nested lists of string atoms through
 * ParseLispToObject.ParseLispData. The two parameterless methods read fixed sample files from the
 * directory given by Constans, decoded by File.ReadAllText's default. OdczytajDaneZPlikuBC reads
 * any path through TextCoding's Windows-1250 reader, and it is the one FillFromFile calls.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows;

namespace DordaTec.Files
{
    public static class Odczyt
    {
        public static List<object> OdczytajDaneZPlikuParametrowGruntu() //otwarcie pliku testowego
        {
            string filePath = Constans.DajSciezkeDoKataloguZTestowymiPlikami() + @"\Przepust.par";
            string fileContent = File.ReadAllText(filePath);
            List<object> parsedArray = ParseLispToObject.ParseLispData(fileContent);
            return parsedArray;
        }

        public static List<object> OdczytajDaneZPlikuOdwiertu() //oyworzenie przykładowego pliku parametrów odwiertów
        {
            string filePath = Constans.DajSciezkeDoKataloguZTestowymiPlikami() + @"\Przepust_1.odw";
            string fileContent = File.ReadAllText(filePath);
            List<object> parsedArray = ParseLispToObject.ParseLispData(fileContent);
            return parsedArray;
        }

        public static List<object> OdczytajDaneZPlikuBC(string filePath)
        {
            string fileContent = TextCoding.OdczytajPlikWKodowaniuLISP(filePath);
            List<object> parsedArray = ParseLispToObject.ParseLispData(fileContent);
            return parsedArray;
        }
    }


}
