using System;

namespace SolviRix.HH.Core.Helpers;
/// <summary>
/// Input for a pallet goods receipt. It holds the movement type, order and line, companies, plate,
/// document number and date, pallet type, lots and cell location. It also holds the account,
/// production date and hour, and expiry, all as ints. The receipt year and number come next, then
/// the storage, input and status types (their values are listed in the doc comments), and finally
/// weights, volume and plan number. The third lot is spelled slot3, lower case.
/// </summary>
public class TGirisClass
{
    /// <summary>
    /// Kalem Hartip
    /// </summary>
    public string sHartip { get; set; }


    /// <summary>
    /// Palet Giris Sip No
    /// </summary>
    public string sSipno { get; set; }

    /// <summary>
    /// Palet Giris Kalem
    /// </summary>
    public string sKalem { get; set; }

    /// <summary>
    /// Palet Giris Firma
    /// </summary>
    public string sFirma { get; set; }

    /// <summary>
    /// Palet Giris Firma 2
    /// </summary>
    public string sFirma2 { get; set; }

    /// <summary>
    /// Palet Giris Plaka
    /// </summary>
    public string sPlaka { get; set; }

    /// <summary>
    /// Palet Giris Belge No
    /// </summary>
    public string sBelgeNo { get; set; }

    /// <summary>
    /// Palet Giris Belge Tarih
    /// </summary>
    public int nBeltar { get; set; }


    /// <summary>
    /// Palet Tipi
    /// </summary>
    public string sPaletTipi { get; set; }

    /// <summary>
    /// Lot 1
    /// </summary>
    public string sLot1 { get; set; }

    /// <summary>
    /// Lot 2
    /// </summary>
    public string sLot2 { get; set; }

    /// <summary>
    /// Lot 3
    /// </summary>
    public string slot3 { get; set; }

    /// <summary>
    /// Cell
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
    /// EVENT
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
    /// Account Code
    /// </summary>
    public string sMalik { get; set; }

    /// <summary>
    /// Not Use
    /// </summary>
    public string sIadeNedeni { get; set; }

    /// <summary>
    /// Not use
    /// </summary>
    public string sVardiya { get; set; }

    /// <summary>
    /// Not Use
    /// </summary>
    public string sRefPlaka { get; set; }

    /// <summary>
    /// Operation Date
    /// </summary>
    public int nUtar { get; set; }

    /// <summary>
    /// Operation Hour
    /// </summary>
    public int nUsaat { get; set; }

    /// <summary>
    /// Expiry Date
    /// </summary>
    public int nExpDate { get; set; }

    /// <summary>
    /// Delivery Year
    /// </summary>
    public int nFisYili { get; set; }

    /// <summary>
    /// Delivery Number
    /// </summary>
    public int nFisNo { get; set; }

    /// <summary>
    /// Palet storage type(Karma,Standart)
    /// </summary>
    public int nYerTipi { get; set; }

    /// <summary>
    /// Input Type(Normal,Supplier,Order,Cancel)
    /// </summary>
    public int nGirisTipi { get; set; }

    /// <summary>
    /// Mixed Pallet
    /// </summary>
    public int nKarmaPalet { get; set; }

    /// <summary>
    /// Palet Storage Status(Belirlenmedi,Saklama,WIP,Quarantine,Completed)
    /// </summary>
    public int nPalDurum { get; set; }

    /// <summary>
    /// Drop Off Type
    /// </summary>
    public int nDusTip { get; set; }
    
    /// <summary>
    /// For SIM
    /// </summary>
    public decimal nSIM { get; set; }

    /// <summary>
    /// Gross QTY
    /// </summary>
    public decimal nAgr { get; set; }

    /// <summary>
    /// Net Qty
    /// </summary>
    public decimal nNetAgr { get; set; }

    /// <summary>
    /// Volume
    /// </summary>
    public decimal nHacim { get; set; }

    /// <summary>
    /// Score
    /// </summary>
    public decimal nDesi { get; set; }

    /// <summary>
    /// Plan Number
    /// </summary>
    public decimal nPlanID { get; set; }
}
