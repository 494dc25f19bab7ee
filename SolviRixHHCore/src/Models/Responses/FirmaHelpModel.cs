/*
 * Holds four string columns, CMMKOD, CMMUNV, CMOKOD and CIUTNT, all defaulting to null.
 */
namespace SolviRix.HH.Core.Models.Responses;

public class FirmaHelpModel
{
    public string CMMKOD { get; set; }
    public string CMMUNV { get; set; }
    public string CMOKOD { get; set; }
    public string CIUTNT { get; set; }
}
