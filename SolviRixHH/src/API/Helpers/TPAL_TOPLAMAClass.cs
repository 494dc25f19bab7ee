/*
 * Data holder with no logic. nTSSIRA and sTSSTOK are explicitly set to 0, which equals their
 * defaults, and nTSPAL is a long.
 */
using SolviRix.HH.Core.Models.Pages;

namespace SolviRix.HH.API.Helpers;
public class TPAL_TOPLAMAClass
{
    public int nTSSIRA { get; set; } = 0;
    public string sTSSKU { get; set; }
    public long nTSPAL { get; set; }
    public string sTSLOTN { get; set; }
    public string sTSLOT2 { get; set; }
    public string sTSLOT3 { get; set; }
    public decimal sTSSTOK { get; set; } = 0;
}
