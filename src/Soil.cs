/*
 * Holds one soil type's geotechnical parameters as bindable properties, each raising
 * PropertyChanged through NotifyChange. The setters of ID, IL, IP and Coh also recompute
 * isCohesive with CheckIfSoilIsCohesive, so that flag follows those four values. Calculate fills
 * the remaining parameters from KalkulatorParametrowPN using Name, ID and IL, and marks
 * errorsInAnyParameters when any returned value equals the error value. Name2 reads and writes the
 * same field as Name.
 */
using System;

using System.ComponentModel;
using System.Xml.Serialization;

namespace DordaTec
{
    [Serializable]
    public class Soil : INotifyPropertyChanged
    {
        /// <summary>
        /// CallerMemberName supplies the calling property's name, so each setter raises
        /// PropertyChanged for itself without passing a string.
        /// </summary>
        public void NotifyChange([System.Runtime.CompilerServices.CallerMemberName] string propertyChange = "")
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyChange));
            }
        }

        private string _soilId;

        public string SoilID
        {
            get { return _soilId; }
            set { _soilId = value; this.NotifyChange(); }
        }

        private string _layerSymbol;

        public string LayerSymbol
        {
            get { return _layerSymbol; }
            set { _layerSymbol = value; this.NotifyChange(); }
        }

        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; this.NotifyChange(); }
        }

        public string Name2
        {
            get { return _name; }
            set { _name = value; this.NotifyChange(); }
        }

        private double _coef_m;

        public double Coef_m
        {
            get { return _coef_m; }
            set { _coef_m = value; this.NotifyChange(); }
        }


        private bool _isBearing;

        public bool IsBearing
        {
            get { return _isBearing; }
            set { _isBearing = value; this.NotifyChange(); }
        }

        private double _Id;

        public double ID
        {
            get { return _Id; }
            set
            {
                _Id = value;
                // isCohesive is assigned through its setter, which raises no notification of its
                // own.
                this.NotifyChange(); isCohesive = CheckIfSoilIsCohesive();
            }
        }

        private double _il;

        public double IL
        {
            get { return _il; }
            set { _il = value; this.NotifyChange(); isCohesive = CheckIfSoilIsCohesive(); }
        }

        private int _ip;

        public int IP
        {
            get { return _ip; }
            set { _ip = value; this.NotifyChange(); isCohesive = CheckIfSoilIsCohesive(); }
        }

        private double _gamma;

        public double Gamma
        {
            get { return _gamma; }
            set { _gamma = value; this.NotifyChange(); }
        }

        private double _fi;

        public double Fi
        {
            get { return _fi; }
            set { _fi = value; this.NotifyChange(); }
        }

        private double _coh;

        public double Coh
        {
            get { return _coh; }
            set { _coh = value; this.NotifyChange(); isCohesive = CheckIfSoilIsCohesive(); }
        }

        private int _M;

        public int M
        {
            get { return _M; }
            set { _M = value; this.NotifyChange(); }
        }

        private int _M0;

        public int M0
        {
            get { return _M0; }
            set { _M0 = value; this.NotifyChange(); }
        }

        private int _E0;

        public int E0
        {
            get { return _E0; }
            set { _E0 = value; this.NotifyChange(); }
        }

        private int _q;

        public int q
        {
            get { return _q; }
            set { _q = value; this.NotifyChange(); }
        }

        private int _t;

        public int t
        {
            get { return _t; }
            set { _t = value; this.NotifyChange(); }
        }

        private bool _isCohesive;

        public bool isCohesive
        {
            get { return _isCohesive; }
            set { _isCohesive = value; }
        }

        private bool _errorsInAnyParameters;

        public bool errorsInAnyParameters
        {
            get { return _errorsInAnyParameters; }
            set { _errorsInAnyParameters = value; this.NotifyChange(); }
        }



        /// <summary>
        /// The handler list is kept out of serialization. The empty delegate gives a newly
        /// constructed object a non-null event.
        /// </summary>
        [field: NonSerializedAttribute()]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// The SoilID comes from FO.SetDateTimeId(). The numeric parameters keep their zero
        /// defaults, and isCohesive stays false until ID, IL, IP or Coh is set.
        /// </summary>
        public Soil()
        {
            this.SoilID = FO.SetDateTimeId().ToString();
        }

        public Soil(string layerSymbol, string name, double ID, double IL, int IP, double gamma, double fi, double coh, int M, int M0, int E0, int q, int t, double coef_m, bool isBearing, int SoilId = -1)
        {
            // A SoilId of -1 means a generated ID. Any other value is stored as its decimal
            // string.
            this.SoilID = SoilId == -1 ? FO.SetDateTimeId().ToString() : SoilId.ToString();
            this.LayerSymbol = layerSymbol;
            this.Name = name;
            this.Name2 = this.Name;
            // ID, IL, IP and Coh each recompute isCohesive. Coh is set last of the four, so the
            // final flag reflects all of the constructor's inputs.
            this.ID = ID;
            this.IL = IL;
            this.IP = IP;
            this.Gamma = gamma;
            this.Fi = fi;
            this.Coh = coh;
            this.M = M;
            this.M0 = M0;
            this.E0 = E0;
            this.q = q;
            this.t = t;
            this.Coef_m = coef_m;
            this.IsBearing = isBearing;
        }
        /// <summary>
        /// To działanie wykonuje się podczas dodawania nowego gruntu z bazy GeoManager - pytania
        /// </summary>
        public void Calculate()
        {
            double ip = 0;
            double ciezarObj = 0;
            double katTarcia = 0;
            double spojnosc = 0;
            double mo = 0;
            double eo = 0;
            double m = 0;
            double qi = 0;
            double ti = 0;
            double wspMat = 0;
            bool bearing = false;

            // The lookup uses Name, ID and IL, so these must be set before calling. The other
            // fields are overwritten only when it reports success. On failure the parameters and
            // errorsInAnyParameters keep their previous values.
            bool pomyslne = KalkulatorParametrowPN.DAJ_PARAMETRY_GEOTECHNICZNE(this.Name, this.ID, this.IL,
                   ref ip, ref ciezarObj, ref katTarcia, ref spojnosc, ref mo, ref eo, ref m, ref qi, ref ti, ref wspMat, ref bearing);

            if (pomyslne == true)
            {
                // The int properties take truncated doubles, so 12.7 becomes 12. The error check
                // below casts errorValue the same way to compare them.
                this.IP = (int)ip;
                this.Gamma = ciezarObj;
                this.Fi = katTarcia;
                this.Coh = spojnosc;
                this.M0 = (int)mo;
                this.E0 = (int)eo;
                this.M = (int)m;
                this.q = (int)qi;
                this.t = (int)ti;
                this.Coef_m = wspMat;
                this.IsBearing = bearing;
                double errorValue = KalkulatorParametrowPN.errorValue;
                // One matching field is enough to set the flag. Otherwise it is cleared, so a
                // successful recalculation resets an earlier error.
                if (this.IP == (int)errorValue || this.Gamma == errorValue || this.Fi == errorValue || this.Coh == errorValue
                    || this.M0 == (int)errorValue || this.E0 == (int)errorValue || this.M == (int)errorValue
                    || this.q == (int)errorValue || this.t == (int)errorValue || this.Coef_m == errorValue)
                    this.errorsInAnyParameters = true;
                else
                    this.errorsInAnyParameters = false;
            }
        }
        /// <summary>
        /// Sprawdza czy grunt jest plastyczny
        /// </summary>
        public bool CheckIfSoilIsCohesive()
        {
            // With both ID and IL at -1, only cohesion decides. Otherwise a positive Coh gives
            // true, and with Coh at or below zero the result reduces to IP > 1. The sample soil G
            // (ID -1, IL 0.6, IP 1, Coh 12) is cohesive, while Ps (ID 0.5, IL -1, IP 1, Coh 0) is
            // not.
            if (this.ID == -1 && this.IL == -1)
            {
                if (this.Coh > 0)
                    return true;
                else
                    return false;
            }
            else if (this.Coh > 0)
                return true;
            else if (this.ID >= 0 && this.IP <= 1)
                return false;
            else if (this.ID == -1 && this.IP > 1)
                return true;
            else if (this.IP > 1)
                return true;
            else
                return false;
        }




    }
}
