namespace DordaTec.Files
{
    class Constans
    {
        /// <summary>
        /// Zwraca ścieżkę do katalogu z plikami, na których testujemy daną bibliotekę
        /// </summary>
        public static string DajSciezkeDoKataloguZTestowymiPlikami()
        {
            // GetEntryAssembly returns null when the code is not run from a managed entry point,
            // making this throw.
            string executablePath = System.Reflection.Assembly.GetEntryAssembly().Location;
            var f = new System.IO.FileInfo(executablePath);
            return f.DirectoryName + @"\Testy";
        }


    }
}
