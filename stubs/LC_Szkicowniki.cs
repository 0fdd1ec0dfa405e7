// Stand-in for the outside drawing library LC_Szkicowniki, which no registry serves. It holds only
// the members that DordaTec calls: each Dodaj* call records one element in Elementy, and rendering
// is not rebuilt. Coordinates are drawing units, x to the right and y downwards.
using LC_CDM;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace LC_Szkicowniki
{
    public enum Jednostki { mm, cm, m }

    /// <summary>
    /// The value is the scale's denominator: rzeczywista is 1:1.
    /// </summary>
    public enum Skala { rzeczywista = 1 }

    /// <summary>
    /// One recorded element: its kind (the Dodaj* call without the prefix), the points that draw
    /// it, its brushes in the order of the call, line or pen thickness, and text with alignment.
    /// </summary>
    public class ElementRysunku
    {
        public string Rodzaj { get; set; }
        public List<CDMPunkt> Punkty { get; set; }
        public List<SolidColorBrush> Pedzle { get; set; }
        public double Grubosc { get; set; }
        public string Tekst { get; set; }
        public HorizontalAlignment WyrownanieH { get; set; }
        public VerticalAlignment WyrownanieV { get; set; }
    }

    public class ElementyDoNarysowania
    {
        public List<ElementRysunku> Elementy { get; } = new List<ElementRysunku>();

        /// <summary>
        /// Pixels per drawing unit: the units at 96 pixels per inch, divided by the scale.
        /// </summary>
        public double Mnoznik { get; }

        /// <summary>
        /// canvasH and canvasW with the origin's fractions of the width and height place the
        /// drawing on a canvas when it is rendered. This stand-in renders nothing, so it does not
        /// keep them.
        /// </summary>
        public ElementyDoNarysowania(int canvasH, int canvasW, double poczatekX, double poczatekY, Jednostki jedn, Skala skala)
        {
            double pikseliNaCal = 96;
            double jednostekNaCal = jedn == Jednostki.mm ? 25.4 : jedn == Jednostki.cm ? 2.54 : 0.0254;
            Mnoznik = pikseliNaCal / jednostekNaCal / (int)skala;
        }

        ElementRysunku Dodaj(string rodzaj, IEnumerable<CDMPunkt> punkty, double grubosc, params SolidColorBrush[] pedzle)
        {
            ElementRysunku e = new ElementRysunku { Rodzaj = rodzaj, Punkty = new List<CDMPunkt>(punkty), Pedzle = new List<SolidColorBrush>(pedzle), Grubosc = grubosc };
            Elementy.Add(e);
            return e;
        }

        public void DodajLinie(CDMPunkt poczatek, CDMPunkt koniec, SolidColorBrush kolor, double gruboscLinii, double krycie, int radar = 1)
        {
            Dodaj("Linia", new[] { poczatek, koniec }, gruboscLinii, kolor);
        }

        public void DodajLiniePrzerywana(CDMPunkt poczatek, CDMPunkt koniec, SolidColorBrush kolor, double gruboscLinii, double kreska, double przerwa, double krycie, int radar = 1)
        {
            Dodaj("LiniaPrzerywana", new[] { poczatek, koniec }, gruboscLinii, kolor);
        }

        public void DodajPolilinie(CDMKolekcjaPunktow punkty, SolidColorBrush kolor, double gruboscLinii, double krycie, int radar = 1)
        {
            Dodaj("Polilinia", punkty, gruboscLinii, kolor);
        }

        public void DodajPoligon(CDMKolekcjaPunktow punkty, SolidColorBrush obrys, SolidColorBrush wypelnienie, double gruboscLinii, double krycie, int radar, bool kreskowanie, bool przerywany)
        {
            Dodaj("Poligon", punkty, gruboscLinii, obrys, wypelnienie);
        }

        public void DodajTekst(CDMPunkt punkt, SolidColorBrush kolor, SolidColorBrush tlo, SolidColorBrush ramka, double pen, double rozmiarCzcionki,
            string tekst, double szerokosc, double wysokosc, double gruboscRamki, double obrot, HorizontalAlignment wyrownanieH, VerticalAlignment wyrownanieV)
        {
            DodajTekstJako("Tekst", punkt, kolor, tlo, ramka, pen, tekst, wyrownanieH, wyrownanieV);
        }

        /// <summary>
        /// The same text element as DodajTekst, recorded under its own kind.
        /// </summary>
        public void DodajTekst1(CDMPunkt punkt, SolidColorBrush kolor, SolidColorBrush tlo, SolidColorBrush ramka, double pen, double rozmiarCzcionki,
            string tekst, double szerokosc, double wysokosc, double gruboscRamki, double obrot, HorizontalAlignment wyrownanieH, VerticalAlignment wyrownanieV)
        {
            DodajTekstJako("Tekst1", punkt, kolor, tlo, ramka, pen, tekst, wyrownanieH, wyrownanieV);
        }

        void DodajTekstJako(string rodzaj, CDMPunkt punkt, SolidColorBrush kolor, SolidColorBrush tlo, SolidColorBrush ramka, double pen,
            string tekst, HorizontalAlignment wyrownanieH, VerticalAlignment wyrownanieV)
        {
            ElementRysunku e = Dodaj(rodzaj, new[] { punkt }, pen, kolor, tlo, ramka);
            e.Tekst = tekst;
            e.WyrownanieH = wyrownanieH;
            e.WyrownanieV = wyrownanieV;
        }

        /// <summary>
        /// An arrow from poczatek to its head at koniec, recorded as the polyline poczatek, koniec,
        /// one barb, koniec, the other barb; the barbs are rozmiarGrota long at 30° to the shaft.
        /// </summary>
        public void DodajStrzalke2(CDMPunkt poczatek, CDMPunkt koniec, double rozmiarGrota, SolidColorBrush kolor, double gruboscLinii, double krycie, int radar = 1)
        {
            double katWstecz = Math.Atan2(poczatek.Y - koniec.Y, poczatek.X - koniec.X);
            double katGrota = CDM.Deg_Rad(30);
            CDMPunkt zadzior1 = CDM.Polar(koniec, katWstecz + katGrota, rozmiarGrota, false);
            CDMPunkt zadzior2 = CDM.Polar(koniec, katWstecz - katGrota, rozmiarGrota, false);
            Dodaj("Strzalka", new[] { poczatek, koniec, zadzior1, koniec, zadzior2 }, gruboscLinii, kolor);
        }

        /// <summary>
        /// A spring from punkt, size long on an axis levelAngle degrees above the horizontal,
        /// recorded as a zigzag of 2 * density segments whose corners lie size / 4 off the axis.
        /// </summary>
        public void Dodaj1sprezynke(CDMPunkt punkt, double levelAngle, double size, int density, SolidColorBrush color, double gruboscLinii, int radar = 1)
        {
            double kat = -CDM.Deg_Rad(levelAngle);
            int odcinki = 2 * density;
            CDMKolekcjaPunktow punkty = new CDMKolekcjaPunktow();
            for (int i = 0; i <= odcinki; i++)
            {
                CDMPunkt naOsi = CDM.Polar(punkt, kat, size * i / odcinki, false);
                double odsuniecie = i == 0 || i == odcinki ? 0 : i % 2 == 1 ? size / 4 : -size / 4;
                punkty.Add(CDM.Polar(naOsi, kat + Math.PI / 2, odsuniecie, false));
            }
            Dodaj("Sprezynka", punkty, gruboscLinii, color);
        }
    }
}
