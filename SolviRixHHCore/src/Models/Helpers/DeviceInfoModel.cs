/*
 * Holds descriptive strings about a device and the app running on it; none has a default, so any
 * property left unset stays null.
 */
namespace SolviRix.HH.Core.Models.Helpers
{
    public class DeviceInfoModel
    {
        public string LicenceUser { get; set; }
        public string DeviceID { get; set; }
        public string Model { get; set; }
        public string Manufacturer { get; set; }
        public string Name { get; set; }
        public string OSVersion { get; set; }
        public string Platform { get; set; }
        public string AppVersion { get; set; }
        public string Language { get; set; }
    }
}
