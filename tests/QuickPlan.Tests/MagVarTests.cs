/*
 * Checks the magnetic variation model against reference values at three places, and checks the
 * two-digit-year day count that feeds it.
 */
using QuickPlan.Source;
using Xunit;

namespace QuickPlan.Tests
{
    public class MagVarTests
    {
        static double VariationDegrees(double lat, double lon)
        {
            var magVar = new MagVar();
            // Position goes in as radians at height 0 for year 00, month 5, day 7; the result is
            // radians as well.
            var radians = magVar.SGMagVar(lat.ToRadians(), lon.ToRadians(), 0, magVar.yymmdd_to_julian_days(0, 5, 07), 1, new double[6]);
            return radians.ToDegrees();
        }

        [Fact]
        public void Igrf1990GivesTheReferenceVariations()
        {
            Assert.InRange(VariationDegrees(51.4775, -0.4614), -3.8, -3.2);
            Assert.InRange(VariationDegrees(40.6398, -73.7789), -14.2, -13.6);
            Assert.InRange(VariationDegrees(-33.9461, 151.1772), 12.6, 13.2);
        }

        [Fact]
        public void TwoDigitYearsUnder50AreThe2000s()
        {
            var magVar = new MagVar();
            // 00-05-07 lies 128 days after 99-12-31 (31+29+31+30+7), so year 00 counts as the leap
            // year 2000 following 1999.
            Assert.Equal(2451672, magVar.yymmdd_to_julian_days(0, 5, 7));
            Assert.Equal(2451544, magVar.yymmdd_to_julian_days(99, 12, 31));
        }
    }
}
