using System;

namespace SolviRix.HH.Core.Helpers;
/// <summary>
/// Shipment header: id, year and number, truck plate, shipment type, block code, application code,
/// start date, movement type and vehicle type. id defaults to 0, which a new, unsaved shipment
/// keeps. The shipment is keyed by year plus number.
/// </summary>
public class TSEVK_MASTERClass
{
    /// <summary>
    /// ID
    /// </summary>
    public Int64 id { get; set; } = 0;


    /// <summary>
    /// Yil
    /// </summary>
    public int nSMSYIL { get; set; }


    /// <summary>
    /// Sevk Numarasi
    /// </summary>
    public int nSMSNO { get; set; }


    /// <summary>
    /// Tir Plaka
    /// </summary>
    public string sSMYKNO { get; set; }


    /// <summary>
    /// Sevk Tipi
    /// </summary>
    public int nSMSTIP { get; set; }


    /// <summary>
    /// Sabit Firma Bloke Kodu
    /// </summary>
    public string sSMBKOD { get; set; }


    /// <summary>
    /// Aplikasyon Kodu
    /// </summary>
    public string sSMAPLK { get; set; }


    /// <summary>
    /// Baslangic Tarihi
    /// </summary>
    public DateTime dBASTAR { get; set; }


    /// <summary>
    /// Hareket Tipi
    /// </summary>
    public string sHARTIP { get; set; }


    /// <summary>
    /// Tasit Tipi
    /// </summary>
    public string sSMTTIP { get; set; }
}
