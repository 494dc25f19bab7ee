using System;

namespace SolviRix.HH.Core.Helpers;
/// <summary>
/// Product master record: codes, descriptions, unit names, group and class, serial and lot usage
/// settings, and control flags. It also holds shelf-life and dispatch periods, dimensions, weights,
/// barcode and image link. Usage and control fields are plain ints whose meaning comes from the
/// values stored with the product. Because they default to 0, a product built without them has
/// every control off. The string fields default to null, not empty.
/// </summary>
public class TSKUMaster
{
    /// <summary>
    /// ID
    /// </summary>
    public Int64 nID { get; set; }

    /// <summary>
    /// Product Number
    /// </summary>
    public string code { get; set; }


    /// <summary>
    /// Product Description
    /// </summary>
    public string description { get; set; }


    /// <summary>
    /// Short Description
    /// </summary>
    public string shortDesc { get; set; }


    /// <summary>
    /// Birim
    /// </summary>
    public string sBirim { get; set; }

    /// <summary>
    /// Birim 2
    /// </summary>
    public string sBirim2 { get; set; }


    /// <summary>
    /// B.Birim
    /// </summary>
    public string sBBirim { get; set; }

    
    /// <summary>
    /// K.Birim
    /// </summary>
    public string sKBirim { get; set; }


    /// <summary>
    /// Kullanılabilir Birim
    /// </summary>
    public int nKulBirim { get; set; }


    /// <summary>
    /// Ana Grup
    /// </summary>
    public string sGroupCode { get; set; }


    /// <summary>
    /// Sinif
    /// </summary>
    public string sClassCode { get; set; }


    /// <summary>
    /// Seri KBI 1
    /// </summary>
    public int nSeri1Usage { get; set; }


    /// <summary>
    /// Seri Benzersiz 1
    /// </summary>
    public int nSeri1Unique { get; set; }



    /// <summary>
    /// Seri KBI 2
    /// </summary>
    public int nSeri2Usage { get; set; }


    /// <summary>
    /// Seri Benzersiz 2
    /// </summary>
    public int nSeri2Unique { get; set; }


    /// <summary>
    /// Seri KBI 3
    /// </summary>
    public int nSeri3Usage { get; set; }


    /// <summary>
    /// Seri Benzersiz 3
    /// </summary>
    public int nSeri3Unique { get; set; }


    /// <summary>
    /// Seri Icin Havuz sistemi
    /// </summary>
    public bool bIsSerialPool { get; set; }


    /// <summary>
    /// Degisken Agirlikli
    /// </summary>
    public int nDegiskenAgr { get; set; }


    /// <summary>
    /// SIM
    /// </summary>
    public decimal nSIM { get; set; }


    /// <summary>
    /// Lot 1 KBI 1
    /// </summary>
    public int nLot1Usage { get; set; }


    /// <summary>
    /// Lot 2 KBI 2
    /// </summary>
    public int nLot2Usage { get; set; }


    /// <summary>
    /// Lot 3 KBI 3
    /// </summary>
    public int nLot3Usage { get; set; }


    /// <summary>
    /// Isi Kontrolu
    /// </summary>
    public int nIsiKontrol { get; set; }


    /// <summary>
    /// Kalite Kontrolu
    /// </summary>
    public int nKaliteKontrol { get; set; }


    /// <summary>
    /// ETK Kontrolu
    /// </summary>
    public int nEtkKontrol { get; set; }


    /// <summary>
    /// Ondalik Girisi
    /// </summary>
    public int nOndalikGirisi { get; set; }


    /// <summary>
    /// FIFO Kontrolu
    /// </summary>
    public int nFIFOKontrolu { get; set; }


    /// <summary>
    /// Karantina suresi
    /// </summary>
    public int nKarantinaSuresi { get; set; }


    /// <summary>
    /// Sattan ile gosterilecek miktar
    /// </summary>
    public int nShowWeek { get; set; }


    /// <summary>
    /// Date Type
    /// </summary>
    public string sDateType { get; set; }


    /// <summary>
    /// Ana Urun
    /// </summary>
    public int nAnaUrun { get; set; }


    /// <summary>
    /// Raf Omru
    /// </summary>
    public int nRafOmru { get; set; }


    /// <summary>
    /// Sevk Suresi
    /// </summary>
    public int nSSevkSuresi { get; set; }


    /// <summary>
    /// Çati SKU
    /// </summary>
    public int nCatiSKU { get; set; }


    /// <summary>
    /// ITSStatus
    /// </summary>
    public int nITSStat { get; set; }


    /// <summary>
    /// ETIKEMASAAKTCODE
    /// </summary>
    public string sENT001 { get; set; }


    /// <summary>
    /// ETIKETMAIADE
    /// </summary>
    public string sENT002 { get; set; }


    /// <summary>
    /// ETIKETMAURETIM
    /// </summary>
    public string sENT003 { get; set; }


    /// <summary>
    /// Birerli Okutulanlarin Listesi
    /// </summary>
    public bool bBirerliOkut { get; set; }


    /// <summary>
    /// Consolide Birerli Okutma Listesi
    /// </summary>
    public bool bCBirerliOkut { get; set; }

    /// <summary>
    /// En Olcusu (cm)
    /// </summary>
    public decimal nEn { get; set; }


    /// <summary>
    /// Boy Olcusu (cm)
    /// </summary>
    public decimal nBoy { get; set; }


    /// <summary>
    /// Yukseklik Olcusu (cm)
    /// </summary>
    public decimal nYukseklik { get; set; }


    /// <summary>
    /// Hacim (cm)
    /// </summary>
    public decimal nHacim { get; set; }


    /// <summary>
    /// Aggregate Weight
    /// </summary>
    public decimal nBrutAgr { get; set; }


    /// <summary>
    /// Aggregate Weight net
    /// </summary>
    public decimal nNetAgr { get; set; }


    /// <summary>
    /// Desi
    /// </summary>
    public decimal nDesi { get; set; }

    /// <summary>
    /// QR Scan
    /// </summary> 
    public bool bQRScan { get; set; }

    /// <summary>
    /// Trace
    /// </summary>
    public int nTrace { get; set; }

    /// <summary>
    /// Stokların kendi barkod bilgileri
    /// </summary>
    public string sBarcode { get; set; }

    /// <summary>
    /// Stok Resmi
    /// </summary>
    public string sImageLink { get; set; }

    /// <summary>
    /// Manuel 2 Kontrol 
    /// </summary>
    public int nManSKTKontSayac { get; set; }

    /// <summary>
    /// CUBIS scan 
    /// </summary>
    public int nCUBISCAN { get; set; }

    /// <summary>
    /// SIM Kontrol 
    /// </summary>
    public bool bSIMKontrol { get; set; }

    /// <summary>
    /// İşlem Kodu
    /// </summary>
    public int nIslemKodu { get; set; }

    /// <summary>
    /// Minimum FİFO 
    /// </summary>
    public int nMFIFOG { get; set; }

    /// <summary>
    /// Minimum FİFO 
    /// </summary>
    public int nMFIFOGE { get; set; }

    /// <summary>
    /// Ambalaj Agırlığı
    /// </summary>
    public decimal nAmbalajAgr { get; set; }
    /// <summary>
    /// Minumum Ekspire
    /// </summary>
    public string sMGSURE { get; set; }
    /// <summary>
    /// Minumum Service Year
    /// </summary> 
    public string sMSRVOMRU { get; set; }

    /// <summary>
    /// Minimum Micro Identification Code
    /// </summary>
    public int nMSERIKNT { get; set; }

    /// <summary>
    /// Unit details attached to this product. This is a reference that stays null until it is
    /// assigned, so check it before reading unit data.
    /// </summary>
    public TSKUUnitCls clsSKUUnit { get; set; }
}
