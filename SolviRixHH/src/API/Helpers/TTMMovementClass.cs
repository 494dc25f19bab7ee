/*
 * Data holder of a long id, two strings and two ints, with no logic.
 */
using SolviRix.HH.Core.Models.Pages;

namespace SolviRix.HH.API.Helpers;
public class TTMMovementClass
{
    public long nTMID { get; set; }
    public string sTMPLKA { get; set; }
    public int nTMTIP { get; set; }
    public string sTMNAKK { get; set; }
    public int nTMSTAT { get; set; }
}
