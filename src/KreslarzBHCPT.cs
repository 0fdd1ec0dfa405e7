/*
 * Builds an ElementyDoNarysowania drawing of a borehole column from soil layers, groundwater
 * readings and filtration levels. Draw first picks a depth scale from the total span so that the
 * column fits. It then draws the terrain level sign and the column line, and for each layer a
 * depth tick, a depth label, the soil name and the layer symbol. Water and filtration signs come
 * last, placed further out along x. AddLevelSign draws the triangle-and-value marker that the
 * other helpers reuse, and AddWaterLevel_type12 and AddFiltration place their markers at depth
 * times the scale that Draw passes in.
 */
using System;
using System.Linq;
using System.Windows;
using LC_CDM;
using LC_Szkicowniki;
using System.Windows.Media;
using System.Collections.ObjectModel;

namespace DordaTec
{
    public class KreslarzBHCPT
    {

        /// <summary>
        /// Only the last layer sets the column's depth, through Z2, or Z2r when drawInElem is true.
        /// Every other layer is drawn at its own Z2 in list order.
        /// </summary>
        public static ElementyDoNarysowania Draw(int canvasH, int canvasW, Jednostki jedn, double TerrainLevel,
            double designedTerrainLevel, bool drawInElem, ObservableCollection<SoilLayer> SoilLayers, ObservableCollection<SoilWater> WaterLevels, ObservableCollection<SoilWater> WaterFiltrations)
        {
            Skala skala2 = Skala.rzeczywista;
            ElementyDoNarysowania elem = new ElementyDoNarysowania(canvasH, canvasW, 0.48, 0.07, jedn, skala2);
            SolidColorBrush cB1 = Brushes.Black;
            SolidColorBrush cB2 = Brushes.DarkViolet;
            SolidColorBrush cB3 = Brushes.Black;
            // With SoilLayers null or empty, the freshly created element set is returned, so no
            // water levels or filtrations are drawn either.
            if (SoilLayers != null)
            {
                if (SoilLayers.Count > 0)
                {
                    // Wyliczanie mnożników
                    double mnoznikRzeczyw = 1;
                    double mnoznikWys = 1;
                    double All = 0;
                    if (SoilLayers.Count > 0)
                    {
                        // All is the vertical span to fit. When drawing in elevations it is
                        // designedTerrainLevel minus the last layer's Z2r, otherwise the last
                        // layer's bottom depth Z2.
                        if (drawInElem)
                        {
                            All = designedTerrainLevel - SoilLayers.Last().Z2r;
                        }
                        else
                        {
                            All = SoilLayers.Last().Z2;
                        }
                        // The scale aims at 26 drawing units for the whole span. A 10 m span gives
                        // 2.6, which the cap below cuts to 1.2, and a 52 m span gives 0.5. A zero
                        // span gives positive infinity in double arithmetic, which the cap also
                        // turns into 1.2.
                        mnoznikRzeczyw = 26 / All;
                    }
                    if (mnoznikRzeczyw > 1.2) mnoznikRzeczyw = 1.2;
                    mnoznikWys = mnoznikRzeczyw;
                    // mnoznikWys scales widths and fonts. It follows the depth scale but never
                    // drops below 0.8, so with a depth scale of 0.5 the depths use 0.5 while the
                    // labels use 0.8.
                    if (mnoznikWys < 0.8) mnoznikWys = 0.8;
                    double colW = 32, padW = 20, sizH = 80, labH = 16;
                    colW *= mnoznikWys;
                    padW *= mnoznikWys;
                    labH *= mnoznikWys;
                    double fontSize1 = 12;
                    // mullt is the label height divided by elem.Mnoznik. colW and padW get the
                    // same division below, and mullt is the lift that puts depth labels above
                    // their ticks.
                    double mullt = labH / elem.Mnoznik;

                    double padding = 0.35;

                    double correction_koef = 1;

                    // firstPoint stands for the top of the column. Layer points are built below as
                    // (0, mnoznikRzeczyw * depth) relative to it.
                    CDMPunkt firstPoint = new CDMPunkt();

                    if (!drawInElem)
                    {
                        AddLevelSign(elem, firstPoint, TerrainLevel, 0.5, mnoznikRzeczyw * correction_koef, mnoznikWys * fontSize1 * 1.1, labH, Brushes.Black, Brushes.Black, true, true, 50, "");
                    }
                    else
                    {
                        AddLevelSign(elem, firstPoint, designedTerrainLevel, 0.5, mnoznikRzeczyw * correction_koef, mnoznikWys * fontSize1 * 1.1, labH, Brushes.Black, Brushes.Black, true, true, 70, " TP");
                        // When the designed level differs from the existing terrain, a dashed line
                        // and the SF label mark the existing terrain at the difference times the
                        // scale. For example, designed 120.50 and existing 120.00 give lev 0.5,
                        // which is drawn 0.5 * mnoznikRzeczyw from the top.
                        if (TerrainLevel != designedTerrainLevel)
                        {
                            double lev = designedTerrainLevel - TerrainLevel;
                            elem.DodajLiniePrzerywana(firstPoint.PolarD(mnoznikRzeczyw * lev).
                                PolarL(20 * padding), firstPoint.PolarD(mnoznikRzeczyw * lev).
                                 PolarP(4 * padding), cB1, mnoznikRzeczyw * correction_koef * 0.7, 0.5, 0.25, 0.8, radar: 1);
                            elem.DodajTekst(firstPoint.PolarD(mnoznikRzeczyw * lev).PolarL(20 * padding).PolarG(labH / elem.Mnoznik),
                    Brushes.Black, Brushes.Transparent, Brushes.Transparent, pen: 0.8, mnoznikWys * fontSize1 * 1.1, "SF", colW, labH, 0, 0, System.Windows.HorizontalAlignment.Left, System.Windows.VerticalAlignment.Center);
                        }
                    }

                    elem.DodajLinie(firstPoint.PolarL(3 * padding), firstPoint.PolarP(3 * padding), cB1, mnoznikRzeczyw * correction_koef, 1);


                    // The top of the column is labelled 0,00 as the zero of the depth scale.
                    elem.DodajTekst(firstPoint.PolarG(mullt).PolarP(6 * padding),
                        cB2, Brushes.Transparent, Brushes.Transparent, pen: 0.8,
                        mnoznikWys * fontSize1, "0,00", colW, labH, 0, 0, System.Windows.HorizontalAlignment.Left, System.Windows.VerticalAlignment.Center);

                    // In both modes the column line runs from the top to the last layer's Z2 times
                    // the scale.
                    elem.DodajLinie(firstPoint, firstPoint.PolarD(mnoznikRzeczyw * SoilLayers.Last().Z2), cB1, mnoznikRzeczyw * correction_koef, 1);




                    // warn and coef3 stagger the labels of thin layers, those thinner than
                    // fontSize1 / elem.Mnoznik, so that neighbouring labels do not overlap.
                    bool warn = false;
                    double mullw = colW / elem.Mnoznik;
                    double mullh = padW / elem.Mnoznik;

                    double coef2 = 0;
                    // If any layer is thin, every soil name label is pushed out by one more column
                    // width, not just the thin ones.
                    if (SoilLayers.Any(a => a.Thickness < fontSize1 / elem.Mnoznik)) coef2 = mullw; else coef2 = 0;
                    double coef3 = 0;
                    foreach (SoilLayer sl in SoilLayers)
                    {
                        // A thin layer is shifted only when the layer before it was not shifted.
                        // warn starts false, so the first layer is never shifted, and any
                        // unshifted layer sets warn again. Thick, thin, thin gives offsets 0,
                        // colW, 0, and thin, thin, thin gives the same.
                        if (sl.Thickness < fontSize1 / elem.Mnoznik && warn)
                        {
                            coef3 = colW / elem.Mnoznik;
                            warn = false;
                        }
                        else
                        {
                            coef3 = 0;
                            warn = true;
                        }
                        // Each layer's tick sits at its bottom depth Z2 times the depth scale.
                        CDMPunkt punkt = new CDMPunkt(0, mnoznikRzeczyw * sl.Z2);
                        elem.DodajLinie(punkt.PolarL(padding), punkt.PolarP(padding), cB2, 0.8 * correction_koef * mnoznikRzeczyw, 1);
                        // The bottom depth, formatted to two decimals, is lifted by mullt above
                        // the tick and moved out by any stagger offset.
                        elem.DodajTekst(punkt.PolarG(mnoznikRzeczyw * mullt).PolarP((1.5 * padding) + coef3),
                        cB2, Brushes.Transparent, Brushes.Transparent, pen: 0.8,
                    mnoznikWys * fontSize1, $"{sl.Z2:0.00}", colW, labH, 0, 0, System.Windows.HorizontalAlignment.Left, System.Windows.VerticalAlignment.Center);
                        // The name is centred in the layer by lifting it half the layer thickness
                        // from the bottom. It is placed one column width beyond the depth label,
                        // plus coef2 when any layer is thin.
                        elem.DodajTekst(punkt.PolarG(mnoznikRzeczyw * (0.5 * mullt + 0.5 * sl.Thickness)).PolarP((1.5 * padding) + coef3 + mullw + coef2),
                        cB3, Brushes.Transparent, Brushes.Transparent, pen: 0.8,
                       mnoznikWys * fontSize1, Convert.ToString(sl.Soil.Name2), sizH, labH, 0, 0, System.Windows.HorizontalAlignment.Left, System.Windows.VerticalAlignment.Center);
                        // The layer symbol goes on the PolarL side at the same mid-height, centred
                        // in a padW-wide box.
                        elem.DodajTekst(punkt.PolarG(mnoznikRzeczyw * (0.5 * mullt + 0.5 * sl.Thickness)).PolarL((4 * padding) + coef3 + mullh),
                        cB3, Brushes.Transparent, cB2, pen: 0.8,
                      mnoznikWys * fontSize1, Convert.ToString(sl.Soil.LayerSymbol), padW, labH, 1, 0, System.Windows.HorizontalAlignment.Center, System.Windows.VerticalAlignment.Center);
                    }







                    // deltax2 plus deltay2 is the x distance for water signs. deltay2 picks up the
                    // last layer's coef3 from the loop, and each sign drawn adds padding to
                    // deltax2 so that successive readings step outward.
                    double deltax2 = 1.1;
                    double deltay2 = (5 * padding) + coef3 + mullh;


                    if (WaterLevels != null)
                    {
                        //Rysowanie zwierciadła wody
                        foreach (SoilWater sl in WaterLevels)
                        {
                            AddWaterLevel_type12(elem, deltay2 + deltax2, sl.Pn, sl.Pu, 0.4, mnoznikRzeczyw * correction_koef, mnoznikWys * fontSize1, labH,
                    Brushes.DarkBlue, Brushes.DarkBlue, sl.GraphType1, false, 35, mnoznikRzeczyw);
                            deltax2 += padding;
                        }
                        // Filtration signs start a further 1.5 out after the water levels. Without
                        // water levels they follow straight after the layer labels.
                        deltay2 += 1.5;
                    }

                    if (WaterFiltrations != null)
                    {
                        // Rysowanie filtracji
                        foreach (SoilWater sl in WaterFiltrations)
                        {
                            // deltax2 keeps growing from where the water loop left it, so
                            // filtrations never reuse a water sign's position.
                            AddFiltration(elem, deltay2 + deltax2, sl.Filtration, 0.4, mnoznikRzeczyw * correction_koef, mnoznikWys * fontSize1, labH,
                   Brushes.DarkBlue, Brushes.DarkBlue, mnoznikRzeczyw);
                            deltax2 += padding;
                        }
                    }



                }

            }


            return elem;
        }



        /// <summary>
        /// Draws a level marker with its apex at p and the level printed above it to two decimals,
        /// followed by addText.
        /// </summary>
        public static void AddLevelSign(ElementyDoNarysowania elem, CDMPunkt p, double level, double size,
  double gr, double fontSize, double labH, SolidColorBrush labColor, SolidColorBrush signColor, bool polyline, bool textCentered, double labB = 50, string addText = "")
        {
            double angle = CDM.Deg_Rad(60);
            // m and n lie size away from p at -120° and -60°. The point list returns to p to close
            // the triangle. With polyline true only the outline is drawn, otherwise a filled
            // polygon in signColor.
            CDMPunkt m = CDM.Polar(p, (-2) * angle, size, false);
            CDMPunkt n = CDM.Polar(p, -angle, size, false);

            CDMKolekcjaPunktow points = new CDMKolekcjaPunktow();
            points.Add(p);
            points.Add(m);
            points.Add(n);
            points.Add(p);
            if (polyline) elem.DodajPolilinie(points, signColor, gr, 1, 2);
            else
                elem.DodajPoligon(points, signColor, signColor, gr, 1, 2, false, false);
            // textCentered only chooses between DodajTekst1 and DodajTekst. Both get centred
            // alignment and the same position, labH / elem.Mnoznik plus size above p.
            if (textCentered)
            {
                elem.DodajTekst1(p.PolarG(labH / elem.Mnoznik + size),
                  labColor, Brushes.Transparent, Brushes.Transparent, pen: 0.8,
                  fontSize, $"{level:0.00}" + addText, labB, labH, 0, 0, System.Windows.HorizontalAlignment.Center, System.Windows.VerticalAlignment.Center);
            }
            else
            {
                elem.DodajTekst(p.PolarG(labH / elem.Mnoznik + size),
labColor, Brushes.Transparent, Brushes.Transparent, pen: 0.8,
fontSize, $"{level:0.00}" + addText, labB, labH, 0, 0, System.Windows.HorizontalAlignment.Center, System.Windows.VerticalAlignment.Center);
            }
        }

        /// <summary>
        /// Draws a groundwater reading: the drilled level Pn always, and either a second sign for
        /// the stabilised level Pu offset 1.3 left and joined by a line, when type1, or an arrow
        /// with the Pu value above Pn. The signs sit at the depths times mnoznik, as the layers do.
        /// </summary>
        public static void AddWaterLevel_type12(ElementyDoNarysowania elem, double deltaX, double levelPn, double levelPu, double size, double gr, double fontSize, double labH,
  SolidColorBrush labColor, SolidColorBrush signColor, bool type1, bool textCentered, double labB, double mnoznik = 1)
        {
            double levelDif = 1.3;
            // Both signs share one scale with the layers, so a reading at the same depth as a
            // layer bottom lines up with that layer's tick.
            CDMPunkt punkt1 = new CDMPunkt(-deltaX, mnoznik * levelPn);
            CDMPunkt punkt2 = new CDMPunkt(-deltaX - levelDif, mnoznik * levelPu);
            // punkt3 is the PolarL end of the short line at Pn. Both the connector to Pu and the
            // arrow start there.
            CDMPunkt punkt3 = punkt1.PolarL(0.6 * size);

            // The Pn sign is always an outline (polyline true), while the type1 Pu sign is filled
            // (polyline false), which tells the two apart.
            AddLevelSign(elem, punkt1, levelPn, size, gr, fontSize, labH,
  labColor, signColor, true, textCentered, labB);
            elem.DodajLinie(punkt3, punkt1.PolarP(0.6 * size), signColor, gr, 1, 2);

            if (type1)
            {
                AddLevelSign(elem, punkt2, levelPu, size, gr, fontSize, labH,
                labColor, signColor, false, textCentered, labB);
                elem.DodajLinie(punkt2.PolarL(0.6 * size), punkt2.PolarP(0.6 * size), signColor, gr, 1, 2);
                elem.DodajLinie(punkt3, punkt2.PolarP(0.6 * size), signColor, gr, 1, 2);
            }
            else
            {
                double ile = 2;
                // Without type1, Pu has no sign at its own depth. It appears only as text at the
                // tail of an arrow that starts 2 units above punkt3 and ends at punkt3.
                elem.DodajStrzalke2(punkt3.PolarG(ile), punkt3, 0.5, signColor, gr, 1, 2);
                elem.DodajTekst(punkt3.PolarG(ile),
              labColor, Brushes.Transparent, Brushes.Transparent, pen: 0.8,
              fontSize, $"{levelPu:0.00}", labB, labH, 0, 0, System.Windows.HorizontalAlignment.Center, System.Windows.VerticalAlignment.Center);
            }
        }

        /// <summary>
        /// Draws a filtration level sign with a horizontal line and a spring symbol at the level
        /// times mnoznik.
        /// </summary>
        public static void AddFiltration(ElementyDoNarysowania elem, double deltaX, double filLevel, double size, double gr, double fontSize, double labH,
  SolidColorBrush labColor, SolidColorBrush signColor, double mnoznik = 1)
        {
            // The filtration level is placed on the same depth scale as the layers, at -deltaX
            // like the water signs.
            CDMPunkt punkt1 = new CDMPunkt(-deltaX, mnoznik * filLevel);
            AddLevelSign(elem, punkt1, filLevel, size, gr, fontSize, labH,
  labColor, signColor, true, true, 40);
            elem.DodajLinie(punkt1.PolarL(0.6 * size), punkt1.PolarP(0.6 * size), signColor, gr, 1, 2);
            elem.Dodaj1sprezynke(punkt1, levelAngle: 30, size: 0.3, density: 5, color: signColor, gruboscLinii: gr, radar: 2);
        }


    }
}
