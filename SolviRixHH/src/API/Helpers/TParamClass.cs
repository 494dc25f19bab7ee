/*
 * Data holder of seven strings, one int and one decimal, with no logic. The strings are null until
 * assigned.
 */
namespace SolviRix.HH.API.Helpers;
public class TParamClass
{
    public string sSirket { get; set; }
    public string sMalik { get; set; }
    public string sDepo { get; set; }
    public string sHarkod { get; set; }
    public string sParkod { get; set; }
    public int nPardeg { get; set; }
    public decimal nParVal { get; set; }
    public string sText { get; set; }
    public string sPSql { get; set; }
}
