/*
 * Holds a groundwater reading: Pn, Pu and their difference LevelChange, plus a Filtration level
 * and a GraphType1 flag that chooses how the reading is drawn. The Pn, Pu and Filtration setters
 * reject negative values, and Pn and Pu also reject any value that would make Pn smaller than Pu.
 * A rejected value is reported in a message box and the field keeps its old value. Each accepted
 * Pn or Pu recomputes LevelChange as Pn minus Pu, rounded to two places, so Pn 3.40 and Pu 2.15
 * give 1.25.
 */
using System;
using System.Windows;
using System.ComponentModel;

namespace DordaTec
{
    [Serializable]
    public class SoilWater : INotifyPropertyChanged
    {
        private double _pn;

        private void NotifyChange([System.Runtime.CompilerServices.CallerMemberName] string propertyChange = "")
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyChange));
            }
        }

        public double Pn
        {
            get { return _pn; }
            set
            {
                // The checks run in the setter, so any code that assigns Pn, the constructors
                // included, can open a message box instead of storing the value.
                if (value < 0)
                {
                    MessageBox.Show($"Wartość nie może być ujemna", "GeoManager", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else if (value < this.Pu)
                {
                    MessageBox.Show($"Poziom nawiercony nie może znajdować się powyżej poziomu ustalonego", "GeoManager", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else
                {
                    _pn = value;
                    this.NotifyChange();
                    this.LevelChange = Math.Round(this._pn - this.Pu, 2);
                }
            }
        }

        //Poziom ustalony
        private double _pu;

        public double Pu
        {
            get { return _pu; }
            set
            {
                if (value < 0)
                {
                    MessageBox.Show($"Wartość nie może być ujemna", "GeoManager", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else if (value > this.Pn)
                {
                    // Pn is read here as it stands, so a Pu assigned before Pn compares against
                    // Pn's current value, 0 on a new object.
                    MessageBox.Show($"Poziom ustalony nie może znajdować się poniżej poziomu nawierconego", "GeoManager", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else
                {

                    _pu = value; this.NotifyChange();
                    this.LevelChange = Math.Round(this.Pn - this._pu, 2);
                }
            }
        }

        private double _levelChange;

        public double LevelChange
        {
            get { return _levelChange; }
            set { _levelChange = value; this.NotifyChange(); }
        }


        private double _filtration;

        public double Filtration
        {
            get { return _filtration; }
            set
            {
                if (value < 0)
                {
                    MessageBox.Show($"Wartość nie może być ujemna", "GeoManager", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else
                {
                    _filtration = value; this.NotifyChange();
                }
            }
        }

        private bool _graphType1;

        public bool GraphType1
        {
            get { return _graphType1; }
            set
            {
                _graphType1 = value; this.NotifyChange();
            }
        }

        [field: NonSerializedAttribute()]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// Only this constructor sets GraphType1 to true by default. The filtration constructor
        /// leaves it false.
        /// </summary>
        public SoilWater()
        {
            GraphType1 = true;
        }

        /// <summary>
        /// LevelChange is copied over the value just computed from Pn and Pu.
        /// </summary>
        public SoilWater(SoilWater toCopy)
        {
            // Pn is assigned while Pu is still 0, so any non-negative Pn passes. Assigning Pu
            // first would reject any positive Pu, because it would exceed Pn's 0.
            this.Pn = toCopy.Pn;
            this.Pu = toCopy.Pu;
            // LevelChange is copied over the value just computed from Pn and Pu.
            this.LevelChange = toCopy.LevelChange;
            this.Filtration = toCopy.Filtration;
            GraphType1 = toCopy.GraphType1;
        }

        public SoilWater(double pn, double pu, bool graph1)
        {
            // The Pn-then-Pu order matters for the same reason. Pu 2 set before Pn 3 would be
            // rejected against Pn 0, leaving Pu at 0.
            this.Pn = pn;
            this.Pu = pu;
            this.GraphType1 = graph1;
        }
        /// <summary>
        /// Filtracja
        /// </summary>
        public SoilWater(double filtration)
        {
            // Pn and Pu stay 0 here, so in the drawing only Filtration takes effect when the
            // object is in the filtrations list.
            this.Filtration = filtration;
        }

    }
}
