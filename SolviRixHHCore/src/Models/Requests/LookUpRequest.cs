/*
 * Bundles lookup values whose strings all start empty and whose ints all start at zero, so no
 * member is null unless a caller assigns null.
 */
namespace SolviRix.HH.Core.Models.Requests
{
    public class LookUpRequest
    {
        public string sSirket { get; set; } = "";
        public string sDepo { get; set; } = "";
        public string sHarkod { get; set; } = "";
        public string sHartip { get; set; } = "";
        public string sParkod { get; set; } = "";
        public int sParDeg { get; set; } = 0;
        public int sUser { get; set; } = 0;
        public int nTip { get; set; } = 0;
        public string sField { get; set; } = "";
        public string sTable { get; set; } = "";
        public string sWhere { get; set; } = "";
    }
}
