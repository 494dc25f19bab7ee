namespace SolviRix.HH.Core.Helpers;
/// <summary>
/// One picking line during shipment. It holds the order and consolidation ids, SKU, customer,
/// delivery receipt and lots. It also holds requested, picked, digit and remaining quantities,
/// reservation, block code, FIFO dates and status. The third requested and picked quantities are
/// strings while the first two are decimals, so they cannot be summed together directly.
/// </summary>
public class TTemp_Sevk
{
    /// <summary>
    /// Order ID
    /// </summary>
    public int nSira { get; set; }

    /// <summary>
    /// Consolidation Order Id
    /// </summary>
    public int nSort { get; set; }
    
    /// <summary>
    /// Product Number
    /// </summary>
    public string SKU { get; set; }

    /// <summary>
    /// Product master for SKU. It is nullable and null when not loaded.
    /// </summary>
    public TSKUMaster? arrSKU { get; set; }

    /// <summary>
    /// Current Account
    /// </summary>
    public string sFirma { get; set; }

    /// <summary>
    /// Current Account Name
    /// </summary>
    public string sFirTan { get; set; }

    /// <summary>
    /// Delivery Receipt No
    /// </summary>
    public string sSipno { get; set; }

    /// <summary>
    /// LOT No
    /// </summary>
    public string sLot1 { get; set; }


    /// <summary>
    /// LOT No 2
    /// </summary>
    public string sLot2 { get; set; }


    /// <summary>
    /// LOT No 3
    /// </summary>
    public string sLot3 { get; set; }

    /// <summary>
    /// Requested Quantity
    /// </summary>
    public decimal nIstenen { get; set; }


    /// <summary>
    /// Requested Quantity 2
    /// </summary>
    public decimal nIstenen2 { get; set; }


    /// <summary>
    /// Requested Quantity 3
    /// </summary>
    public string sIstenen3 { get; set; }


    /// <summary>
    /// Picking Quantity
    /// </summary>
    public decimal nPicked { get; set; }

    /// <summary>
    /// 2. Picking Quantity
    /// </summary>
    public decimal nPicked2 { get; set; }

    /// <summary>
    /// 3. Picking Quantity
    /// </summary>
    public string sPicked3 { get; set; }

    /// <summary>
    /// Digit Quantity
    /// </summary>
    public decimal nCITF14 { get; set; }

    /// <summary>
    /// Digit Quantity 2
    /// </summary>
    public decimal nCITF14_2 { get; set; }

    /// <summary>
    /// Remain Picking Quantity
    /// </summary>
    public decimal nBakiyePick { get; set; }

    /// <summary>
    /// Reservation
    /// </summary>
    public decimal nRezerve { get; set; }

    /// <summary>
    /// BLOKE
    /// </summary>
    public string sBloke { get; set; }

    /// <summary>
    /// FIFO Date
    /// </summary>
    public int nFIFOTar1 { get; set; }


    /// <summary>
    /// Fifo Date 2
    /// </summary>
    public int nFIFOTar2 { get; set; }

    /// <summary>
    /// Status
    /// </summary>
    public int nStatus { get; set; }


    /// <summary>
    /// Packed
    /// </summary>
    public int nSDPPAD { get; set; }

    /// <summary>
    /// Delivery Number Complete
    /// </summary>
    public string sSipRef { get; set; }

    /// <summary>
    /// Not Use
    /// </summary>
    public string sReqQtyUOM { get; set; }

    /// <summary>
    /// Kalem Hartip
    /// </summary>
    public string sHartip { get; set; }
}
