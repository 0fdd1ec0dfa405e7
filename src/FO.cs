using System;
using System.Reflection;

namespace DordaTec
{
    /// <summary>
    /// Klasa statyczna ogierka "FO" jest klasa funkcyjna zawierajaca metody i wlasciwosci przydatne w obsludze.
    /// </summary>
    public static class FO
    {
        /// <summary>
        /// Metoda ppomocnicza sluzaca do utworzenia unikalnego ID, zlozonego z bierzacego dnia, godziny, minuty i milisekund.
        /// </summary>
        /// <returns>Numer unikalny ID.</returns>
        public static int SetDateTimeId()
        {
            // The 10 ms pause lets the millisecond part move on, so two calls in a row get
            // different ids.
            System.Threading.Thread.Sleep(10);
            var dateAndTime = System.DateTime.Now;
            // Parts are joined as text without padding, e.g. day 5, hour 14, minute 3, ms 7 gives
            // "51437" = 51437; different times can give the same id, and a long string can exceed
            // Int32 and throw OverflowException.
            return Convert.ToInt32(dateAndTime.Day.ToString() + dateAndTime.Hour.ToString() +
                                   dateAndTime.Minute.ToString() + dateAndTime.Millisecond.ToString());
        }

        /// <summary>
        /// Metoda wyzaczajaca sciezke do plikow w Assembly, opcjonalnie do plikow z podfolderu.
        /// </summary>
        /// <param name="folder">Folder w assembly. Ostatecznie wyglada tak: assemblyFolder\folder\"</param>
        /// <returns>Sciezka do podfolderu w assembly.</returns>
        public static string DajSciezkeDoPodfolderuAplikacji(string folder = null)
        {
            // The result always ends with a backslash, so a file name can be appended directly.
            var sciezka = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (folder == null)
            {
                sciezka += "\\";
            }
            else
            {
                // The folder is inserted as given, so a leading or trailing backslash in it
                // doubles the separator.
                sciezka = sciezka + "\\" + folder + "\\";
            }
            return sciezka;
        }

        /// <summary>
        /// Metoda kopiujaca obiekt do nowego obiektu.
        /// </summary>
        /// <param name="obj">Klonowany obiekt.</param>
        public static object DeepClone(object obj)
        {
            // The object and everything it references must be marked [Serializable], or Serialize
            // throws; fields marked NonSerialized come back as defaults.
            using (var ms = new System.IO.MemoryStream())
            {
                var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Serialize(ms, obj);
                // Rewinding is needed, since after Serialize the stream sits at its end and
                // Deserialize would find no data.
                ms.Position = 0;

                return formatter.Deserialize(ms);
            }
        }

        /// <summary>
        /// Metoda dodajaca do siebie dwie rownej wielkosci tablice typu double i zwracajaca nowa.
        /// </summary>
        /// <param name="lewa">Lewa tablica.</param>
        /// <param name="prawa">Prawa tablica.</param>
        /// <returns>Zwraca nowa wypelniona tablice lub null w przypadku rozneij dlugosci tablic.</returns>
        public static double[] dodajTabliceOtejSamejDl(double[] lewa, double[] prawa)
        {
            // Null or unequal lengths give null instead of throwing, so callers must check the
            // result; two empty arrays give an empty array.
            if (lewa == null || prawa == null || lewa.Length != prawa.Length)
                return null;

            var dlugoscTablicy = lewa.Length;
            var suma = new double[dlugoscTablicy];

            for (var i = 0; i < dlugoscTablicy; i++)
            {
                // Element-wise, e.g. {1, 2} + {3, 4} = {4, 6}.
                suma[i] = lewa[i] + prawa[i];
            }
            return suma;
        }

        /// <summary>
        /// Metoda odejmujaca od siebie dwie rownej wielkosci tablice typu double i zwracajaca nowa.
        /// </summary>
        /// <param name="odjemna">Odjemna.</param>
        /// <param name="odjemnik">Odjemnik.</param>
        /// <returns>Zwraca nowa wypelniona tablice lub null w przypadku rozneij dlugosci tablic.</returns>
        public static double[] odejmijTabliceOtejSamejDl(double[] odjemna, double[] odjemnik)
        {
            // Same rule as addition: null or unequal lengths give null.
            if (odjemna == null || odjemnik == null || odjemna.Length != odjemnik.Length)
                return null;

            var dlugoscTablicy = odjemna.Length;
            var roznica = new double[dlugoscTablicy];

            for (var i = 0; i < dlugoscTablicy; i++)
            {
                // Element-wise, e.g. {5, 2} - {3, 4} = {2, -2}.
                roznica[i] = odjemna[i] - odjemnik[i];
            }
            return roznica;
        }

        public static bool allowToChangeProperty = true;

        /// <summary>
        /// Metoda zwracajaca wartosc przyblizona funkcji liniowej lewo-prawo (wspolrzednosci).
        /// </summary>
        /// <param name="wartosc">Wspolrzedna interpolowanego punktu.</param>
        /// <param name="xd">Wspolrzedna lewego wezla.</param>
        /// <param name="xg">Wspolrzedna prawego wezla.</param>
        /// <param name="yd">Wartosc funkcji w lewym wezle.</param>
        /// <param name="yg">Wartosc funkcji w prawym wezle.</param>
        public static double Interpoluj(double wartosc, double xd,double xg, double yd, double yg)
        {
            // Example: wartosc 2, nodes (0, 10) and (4, 30) give 10 + 2 * 20 / 4 = 20; equal xd
            // and xg divide by zero and give infinity or NaN, not an exception.
            return yd + ((wartosc - xd) * (yg - yd) / (xg - xd));
        }

        /// <summary>
        /// Metoda zwracajaca wartosc przyblizona funkcji liniowej lewo-prawo (przyjmuje odleglosc tylko na osi x).
        /// </summary>
        public static double Interpoluj(double wartosc, double x_dist, double yd, double yg)
        {
            // Here wartosc is the distance from the left node, e.g. 1 of x_dist 4 between 10 and
            // 30 gives 15; x_dist 0 gives infinity or NaN.
            return yd + (wartosc * (yg - yd) / x_dist);
        }
    }
}
