/*
 * Plain data holder of string properties only. None has an initializer, so every one is null until
 * assigned.
 */
namespace SolviRix.HH.API.Helpers;
public class TFIRMASTERClass
{
    public string sCMMKOD { get; set; }
    public string sCMMUNV { get; set; }
    public string sCMMKAD { get; set; }
    public string sCMADR1 { get; set; }
    public string sCMADR2 { get; set; }
    public string sCMADR3 { get; set; }
    public string sCMBKOD { get; set; }
    public string sCIUTNT { get; set; }
    public string sCMILCK { get; set; }
    public string sCMULKD { get; set; }
    public string sICM_DESC { get; set; }
    public string sCMTEL1 { get; set; }
    public string sCMSEMT { get; set; }
}
