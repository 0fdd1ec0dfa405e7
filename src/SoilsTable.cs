/*
 * Holds the list of soils and the current selection. Setting CurrentSoilId selects
 * Table[CurrentSoilId] when the index lies within the table. For -1 or an index past the end,
 * CurrentSoil is left unchanged. The constructor creates an empty Table, which the CurrentSoilId
 * setter reads.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace DordaTec
{
    [Serializable]
    public class SoilsTable : INotifyPropertyChanged
    {

        private ObservableCollection<Soil> _table;
        private Soil _currentSoil;
        private int _currentSoilId;

        public void NotifyChange([System.Runtime.CompilerServices.CallerMemberName] string propertyChange = "")
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyChange));
            }
        }

        public ObservableCollection<Soil> Table
        {
            get { return _table; }
            set { _table = value; this.NotifyChange(); }
        }

        public Soil CurrentSoil
        {
            get { return _currentSoil; }
            set { _currentSoil = value; this.NotifyChange(); }
        }

        public int CurrentSoilId
        {
            get { return _currentSoilId; }
            set {
                _currentSoilId = value; this.NotifyChange();
                // With three soils, ids 0 to 2 select a soil, while 3 only updates CurrentSoilId.
                // CurrentSoil then still holds the earlier choice.
                if (_currentSoilId != -1 && Table.Count > 0 && Table.Count>_currentSoilId) CurrentSoil = Table[_currentSoilId];
            }
        }



        [field: NonSerializedAttribute()]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public SoilsTable()
        {
            Table = new ObservableCollection<Soil>();
        }

        /// <summary>
        /// Adds three sample soils and selects the first. CurrentSoilId is set after the adds,
        /// because before them the range check would find an empty table and select nothing.
        /// </summary>
        public void FillTableWithTestValues()
        {
            
            Table.Add(new Soil("I","G", -1, 0.6, 1, 19, 20, 12, 15000, 12000, 20000, 500, 20,0.9,true));
            Table.Add(new Soil("IIa","Ps", 0.5, -1, 1, 21, 35, 0, 20000, 18000, 30000, 2000, 50,0.9,true));
            Table.Add(new Soil("IV","Z", 0.9, -1, 1, 22, 40, 0, 40000, 25000, 50000, 3000, 100, 0.9, true));
            CurrentSoilId = 0;
        }

        /// <summary>
        /// The new soil is appended without changing the current selection. A SoilId of -1 lets
        /// Soil generate its own ID.
        /// </summary>
        public void AddSingleSoilToTable(string layerSymbol, string name, double ID, double IL, int IP, double gamma, double fi, double coh, int M, int M0, int E0, int q, int t,double coef_m,bool isBearing, int SoilId = -1)
        {
            Soil s = new Soil(layerSymbol, name, ID, IL, IP, gamma, fi, coh, M, M0, E0, q, t, coef_m, isBearing, SoilId);
            Table.Add(s);
        }

        private void FillSymbolNames()
        {
        }




    }
}
