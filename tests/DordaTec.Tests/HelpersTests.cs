/*
 * Checks the FO helpers. DeepClone must give a copy that shares nothing with the source. Array
 * addition and subtraction work element by element, giving null when the lengths differ or an
 * array is null. It also checks both Interpoluj overloads, the stable in-place SortObsCol
 * extension, that SetDateTimeId gives different ids, and subfolder paths ending with a separator.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using DordaTec;
using Xunit;

namespace DordaTec.Tests
{
    public class HelpersTests
    {
        [Fact]
        public void DeepCloneGivesAnIndependentCopy()
        {
            SoilsTable st = new SoilsTable();
            st.FillTableWithTestValues();
            SoilsTable copy = (SoilsTable)FO.DeepClone(st);
            copy.Table[0].Name = "Gp";
            copy.Table.RemoveAt(2);
            Assert.Equal("G", st.Table[0].Name);
            Assert.Equal(3, st.Table.Count);
            // Inside the clone, CurrentSoil still refers to the clone's own first soil, so
            // references within the object graph are kept.
            Assert.Same(copy.Table[0], copy.CurrentSoil);
        }

        [Fact]
        public void ArraysAreAddedAndSubtractedOnlyWhenLengthsMatch()
        {
            // 1 + 3 = 4 and 2 + 4 = 6; the subtraction gives 5 − 3 = 2 and 2 − 4 = −2.
            Assert.Equal(new double[] { 4, 6 }, FO.dodajTabliceOtejSamejDl(new double[] { 1, 2 }, new double[] { 3, 4 }));
            Assert.Equal(new double[] { 2, -2 }, FO.odejmijTabliceOtejSamejDl(new double[] { 5, 2 }, new double[] { 3, 4 }));
            Assert.Null(FO.dodajTabliceOtejSamejDl(new double[] { 1 }, new double[] { 1, 2 }));
            Assert.Null(FO.odejmijTabliceOtejSamejDl(new double[] { 1, 2 }, null));
        }

        [Fact]
        public void InterpolationByNodesAndByDistance()
        {
            // 2 lies halfway between the nodes 0 and 4, so the result is halfway between 10 and
            // 30.
            Assert.Equal(20, FO.Interpoluj(2, 0, 4, 10, 30));
            // A distance of 1 out of 4 gives 10 + 20 / 4 = 15.
            Assert.Equal(15, FO.Interpoluj(1, 4, 10, 30));
        }

        [Fact]
        public void SortObsColSortsInPlaceKeepingEqualKeysInOrder()
        {
            ObservableCollection<Tuple<int, string>> col = new ObservableCollection<Tuple<int, string>>
            {
                Tuple.Create(2, "a"), Tuple.Create(1, "b"), Tuple.Create(2, "c"), Tuple.Create(1, "d")
            };
            col.SortObsCol(t => t.Item1);
            // Keys 1 keep b before d, and keys 2 keep a before c, which shows the sort is stable.
            Assert.Equal("bdac", string.Concat(col.Select(t => t.Item2)));
        }

        [Fact]
        public void IdsDifferAndSubfolderPathEndsWithSeparator()
        {
            Assert.NotEqual(FO.SetDateTimeId(), FO.SetDateTimeId());
            string dir = Path.GetDirectoryName(typeof(FO).Assembly.Location);
            // The separator is a backslash and is always added at the end, with or without a
            // subfolder name.
            Assert.Equal(dir + "\\Testy\\", FO.DajSciezkeDoPodfolderuAplikacji("Testy"));
            Assert.Equal(dir + "\\", FO.DajSciezkeDoPodfolderuAplikacji());
        }
    }
}
