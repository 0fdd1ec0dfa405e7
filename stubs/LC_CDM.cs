// Stand-in for the outside drawing library LC_CDM, which no registry serves. It holds only the
// members that DordaTec calls. Coordinates are drawing units, x to the right and y downwards.
using System;
using System.Collections.Generic;

namespace LC_CDM
{
    /// <summary>
    /// A point of the drawing. The Polar* methods give a new point and leave this one as it is.
    /// </summary>
    public class CDMPunkt
    {
        public double X { get; set; }
        public double Y { get; set; }

        public CDMPunkt()
        {
        }

        public CDMPunkt(double x, double y)
        {
            X = x;
            Y = y;
        }

        //punkt przesunięty w lewo
        public CDMPunkt PolarL(double odleglosc)
        {
            return new CDMPunkt(X - odleglosc, Y);
        }

        //punkt przesunięty w prawo
        public CDMPunkt PolarP(double odleglosc)
        {
            return new CDMPunkt(X + odleglosc, Y);
        }

        //punkt przesunięty w górę (y rośnie w dół)
        public CDMPunkt PolarG(double odleglosc)
        {
            return new CDMPunkt(X, Y - odleglosc);
        }

        //punkt przesunięty w dół
        public CDMPunkt PolarD(double odleglosc)
        {
            return new CDMPunkt(X, Y + odleglosc);
        }
    }

    public class CDMKolekcjaPunktow : List<CDMPunkt>
    {
    }

    public static class CDM
    {
        public static double Deg_Rad(double stopnie)
        {
            return stopnie * Math.PI / 180;
        }

        /// <summary>
        /// The point at the given angle and distance from p. The angle is in radians unless
        /// wStopniach is true; with y downwards a negative angle points upwards.
        /// </summary>
        public static CDMPunkt Polar(CDMPunkt p, double kat, double odleglosc, bool wStopniach)
        {
            if (wStopniach) kat = Deg_Rad(kat);
            return new CDMPunkt(p.X + odleglosc * Math.Cos(kat), p.Y + odleglosc * Math.Sin(kat));
        }
    }
}
