using System;

namespace SolviRix.HH.Core.Helpers;
/// <summary>
/// One order line prepared for picking. It holds the SKU, the bottom and top carton hierarchy
/// settings, tier and layer values, picked and counted quantities, the shipment barcode year and
/// number, the picking group and the line status. The doc comment on nTPSTAT lists the status
/// values: 0 waiting, 1 assigned, 2 completed, 3 faulty. Order size is split between the int
/// nVSEKIL and the decimal nORDERQTY.
/// </summary>
public class TFORDERClass
{
    /// <summary>
    /// SKU
    /// </summary>
    public string sVNEDEN { get; set; }

    /// <summary>
    /// Order Qty
    /// </summary>
    public int nVSEKIL { get; set; }

    /// <summary>
    /// ID
    /// </summary>
    public Int64 nISIRA { get; set; }

    /// <summary>
    /// Bottom Carton Hierarchy Code
    /// </summary>
    public string sVBYAMB { get; set; }

    /// <summary>
    /// Bottom Carton Hierarchy Description
    /// </summary>
    public string sVBYKOR { get; set; }

    /// <summary>
    /// Bottom Carton Do Not Mix Flag
    /// </summary>
    public string sVBYYON { get; set; }

    /// <summary>
    /// Bottom Base Carton
    /// </summary>
    public int nVBYKAT { get; set; }

    /// <summary>
    /// Bottom Eaches Per Carton
    /// </summary>
    public int nVBYGOZ { get; set; }

    /// <summary>
    /// Top Carton Hierarchy Code
    /// </summary>
    public string sVTYAMB { get; set; }

    /// <summary>
    /// Top Carton Hierarchy Description
    /// </summary>
    public string sVTYKOR { get; set; }

    /// <summary>
    /// Top Carton Do Not Mix Flag
    /// </summary>
    public string sVTYYON { get; set; }

    /// <summary>
    /// Top Base Carton
    /// </summary>
    public int nVTYKAT { get; set; }

    /// <summary>
    /// Top Eaches Per Carton
    /// </summary>
    public int nVTYGOZ { get; set; }

    /// <summary>
    /// Upper Tier
    /// </summary>
    public decimal nIPALET { get; set; }

    /// <summary>
    /// Tier
    /// </summary>
    public decimal nIPALET2 { get; set; }

    /// <summary>
    /// Upper Layer
    /// </summary>
    public decimal nTRPALN { get; set; }

    /// <summary>
    /// 1x1 Allowed
    /// </summary>
    public string sIMAMUL { get; set; }

    /// <summary>
    /// Counter 1
    /// </summary>
    public decimal nTMIK02 { get; set; }
    
    /// <summary>
    /// Picker
    /// </summary>

    public decimal nTSMIKT { get; set; }

    /// <summary>
    /// Record Status
    /// </summary>
    public decimal nQty2 { get; set; }

    /// <summary>
    ///Logistics Shipment Barcode yıl
    /// </summary>
    public int nVSVKYL { get; set; }

    /// <summary>
    ///Logistics Shipment Barcode No 
    /// </summary>
    public int nVSVKNO { get; set; }

    /// <summary>
    ///WM sipariş barcode
    /// </summary>
    public int nVSISNO { get; set; }

    /// <summary>
    ///Sevk Toplama Grup 
    /// </summary>
    public int nVBGRUP { get; set; }

    /// <summary>
    ///0 Beklemede, 1 Atandi, 2 Tamamlandi, 3 Hatali
    /// </summary>
    public int nTPSTAT { get; set; }

    /// <summary>
    /// SIPARIS MIKTARI
    /// </summary>
    public decimal nORDERQTY { get; set; }
    
    /// <summary>
    /// Palet Etiket Tipi
    /// </summary>
    public string sPalEtk { get; set; }


    /// <summary>
    /// Kalem Hartip
    /// </summary>
    public string sHartip { get; set; }

    /// <summary>
    /// Product master of this line's SKU. It is null unless it is filled in separately.
    /// </summary>
    public TSKUMaster clsSKU { get; set; }
}
