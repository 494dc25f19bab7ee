namespace SolviRix.HH.Core.Helpers;
/// <summary>
/// Depot settings. They include the description and language, plus a set of int switches nCAS001 to
/// nCAS076, each named in its doc comment, and a decimal Y value for CUBIS. The switches default to
/// 0 when they are not read.
/// </summary>
public class TWHMASTERClass
{
    /// <summary>
    /// Depo Aciklaması
    /// </summary>
    public string sCADTN1 { get; set; }


    /// <summary>
    /// Depo Dil
    /// </summary>
    public int nCALMID { get; set; }


    /// <summary>
    /// Yönetici Olarak Kullanıyor
    /// </summary>
    public int nCAS001 { get; set; }


    /// <summary>
    /// İşlem Siparişi Oluştur
    /// </summary>
    public int nCAS002 { get; set; }


    /// <summary>
    /// Otomatik SKU Çiftleme
    /// </summary>
    public int nCAS003 { get; set; }


    /// <summary>
    /// PROD ORDER
    /// </summary>
    public int nCAS004 { get; set; }


    /// <summary>
    /// SAYIMLI
    /// </summary>
    public int nCAS007 { get; set; }


    /// <summary>
    /// MG1 SİPARİŞ
    /// </summary>
    public int nCAS012 { get; set; }


    /// <summary>
    /// MG1 IRSALİYE
    /// </summary>
    public int nCAS013 { get; set; }


    /// <summary>
    /// MG1 FİŞ
    /// </summary>
    public int nCAS014 { get; set; }


    /// <summary>
    /// MG1 ATIK
    /// </summary>
    public int nCAS015 { get; set; }


    /// <summary>
    /// SİPARİŞ POOL
    /// </summary>
    public int nCAS019 { get; set; }


    /// <summary>
    /// SKT BİLDİRİM
    /// </summary>
    public int nCAS020 { get; set; }


    /// <summary>
    /// GATE CONTROL
    /// </summary>
    public int nCAS021 { get; set; }


    /// <summary>
    /// SIP_FIS_TASIT_MG1
    /// </summary>
    public int nCAS032 { get; set; }


    /// <summary>
    /// STOK ARTIS
    /// </summary>
    public int nCAS034 { get; set; }


    /// <summary>
    /// WM002 SAYIM
    /// </summary>
    public int nCAS036 { get; set; }


    /// <summary>
    /// TURNOVER
    /// </summary>
    public int nCAS037 { get; set; }


    /// <summary>
    /// BUNDLE SKT CONTROLS
    /// </summary>
    public int nCAS039 { get; set; }


    /// <summary>
    /// FIFO(WM500,LX02)
    /// </summary>
    public int nCAS040 { get; set; }


    /// <summary>
    /// SIPARIS_OLUSTUR
    /// </summary>
    public int nCAS041 { get; set; }


    /// <summary>
    /// E-DEBS SKT CONTROL
    /// </summary>
    public int nCAS042 { get; set; }


    /// <summary>
    /// U-CRM DEPO
    /// </summary>
    public int nCAS043 { get; set; }


    /// <summary>
    /// U-CRM SIP
    /// </summary>
    public int nCAS044 { get; set; }


    /// <summary>
    /// SIMIDENTIFICATION
    /// </summary>
    public int nCAS063 { get; set; }


    /// <summary>
    /// ALBAN PAKETLEME
    /// </summary>
    public int nCAS066 { get; set; }


    /// <summary>
    /// ITS
    /// </summary>
    public int nCAS067 { get; set; }


    /// <summary>
    /// INBND ORDER DELIVERY
    /// </summary>
    public int nCAS071 { get; set; }


    /// <summary>
    /// CUBIS
    /// </summary>
    public int nCAS076 { get; set; }


    /// <summary>
    /// CUBIS Y değeri
    /// </summary>
    public decimal nCAYUZ1 { get; set; }
}
