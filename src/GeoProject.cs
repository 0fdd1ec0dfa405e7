using System;
using System.ComponentModel;
using System.IO;

using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DordaTec.Files;

namespace DordaTec
{
    /// <summary>
    /// Klasa GeoProject, w ktorej skladowane sa dane ogolne.
    /// </summary>
    [Serializable]
    public class GeoProject : INotifyPropertyChanged
    {
        /// <summary>
        /// Nazwa zamierzenia budowlanego - nazwa projektu.
        /// </summary>
        private string _nazwaZamierzeniaBudowlanego;
        public string NazwaZamierzeniaBudowlanego
        {
            get => _nazwaZamierzeniaBudowlanego;
            set
            {
                _nazwaZamierzeniaBudowlanego = value;
                NotifyChange();
            }
        }
        /// <summary>
        /// Nazwa opracowania geotechnicznego.
        /// </summary>
        private string _nazwaOpracowanieGeo;
        public string NazwaOpracowanieGeo
        {
            get => _nazwaOpracowanieGeo;
            set
            {
                _nazwaOpracowanieGeo = value;
                NotifyChange();
            }
        }
        /// <summary>
        /// Nazwa firmy wykonawcy OG.
        /// </summary>
        private string _nazwaFirmyGeo;
        public string NazwaFirmyGeo
        {
            get => _nazwaFirmyGeo;
            set
            {
                _nazwaFirmyGeo = value;
                NotifyChange();
            }
        }
        /// <summary>
        /// Sciezka do zapisu projektu.
        /// </summary>
        private string _projectPathGP = null;
        public string ProjectPathGP
        {
            get => _projectPathGP;
            set
            {
                _projectPathGP = value;
                NotifyChange();
            }
        }
        private bool _czyTworzenieNowego = false;
        public bool CzyTworzenieNowego
        {
            get => _czyTworzenieNowego;
            set
            {
                _czyTworzenieNowego = value;
                NotifyChange();
            }
        }

        /// <summary>
        /// The handler list is left out of serialization, so DeepClone and saved copies carry no
        /// subscribers; after deserialization the event starts as null, which the null-conditional
        /// call in NotifyChange allows.
        /// </summary>
        [field:NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        
        /// <summary>
        /// CallerMemberName fills in the calling property's name, so each setter raises the event
        /// with its own name.
        /// </summary>
        private void NotifyChange([CallerMemberName]string propertyChange = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyChange));
        }

        /// <summary>
        /// Metoda uzyskujaca dane o projekcie z pliku .bc
        /// </summary>
        public void OdczytajDaneZPliku()
        {
            // Reads from the file named by ProjectPathGP, so that path has to be set first.
            FillFromFile.FillProjektGeoFromBcFile(this);
        }

        /// <summary>
        /// Konstruktor tworzacy obiekt z podanych danych.
        /// </summary>
        /// <param name="zamierzenie">Nazwa zamierzenia budowlanego.</param>
        /// <param name="opracowanie">Nazwa opracowania geotechnicznego.</param>
        /// <param name="firma">Nazwa firmy wykonawcy OG.</param>
        public GeoProject(string zamierzenie, string opracowanie, string firma)
        {
            NazwaZamierzeniaBudowlanego = zamierzenie;
            NazwaOpracowanieGeo = opracowanie;
            NazwaFirmyGeo = firma;
        }

        /// <summary>
        /// Konstruktor tworzacy obiekt; dane wczytuje z pliku projektu, jesli on istnieje.
        /// </summary>
        public GeoProject(string projectPath)
        {
            // The path is set before reading, since the file loader takes the path from this
            // object.
            ProjectPathGP = projectPath;
            if (File.Exists(projectPath))
            {
                FillFromFile.FillProjektGeoFromBcFile(this);
            }
            else
            {
                // With no file the names become empty strings rather than null, so bound fields
                // show nothing and string calls on them do not throw.
                NazwaZamierzeniaBudowlanego = "";
                NazwaOpracowanieGeo = "";
                NazwaFirmyGeo = "";
            }
        }
    }
}
