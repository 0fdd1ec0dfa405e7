/*
 * Looks up geotechnical parameters for a soil from a symbol string and one state value, ID or IL,
 * using built-in tables. DAJ_PARAMETRY_GEOTECHNICZNE is the entry point. It turns -1 into a
 * missing value, reads the optional consolidation letter A–D from the raw symbol and splits the
 * symbol into uppercase parts, then calls one lookup per parameter. Most lookups take an ID path
 * when only ID is given and an IL path when only IL is given. They match parts against fixed
 * symbol groups, interpolate tabulated values with LP_INTERPOL and average the matched groups with
 * LP_SREDNIA. The shared errorValue sentinel marks results that could not be found, and it is
 * checked again when Eo, M and WspMat are derived.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DordaTec
{
    public static class KalkulatorParametrowPN
    {
        /// <summary>
        /// Sentinel for "no value", compared with == throughout. LP_SREDNIA drops list entries
        /// equal to it, so changing it changes what counts as missing everywhere.
        /// </summary>
        public static double errorValue = 9999;

        /// <summary>
        /// Symbols are in mixed case, such as "Żg". After PODZIEL_SYMBOLE_GRUNTU uppercases them
        /// they read "ŻG", the form the matching lists below test for.
        /// </summary>
        public static Dictionary<string, string> SoilsPN_nameToSymbol_dic = new Dictionary<string, string>
        {
            { "Żwir", "Ż" },
            { "Żwir gliniasty", "Żg" },
            { "Pospółka", "Po" },
            { "Pospółka gliniasta","Pog" },
            { "Piasek gruby","Pr" },
            { "Piasek średni","Ps" },
            { "Piasek drobny","Pd" },
            { "Piasek pylasty","Ppi" },
            { "Piasek gliniasty","Pg" },
            { "Pył","Pi" },
            { "Pył piaszczysty","Pip" },
            { "Glina","G" },
            { "Glina zwięzła","Gz" },
            { "Glina piaszczysta","Gp" },
            { "Glina piaszczysta zwięzła","Gpz" },
            { "Glina pylasta","Gpi" },
            { "Glina pylasta zwięzła","Gpiz" },
            { "Ił","I" },
            { "Ił piaszczysty","Ip" },
            { "Ił pylasty","Ipi" },
            { "Humus","H" },
            { "Namuł","Nm" },
            { "Torf","T" },
            { "Gytia","Gy" },
            { "Nasyp niebudowlany","nN" },
            { "Nasyp budowlany", "nB" }
          };

        /// <summary>
        /// Always returns true and passes its results back through the ref parameters, with
        /// errorValue where a table has no entry. When both iD and iL are given, DAJ_M0,
        /// DAJ_KAT_TARCIA, DAJ_ti and DAJ_qi return errorValue and DAJ_CIEZAR_OBJETOSCIOWY returns
        /// 0. Spojnosc is still read from iL and czynosna from iD.
        /// </summary>
        public static bool DAJ_PARAMETRY_GEOTECHNICZNE(string symbGr, double iD, double iL,
            ref double IP, ref double CiezarObj, ref double KatTarcia, ref double Spojnosc, ref double Mo, ref double Eo, ref double M, ref double qi, ref double ti, ref double WspMat, ref bool czynosna)
        {
            // Only -1 is treated as missing. Any other negative number reaches the tables, where
            // it is extrapolated or, for IL, takes the below-zero column.
            double? ID = iD == -1 ? (double?)null : iD;
            double? IL = iL == -1 ? (double?)null : iL;

            string SymbGr = symbGr;
            // The letter is read from the raw symbol because PODZIEL_SYMBOLE_GRUNTU strips the
            // "(A)".."(D)" markers.
            string SymbGrSpoi = DAJ_SYMBOL_KONSOLIDACJI_SPOISTEGO(SymbGr);
            List<string> lstSymbGr = PODZIEL_SYMBOLE_GRUNTU(SymbGr);
            
            // IP depends on the symbol alone, so it is filled even when ID and IL are both
            // missing.
            IP = DAJ_WskaznikPlastycznosci(SymbGr);
            CiezarObj = DAJ_CIEZAR_OBJETOSCIOWY(ID, IL, SymbGr);
            KatTarcia = DAJ_KAT_TARCIA(ID, IL, SymbGr, SymbGrSpoi);
            Spojnosc = DAJ_SPOJNOSC(IL, SymbGr, SymbGrSpoi);

            Mo = DAJ_M0(ID, IL, SymbGr, SymbGrSpoi, lstSymbGr);

            double wPoissona = DAJ_param_wPoissona(ID, IL, SymbGr, SymbGrSpoi, lstSymbGr);
            // ro and beta are chosen from the same symbol groups and letter as Mo, so they match
            // the branch Mo came from.
            double ro = DAJ_param_ro(ID, IL, SymbGr, SymbGrSpoi, lstSymbGr);
            double beta = DAJ_param_beta(ID, IL, SymbGr, SymbGrSpoi, lstSymbGr);
            // Eo scales Mo by ro. Example: ID=0.45 with "Ps" gives Mo=90500 and ro=0.83, so
            // Eo=75115.
            Eo = Mo == errorValue ? errorValue : ro * Mo;
            // The Mo == 0 test covers the ID path where no symbol group matches: DAJ_M0 then
            // averages an empty list to 0 and DAJ_param_beta returns 0, so dividing would give
            // NaN. Same example: M = 90500 / 0.9 ≈ 100555.56.
            M = Mo == errorValue ? errorValue : Mo == 0 ? 0 : Mo / beta;
            qi = DAJ_qi(ID, IL, SymbGr, lstSymbGr); //[kN/m2]


            ti = DAJ_ti(ID, IL, SymbGr, lstSymbGr);

            // WspMat follows Eo: it is 0.9 normally and errorValue when Eo is missing.
            WspMat = 0.9;

            if (Eo == errorValue) WspMat = errorValue;
            // Receives the converted nullables, so -1 counts as missing here too.
            czynosna = SPRADZ_CZY_NOSNA(ID, IL);

            return true;
        }

        #region Podzial na symbole pojednczyne
        /// <summary>
        /// Example: "Pg(B)/Gp" loses "(B)", splits on ',', '/' or '\\' into "Pg" and "Gp", then
        /// becomes ["PG","GP"] after uppercasing and removing spaces. Matching elsewhere uses
        /// List.Contains, so a part must equal a symbol exactly and "GP" never counts as "G".
        /// ToUpper follows the current culture.
        /// </summary>
        public static List<string> PODZIEL_SYMBOLE_GRUNTU(string symbGr)
        {
            string[] strArrToRemove = new string[] { "(A)", "(B)", "(C)", "(D)" };
            foreach (string item in strArrToRemove)
            {
                symbGr = symbGr.Replace(item, "");
            }
            List<string> symbGrLIST = SM_PODZIEL_NA_PODLANCUCHY(symbGr, new char[] { ',', '/', '\\' });

            var strList = symbGrLIST.Select(s => SM_WYMIEN_ZNAK(s.ToUpper(), " ", "")).ToList();
            return strList;
        }



        /// <summary>
        /// Markers are checked in the order A, B, C, D, so a string holding both "(B)" and "(A)"
        /// yields "A". No marker yields "", which selects no row in DAJ_M0, DAJ_SPOJNOSC and
        /// DAJ_KAT_TARCIA and falls to the default case in the beta, ro and wPoissona switches.
        /// </summary>
        public static string DAJ_SYMBOL_KONSOLIDACJI_SPOISTEGO(string symbGr)
        {
            if (symbGr.Contains("(A)"))
            {
                return "A";
            }
            else if (symbGr.Contains("(B)"))
            {
                return "B";
            }
            else if (symbGr.Contains("(C)"))
            {
                return "C";
            }
            else if (symbGr.Contains("(D)"))
            {
                return "D";
            }

            return "";
        }

        #endregion

        #region NASP
        public static double DAJ_WskaznikPlastycznosci(string SymbGr)
        {
            // tabela 1
            List<string> slsymbGr = PODZIEL_SYMBOLE_GRUNTU(SymbGr);
            // Each condition adds at most one value, even when both of its symbols are present,
            // and a part repeated in the list counts once. The result is the mean rounded to two
            // places: ["PG","GP"] gives (5+15)/2 = 10. With no recognised part the result is 0.
            List<double> lstIP = new List<double>();

            if (slsymbGr.Contains("Ż") || slsymbGr.Contains("PO")) lstIP.Add(1);
            if (slsymbGr.Contains("PR") || slsymbGr.Contains("PS")) lstIP.Add(1);
            if (slsymbGr.Contains("PD") || slsymbGr.Contains("PPI")) lstIP.Add(1);
            if (slsymbGr.Contains("ŻG") || slsymbGr.Contains("POG")) lstIP.Add(5);
            if (slsymbGr.Contains("PG")) lstIP.Add(5);
            if (slsymbGr.Contains("PIP")) lstIP.Add(5);
            if (slsymbGr.Contains("PI")) lstIP.Add(5);
            if (slsymbGr.Contains("GP")) lstIP.Add(15);
            if (slsymbGr.Contains("G")) lstIP.Add(15);
            if (slsymbGr.Contains("GPI")) lstIP.Add(15);
            if (slsymbGr.Contains("NM")) lstIP.Add(15);
            if (slsymbGr.Contains("GPZ")) lstIP.Add(25);
            if (slsymbGr.Contains("GZ")) lstIP.Add(25);
            if (slsymbGr.Contains("GPIZ")) lstIP.Add(25);
            if (slsymbGr.Contains("IP")) lstIP.Add(35);
            if (slsymbGr.Contains("I")) lstIP.Add(35);
            if (slsymbGr.Contains("IPI")) lstIP.Add(35);

            return lstIP.Any() ? Math.Round(lstIP.Average(), 2) : 0;
        }

        /// <summary>
        /// Sprawdza czy grunt jest nosny, czyli: ID >= 0.2, a gdy brak ID: IL <= 0.8
        /// </summary>
        /// <param name="iD"></param>
        /// <param name="iL"></param>
        /// <returns></returns>
        public static bool SPRADZ_CZY_NOSNA(double? iD, double? iL)
        {
            // ID takes precedence when both are given. The bounds are inclusive, so ID=0.2 or
            // IL=0.8 still gives true.
            if (!iD.HasValue && !iL.HasValue)
            {
                return false;
            }

            // Sprawdza czy iD jest nullem
            // Jak jest nullem to sprawdza wylacznie iL
            if (!iD.HasValue)
            {
                var dIl = (double)iL;
                return dIl > 0.8 ? false : true;
            }
            else
            {
                var dID = (double)iD;
                return dID < 0.2 ? false : true;
            }
        }

        /// <summary>
        /// On the ID path each curve is given by its values at ID 1, 0.67, 0.33 and 0.2. On the IL
        /// path each curve is given by its values below 0, at 0, at 0.5 and at 0.75. Every matched
        /// group adds its curve value and the mean is rounded to two places. No match, or both ID
        /// and IL given, gives errorValue. Example: ID=0.5 with "Ps" reads the second curve between
        /// 0.33 and 0.67: 47 + (74−47)·0.17/0.34 = 60.5.
        /// </summary>
        public static double DAJ_ti(double? iD, double? iL, string SymbGr, List<string> lstSymbGr)
        {
            if (!iD.HasValue && !iL.HasValue)
            {
                return errorValue;
            }
            else if (!iL.HasValue)
            {
                double dID = (double)iD;
                double ti1 = DAJ_ti_ID(dID, 165, 110, 74, 59);
                double ti2 = DAJ_ti_ID(dID, 132, 74, 47, 34);
                double ti3 = DAJ_ti_ID(dID, 100, 62, 31, 22);
                double ti4 = DAJ_ti_ID(dID, 75, 45, 25, 16);

                List<double> lstti = new List<double>();
                if (lstSymbGr.Contains("Ż") || lstSymbGr.Contains("PO")) lstti.Add(ti1);
                if (lstSymbGr.Contains("PR") || lstSymbGr.Contains("PS")) lstti.Add(ti2);
                if (lstSymbGr.Contains("PD")) lstti.Add(ti3);
                if (lstSymbGr.Contains("PPI") || lstSymbGr.Contains("NMP")) lstti.Add(ti4);

                return lstti.Count > 0 ? Math.Round(lstti.Average(), 2) : errorValue;
            }
            else if (!iD.HasValue)
            {
                double dIL = (double)iL;
                double ti1 = DAJ_ti_IL(dIL, 134, 95, 67, 44);
                double ti2 = DAJ_ti_IL(dIL, 95, 50, 31, 14);
                double ti3 = DAJ_ti_IL(dIL, 95, 50, 25, 11);
                double ti4 = DAJ_ti_IL(dIL, 65, 30, 16, 7);
                // This curve is 0 from IL=0.5 upward, so "NM" groups pull a mixed average down
                // there.
                double ti5 = DAJ_ti_IL(dIL, 48, 18, 0, 0);

                List<double> lstti = new List<double>();
                if (lstSymbGr.Contains("ŻG") || lstSymbGr.Contains("POG")) lstti.Add(ti1);
                if (lstSymbGr.Contains("PG") || lstSymbGr.Contains("GP") || lstSymbGr.Contains("G") || lstSymbGr.Contains("GPI")) lstti.Add(ti2);
                if (lstSymbGr.Contains("GPZ") || lstSymbGr.Contains("GZ") || lstSymbGr.Contains("GPIZ") || lstSymbGr.Contains("IP") || lstSymbGr.Contains("I") || lstSymbGr.Contains("IPI")) lstti.Add(ti3);
                if (lstSymbGr.Contains("PI") || lstSymbGr.Contains("PIP")) lstti.Add(ti4);
                if (lstSymbGr.Contains("NM") || lstSymbGr.Contains("NMG") || lstSymbGr.Contains("NMPI") || lstSymbGr.Contains("NMP")) lstti.Add(ti5);

                return lstti.Count > 0 ? Math.Round(lstti.Average(), 2) : errorValue;
            }

            return errorValue;
        }

        /// <summary>
        /// Same structure as DAJ_ti with its own tables, but the averaging goes through LP_SREDNIA
        /// without rounding. Example: ID=0.67 with "Ż" lands on the start of the top segment and
        /// gives 5100.
        /// </summary>
        public static double DAJ_qi(double? iD, double? iL, string symbGr, List<string> lstSymbGr)
        {
            double qi = errorValue;

            List<double> lstqi = new List<double>();
            if (!iD.HasValue && !iL.HasValue)
            {
                qi = errorValue;
            }
            else if (!iL.HasValue)
            { // mamy ID
                double dID = (double)iD;
                double qi1 = Daj_qi_ID(dID, 7750, 5100, 3000, 1950);
                double qi2 = Daj_qi_ID(dID, 5850, 3600, 2150, 1450);
                double qi3 = Daj_qi_ID(dID, 4100, 2700, 1650, 1050);
                double qi4 = Daj_qi_ID(dID, 3350, 2100, 1150, 700);

                lstqi = new List<double>();
                if (lstSymbGr.Contains("Ż") || lstSymbGr.Contains("PO")) lstqi.Add(qi1);
                if (lstSymbGr.Contains("PR") || lstSymbGr.Contains("PS")) lstqi.Add(qi2);
                if (lstSymbGr.Contains("PD")) lstqi.Add(qi3);
                if (lstSymbGr.Contains("PPI") || lstSymbGr.Contains("NMP")) lstqi.Add(qi4);

                qi = lstqi.Count > 0 ? LP_SREDNIA(lstqi) : errorValue;

            }
            else if (!iD.HasValue)
            {
                double dIL = (double)iL;
                double qi1 = Daj_qi_IL(dIL, 4150, 2750, 1650, 850);
                double qi2 = Daj_qi_IL(dIL, 2750, 1950, 850, 450);
                double qi3 = Daj_qi_IL(dIL, 2800, 1950, 800, 400);
                double qi4 = Daj_qi_IL(dIL, 1850, 1250, 500, 250);
                // An all-zero row, so "NM" groups contribute 0 and pull a mixed average down:
                // ["G","NM"] at IL=0.5 gives (850+0)/2 = 425.
                double qi5 = Daj_qi_IL(dIL, 0, 0, 0, 0);

                lstqi = new List<double>();
                if (lstSymbGr.Contains("ŻG") || lstSymbGr.Contains("POG")) lstqi.Add(qi1);
                if (lstSymbGr.Contains("PG") || lstSymbGr.Contains("GP") || lstSymbGr.Contains("G") || lstSymbGr.Contains("GPI")) lstqi.Add(qi2);
                if (lstSymbGr.Contains("GPZ") || lstSymbGr.Contains("GZ") || lstSymbGr.Contains("GPIZ") || lstSymbGr.Contains("IP") || lstSymbGr.Contains("I") || lstSymbGr.Contains("IPI")) lstqi.Add(qi3);
                if (lstSymbGr.Contains("PI") || lstSymbGr.Contains("PIP")) lstqi.Add(qi4);
                if (lstSymbGr.Contains("NM") || lstSymbGr.Contains("NMPI") || lstSymbGr.Contains("NMP")) lstqi.Add(qi5);

                qi = lstqi.Count > 0 ? LP_SREDNIA(lstqi) : errorValue;
            }

            return qi; // [kPa]
        }

        /// <summary>
        /// The ID path uses three curves tabulated at ID 0.2 to 1.0 in steps of 0.1. The IL path
        /// uses one row per consolidation letter, tabulated at IL 0 to 0.6 in steps of 0.1 plus
        /// 0.75. Example: ID=0.45 with "Ps" gives 83000 + (98000−83000)·0.05/0.1 = 90500.
        /// </summary>
        public static double DAJ_M0(double? iD, double? iL, string SymbGr, string SymbGrSpoi, List<string> lstSymbGr)
        {
            double Mo = errorValue;

            if (!iD.HasValue && !iL.HasValue)
            {
                Mo = errorValue;
            }
            else if (!iL.HasValue)
            {
                double dID = (double)iD;
                double M01 = DAJ_M0_ID(dID, 100000, 116000, 136000, 155000, 175000, 197000, 220000, 245000, 270000);
                double M02 = DAJ_M0_ID(dID, 55000, 69000, 83000, 98000, 112000, 130000, 150000, 176000, 205000);
                double M03 = DAJ_M0_ID(dID, 35000, 44000, 53000, 64000, 75000, 88000, 100000, 120000, 140000);


                List<double> lstM0 = new List<double>();
                if (lstSymbGr.Contains("Ż") || lstSymbGr.Contains("PO")) lstM0.Add(M01);
                if (lstSymbGr.Contains("PR") || lstSymbGr.Contains("PS")) lstM0.Add(M02);
                if (lstSymbGr.Contains("PD") || lstSymbGr.Contains("PPI")) lstM0.Add(M03);
                // With no matching group LP_SREDNIA returns 0, not errorValue.
                // DAJ_PARAMETRY_GEOTECHNICZNE then sets M to 0 instead of dividing by beta.
                Mo = LP_SREDNIA(lstM0);

            }
            else if (!iD.HasValue)
            {
                double dIL = (double)iL;
                double Mo0 = 0;
                if (SymbGrSpoi == "A")
                {
                    Mo0 = DAJ_M0_IL(dIL, 80000, 60000, 45000, 35000, 28000, 23000, 18000, 14000);
                }
                else if (SymbGrSpoi == "B")
                {
                    Mo0 = DAJ_M0_IL(dIL, 65000, 47000, 37000, 29000, 23000, 20000, 16000, 12500);
                }
                else if (SymbGrSpoi == "C")
                {
                    Mo0 = DAJ_M0_IL(dIL, 48000, 37000, 30000, 23000, 18500, 15000, 12500, 9000);
                }
                else if (SymbGrSpoi == "D")
                {
                    Mo0 = DAJ_M0_IL(dIL, 40000, 31500, 24000, 19000, 15000, 12500, 10000, 7500);
                }

                // A missing letter leaves Mo0 at 0 and gives errorValue. A table value that comes
                // out exactly 0 is reported the same way.
                if (Mo0 != 0)
                {
                    Mo = Mo0;
                }
                else
                {
                    Mo = errorValue;
                }
            }


            return Mo; //[kPa]

        }

        #region tabela 4...6
        /// <summary>
        /// Reads only IL; ID plays no part. A missing IL or a missing letter yields 0, not
        /// errorValue. Example: letter B at IL=0.25 gives 32 + (28−32)·0.05/0.1 = 30.
        /// </summary>
        public static double DAJ_SPOJNOSC(double? iL, string SymbGr, string SymbGrSpoi)
        {
            double C = 0;
            List<string> lstSymbGr = PODZIEL_SYMBOLE_GRUNTU(SymbGr);

            if (!iL.HasValue)
            {
                C = 0;
            }
            else if (!!iL.HasValue)
            { // mamy IL
                double dIL = (double)iL;
                if (SymbGrSpoi == "A")
                {
                    C = DAJ_SPOJNOSC_IL(dIL, 50, 44, 39, 35, 32, 28, 24, 20);
                }
                else if (SymbGrSpoi == "B")
                {
                    C = DAJ_SPOJNOSC_IL(dIL, 40, 36, 32, 28, 25, 22, 18, 15);
                }
                else if (SymbGrSpoi == "C")
                {
                    C = DAJ_SPOJNOSC_IL(dIL, 30, 22, 17, 13, 10, 8, 7, 5);
                }
                else if (SymbGrSpoi == "D")
                {
                    C = DAJ_SPOJNOSC_IL(dIL, 60, 55, 49, 44, 39, 36, 32, 26);
                }

                if (C != 0)
                {
                    // Rounded to one decimal place.
                    C = Math.Round(C, 1);
                }


            }
            return C; //[kPa]

        }

        /// <summary>
        /// Piecewise linear through IL 0, 0.1, …, 0.6 and 0.75. LP_INTERPOL does not clamp, so
        /// values below 0 extend the first segment and values above 0.75 extend the last one. For
        /// example, IL=−0.1 on row A gives 50 + 6 = 56. iL must hold a value, because casting a
        /// null nullable throws InvalidOperationException.
        /// </summary>
        public static double DAJ_SPOJNOSC_IL(double? iL,
            double IL00, double IL10, double IL20,
            double IL30, double IL40, double IL50,
            double IL60, double IL75)
        {
            double dIL = (double)iL;
            double C = 0;
            if (dIL < 0.1)
            {
                C = LP_INTERPOL(dIL, 0, 0.1, IL00, IL10);
            }
            else if (dIL < 0.2)
            {
                C = LP_INTERPOL(dIL, 0.1, 0.2, IL10, IL20);
            }
            else if (dIL < 0.3)
            {
                C = LP_INTERPOL(dIL, 0.2, 0.3, IL20, IL30);
            }
            else if (dIL < 0.4)
            {
                C = LP_INTERPOL(dIL, 0.3, 0.4, IL30, IL40);
            }
            else if (dIL < 0.5)
            {
                C = LP_INTERPOL(dIL, 0.4, 0.5, IL40, IL50);
            }
            else if (dIL < 0.6)
            {
                C = LP_INTERPOL(dIL, 0.5, 0.6, IL50, IL60);
            }
            else
            {
                C = LP_INTERPOL(dIL, 0.6, 0.75, IL60, IL75);
            }

            return C;
        }

        #endregion


        /// <summary>
        /// Tablica 3
        /// </summary>
        /// <param name="iD"></param>
        /// <param name="iL"></param>
        /// <param name="SymbGr"></param>
        /// <param name="SymbGrSpoi"></param>
        /// <returns></returns>
        public static double DAJ_KAT_TARCIA(double? iD, double? iL, string SymbGr, string SymbGrSpoi)
        {
            // On the ID path each group's value lies on a straight line from ID 0.2 to 1, and the
            // matched values are averaged with LP_SREDNIA. ID=0.6 with "Ps" gives 31 +
            // (36−31)·0.4/0.8 = 33.5. On the IL path the letter picks a line from IL 0 to 0.75. No
            // letter, no matching ID group, or both ID and IL given returns errorValue.
            double fi = 0;
            double fi_ID_pia = 0;
            double fi_ID_pyl = 0;
            double fi_ID_gli = 0;
            List<double> lstFi = new List<double>();
            List<string> lstSymbGr = PODZIEL_SYMBOLE_GRUNTU(SymbGr);

            if (!iD.HasValue && !iL.HasValue)
            {
                return errorValue;
            }
            else if (!iL.HasValue)
            { // mamy ID
                double dID = (double)iD;
                fi_ID_pia = DAJ_katTarcia_ID(dID, 36.3, 42);
                fi_ID_pyl = DAJ_katTarcia_ID(dID, 31, 36);
                fi_ID_gli = DAJ_katTarcia_ID(dID, 29, 33);
                if (lstSymbGr.Contains("Ż") || lstSymbGr.Contains("PO")) { lstFi.Add(fi_ID_pia); }
                if (lstSymbGr.Contains("PR") || lstSymbGr.Contains("PS")) { lstFi.Add(fi_ID_pyl); }
                if (lstSymbGr.Contains("PD") || lstSymbGr.Contains("PPI")) { lstFi.Add(fi_ID_gli); }

                return lstFi.Count > 0 ? LP_SREDNIA(lstFi) : errorValue;
            }
            else if (!iD.HasValue)
            {
                double dIL = (double)iL;
                if (SymbGrSpoi == "A") fi = DAJ_katTarcia_IL(dIL, 25, 12);
                else if (SymbGrSpoi == "B") fi = DAJ_katTarcia_IL(dIL, 22, 8);
                else if (SymbGrSpoi == "C") fi = DAJ_katTarcia_IL(dIL, 18, 6);
                else if (SymbGrSpoi == "D") fi = DAJ_katTarcia_IL(dIL, 13, 3);

                if (!String.IsNullOrEmpty(SymbGrSpoi)) return fi;
            }

            return errorValue;
        }

        /// <summary>
        /// Uses step tables, not interpolation. ID has thresholds at 0.24 and 0.68, IL has
        /// thresholds at 0, 0.25 and 0.5, and NM-type parts add a fixed 16. Matched values are
        /// averaged with Enumerable.Average. When both ID and IL are present neither branch runs
        /// and the result stays 0. Example: IL=0.3 with "G" gives 20.5.
        /// </summary>
        public static double DAJ_CIEZAR_OBJETOSCIOWY(double? ID, double? IL, string SymbGr)
        {
            double ciezarObj = 0;
            List<string> lstSymbGr = PODZIEL_SYMBOLE_GRUNTU(SymbGr);
            if (!ID.HasValue && !IL.HasValue)
            {
                ciezarObj = errorValue;
            }
            else if (!IL.HasValue)
            { // mamy ID
                double ciezObj_ID_gli = DAJ_ciezObj_ID(ID, 20, 19, 18.5);
                double ciezObj_ID_pyl = DAJ_ciezObj_ID(ID, 19, 18.5, 18);
                double ciezObj_ID_pia = DAJ_ciezObj_ID(ID, 18.5, 17.5, 17);

                List<double> lstciezObj = new List<double>();
                if (lstSymbGr.Contains("Ż") || lstSymbGr.Contains("PO")) { lstciezObj.Add(ciezObj_ID_gli); }
                if (lstSymbGr.Contains("PR") || lstSymbGr.Contains("PS")) { lstciezObj.Add(ciezObj_ID_pyl); }
                if (lstSymbGr.Contains("PD") || lstSymbGr.Contains("PPI")) { lstciezObj.Add(ciezObj_ID_pia); }

                ciezarObj = errorValue;
                if (lstciezObj.Count > 0) ciezarObj = lstciezObj.Average();
            }
            else if (!ID.HasValue)
            {
                double ciezObj_IL_ZG = DAJ_ciezObj_IL(IL, 22.5, 22, 21, 20.5);
                double ciezObj_IL_PG = DAJ_ciezObj_IL(IL, 22, 21.5, 21, 20.5);
                double ciezObj_IL_PIP = DAJ_ciezObj_IL(IL, 21.5, 21, 20.5, 20);
                double ciezObj_IL_PI = DAJ_ciezObj_IL(IL, 21, 20.5, 20, 19.5);
                double ciezObj_IL_GP = DAJ_ciezObj_IL(IL, 22.5, 22, 21, 20);
                double ciezObj_IL_G = DAJ_ciezObj_IL(IL, 22, 21.5, 20.5, 19.5);
                double ciezObj_IL_GPI = DAJ_ciezObj_IL(IL, 21.5, 21, 20, 19);
                double ciezObj_IL_GPZ = DAJ_ciezObj_IL(IL, 22.5, 21.5, 20.5, 19.5);
                double ciezObj_IL_GZ = DAJ_ciezObj_IL(IL, 22, 21, 20, 19);
                double ciezObj_IL_GPIZ = DAJ_ciezObj_IL(IL, 21.5, 20, 19, 18);
                double ciezObj_IL_IP = DAJ_ciezObj_IL(IL, 22, 21, 19.5, 18);
                double ciezObj_IL_I = DAJ_ciezObj_IL(IL, 21.5, 20, 18.5, 17.5);
                double ciezObj_IL_IPI = DAJ_ciezObj_IL(IL, 20.5, 19, 18, 17);
                double ciezObj_IL_NM = 16;


                List<double> lstciezObj = new List<double>();
                if (lstSymbGr.Contains("ŻG") || lstSymbGr.Contains("POG")) { lstciezObj.Add(ciezObj_IL_ZG); }
                if (lstSymbGr.Contains("PG")) { lstciezObj.Add(ciezObj_IL_PG); }
                if (lstSymbGr.Contains("PIP")) { lstciezObj.Add(ciezObj_IL_PIP); }
                if (lstSymbGr.Contains("PI")) { lstciezObj.Add(ciezObj_IL_PI); }
                if (lstSymbGr.Contains("GP")) { lstciezObj.Add(ciezObj_IL_GP); }
                if (lstSymbGr.Contains("G")) { lstciezObj.Add(ciezObj_IL_G); }
                if (lstSymbGr.Contains("GPI")) { lstciezObj.Add(ciezObj_IL_GPI); }
                if (lstSymbGr.Contains("GPZ")) { lstciezObj.Add(ciezObj_IL_GPZ); }
                if (lstSymbGr.Contains("GZ")) { lstciezObj.Add(ciezObj_IL_GZ); }
                if (lstSymbGr.Contains("GPIZ")) { lstciezObj.Add(ciezObj_IL_GPIZ); }
                if (lstSymbGr.Contains("IP")) { lstciezObj.Add(ciezObj_IL_IP); }
                if (lstSymbGr.Contains("I")) { lstciezObj.Add(ciezObj_IL_I); }
                if (lstSymbGr.Contains("IPI")) { lstciezObj.Add(ciezObj_IL_IPI); }
                if (lstSymbGr.Contains("NM") || lstSymbGr.Contains("NMPI") || lstSymbGr.Contains("NMP") || lstSymbGr.Contains("NMG")) { lstciezObj.Add(ciezObj_IL_NM); }

                ciezarObj = errorValue;
                if (lstciezObj.Count > 0) ciezarObj = lstciezObj.Average(); // kN/m3
            }
            return ciezarObj; // kN/m3
        }

        /// <summary>
        /// On the ID path it matches the same three groups as DAJ_M0, so it is 0 exactly when Mo is
        /// 0 there. On the IL path the letter chooses a constant, and no letter gives 1. Neither
        /// value, or both, leaves it at 0.
        /// </summary>
        public static double DAJ_param_beta(double? iD, double? iL, string SymbGr, string SymbGrSpoi, List<string> lstSymbGr)
        {
            double beta = 0;

            if (!iD.HasValue && !iL.HasValue)
            {
                beta = 0;
            }
            else if (!iL.HasValue)
            {
                List<double> lstBeta = new List<double>();
                if (lstSymbGr.Contains("Ż") || lstSymbGr.Contains("PO")) lstBeta.Add(1);
                if (lstSymbGr.Contains("PR") || lstSymbGr.Contains("PS")) lstBeta.Add(0.9);
                if (lstSymbGr.Contains("PD") || lstSymbGr.Contains("PPI")) lstBeta.Add(0.8);

                beta = lstBeta.Count > 0 ? LP_SREDNIA(lstBeta) : 0;
            }
            else if (!iD.HasValue)
            {
                switch (SymbGrSpoi)
                {
                    case "A": beta = 0.9; break;
                    case "B": beta = 0.75; break;
                    case "C": beta = 0.6; break;
                    case "D": beta = 0.8; break;
                    default: beta = 1; break;
                }
            }

            return beta;
        }

        /// <summary>
        /// Uses the same selection scheme as DAJ_param_beta. A missing value, both values, or no
        /// ID-path match gives errorValue. On the IL path a missing letter defaults to 1.
        /// </summary>
        public static double DAJ_param_ro(double? iD, double? iL, string SymbGr, string SymbGrSpoi, List<string> lstSymbGr)
        {
            double ro = errorValue;

            if (!iD.HasValue && !iL.HasValue)
            {
                ro = errorValue;
            }
            else if (!iL.HasValue)
            {
                List<double> lstRo = new List<double>();
                if (lstSymbGr.Contains("Ż") || lstSymbGr.Contains("PO")) lstRo.Add(0.9);
                if (lstSymbGr.Contains("PR") || lstSymbGr.Contains("PS")) lstRo.Add(0.83);
                if (lstSymbGr.Contains("PD") || lstSymbGr.Contains("PPI")) lstRo.Add(0.74);

                ro = lstRo.Count > 0 ? LP_SREDNIA(lstRo) : errorValue;
            }
            else if (!iD.HasValue)
            {
                switch (SymbGrSpoi)
                {
                    case "A": ro = 0.83; break;
                    case "B": ro = 0.76; break;
                    case "C": ro = 0.7; break;
                    case "D": ro = 0.565; break;
                    default: ro = 1; break;
                }
            }

            return ro;
        }

        /// <summary>
        /// Uses the same scheme again with its own constants. A missing letter on the IL path falls
        /// back to 0.29, the same value as letter B.
        /// </summary>
        public static double DAJ_param_wPoissona(double? iD, double? iL, string SymbGr, string SymbGrSpoi, List<string> lstSymbGr)
        {
            double wPoissona = errorValue;

            if (!iD.HasValue && !iL.HasValue)
            {
                wPoissona = errorValue;
            }
            else if (!iL.HasValue)
            {
                List<double> lstPoissona = new List<double>();
                if (lstSymbGr.Contains("Ż") || lstSymbGr.Contains("PO")) lstPoissona.Add(0.2);
                if (lstSymbGr.Contains("PR") || lstSymbGr.Contains("PS")) lstPoissona.Add(0.25);
                if (lstSymbGr.Contains("PD") || lstSymbGr.Contains("PPI")) lstPoissona.Add(0.3);

                wPoissona = lstPoissona.Count > 0 ? LP_SREDNIA(lstPoissona) : errorValue;
            }
            else if (!iD.HasValue)
            {
                switch (SymbGrSpoi)
                {
                    case "A": wPoissona = 0.25; break;
                    case "B": wPoissona = 0.29; break;
                    case "C": wPoissona = 0.32; break;
                    case "D": wPoissona = 0.37; break;
                    default: wPoissona = 0.29; break;
                }
            }

            return wPoissona;
        }

        #region weDL_Point3_D


        /// <summary>
        /// Zwraca wspolrzedna Y dla punktu x pomiedzy 2ma punktami funkcji liniowej
        /// </summary>
        /// <param name="x"></param>
        /// <param name="x1"></param>
        /// <param name="x2"></param>
        /// <param name="y1"></param>
        /// <param name="y2"></param>
        /// <returns></returns>
        public static double LP_INTERPOL(double x, double x1, double x2, double y1, double y2)
        {
            // Evaluates the straight line through (x1,y1) and (x2,y2) at x with no clamping, so an
            // x outside the pair extrapolates. x2 may be below x1: the IL helpers pass descending
            // pairs such as (0.75, 0.5), and the slope sign still works out.
            double deltaX = x2 - x1;
            double deltaY = y2 - y1;
            //Zabezpieczenie przed dzieleniem przez 0
            if (deltaX == 0)
            {
                // LP_SREDNIA drops errorValue entries, so if one y equals errorValue the other y
                // is returned.
                return LP_SREDNIA(new List<double>() { y1, y2 });
            }

            return y1 + (deltaY / deltaX) * (x - x1);
        }

        /// <summary>
        /// Below ID 0.2 the value runs linearly from 0 at ID=0, and above 1 the top segment is
        /// extended. Example: ID=0.1 with t_0_20=34 gives 17.
        /// </summary>
        public static double DAJ_ti_ID(double? iD, double t_1, double t_0_67,
            double t_0_33, double t_0_20)
        {
            double dID = (double)iD;
            if (dID < 0.2)
            {
                return LP_INTERPOL(dID, 0, 0.2, 0, t_0_20);
            }
            else if (dID < 0.33)
            {
                return LP_INTERPOL(dID, 0.2, 0.33, t_0_20, t_0_33);
            }
            else if (dID < 0.67)
            {
                return LP_INTERPOL(dID, 0.33, 0.67, t_0_33, t_0_67);
            }
            else
            {
                return LP_INTERPOL(dID, 0.67, 1, t_0_67, t_1);
            }
        }

        /// <summary>
        /// Negative IL returns t_pon0 unchanged. From 0 to 0.75 it interpolates through the values
        /// at 0, 0.5 and 0.75. Above 0.75 it falls toward 0 at IL=1 and goes negative beyond that.
        /// Example: IL=0.6 with (95,50,31,14) gives 14 + (31−14)·(0.6−0.75)/(0.5−0.75) = 24.2. A
        /// NaN fails every comparison and also ends at t_pon0.
        /// </summary>
        public static double DAJ_ti_IL(double iL, double t_pon0, double t_0,
            double t_0_50, double t_0_75)
        {
            double dIL = (double)iL;

            if (dIL < 0)
            {
                return t_pon0;
            }
            else
            {
                if (dIL > 0.75)
                {
                    return LP_INTERPOL(dIL, 1, 0.75, 0, t_0_75);
                }
                else if (dIL > 0.5)
                {
                    return LP_INTERPOL(dIL, 0.75, 0.5, t_0_75, t_0_50);
                }
                else if (dIL >= 0)
                {
                    return LP_INTERPOL(dIL, 0.5, 0, t_0_50, t_0);
                }
                else
                {
                    return t_pon0;
                }
            }
        }

        /// <summary>
        /// Uses the same breakpoints as DAJ_ti_ID, applied to the qi tables, including the drop to
        /// 0 below ID 0.2.
        /// </summary>
        public static double Daj_qi_ID(double? iD, double q_1, double q_0_67,
            double q_0_33, double q_0_20)
        {
            double dID = (double)iD;
            if (dID < 0.2)
            {
                return LP_INTERPOL(dID, 0, 0.2, 0, q_0_20);
            }
            else if (dID < 0.33)
            {
                return LP_INTERPOL(dID, 0.2, 0.33, q_0_20, q_0_33);
            }
            else if (dID < 0.67)
            {
                return LP_INTERPOL(dID, 0.33, 0.67, q_0_33, q_0_67);
            }
            else
            {
                return LP_INTERPOL(dID, 0.67, 1, q_0_67, q_1);
            }
        }

        /// <summary>
        /// Uses the same breakpoints as DAJ_ti_IL: the below-zero value is returned directly and
        /// the value reaches 0 at IL=1.
        /// </summary>
        public static double Daj_qi_IL(double? iL, double q_pon0, double q_0,
            double q_0_50, double q_0_75)
        {
            double dIL = (double)iL;

            if (dIL < 0)
            {
                return q_pon0;
            }
            else
            {
                if (dIL > 0.75)
                {
                    return LP_INTERPOL(dIL, 1, 0.75, 0, q_0_75);
                }
                else if (dIL > 0.5)
                {
                    return LP_INTERPOL(dIL, 0.75, 0.5, q_0_75, q_0_50);
                }
                else if (dIL >= 0)
                {
                    return LP_INTERPOL(dIL, 0.5, 0, q_0_50, q_0);
                }
                else
                {
                    return q_pon0;
                }
            }

        }

        /// <summary>
        /// Takes nine values at ID 0.2, 0.3, …, 1.0. Below 0.2 the first segment is extended, so
        /// ID=0.1 on the row (100000, 116000, …) gives 84000.
        /// </summary>
        public static double DAJ_M0_ID(double? iD, double ID02, double ID03,
            double ID04, double ID05, double ID06, double ID07,
            double ID08, double ID09, double ID10)
        {
            double dID = (double)iD;
            double Mo = 0;

            if (dID < 0.3)
            {
                Mo = LP_INTERPOL(dID, 0.2, 0.3, ID02, ID03);
            }
            else if (dID < 0.4)
            {
                Mo = LP_INTERPOL(dID, 0.3, 0.4, ID03, ID04);
            }
            else if (dID < 0.5)
            {
                Mo = LP_INTERPOL(dID, 0.4, 0.5, ID04, ID05);
            }
            else if (dID < 0.6)
            {
                Mo = LP_INTERPOL(dID, 0.5, 0.6, ID05, ID06);
            }
            else if (dID < 0.7)
            {
                Mo = LP_INTERPOL(dID, 0.6, 0.7, ID06, ID07);
            }
            else if (dID < 0.8)
            {
                Mo = LP_INTERPOL(dID, 0.7, 0.8, ID07, ID08);
            }
            else if (dID < 0.9)
            {
                Mo = LP_INTERPOL(dID, 0.8, 0.9, ID08, ID09);
            }
            else
            {
                Mo = LP_INTERPOL(dID, 0.9, 1, ID09, ID10);
            }

            return Mo; //[kPa]

        }

        /// <summary>
        /// Uses the same breakpoints as DAJ_SPOJNOSC_IL. Example: row A at IL=0.7 gives 18000 +
        /// (14000−18000)·0.1/0.15 ≈ 15333.33.
        /// </summary>
        public static double DAJ_M0_IL(double? iL, double IL00, double IL10,
            double IL20, double IL30, double IL40, double IL50,
            double IL60, double IL75)
        {
            double dIL = (double)iL;
            double Mo = 0;
            if (dIL < 0.1)
            {
                Mo = LP_INTERPOL(dIL, 0, 0.1, IL00, IL10);
            }
            else if (dIL < 0.2)
            {
                Mo = LP_INTERPOL(dIL, 0.1, 0.2, IL10, IL20);
            }
            else if (dIL < 0.3)
            {
                Mo = LP_INTERPOL(dIL, 0.2, 0.3, IL20, IL30);
            }
            else if (dIL < 0.4)
            {
                Mo = LP_INTERPOL(dIL, 0.3, 0.4, IL30, IL40);
            }
            else if (dIL < 0.5)
            {
                Mo = LP_INTERPOL(dIL, 0.4, 0.5, IL40, IL50);
            }
            else if (dIL < 0.6)
            {
                Mo = LP_INTERPOL(dIL, 0.5, 0.6, IL50, IL60);
            }
            else
            {
                Mo = LP_INTERPOL(dIL, 0.6, 0.75, IL60, IL75);
            }

            return Mo; //[kPa]

        }



        /// <summary>
        /// A single line from (0.2, v0_2) to (1, v1_0). ID below 0.2 gives values below v0_2.
        /// </summary>
        public static double DAJ_katTarcia_ID(double? iD, double v0_2, double v1_0)
        {
            double dID = (double)iD;
            double val = LP_INTERPOL(dID, 0.2, 1, v0_2, v1_0);
            return val;
        }

        /// <summary>
        /// A single line from (0, v0_0) to (0.75, v0_75). For example, letter A at IL=0.375 gives
        /// 18.5.
        /// </summary>
        public static double DAJ_katTarcia_IL(double? iL, double v0_0, double v0_75)
        {
            double dIL = (double)iL;
            return LP_INTERPOL(dIL, 0, 0.75, v0_0, v0_75);
        }

        #endregion

        /// <summary>
        /// A step function: v1 above 0.68, v2 above 0.24 up to 0.68, and v3 at 0.24 or less. The
        /// boundary values themselves fall to the lower step.
        /// </summary>
        public static double DAJ_ciezObj_ID(double? iD, double v1, double v2, double v3)
        {
            double dID = (double)iD;
            if (dID > 0.68)
            {
                return v1;
            }
            else if (dID > 0.24)
            {
                return v2;
            }
            else
            {
                return v3;
            }
        }

        /// <summary>
        /// A step function: v1 for IL below 0, v2 for 0 up to 0.25, v3 for 0.25 up to 0.5, and v4
        /// from 0.5 upward.
        /// </summary>
        public static double DAJ_ciezObj_IL(double? iL, double v1, double v2, double v3, double v4)
        {
            double dIL = (double)iL;
            if (dIL < 0)
            {
                return v1;
            }
            else if (dIL < 0.25)
            {
                return v2;
            }
            else if (dIL < 0.5)
            {
                return v3;
            }
            else
            {
                return v4;
            }
        }

        #endregion



        #region weDL_Lista_2_3_D

        /// <summary>
        /// Removes errorValue entries from the caller's list in place before averaging, so the list
        /// passed in is changed. Returns 0 for an empty list or one holding only errorValue.
        /// Example: [9999, 30, 40] gives 35.
        /// </summary>
        public static double LP_SREDNIA(List<double> lstReal)
        {

            lstReal.RemoveAll(item => item == errorValue);

            if (lstReal.Count > 0)
            {
                double sum = 0;
                foreach (var item in lstReal)
                {
                    sum += item;
                }
                return sum / lstReal.Count;
            }
            else
            {
                return 0;
            }
        }

        #endregion

        #region weDL_Wartosc_I_2_D

        /// <summary>
        /// Zamienia w ciągu znaków wszystkie wystąpienia wzorca na podany zamiennik
        /// </summary>
        /// <param name="input"></param>
        /// <param name="patternToRemove"></param>
        /// <param name="replacement"></param>
        /// <returns></returns>
        public static string SM_WYMIEN_ZNAK(string input, string patternToRemove, string replacement)
        {
            // string.Replace swaps every ordinal occurrence. An empty patternToRemove throws
            // ArgumentException.
            return input.Replace(patternToRemove, replacement);
        }

        /// <summary>
        /// Podziel na podławcuchy
        /// </summary>
        /// <param name="string1"></param>
        /// <param name="separators"></param>
        /// <returns></returns>
        public static List<string> SM_PODZIEL_NA_PODLANCUCHY(string string1, char[] separators)
        {
            // Empty pieces are dropped before trimming, so a whitespace-only piece survives as "":
            // "Pg, ,Gp" gives ["Pg","","Gp"].
            List<string> list = string1.Split(separators, StringSplitOptions.RemoveEmptyEntries).ToList();

            for (int i = 0; i < list.Count; i++)
            {
                list[i] = list[i].Trim();
            }

            return list;
        }




        #endregion



    }
}
