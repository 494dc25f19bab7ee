using System;

namespace SolviRix.HH.Core.Helpers;
/// <summary>
/// Pallet barcode movement: id, barcode, barcode type, old QR code and pallet status.
/// </summary>
public class TTMMovementClass
{
    /// <summary>
    /// ID
    /// </summary>

    public Int64 nTMID { get; set; }

    /// <summary>
    /// Palet Barkod
    /// </summary>

    public string sTMPLKA { get; set; }

    /// <summary>
    /// Palet Barkod Tipi
    /// </summary>

    public int nTMTIP { get; set; }

    /// <summary>
    /// Eski Karekod
    /// </summary>

    public string sTMNAKK { get; set; }

    /// <summary>
    /// Palet Durumu
    /// </summary>

    public int nTMSTAT { get; set; }
}
