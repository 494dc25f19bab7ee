using System;

namespace SolviRix.HH.Core.Helpers;
/// <summary>
/// Stock row offered for pallet picking: order id, SKU, pallet, three lots and stock quantity.
/// sTSSTOK is a decimal despite its "s" prefix.
/// </summary>
public class TPAL_TOPLAMAClass
{
    /// <summary>
    /// Order ID
    /// </summary>
    public int nTSSIRA { get; set; }


    /// <summary>
    /// SKU
    /// </summary>
    public string sTSSKU { get; set; }


    /// <summary>
    /// Palet
    /// </summary>
    public Int64 nTSPAL { get; set; }


    /// <summary>
    /// Lot
    /// </summary>
    public string sTSLOTN { get; set; }


    /// <summary>
    /// Lot 2
    /// </summary>
    public string sTSLOT2 { get; set; }


    /// <summary>
    /// Lot 3
    /// </summary>
    public string sTSLOT3 { get; set; }


    /// <summary>
    /// Stok
    /// </summary>
    public decimal sTSSTOK { get; set; }
}
