using System;
using SolviRix.HH.Core.Models.Pages;

namespace SolviRix.HH.Core.Helpers;
/// <summary>
/// Box master record. It holds the box id, carrier number, hierarchy code and status, plus who
/// created and who delivered it. It also holds the customer, store, shipment year and number,
/// delivery number, SKU and pallet. Two control status and type pairs follow, then waybill fields
/// and bundle details. The carrier and pallet numbers are decimals, as in the pallet master.
/// </summary>
public class TBOXMASTERClass
{
    /// <summary>
    /// ID
    /// </summary>

    public Int64 nBMID { get; set; }

    /// <summary>
    /// Carrier No
    /// </summary>

    public decimal nBMKNO { get; set; }

    /// <summary>
    /// Hierarchy No
    /// </summary>

    public string sBMKTIP { get; set; }

    /// <summary>
    /// Status
    /// </summary>

    public int nBMSTAT { get; set; }

    /// <summary>
    /// Created By
    /// </summary>

    public int nBMKDRM { get; set; }

    /// <summary>
    /// Delivery By
    /// </summary>

    public int nBMYDRM { get; set; }

    /// <summary>
    /// Company
    /// </summary>

    public string sBMAKOD { get; set; }

    /// <summary>
    /// Customer
    /// </summary>

    public string sKMUSTERI { get; set; }

    /// <summary>
    /// Buying Store
    /// </summary>

    public string sCMMUNV { get; set; }

    /// <summary>
    /// Delivery Reception Static Location
    /// </summary>

    public string sKAMBAR { get; set; }

    /// <summary>
    /// Shipment year
    /// </summary>

    public int nKSEVKYIL { get; set; }

    /// <summary>
    /// Dispatch Number
    /// </summary>

    public int nKSEVKNO { get; set; }

    /// <summary>
    /// Delivery Number
    /// </summary>

    public string sKSIPNO { get; set; }

    /// <summary>
    /// Product Number
    /// </summary>

    public string sKSKU { get; set; }

    /// <summary>
    /// Palette No of Horizon
    /// </summary>

    public decimal nBMPALETNO { get; set; }

    /// <summary>
    /// Control Status
    /// </summary>

    public int nBMCTSTAT { get; set; }

    /// <summary>
    /// Control Type
    /// </summary>

    public int nBMCTPER { get; set; }

    /// <summary>
    /// Control Status 2
    /// </summary>

    public int nBMCTSTAT2 { get; set; }

    /// <summary>
    /// Control Type 2
    /// </summary>

    public int nBMCTPER2 { get; set; }

    /// <summary>
    /// Carrier Contents
    /// </summary>

    public string sKPERON { get; set; }

    /// <summary>
    /// Delivery Type
    /// </summary>

    public string sHartip { get; set; }

    /// <summary>
    /// Invoice Number
    /// </summary>

    public string sWaybillNO { get; set; }

    /// <summary>
    /// Allow Waybill
    /// </summary>

    public bool bBMALLOWWB { get; set; }

    /// <summary>
    /// E-WaybillId
    /// </summary>

    public decimal neWaybillID { get; set; }

    /// <summary>
    /// WayBill Result
    /// </summary>

    public int nBMLOC { get; set; }

    /// <summary>
    /// WayBill Details
    /// </summary>
    public bool bSD_ISBUNDLE { get; set; }

    /// <summary>
    /// WayBill SKU
    /// </summary>
    public string sSD_BUNDLESKU { get; set; }

    /// <summary>
    /// WayBill Carrier
    /// </summary>
    public bool bBM_DPControlled { get; set; }

    /// <summary>
    /// Staff record tied to this box. It is null until assigned.
    /// </summary>
    public TPERSONELClass clsPersonel { get; set; }
}
