// Stand-in for the app's terrain services: the profile graph renderer and the waypoint heights
// lookup. No terrain data can be had here, so heights come from a plain rule (StandInFeet), and the
// graph is a plain picture of those heights and the cruise altitude, sent as an uncompressed PNG.
namespace QuickPlan.Services
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Json;
    using System.Linq;

    internal static class Terrain
    {
        /// <summary>
        /// The plain rule, not terrain: feet = round(3000 + 2000 * sin(3 * lat) * cos(2 * lon)),
        /// lat and lon in degrees, so every height lies between 1000 and 5000 feet.
        /// </summary>
        public static int StandInFeet(double lat, double lon) =>
            (int)Math.Round(3000 + 2000 * Math.Sin(3 * lat * Math.PI / 180) * Math.Cos(2 * lon * Math.PI / 180));

        /// <summary>
        /// Body: the waypoints JSON [[lat,lon,"ident",...],...]. Reply: {"waypointsHeightFeet":
        /// [[lat,lon,"ident",feet],...]}, one entry per waypoint.
        /// </summary>
        public static string WaypointHeights(string waypointsJson)
        {
            var heights = new JsonArray(((JsonArray)JsonValue.Parse(waypointsJson)).Select(w =>
                (JsonValue)new JsonArray(w[0], w[1], w[2], new JsonPrimitive(StandInFeet((double)w[0], (double)w[1])))));
            return new JsonObject(new KeyValuePair<string, JsonValue>("waypointsHeightFeet", heights)).ToString();
        }

        /// <summary>
        /// A width x height RGB picture: sky, the stand-in ground along the route (heights joined by
        /// straight lines, waypoints evenly spaced), and a white line at the altitude.
        /// </summary>
        public static byte[] ProfileGraph(int width, int height, int altitude, string waypointsJson)
        {
            if (width < 1 || height < 1 || width > 4096 || height > 4096)
            {
                throw new ArgumentException("bad size");
            }

            List<int> feet;
            try
            {
                feet = ((JsonArray)JsonValue.Parse(waypointsJson)).Select(w => StandInFeet((double)w[0], (double)w[1])).ToList();
            }
            catch (Exception)
            {
                feet = new List<int>();     // no route: flat ground at 0 feet
            }

            var top = Math.Max(altitude, feet.DefaultIfEmpty(0).Max()) * 1.25 + 1;
            var pixels = new byte[width * height * 3];
            for (var x = 0; x < width; x++)
            {
                var t = feet.Count < 2 ? 0 : x * (feet.Count - 1.0) / Math.Max(1, width - 1);
                var i = Math.Min((int)t, Math.Max(0, feet.Count - 2));
                var ground = feet.Count == 0 ? 0 : feet.Count == 1 ? feet[0] : feet[i] + ((feet[i + 1] - feet[i]) * (t - i));
                var groundY = height - 1 - (int)(ground / top * (height - 1));
                var altitudeY = height - 1 - (int)(altitude / top * (height - 1));
                for (var y = 0; y < height; y++)
                {
                    var rgb = y == altitudeY ? new byte[] { 255, 255, 255 } : y >= groundY ? new byte[] { 120, 90, 50 } : new byte[] { 20, 40, 110 };
                    Buffer.BlockCopy(rgb, 0, pixels, ((y * width) + x) * 3, 3);
                }
            }

            return Png.Encode(width, height, 3, pixels);
        }
    }

    /// <summary>
    /// PNG writer: 8-bit RGB (3 channels) or RGBA (4), no filtering, zlib with stored (uncompressed)
    /// deflate blocks, CRC-32 per chunk and Adler-32 over the image data.
    /// </summary>
    internal static class Png
    {
        public static byte[] Encode(int width, int height, int channels, byte[] pixels)
        {
            var stride = width * channels;
            var raw = new byte[(stride + 1) * height];          // each row: filter 0, then its pixels
            for (var y = 0; y < height; y++)
            {
                Buffer.BlockCopy(pixels, y * stride, raw, (y * (stride + 1)) + 1, stride);
            }

            var zlib = new MemoryStream();
            zlib.WriteByte(0x78);
            zlib.WriteByte(0x01);
            for (var offset = 0; ;)
            {
                var n = Math.Min(65535, raw.Length - offset);
                var last = offset + n == raw.Length;
                zlib.Write(new byte[] { (byte)(last ? 1 : 0), (byte)n, (byte)(n >> 8), (byte)~n, (byte)(~n >> 8) }, 0, 5);
                zlib.Write(raw, offset, n);
                offset += n;
                if (last)
                {
                    break;
                }
            }

            uint a = 1, b = 0;
            foreach (var value in raw)
            {
                a = (a + value) % 65521;
                b = (b + a) % 65521;
            }

            zlib.Write(BigEndian((b << 16) | a), 0, 4);

            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var header = BigEndian((uint)width).Concat(BigEndian((uint)height)).Concat(new byte[] { 8, (byte)(channels == 4 ? 6 : 2), 0, 0, 0 });
            Chunk(png, "IHDR", header.ToArray());
            Chunk(png, "IDAT", zlib.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static void Chunk(Stream png, string type, byte[] data)
        {
            var typed = type.Select(c => (byte)c).Concat(data).ToArray();
            var crc = 0xFFFFFFFFu;
            foreach (var value in typed)
            {
                crc ^= value;
                for (var k = 0; k < 8; k++)
                {
                    crc = (crc >> 1) ^ (0xEDB88320u & (0u - (crc & 1)));
                }
            }

            png.Write(BigEndian((uint)data.Length), 0, 4);
            png.Write(typed, 0, typed.Length);
            png.Write(BigEndian(~crc), 0, 4);
        }

        private static byte[] BigEndian(uint value) => new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
    }
}
