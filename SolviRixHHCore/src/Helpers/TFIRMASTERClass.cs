namespace SolviRix.HH.Core.Helpers;
/// <summary>
/// Company (account) record: code, full and short name, three address lines, region, city and
/// district, country, combined city text, phone and neighbourhood. All are strings and null when
/// not set.
/// </summary>
public class TFIRMASTERClass
{
    /// <summary>
    /// Firma Kod
    /// </summary>
    public string sCMMKOD { get; set; }


    /// <summary>
    /// Firma Tanimi
    /// </summary>
    public string sCMMUNV { get; set; }


    /// <summary>
    /// Firma Kisa Ad
    /// </summary>
    public string sCMMKAD { get; set; }


    /// <summary>
    /// Firma Adres 1
    /// </summary>
    public string sCMADR1 { get; set; }


    /// <summary>
    /// Firma Adres 2
    /// </summary>
    public string sCMADR2 { get; set; }


    /// <summary>
    /// Firma Adres 3
    /// </summary>
    public string sCMADR3 { get; set; }


    /// <summary>
    /// Firma Bolge
    /// </summary>
    public string sCMBKOD { get; set; }


    /// <summary>
    /// Cari İl/İlçe
    /// </summary>
    public string sCIUTNT { get; set; }


    /// <summary>
    /// Firma Il
    /// </summary>
    public string sCMILCK { get; set; }


    /// <summary>
    /// Firma Ulke
    /// </summary>
    public string sCMULKD { get; set; }


    /// <summary>
    /// Firma Il & Ilce
    /// </summary>
    public string sICM_DESC { get; set; }


    /// <summary>
    /// Telefon
    /// </summary>
    public string sCMTEL1 { get; set; }


    /// <summary>
    /// Semt
    /// </summary>
    public string sCMSEMT { get; set; }
}
