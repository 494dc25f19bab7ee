/*
 * Data holder keyed by a long id, with no logic. SMSIPY is a string, while nSevkYili and nSevkNo
 * are ints explicitly started at 0, the same as their defaults.
 */
namespace SolviRix.HH.API.Helpers;
public class TSIPMASTER
{
    public long id { get; set; }
    public string SMSIRK { get; set; }
    public string SMSIPN { get; set; }
    public string SMSIPY { get; set; }

    public string SMCHKD { get; set; }
    public string? SMTESB { get; set; }
    public string? SMBAYK { get; set; }
    public int SMPST { get; set; }
    public string SMCARGO { get; set; }
    public int nSevkYili { get; set; } = 0;
    public int nSevkNo { get; set; } = 0;
    public int SMSTIP { get; set; }
}
