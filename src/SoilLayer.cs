/*
 * Places one Soil between depths Z1 and Z2, with Z2r as a second level that the drawing code uses
 * in elevation mode. Thickness is kept as the rounded absolute difference of Z2 and Z1 each time
 * Z2 is set. Setting Thickness directly overrides that value until Z2 is set again.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace DordaTec
{
    [Serializable]
    public class SoilLayer : INotifyPropertyChanged
    {
        public void NotifyChange([System.Runtime.CompilerServices.CallerMemberName] string propertyChange = "")
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyChange));
            }
        }

        /// <summary>
        /// Unlike the other properties, ID raises no change notification.
        /// </summary>
        private int _id;

        public int ID
        {
            get { return _id; }
            set
            {
                _id = value;
            }
        }

        private Soil _soil;

        public Soil Soil
        {
            get { return _soil; }
            set { _soil = value; this.NotifyChange(); }
        }

        private double _z1;

        public double Z1
        {
            get { return _z1; }
            set { _z1 = value; this.NotifyChange(); }
        }

        private double _z2;

        public double Z2
        {
            get { return _z2; }
            set { _z2 = value; this.NotifyChange();
                // Thickness is derived from the current Z1, so Z1 must be assigned before Z2. Z1
                // 1.5 then Z2 3.25 gives 1.75, while setting Z2 first gives 3.25 against Z1 still
                // at 0.
                Thickness = Math.Abs(Math.Round(_z2 - Z1, 2));
            }
        }

        private double _z2r;

        public double Z2r
        {
            get { return _z2r; }
            set { _z2r = value; this.NotifyChange(); }
        }

        private double _thickness;

        public double Thickness
        {
            get { return _thickness; }
            set { _thickness = value; this.NotifyChange(); }
        }

        private bool _isUnderWater;

        public bool IsUnderWater
        {
            get { return _isUnderWater; }
            set { _isUnderWater = value; }
        }



        [field: NonSerializedAttribute()]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };




        public SoilLayer()
        {
        }
        public SoilLayer(Soil soil)
        {
            this.Soil = soil;
            this.ID = FO.SetDateTimeId();
        }

        public SoilLayer(SoilLayer slToCopy, int id = -1)
        {
          
            this.Z1 = slToCopy.Z1;
            this.Z2 = slToCopy.Z2;
            this.Z2r = slToCopy.Z2r;
            // Thickness is copied after Z2, so the source's stored value wins over the one just
            // recomputed. Soil is copied by reference, so both layers see edits to the same soil.
            this.Thickness = slToCopy.Thickness;
            this.Soil = slToCopy.Soil;
            // An id of -1 generates a new ID with FO.SetDateTimeId(). Any other value is kept as
            // given.
            this.ID = id==-1?FO.SetDateTimeId():id;
        }

        public SoilLayer(Soil soil, double thickness)
            : this(soil)
        {
            // Z1 and Z2 stay 0 here, so Thickness is the layer's only size until Z2 is set.
            this.Thickness = thickness;
        }

        public SoilLayer(Soil soil, double Z1, double Z2, double Z2r) : this(soil)
        {
            this.Z1 = Z1;
            this.Z2 = Z2;
            this.Z2r = Z2r;
            this.Thickness = Math.Abs(Math.Round(Z2 - Z1, 2));
        }
    }
}
