/*
 * Data holder of one code string and eight int properties; any int left unset reads as 0.
 */
namespace SolviRix.HH.API.Helpers;
public class TPRINT_FORMATClass
{
    public string sCODE { get; set; }
    public int nTYPE { get; set; }
    public int nPAGE_H { get; set; }
    public int nPAGE_W { get; set; }
    public int nCHAR_H { get; set; }
    public int nLINE_H { get; set; }
    public int nHEADER_H { get; set; }
    public int nFOOTER_H { get; set; }
    public int nDEFAULT_COPY { get; set; }
}
