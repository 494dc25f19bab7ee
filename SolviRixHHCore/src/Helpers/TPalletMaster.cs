using System;

namespace SolviRix.HH.Core.Helpers;
/// <summary>
/// Pallet master record. The pallet, reference and earlier pallet numbers are decimals, so barcodes
/// longer than an int still fit. It also holds company, depot, SKU, three lots, pallet type, last
/// operation, quantities, units, cell location, production and expiry data, status and picking
/// references. Dates appear twice, as strings (sUrttar, sSKT) and as DateTime (dUrttar, dExpDate).
/// The DateTime fields default to DateTime.MinValue when they are not set.
/// </summary>
public class TPalletMaster
{
    /// <summary>
    /// Pallet Barcode/Pallet Number
    /// </summary>
    public decimal nPaletNo { get; set; }

    /// <summary>
    /// Ref Pallet Number
    /// </summary>
    public decimal nRefPalNo { get; set; }

    /// <summary>
    /// Pallet Number before Sistes Pallet Number
    /// </summary>
    public decimal nTasPalNo { get; set; }

    /// <summary>
    /// Company
    /// </summary>
    public string sSirket { get; set; }

    /// <summary>
    /// Depot
    /// </summary>
    public string sDepo { get; set; }

    /// <summary>
    /// Product Number
    /// </summary>
    public string sSKU { get; set; }

    /// <summary>
    /// 1.LOT No
    /// </summary>
    public string sLot1 { get; set; }

    /// <summary>
    /// 2.LOT No
    /// </summary>
    public string sLot2 { get; set; }

    /// <summary>
    /// 3.Lot No
    /// </summary>
    public string sLot3 { get; set; }

    /// <summary>
    /// Pallet Type
    /// </summary>
    public string sPalTip { get; set; }

    /// <summary>
    /// Last Operation
    /// </summary>
    public int nTISLEM { get; set; }

    /// <summary>
    /// Header Number
    /// </summary>
    public int nTHARKD { get; set; }

    /// <summary>
    /// Packaging Number
    /// </summary>
    public int nTSAYDR { get; set; }

    /// <summary>
    /// Counter 1
    /// </summary>
    public decimal nTMIK01 { get; set; }

    /// <summary>
    /// Movement
    /// </summary>
    public decimal nTMIK02 { get; set; } 

    /// <summary>
    /// Quantity
    /// </summary>
    public string sBirim1 { get; set; }

    /// <summary>
    /// Quantity 2
    /// </summary>
    public string sBirim2 { get; set; }

    /// <summary>
    /// Area
    /// </summary>
    public string sBolge { get; set; }

    /// <summary>
    /// Area
    /// </summary>
    public string sKorid { get; set; }

    /// <summary>
    /// Direction
    /// </summary>
    public string sYon { get; set; }

    /// <summary>
    /// Floor
    /// </summary>
    public int nKat { get; set; }

    /// <summary>
    /// Cell
    /// </summary>
    public int nGoz { get; set; }

    /// <summary>
    /// Operation Hour
    /// </summary>
    public int nUrttar { get; set; }

    /// <summary>
    /// Operation Hour
    /// </summary>
    public int nUrtsaat { get; set; }

    /// <summary>
    /// Operation Date
    /// </summary>
    public string sUrttar { get; set; }

    /// <summary>
    /// Expiry Date
    /// </summary>
    public string sSKT { get; set; }

    /// <summary>
    /// Mixed Pallet
    /// </summary>
    public int nKarma { get; set; }

    /// <summary>
    /// Operation Time
    /// </summary>
    public DateTime dUrttar { get; set; }

    /// <summary>
    /// Expiry Date
    /// </summary>
    public DateTime dExpDate { get; set; }

    /// <summary>
    /// Event
    /// </summary>
    public string sTesis { get; set; }

    /// <summary>
    /// Not Use
    /// </summary>
    public string sMakine { get; set; }

    /// <summary>
    /// Not Use
    /// </summary>
    public string sUyer { get; set; }

    /// <summary>
    /// Palette Status
    /// </summary>
    public int nTMASTER { get; set; }

    /// <summary>
    /// Shift No
    /// </summary>
    public string sTMALIK { get; set; }

    /// <summary>
    /// Not use
    /// </summary>
    public string sVardiya { get; set; }

    /// <summary>
    /// Gross QTY
    /// </summary>
    public decimal nTAGR { get; set; }

    /// <summary>
    /// Net QTY
    /// </summary>
    public decimal nTNAGR { get; set; }

    /// <summary>
    /// Order Count
    /// </summary>
    public int nEmirSay { get; set; }

    /// <summary>
    /// 1. Counter
    /// </summary>
    public decimal nTUTNUM { get; set; }

    /// <summary>
    /// Picking Year
    /// </summary>
    public int nTPSYIL { get; set; }

    /// <summary>
    /// Picking No
    /// </summary>
    public int nTPSEVK { get; set; }

    /// <summary>
    /// Order Number
    /// </summary>
    public int nTSISNO { get; set; }

    /// <summary>
    /// Last barcode type
    /// </summary>
    public string sPalEtk { get; set; }

    /// <summary>
    /// Cell where the pallet sits. It is nullable and null when the pallet is not joined to a cell
    /// record.
    /// </summary>
    public TCellMaster? arrCell { get; set; }
    /// <summary>
    /// Product master of sSKU. It is nullable and null unless it is loaded.
    /// </summary>
    public TSKUMaster? arrSKU { get; set; }
}
