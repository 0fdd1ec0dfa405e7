/*
 * Checks the sample soils, adding one more soil, and choosing the current soil by index.
 */
using DordaTec;
using Xunit;

namespace DordaTec.Tests
{
    public class SoilsTableTests
    {
        [Fact]
        public void SampleSoilsAddedSoilAndCurrentSoilByIndex()
        {
            SoilsTable st = new SoilsTable();
            st.FillTableWithTestValues();
            Assert.Equal(new[] { "G", "Ps", "Z" }, new[] { st.Table[0].Name, st.Table[1].Name, st.Table[2].Name });
            Assert.Same(st.Table[0], st.CurrentSoil);
            Assert.True(st.Table[0].isCohesive);
            Assert.False(st.Table[1].isCohesive);

            // The last argument, 77, becomes the SoilID "77", and the symbol Pd is also stored in
            // Name2.
            st.AddSingleSoilToTable("V", "Pd", 0.6, -1, 1, 18, 31, 0, 50000, 40000, 60000, 1500, 40, 0.9, true, 77);
            Assert.Equal(4, st.Table.Count);
            Assert.Equal("77", st.Table[3].SoilID);
            Assert.Equal("Pd", st.Table[3].Name2);

            st.CurrentSoilId = 3;
            Assert.Same(st.Table[3], st.CurrentSoil);
            // An index past the end and the index -1 both leave the current soil unchanged.
            st.CurrentSoilId = 4;
            Assert.Same(st.Table[3], st.CurrentSoil);
            st.CurrentSoilId = -1;
            Assert.Same(st.Table[3], st.CurrentSoil);
        }
    }
}
