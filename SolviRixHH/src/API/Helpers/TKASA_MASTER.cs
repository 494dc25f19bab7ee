/*
 * Data holder with two strings, three int and three decimal properties, and two bool flags that
 * start false.
 */
namespace SolviRix.HH.API.Helpers;
public class TKASA_MASTER
{
    public string sKoliTipi { get; set; }
    public string sKoliTan { get; set; }
    public decimal nAgirlik { get; set; }
    public int nEn { get; set; }
    public int nBoy { get; set; }
    public int nYukseklik { get; set; }
    public decimal nHacim { get; set; }
    public decimal nPuan { get; set; }
    public bool bOrijinal { get; set; }
    public bool bTekSKU { get; set; }
}
