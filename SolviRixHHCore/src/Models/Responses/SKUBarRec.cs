/*
 * Carries four text fields and five nullable numbers; an unset number stays null, which keeps it
 * distinct from a real zero.
 */
namespace SolviRix.HH.Core.Models.Responses;
public class SKUBarRec
{
    public string sTip { get; set; }
    public int? nSevkYili {  get; set; }
    public int? nSevkNo { get; set; }
    public string sHarTip { get; set; }
    public string sSipNo { get; set; }
    public string sFirma { get; set; }
    public double?  nPalNo { get; set; }
    public double?  nPlanNo { get; set; }
    public int? nReturnTip { get; set; }
}
