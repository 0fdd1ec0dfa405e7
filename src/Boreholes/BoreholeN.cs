/*
 * Holds one borehole: its identifier, name, terrain level and three observable collections of soil
 * layers, water levels and water filtrations, raising PropertyChanged on every property set for
 * data binding. RecalculateSoilLayersLevels keeps layer depths consistent by deriving either
 * depths from thicknesses or thicknesses from base depths. TerrainLevel changes and successful
 * recalculations refresh each layer's Z2r as TerrainLevel minus Z2. The firstStart flag stays true
 * until a constructor finishes, so name and terrain changes made during construction raise neither
 * NameChangedEvent nor TerrainLevelChangedEvent. CopyData takes ground data from another borehole,
 * and Draw hands the collections to KreslarzBHCPT.
 */
using LC_Szkicowniki;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Brushes = System.Windows.Media.Brushes;
using MessageBox = System.Windows.MessageBox;
using FormsMessageBox = System.Windows.Forms.MessageBox;


namespace DordaTec.Boreholes
{
    [Serializable]
    public class BoreholeN : INotifyPropertyChanged
    {
        /// <summary>
        /// CallerMemberName fills in the name of the calling property, so each setter calls this
        /// with no argument.
        /// </summary>
        public void NotifyChange([CallerMemberName] string propertyChange = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyChange));

        }

        /// <summary>
        /// The constructors set this from FO.SetDateTimeId().ToString(). FillBoreholeFromBCFile
        /// overwrites it with the first string in the file, and it is passed as the key of both
        /// change events.
        /// </summary>
        string _id_BH_CPT;
        public string ID_BH_CPT
        {
            get => _id_BH_CPT;
            set { _id_BH_CPT = value; NotifyChange(); }
        }

        int _nr;
        public int Nr
        {
            get => _nr;
            set { _nr = value; NotifyChange(); }
        }

        string _name;
        public string Name

        {
            get => _name;
            // The event carries the identifier and the new name. It is skipped while firstStart is
            // true, so a name given in the constructor does not raise it.
            set { _name = value; NotifyChange(); if (!firstStart) NameChangedEvent?.Invoke(ID_BH_CPT, _name); }
        }

        double _totalLenght;
        public double TotalLenght
        {
            get => _totalLenght;
            set { _totalLenght = value; NotifyChange(); }
        }
        string _dataModyfikacji;
        public string DataModyfikacji
        {
            get => _dataModyfikacji;
            set
            {
                _dataModyfikacji = value;
                NotifyChange();
            }
        }
        double _terrainLevel;
        public double TerrainLevel
        {
            get => _terrainLevel;
            set
            {
                _terrainLevel = value;
                NotifyChange();
                // The event is skipped during construction, but the Z2r refresh below runs in
                // either case. Raising TerrainLevel from 105 to 110 moves a layer with Z2 5.3 from
                // Z2r 99.7 to 104.7.
                if (!firstStart) TerrainLevelChangedEvent?.Invoke(ID_BH_CPT, TerrainLevel);
                // Aktualizacja wartości 'Z2r' dla wszystkich warstw
                UpdateZ2rLevelsWhenTerrainLevelChanged();
            }
        }
        ObservableCollection<SoilLayer> _soilLayers;
        public ObservableCollection<SoilLayer> SoilLayers
        {
            get => _soilLayers;
            set { _soilLayers = value; NotifyChange(); }
        }
        ObservableCollection<SoilWater> _waterLevels;
        public ObservableCollection<SoilWater> WaterLevels
        {
            get => _waterLevels;
            set { _waterLevels = value; NotifyChange(); }
        }
        ObservableCollection<SoilWater> _waterFiltrations;
        public ObservableCollection<SoilWater> WaterFiltrations
        {
            get => _waterFiltrations;
            set { _waterFiltrations = value; NotifyChange(); }
        }
        /// <summary>
        /// The event fields are not serialized, so subscribers are not written with the borehole; a
        /// field skipped by binary deserialization comes back null, which the null-conditional
        /// invocations cover.
        /// </summary>
        [field: NonSerializedAttribute()] // Ustawienie atrybutu dla zdarzenia
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        [field: NonSerialized]
        public event Action<string, string> NameChangedEvent = delegate { };
        [field: NonSerialized]
        public event Action<string, double> TerrainLevelChangedEvent = delegate { };


        /// <summary>
        /// A constructor sets this to false as its last step. The three-argument constructor chains
        /// to BoreholeN(string), so the flag is already false while its body adds layers.
        /// </summary>
        bool firstStart = true;
        /// <summary>
        /// The collections are assigned before TerrainLevel, so the Z2r refresh in its setter finds
        /// them; Name stays null.
        /// </summary>
        public BoreholeN()
        {
            ID_BH_CPT = FO.SetDateTimeId().ToString();
            SoilLayers = new ObservableCollection<SoilLayer>();
            WaterLevels = new ObservableCollection<SoilWater>();
            WaterFiltrations = new ObservableCollection<SoilWater>();
            TerrainLevel = 105;
            firstStart = false;


        }
        /// <summary>
        /// Name is assigned while firstStart is still true, so NameChangedEvent is not raised here.
        /// </summary>
        public BoreholeN(string name)
        {
            ID_BH_CPT = FO.SetDateTimeId().ToString();
            Name = name;
            SoilLayers = new ObservableCollection<SoilLayer>();
            WaterLevels = new ObservableCollection<SoilWater>();
            WaterFiltrations = new ObservableCollection<SoilWater>();
            TerrainLevel = 105;
            firstStart = false;

        }

        /// <summary>
        /// Builds a sample borehole from the first soil in ST, or from the first three plus one
        /// water level and one filtration when longer is true. ST.Table must hold at least one
        /// soil, or three when longer is set, or the indexing throws.
        /// </summary>
        public BoreholeN(string name, SoilsTable ST, bool longer) : this(name)
        {
            SoilLayer lyr1 = new SoilLayer(ST.Table[0], 0.3);
            SoilLayers.Add(lyr1);
            if (longer)
            {
                SoilLayer lyr2 = new SoilLayer(ST.Table[1], 5);
                SoilLayers.Add(lyr2);
                SoilLayer lyr3 = new SoilLayer(ST.Table[2], 15);
                SoilLayers.Add(lyr3);

                SoilWater wp1 = new SoilWater(10, 3, true);
                WaterLevels.Add(wp1);
                SoilWater wp2 = new SoilWater(4);
                WaterFiltrations.Add(wp2);
            }
            // Derives Z1 and Z2 from the thicknesses. If any thickness is zero, the method shows a
            // warning and returns without setting depths.
            RecalculateSoilLayersLevels(true);
            // TotalLenght takes the base depth of the last layer; at least one layer has been
            // added, so Last has an element.
            TotalLenght = SoilLayers.Last().Z2;
            firstStart = false;
        }

        //aktualizacja wysokości rzędnych warstw gruntu
        private void UpdateZ2rLevelsWhenTerrainLevelChanged()
        {
            // The guard lets the TerrainLevel setter run when no layer collection is assigned yet.
            if (this.SoilLayers != null)
            {
                foreach (var layer in this.SoilLayers)
                {
                    // Aktualizacja właściwości 'Z2r'
                    layer.Z2r = TerrainLevel - layer.Z2;
                }
            }
        }

        //uzgodnienie listy warstw odwiertu aktywnego
        public void RecalculateSoilLayersLevels(bool thicknessChanged)
        {
            // With thicknessChanged true, thicknesses are the source and depths are rebuilt
            // top-down from 0. With false, each layer's Z2 is the source, and layers are reordered
            // and their thicknesses recomputed. Either way a rejected input leaves every value as
            // it was and skips the Z2r refresh.
            if (thicknessChanged)
            {
                // The comparison with 0 is exact; a zero-thickness layer would give two layers the
                // same Z2.
                bool czyZero = SoilLayers.Any(a => a.Thickness == 0);
                if (czyZero)
                {
                    MessageBox.Show("Istnieją warstwy o zerowej miąższości. Przerwano wykonywanie polecenia", "GeoManager", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                // Running base depth: thicknesses 0.3, 5 and 15 give Z1/Z2 of 0/0.3, 0.3/5.3 and
                // 5.3/20.3.
                double poziomSpagu = 0;
                foreach (var l in this.SoilLayers)
                {
                    l.Z1 = poziomSpagu;
                    l.Z2 = poziomSpagu + l.Thickness;
                    poziomSpagu = l.Z2;
                }
            }
            else
            {
                List<double> listaZ2 = GetListOfZ2(this.SoilLayers);
                var unikalneZ2 = listaZ2.Distinct();
                // Distinct uses exact double equality, so only identical bases count as
                // duplicates. A duplicate would produce a layer of zero thickness.
                bool czyZero = listaZ2.Count != unikalneZ2.Count();
                if (czyZero)
                {
                    MessageBox.Show("Istnieją warstwy o identycznym poziomie spągu. Przerwano wykonywanie polecenia", "GeoManager", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                // Layers are reordered by Z2 before thicknesses are derived, because each layer's
                // top is taken from the layer before it in the loop.
                SoilLayers.SortObsCol(a => a.Z2);
                double poziomStropu = 0;
                foreach (var l in this.SoilLayers)
                {
                    l.Z1 = poziomStropu;
                    // With bases 1.5 and 4 in that order, the thicknesses become 1.5 and 2.5.
                    l.Thickness = l.Z2 - l.Z1;
                    poziomStropu = l.Z2;
                }
            }

            // This is reached only when the input passed the checks. For an empty collection it
            // changes nothing.
            UpdateZ2rLevelsWhenTerrainLevelChanged();


        }
        List<double> GetListOfZ2(ObservableCollection<SoilLayer> list)
        {
            List<double> resultlist = new List<double>();
            foreach (var l in list)
            {
                resultlist.Add(l.Z2);
            }
            return resultlist;
        }
        /// <summary>
        /// Replaces the terrain level and all ground data with entries built from basee;
        /// identifier, name, number, modification date and TotalLenght are left as they were.
        /// TerrainLevel is set before the clear, so its setter updates the old layers and, since
        /// construction is over, raises TerrainLevelChangedEvent.
        /// </summary>
        public void CopyData(BoreholeN basee)
        {
            this.TerrainLevel = basee.TerrainLevel;
            this.SoilLayers.Clear();
            this.WaterLevels.Clear();
            this.WaterFiltrations.Clear();
            foreach (SoilLayer lyr in basee.SoilLayers)
            {
                SoilLayer tlyr = new SoilLayer(lyr, -1);
                this.SoilLayers.Add(tlyr);
            }
            foreach (SoilWater wl in basee.WaterLevels)
            {
                SoilWater twl = new SoilWater(wl);
                this.WaterLevels.Add(twl);
            }
            foreach (SoilWater wf in basee.WaterFiltrations)
            {
                SoilWater twl = new SoilWater(wf);
                this.WaterFiltrations.Add(twl);
            }
        }

        //narysuj odwiert
        public ElementyDoNarysowania Draw(int canvasH, int canvasW, LC_Szkicowniki.Jednostki jedn)
        {

            // Passes the terrain level and the three collections to KreslarzBHCPT.Draw, together
            // with the canvas size and units, and returns its result unchanged.
            ElementyDoNarysowania elementy = KreslarzBHCPT.Draw(canvasH, canvasW, jedn, TerrainLevel, 0, false, SoilLayers, WaterLevels, WaterFiltrations);
            return elementy;
        }
    }
}
