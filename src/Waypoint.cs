namespace QuickPlan.Source
{
    /// <summary>
    /// One row of the waypoint list, filled from Globals.LatestWaypoints and, for MaxLegAltFeet,
    /// from the height service.
    /// </summary>
    public class Waypoint
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public double Lat { get; set; }
        public double Lon { get; set; }
        public double Distance { get; set; }
        public double HeadingTrue { get; set; }
        public double HeadingMag { get; set; }
        /// <summary>
        /// Kept as a string so it can show "0" for departure and "?" when the height is unknown or
        /// failed.
        /// </summary>
        public string MaxLegAltFeet { get; set; }
        public int Kind { get; set; }                   // 100 = SID
        public string ExtraInfo { get; set; }           // usu leg or cum dist, but could be SID entry, etc.
    }
}
