// Stand-in for the app's terrain services: the profile graph renderer and the waypoint heights
// lookup. No terrain data can be had here, so heights come from a plain rule (StandInFeet), and the
// graph is a blank PNG of the asked size, written by the Android stand-in's Bitmap.
namespace QuickPlan.Services
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Json;
    using System.Linq;
    using Android.Graphics;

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
        /// The graph itself is a renderer, which is not rebuilt: a blank PNG of width x height. Its deflate
        /// blocks are stored, so its size follows from the picture's size.
        /// </summary>
        public static byte[] BlankPng(int width, int height)
        {
            var png = new MemoryStream();
            Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888).Compress(Bitmap.CompressFormat.Png, 100, png);
            return png.ToArray();
        }
    }
}
