/*
 * Holds a county code, a blocked flag and an SKU string.
 */
namespace SolviRix.HH.Core.Models.Responses;

public class CheckQRCodeModel
{
    public string county_code { set; get; }
    public bool is_blocked { set; get; }
    public string sku { set; get; }
}
