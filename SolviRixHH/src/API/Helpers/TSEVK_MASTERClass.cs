/*
 * Data holder keyed by a long id, with no logic. Three strings are nullable, and dBASTAR reads as
 * DateTime.MinValue, not null, when never set.
 */
using SolviRix.HH.Core.Models.Pages;

namespace SolviRix.HH.API.Helpers;
public class TSEVK_MASTERClass
{
    public long id { get; set; }
    public int nSMSYIL { get; set; }
    public int nSMSNO { get; set; }
    public string sSMYKNO { get; set; }
    public int nSMSTIP { get; set; }
    public string sSMBKOD { get; set; }
    public string? sSMAPLK { get; set; }
    public DateTime dBASTAR { get; set; }
    public string? sHARTIP { get; set; }
    public string? sSMTTIP { get; set; }
}
