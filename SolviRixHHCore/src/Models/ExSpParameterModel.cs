/*
 * Groups ten settable values, numeric and text, in one object; none has an initializer, so unset
 * strings stay null and unset numbers stay zero.
 */
namespace SolviRix.HH.Core.Models;
public class ExSpParameterModel
{
    public long nUrtNum { get; set; }
    public int nRetNedeni { get; set; }
    public double nMiktar { get; set; }
    public double nUrtNo { get; set; }
    public string sDepo { get; set; }
    public string sMenuCode { get; set; }
    public int nBarcodeType { get; set; }
    public int nTip { get; set; }
    public int nValue { get; set; }
    public int nUserID { get; set; }
}
