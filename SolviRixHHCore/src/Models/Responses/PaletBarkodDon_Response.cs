/*
 * Holds a barcode, an SKU string and a quantity that starts at zero.
 */
namespace SolviRix.HH.Core.Models.Responses;
public class PaletBarkodDon_Response
{
    public string sBarcode { set; get; }
    public string sSKU { set; get; }
    public decimal nMiktar { set; get; } = 0;
}
