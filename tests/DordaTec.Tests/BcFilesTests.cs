/*
 * Checks .bc files by writing them through Save and reading them back, either with
 * Odczyt.OdczytajDaneZPlikuBC or with the GeoProject path constructor. Results are compared
 * against nested List<object> trees built with L, in which every value comes back as text. xUnit
 * creates a new instance for each test, so the constructor and Dispose give each test an empty
 * folder of its own and delete it, contents included, afterwards. The last test parses Lisp text
 * directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DordaTec;
using DordaTec.Boreholes;
using DordaTec.Files;
using Xunit;

namespace DordaTec.Tests
{
    public class BcFilesTests : IDisposable
    {
        /// <summary>
        /// The Guid in "N" format, 32 hex digits without dashes, keeps the folders of separate
        /// instances apart.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "DordaTec.Tests." + Guid.NewGuid().ToString("N"));

        public BcFilesTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Builds an expected list; Assert.Equal compares such lists item by item, nested lists
        /// included.
        /// </summary>
        static List<object> L(params object[] items)
        {
            return new List<object>(items);
        }

        [Fact]
        public void ProjectIsSavedInWindows1250AndOpenedAgain()
        {
            string path = Path.Combine(folder, "projekt.bc");
            // The names mix quotes, Polish letters and a trailing backslash, so a round trip shows
            // that escaping and the single-byte encoding both survive.
            GeoProject proj = new GeoProject("Przepust na rzece \"Łódka\"", "\"Opinia\" geotechniczna", @"Żółć Sp. z o.o., C:\Geo\");
            Save.SaveGeoProjectToBCFile(proj, path);

            byte[] bytes = File.ReadAllBytes(path);
            Assert.Contains((byte)0xA3, bytes); // Ł
            Assert.DoesNotContain((byte)0xC5, bytes); // no UTF-8 lead byte

            GeoProject opened = new GeoProject(path);
            Assert.Equal("Przepust na rzece \"Łódka\"", opened.NazwaZamierzeniaBudowlanego);
            Assert.Equal("\"Opinia\" geotechniczna", opened.NazwaOpracowanieGeo);
            Assert.Equal(@"Żółć Sp. z o.o., C:\Geo\", opened.NazwaFirmyGeo);
        }

        [Fact]
        public void ProjectWithoutFileHasEmptyNames()
        {
            // Nothing is written to this path; the constructor is expected to give three empty
            // strings rather than fail.
            GeoProject proj = new GeoProject(Path.Combine(folder, "brak.bc"));
            Assert.Equal("", proj.NazwaZamierzeniaBudowlanego);
            Assert.Equal("", proj.NazwaOpracowanieGeo);
            Assert.Equal("", proj.NazwaFirmyGeo);
        }

        [Fact]
        public void SoilsTableIsSavedAsOneListPerSoil()
        {
            string path = Path.Combine(folder, "grunty.bc");
            SoilsTable st = new SoilsTable();
            st.FillTableWithTestValues();
            Save.SaveTableToBCFile(path, st.Table, "123", "14.12.2026");

            List<object> data = Odczyt.OdczytajDaneZPlikuBC(path);
            // The three sample soils follow the number and the date, which makes five items.
            Assert.Equal(5, data.Count);
            Assert.Equal("123", data[0]);
            Assert.Equal("14.12.2026", data[1]);
            List<object> soil = (List<object>)data[2];
            // Each soil list starts with its SoilID, followed by name and value pairs in a fixed
            // order, all as text. The cohesive soil G has no density index, so ID is saved as "-".
            Assert.Equal(L(st.Table[0].SoilID, L("SymbWar", "I"), L("SymbGr", "G"), L("ID", "-"), L("IL", "0.6"), L("IP", "1"),
                L("CiezarObj", "19"), L("KatTarcia", "20"), L("Spojnosc", "12"), L("M", "15000"), L("Mo", "12000"), L("Eo", "20000"),
                L("q", "500"), L("ti", "20"), L("WspMat", "0.9"), L("czynosna", "Tak")), soil);
            // The second sample soil, Ps, has no IL, so the fifth item of its list holds "-".
            Assert.Equal(L("IL", "-"), ((List<object>)data[3])[4]);
        }

        [Fact]
        public void BoreholeIsSavedWithLayersTerrainAndEmptyWaterLists()
        {
            string path = Path.Combine(folder, "odwiert.bc");
            SoilsTable st = new SoilsTable();
            st.FillTableWithTestValues();
            BoreholeN bh = new BoreholeN("Otwór 1");
            bh.SoilLayers.Add(new SoilLayer(st.Table[0], 0, 0.3, 0));
            bh.SoilLayers.Add(new SoilLayer(st.Table[1], 0.3, 5.3, 0));
            bh.TerrainLevel = 110.5;
            Save.SaveOdwiertToBCFile(path, bh, st, "14.12.2026");

            List<object> data = Odczyt.OdczytajDaneZPlikuBC(path);
            // Miazszosc is the thickness, 5.3 − 0.3 = 5, and PoziomSpongu is the layer's Z2.
            // SymbGrOdw is the soil's name, pozOdw is the terrain level, and each empty water list
            // is written as nil.
            Assert.Equal(L(bh.ID_BH_CPT, "14.12.2026",
                L("lstWarstwGrOdw", L(
                    L(st.Table[0].SoilID, L("SymbGrOdw", "G"), L("Miazszosc", "0.3"), L("PoziomSpongu", "0.3")),
                    L(st.Table[1].SoilID, L("SymbGrOdw", "Ps"), L("Miazszosc", "5"), L("PoziomSpongu", "5.3")))),
                L("pozOdw", "110.5"), L("lstWoda1", "nil"), L("lstWoda2", "nil"), L("lstWoda3", "nil")), data);
        }

        [Fact]
        public void WaterReadingsOfOneKindAreSavedInOneList()
        {
            string path = Path.Combine(folder, "woda.bc");
            BoreholeN bh = new BoreholeN("Otwór 2");
            bh.WaterLevels.Add(new SoilWater());
            // The expected lists show that a reading with GraphType1 false goes to lstWoda2 and
            // not to lstWoda1. The one filtration goes to lstWoda3 as a single "0".
            bh.WaterLevels.Add(new SoilWater { GraphType1 = false });
            bh.WaterLevels.Add(new SoilWater());
            bh.WaterFiltrations.Add(new SoilWater());
            Save.SaveOdwiertToBCFile(path, bh, new SoilsTable(), "14.12.2026");

            List<object> data = Odczyt.OdczytajDaneZPlikuBC(path);
            Assert.Equal(L("lstWoda1", L(L("0", "0"), L("0", "0"))), data[4]);
            Assert.Equal(L("lstWoda2", L(L("0", "0"))), data[5]);
            Assert.Equal(L("lstWoda3", L("0")), data[6]);
        }

        [Fact]
        public void LispTextIsParsedIntoNestedLists()
        {
            // The leading newline is skipped, quoted text keeps its spaces and parentheses, the
            // number stays text, nil stays the string "nil", and () becomes an empty list.
            List<object> data = ParseLispToObject.ParseLispData("\n\"a b\"\n(x (\"c d (e)\" 1.5) nil ())");
            Assert.Equal(L("a b", L("x", L("c d (e)", "1.5"), "nil", L())), data);
        }
    }
}
