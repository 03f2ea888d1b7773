/*
 * Holds one entry of the plan list: shown type and description, file path, plan key and icon path.
 */
namespace QuickPlan.Source
{
    using System.Json;

    public class Flightplan
    {
        #region PUBLIC PROPERTIES

        public string Type { get; set; }

        public string Description { get; set; }

        public string Filename { get; set; }

        public int Key { get; set; }

        public string IconFilename { get; set; }

        #endregion
    }
}
