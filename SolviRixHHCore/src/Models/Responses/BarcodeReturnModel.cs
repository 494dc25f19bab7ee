/*
 * Bundles a nested SKUBarRec record with short-named text fields and two nullable decimal
 * quantities.
 */
namespace SolviRix.HH.Core.Models.Responses;
public class BarcodeReturnModel
{
    public SKUBarRec xRec { get; set; }
    public string B { get; set; }
    public string L1 { get; set; }
    public string T { get; set; }
    public string dT { get; set; }
    public string L2 { get; set; }
    public string L3 { get; set; }
    public string MK { get; set; }
    public string TS { get; set; }
    public string UY { get; set; }
    public string VR { get; set; }
    /// <summary>
    /// QT and QPAL are nullable, so null means no value was set rather than zero.
    /// </summary>
    public decimal? QT { get; set; }
    public decimal? QPAL { get; set; }
    public string QBarcode { get; set; }
}
