using System;

namespace QuickPlan.Source
{
    /// <summary>
    /// Magnetic variation from a spherical-harmonic model of the main geomagnetic field. Only model 1,
    /// IGRF 1990 (degree 10), is held; its secular variation carries it from 1990.0 to the date asked.
    /// </summary>
    public class MagVar
    {
        #region PRIVATE FIELDS

        // Schmidt semi-normalised coefficients in nT, per degree n = 1..10 in the order
        // g(n,0), g(n,1), h(n,1), ..., g(n,n), h(n,n): at epoch 1990.0 and at 1995.0.
        private static readonly int[] Igrf1990 =
        {
            -29775, -1848, 5406,
            -2131, 3059, -2279, 1686, -373,
            1314, -2239, -284, 1248, 293, 802, -352,
            939, 780, 247, 325, -240, -423, 84, 141, -299,
            -214, 353, 46, 245, 154, -109, -153, -165, -69, -36, 97,
            61, 65, -16, 59, 82, -178, 69, 3, -52, 18, 1, -96, 24,
            77, -64, -80, 2, -26, 26, 0, -1, 21, 5, 17, 9, -23, 0, -4,
            23, 5, 10, -1, -19, -10, 6, -12, -22, 3, 12, 4, 12, 2, -16, -6, -10,
            4, 9, -20, 1, 15, -12, 11, 9, -7, -4, -7, -2, 9, 7, 8, 1, -7, -6, 2,
            -3, -4, 2, 2, 1, -5, 3, -2, 6, 4, -4, 3, 0, 1, -2, 3, 3, 3, -1, 0, -6
        };

        private static readonly int[] Igrf1995 =
        {
            -29692, -1784, 5306,
            -2200, 3070, -2366, 1681, -413,
            1335, -2267, -262, 1249, 302, 759, -427,
            940, 780, 262, 290, -236, -418, 97, 122, -306,
            -214, 352, 46, 235, 165, -118, -143, -166, -55, -17, 107,
            68, 67, -17, 68, 72, -170, 67, -1, -58, 19, 1, -93, 36,
            77, -72, -69, 1, -25, 28, 4, 5, 24, 4, 17, 8, -24, -2, -6,
            25, 6, 11, -6, -21, -9, 8, -14, -23, 9, 15, 6, 11, -5, -16, -7, -4,
            4, 9, -20, 3, 15, -10, 12, 8, -6, -8, -8, -1, 8, 10, 5, -2, -8, -8, 3,
            -3, -6, 1, 2, 0, -4, 4, -1, 5, 4, -5, 2, -1, 2, -2, 5, 1, 1, -2, 0, -7
        };

        private const int MaxDegree = 10;

        private const double ReferenceRadiusKm = 6371.2;

        private const double Wgs84A = 6378.137;

        private const double Wgs84F = 1 / 298.257223563;

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Julian day number of a date with a two-digit year: under 50 is 20yy, otherwise 19yy.
        /// For example, (0, 5, 7) is 2000-05-07, day 2451672.
        /// </summary>
        public long yymmdd_to_julian_days(int yy, int mm, int dd)
        {
            long year = yy < 50 ? 2000 + yy : 1900 + yy;
            long a = (14 - mm) / 12;
            long y = year + 4800 - a;
            long m = mm + 12 * a - 3;
            return dd + (153 * m + 2) / 5 + 365 * y + y / 4 - y / 100 + y / 400 - 32045;
        }

        /// <summary>
        /// Magnetic variation in radians, east positive, at a geodetic (WGS84) position in radians, a height
        /// in km and a Julian day number. Only model 1 (IGRF 1990) exists. field receives, in nT, the
        /// geocentric B_r, B_theta, B_phi (0..2) and the geodetic north, east and down components X, Y, Z (3..5).
        /// </summary>
        public double SGMagVar(double latRad, double lonRad, double heightKm, long julianDays, int model, double[] field)
        {
            var years = (julianDays - yymmdd_to_julian_days(90, 1, 1)) / 365.25;

            // Geodetic to geocentric: radius and colatitude on the WGS84 ellipsoid.
            var e2 = Wgs84F * (2 - Wgs84F);
            var sinLat = Math.Sin(latRad);
            var cosLat = Math.Cos(latRad);
            var nu = Wgs84A / Math.Sqrt(1 - e2 * sinLat * sinLat);
            var rho = (nu + heightKm) * cosLat;
            var z = (nu * (1 - e2) + heightKm) * sinLat;
            var r = Math.Sqrt(rho * rho + z * z);
            var theta = Math.Atan2(rho, z);
            var cosT = Math.Cos(theta);
            var sinT = Math.Sin(theta);

            // Schmidt semi-normalised P(n,m)(cos theta) and dP/dtheta, by recursion in n for each m.
            var p = new double[MaxDegree + 1, MaxDegree + 1];
            var dp = new double[MaxDegree + 1, MaxDegree + 1];
            p[0, 0] = 1;
            for (var m = 0; m <= MaxDegree; m++)
            {
                if (m > 0)
                {
                    var k = m == 1 ? 1 : Math.Sqrt((2.0 * m - 1) / (2.0 * m));
                    p[m, m] = k * sinT * p[m - 1, m - 1];
                    dp[m, m] = k * (cosT * p[m - 1, m - 1] + sinT * dp[m - 1, m - 1]);
                }

                for (var n = m + 1; n <= MaxDegree; n++)
                {
                    var k1 = Math.Sqrt(n * n - m * m);
                    var k2 = n > m + 1 ? Math.Sqrt((n - 1) * (n - 1) - m * m) : 0;
                    var p2 = n > m + 1 ? p[n - 2, m] : 0;
                    var dp2 = n > m + 1 ? dp[n - 2, m] : 0;
                    p[n, m] = ((2 * n - 1) * cosT * p[n - 1, m] - k2 * p2) / k1;
                    dp[n, m] = ((2 * n - 1) * (cosT * dp[n - 1, m] - sinT * p[n - 1, m]) - k2 * dp2) / k1;
                }
            }

            // Field = -grad V, V = a * sum (a/r)^(n+1) * sum (g cos m.lon + h sin m.lon) * P(n,m).
            double br = 0, bt = 0, bp = 0;
            var i = 0;
            for (var n = 1; n <= MaxDegree; n++)
            {
                var ratio = Math.Pow(ReferenceRadiusKm / r, n + 2);
                for (var m = 0; m <= n; m++)
                {
                    var g = Coefficient(i++, years);
                    var h = m > 0 ? Coefficient(i++, years) : 0;
                    var cosM = Math.Cos(m * lonRad);
                    var sinM = Math.Sin(m * lonRad);
                    br += ratio * (n + 1) * (g * cosM + h * sinM) * p[n, m];
                    bt -= ratio * (g * cosM + h * sinM) * dp[n, m];
                    bp += ratio * m * (g * sinM - h * cosM) * p[n, m] / sinT;
                }
            }

            // Rotate the geocentric north and down components to the geodetic vertical.
            var psi = latRad - (Math.PI / 2 - theta);
            field[0] = br;
            field[1] = bt;
            field[2] = bp;
            field[3] = -bt * Math.Cos(psi) - br * Math.Sin(psi);
            field[4] = bp;
            field[5] = bt * Math.Sin(psi) - br * Math.Cos(psi);
            return Math.Atan2(field[4], field[3]);
        }

        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// The i-th IGRF 1990 coefficient carried from 1990.0 by its 1990-1995 secular variation.
        /// </summary>
        private static double Coefficient(int i, double yearsSince1990)
        {
            return Igrf1990[i] + (Igrf1995[i] - Igrf1990[i]) / 5.0 * yearsSince1990;
        }

        #endregion
    }
}
