namespace SolviRix.HH.ANDROID.Source.Models;

/// <summary>
/// A product's pallet standard: the pallet type and the quantity it holds.
/// </summary>
public class PalletStandartRequest
{
    public string sSKU { get; set; }
    public string sPalTip { get; set; }
    public double nPalStd { get; set; }
}
