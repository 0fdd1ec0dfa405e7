/*
 * Checks KalkulatorParametrowPN and Soil.Calculate. It covers the full parameter sets of a
 * cohesionless soil found by ID and a cohesive soil found by IL, together with the inputs that set
 * the error flag. Further tests cover the errorValue branches of the single-parameter functions,
 * symbol splitting and averaging, the bearing thresholds, table interpolation and extrapolation,
 * and when isCohesive holds.
 */
using System.Collections.Generic;
using DordaTec;
using Xunit;

namespace DordaTec.Tests
{
    public class SoilParametersTests
    {
        /// <summary>
        /// The value that the calculator's functions return for a parameter they cannot compute.
        /// </summary>
        static double ev = KalkulatorParametrowPN.errorValue;

        [Fact]
        public void CohesionlessSoilByDensityIndex()
        {
            double IP = 0, gamma = 0, fi = 0, coh = 0, M0 = 0, E0 = 0, M = 0, q = 0, t = 0, m = 0;
            bool bearing = false;
            // ID 0.5 with IL -1, that is IL not given; the method fills the ref outputs and
            // returns true.
            Assert.True(KalkulatorParametrowPN.DAJ_PARAMETRY_GEOTECHNICZNE("Ps", 0.5, -1,
                ref IP, ref gamma, ref fi, ref coh, ref M0, ref E0, ref M, ref q, ref t, ref m, ref bearing));
            Assert.Equal(1, IP);
            Assert.Equal(18.5, gamma);
            Assert.Equal(32.875, fi, 6);
            Assert.Equal(0, coh);
            Assert.Equal(98000, M0, 6);
            Assert.Equal(81340, E0, 6);
            Assert.Equal(98000 / 0.9, M, 6);
            Assert.Equal(2875, q, 6);
            Assert.Equal(60.5, t, 6);
            Assert.Equal(0.9, m);
            Assert.True(bearing);

            // The flag is set to true in advance to show that Calculate clears it when all
            // parameters are found.
            Soil s = new Soil { Name = "Ps", ID = 0.5, IL = -1, errorsInAnyParameters = true };
            s.Calculate();
            Assert.Equal(98000, s.M0);
            Assert.Equal(81340, s.E0);
            // The calculator gives 98000 / 0.9 = 108888.9 for M, while the Soil property drops the
            // fraction.
            Assert.Equal(108888, s.M);
            Assert.Equal(2875, s.q);
            Assert.False(s.errorsInAnyParameters);
            Assert.False(s.isCohesive);
        }

        [Fact]
        public void CohesiveSoilByLiquidityIndexAndConsolidationLetter()
        {
            Soil s = new Soil { Name = "G(B)", ID = -1, IL = 0.3 };
            s.Calculate();
            Assert.Equal(15, s.IP);
            Assert.Equal(20.5, s.Gamma);
            Assert.Equal(16.4, s.Fi, 6);
            Assert.Equal(28, s.Coh, 6);
            Assert.Equal(29000, s.M0);
            Assert.Equal(22040, s.E0);
            Assert.Equal(38666, s.M);
            Assert.Equal(1290, s.q);
            Assert.Equal(38, s.t);
            Assert.Equal(0.9, s.Coef_m);
            Assert.True(s.IsBearing);
            Assert.False(s.errorsInAnyParameters);
            Assert.True(s.isCohesive);
        }

        [Theory]
        [InlineData("X", 0.5, -1)]   // unknown symbol
        [InlineData("Ps", 0.5, 0.3)] // both indices given
        [InlineData("G", -1, 0.3)]   // cohesive soil without a consolidation letter
        [InlineData("Ps", -1, -1)]   // no index at all
        public void ParametersThatCannotBeComputedSetTheErrorFlag(string symbol, double ID, double IL)
        {
            Soil s = new Soil { Name = symbol, ID = ID, IL = IL };
            s.Calculate();
            Assert.True(s.errorsInAnyParameters);
        }

        [Fact]
        public void ErrorValueBranchesOfSingleParameters()
        {
            // A cohesive symbol with IL but an empty consolidation letter.
            Assert.Equal(ev, KalkulatorParametrowPN.DAJ_KAT_TARCIA(null, 0.3, "G", ""));
            Assert.Equal(ev, KalkulatorParametrowPN.DAJ_M0(null, 0.3, "G", "", new List<string> { "G" }));
            // An unknown cohesionless symbol gives M0 0, not errorValue, and so M and E0 0.
            Assert.Equal(0, KalkulatorParametrowPN.DAJ_M0(0.5, null, "X", "", new List<string> { "X" }));
            // ti and qi need exactly one of the two indices: both given, or neither, gives
            // errorValue.
            Assert.Equal(ev, KalkulatorParametrowPN.DAJ_ti(0.5, 0.3, "Ps", new List<string> { "PS" }));
            Assert.Equal(ev, KalkulatorParametrowPN.DAJ_qi(null, null, "Ps", new List<string> { "PS" }));
            // The cohesive symbol G is given only a density index.
            Assert.Equal(ev, KalkulatorParametrowPN.DAJ_CIEZAR_OBJETOSCIOWY(0.5, null, "G"));
        }

        [Fact]
        public void SymbolsAreSplitAndMixedSymbolsAveraged()
        {
            // Symbols are split at commas and upper-cased, and the letter in parentheses is left
            // out; the next line extracts that letter.
            Assert.Equal(new List<string> { "PS", "PD" }, KalkulatorParametrowPN.PODZIEL_SYMBOLE_GRUNTU("Ps(B), pd"));
            Assert.Equal("B", KalkulatorParametrowPN.DAJ_SYMBOL_KONSOLIDACJI_SPOISTEGO("Ps(B), pd"));
            // Mixed symbols take the average: IP 1 for Ps and 15 for G gives 8.
            Assert.Equal(8, KalkulatorParametrowPN.DAJ_WskaznikPlastycznosci("Ps,G"));
            Assert.Equal(0, KalkulatorParametrowPN.DAJ_WskaznikPlastycznosci(""));
            // With 18.5 for Ps, a result of 18.75 means the weight for Ż is averaged in.
            Assert.Equal(18.75, KalkulatorParametrowPN.DAJ_CIEZAR_OBJETOSCIOWY(0.5, null, "Ps/Ż"));
            List<double> lst = new List<double> { 2, ev, 4 };
            // errorValue entries are skipped, so (2 + 4) / 2 = 3; a list holding only errorValue
            // gives 0.
            Assert.Equal(3, KalkulatorParametrowPN.LP_SREDNIA(lst));
            Assert.Equal(0, KalkulatorParametrowPN.LP_SREDNIA(new List<double> { ev }));
        }

        [Theory]
        [InlineData(0.2, -1, true)]
        [InlineData(0.19, -1, false)]
        [InlineData(-1, 0.8, true)]
        [InlineData(-1, 0.81, false)]
        [InlineData(-1, -1, false)]
        public void BearingFromDensityOrLiquidityIndex(double ID, double IL, bool bearing)
        {
            // Here -1 stands for a missing index and becomes null; the cases fit ID ≥ 0.2 or IL ≤
            // 0.8 as the bearing condition.
            Assert.Equal(bearing, KalkulatorParametrowPN.SPRADZ_CZY_NOSNA(ID == -1 ? (double?)null : ID, IL == -1 ? (double?)null : IL));
        }

        [Fact]
        public void TablesAreInterpolatedAndExtrapolated()
        {
            // 0.15 gives the midpoint of the second and third table values, 44 and 39.
            Assert.Equal(41.5, KalkulatorParametrowPN.DAJ_SPOJNOSC_IL(0.15, 50, 44, 39, 35, 32, 28, 24, 20), 6);
            // 0.25 gives the midpoint of the first two values, 100000 and 116000.
            Assert.Equal(108000, KalkulatorParametrowPN.DAJ_M0_ID(0.25, 100000, 116000, 136000, 155000, 175000, 197000, 220000, 245000, 270000), 6);
            // Past the end of the table the value is extrapolated to 8.4, below the last entry 14.
            // Below the start, the next line holds the first value, 95.
            Assert.Equal(8.4, KalkulatorParametrowPN.DAJ_ti_IL(0.85, 95, 50, 31, 14), 6);
            Assert.Equal(95, KalkulatorParametrowPN.DAJ_ti_IL(-0.1, 95, 50, 31, 14));
            Assert.Equal(29.5, KalkulatorParametrowPN.DAJ_ti_ID(0.1, 165, 110, 74, 59), 6);
            Assert.Equal(5, KalkulatorParametrowPN.LP_INTERPOL(3, 1, 1, 4, 6));
        }

        [Theory]
        [InlineData(-1, -1, 1, 5, true)]
        [InlineData(-1, -1, 15, 0, false)]
        [InlineData(0.5, -1, 1, 5, true)]
        [InlineData(0.5, -1, 1, 0, false)]
        [InlineData(-1, 0.3, 15, 0, true)]
        [InlineData(0.5, -1, 15, 0, true)]
        [InlineData(-1, 0.3, 1, 0, false)]
        public void CohesivenessFollowsEachSetter(double ID, double IL, int IP, double coh, bool cohesive)
        {
            // The cases fit this rule: cohesive when Coh > 0, or when IP is above 1 and ID or IL
            // is given. The second check shows that each setter updates the flag.
            Soil s = new Soil { ID = ID, IL = IL, IP = IP, Coh = coh };
            Assert.Equal(cohesive, s.isCohesive);
            s.IP = cohesive ? 1 : 15;
            s.Coh = cohesive ? 0 : 5;
            Assert.Equal(!cohesive, s.isCohesive);
        }
    }
}
