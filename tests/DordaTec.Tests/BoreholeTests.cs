/*
 * Checks BoreholeN in three ways: setting the terrain level fills each layer's bottom elevation
 * Z2r, and name and level events reach handlers added after construction; CopyData takes terrain
 * and layers but keeps the target's ID and name; and a copy made by FO.DeepClone can be changed
 * without touching the source.
 */
using System.Collections.Generic;
using System.Linq;
using DordaTec;
using DordaTec.Boreholes;
using Xunit;

namespace DordaTec.Tests
{
    public class BoreholeTests
    {
        /// <summary>
        /// Two layers, 0–1.2 and 1.2–4.5, taken from the first two sample soils.
        /// </summary>
        static BoreholeN Borehole(string name, SoilsTable st)
        {
            BoreholeN bh = new BoreholeN(name);
            bh.SoilLayers.Add(new SoilLayer(st.Table[0], 0, 1.2, 0));
            bh.SoilLayers.Add(new SoilLayer(st.Table[1], 1.2, 4.5, 0));
            return bh;
        }

        [Fact]
        public void TerrainLevelSetsLayerElevationsAndEventsFireAfterConstruction()
        {
            SoilsTable st = new SoilsTable();
            st.FillTableWithTestValues();
            BoreholeN bh = Borehole("BH-1", st);
            // A new borehole starts with a terrain level of 105.
            Assert.Equal(105, bh.TerrainLevel);
            List<string> names = new List<string>();
            List<double> levels = new List<double>();
            // The handlers are added after construction, so they see only the two changes below.
            bh.NameChangedEvent += (id, name) => names.Add(id + " " + name);
            bh.TerrainLevelChangedEvent += (id, level) => levels.Add(level);

            bh.Name = "BH-2";
            bh.TerrainLevel = 100;

            Assert.Equal(new[] { bh.ID_BH_CPT + " BH-2" }, names);
            Assert.Equal(new[] { 100.0 }, levels);
            // 100 − 1.2 = 98.8 and 100 − 4.5 = 95.5.
            Assert.Equal(new[] { 98.8, 95.5 }, bh.SoilLayers.Select(l => l.Z2r));
            // 4.5 − 1.2 = 3.3.
            Assert.Equal(new[] { 1.2, 3.3 }, bh.SoilLayers.Select(l => l.Thickness));
        }

        [Fact]
        public void CopyDataCopiesTerrainAndLayersButKeepsIdAndName()
        {
            SoilsTable st = new SoilsTable();
            st.FillTableWithTestValues();
            BoreholeN source = Borehole("Źródło", st);
            source.TerrainLevel = 120;
            BoreholeN target = new BoreholeN("Cel");
            // This layer should be replaced, not kept, so the count after CopyData is 2.
            target.SoilLayers.Add(new SoilLayer(st.Table[2], 0, 9, 0));
            string id = target.ID_BH_CPT;

            target.CopyData(source);

            Assert.Equal(120, target.TerrainLevel);
            Assert.Equal(id, target.ID_BH_CPT);
            Assert.Equal("Cel", target.Name);
            Assert.Equal(2, target.SoilLayers.Count);
            for (int i = 0; i < 2; i++)
            {
                SoilLayer a = source.SoilLayers[i], b = target.SoilLayers[i];
                // The layers are new objects, yet they refer to the same Soil instances.
                Assert.NotSame(a, b);
                Assert.Same(a.Soil, b.Soil);
                Assert.Equal(new[] { a.Z1, a.Z2, a.Z2r, a.Thickness }, new[] { b.Z1, b.Z2, b.Z2r, b.Thickness });
            }
        }

        [Fact]
        public void DeepClonedBoreholeTakesNewNameAndTerrainLevel()
        {
            SoilsTable st = new SoilsTable();
            st.FillTableWithTestValues();
            BoreholeN bh = Borehole("BH-1", st);
            BoreholeN copy = (BoreholeN)FO.DeepClone(bh);

            copy.Name = "BH-1a";
            copy.TerrainLevel = 110;

            // 110 − 1.2 = 108.8 and 110 − 4.5 = 105.5.
            Assert.Equal(new[] { 108.8, 105.5 }, copy.SoilLayers.Select(l => l.Z2r));
            Assert.Equal("BH-1", bh.Name);
            Assert.Equal(105, bh.TerrainLevel);
            // The source still shows Z2r 0 even though its level is 105, because layers added
            // before any TerrainLevel is set have no elevation filled in.
            Assert.Equal(new[] { 0.0, 0.0 }, bh.SoilLayers.Select(l => l.Z2r));
        }
    }
}
