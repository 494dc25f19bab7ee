/*
 * Data holder of three strings, three ints and one long, with no logic.
 */
namespace SolviRix.HH.API.Helpers;
public class TITSReturnValue
{
    public string sSKU { get; set; }
    public string sLot1 { get; set; }
    public int nSayi { get; set; }
    public string sTypes { get; set; }
    public int nSira { get; set; }
    public int nError { get; set; }
    public long nITSID { get; set; }
}
