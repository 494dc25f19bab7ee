/*
 * Data holder for one row, with no logic. Several values come in parallel sets of two decimals and
 * a string, as in nIstenen, nIstenen2 and sIstenen3, and in the matching nPicked trio.
 */
namespace SolviRix.HH.API.Helpers;
public class TTemp_Sevk
{
    public int nSira { get; set; }
    public int nSort { get; set; }
    public string SKU { get; set; }
    /// <summary>
    /// Nothing ties arrSKU to the SKU string, so whoever fills the row must keep the two
    /// consistent; arrSKU is null until assigned.
    /// </summary>
    public TSKUMaster arrSKU { get; set; }
    public string sFirma { get; set; }
    public string sFirTan { get; set; }
    public string sSipno { get; set; }
    public string sLot1 { get; set; }
    public string sLot2 { get; set; }
    public string sLot3 { get; set; }
    public decimal nIstenen { get; set; }
    public decimal nIstenen2 { get; set; }
    public string sIstenen3 { get; set; }
    public decimal nPicked { get; set; }
    public decimal nPicked2 { get; set; }
    public string sPicked3 { get; set; }
    public decimal nCITF14 { get; set; }
    public decimal nCITF14_2 { get; set; }
    public decimal nBakiyePick { get; set; }
    public decimal nRezerve { get; set; }
    public string sBloke { get; set; }
    public int nFIFOTar1 { get; set; }
    public int nFIFOTar2 { get; set; }
    public int nStatus { get; set; }
    public int nSDPPAD { get; set; }
    public string sSipRef { get; set; }
    public string sReqQtyUOM { get; set; }
    public string sHartip { get; set; }
}
