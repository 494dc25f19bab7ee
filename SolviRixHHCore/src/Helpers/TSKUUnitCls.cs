namespace SolviRix.HH.Core.Helpers;
/// <summary>
/// Per-unit settings of a product in one depot (sSUDEPO, sSUUNIT). They include the multiplier
/// nSUCARP, the dimensions, net and gross weight, and nSUDESI. nSUDEFB is the decimal-taking mode.
/// The two flags nSUTOB and nSUISTRACE are bool even though their names start with "n". Every
/// decimal and int defaults to 0, so a unit read without dimensions looks like a zero-sized,
/// weightless unit rather than a missing one.
/// </summary>
public class TSKUUnitCls
{
    /// <summary>
    /// SKU Depo
    /// </summary>
    public string sSUDEPO { get; set; }

    /// <summary>
    /// SKU Unit
    /// </summary>
    public string sSUUNIT { get; set; }

    /// <summary>
    /// CARPAN
    /// </summary>
    public decimal nSUCARP { get; set; }

    /// <summary>
    /// Degisken Tipi
    /// </summary>
    public int nSKUTYPE { get; set; }

    /// <summary>
    /// GK-KUL
    /// </summary>
    public int nSGKUL { get; set; }

    /// <summary>
    /// IK-KUL
    /// </summary>
    public int nSIKUL { get; set; }

    /// <summary>
    /// CK-KUL
    /// </summary>
    public int nSCKUL { get; set; }

    /// <summary>
    /// DK-KUL
    /// </summary>
    public int nSDKUL { get; set; }

    /// <summary>
    /// IT
    /// </summary>
    public int nSINT { get; set; }

    /// <summary>
    /// Degisken Optip
    /// </summary>
    public int nSOPTIP { get; set; }

    /// <summary>
    /// En
    /// </summary>
    public decimal nSUEN { get; set; }

    /// <summary>
    /// Boy
    /// </summary>
    public decimal nSUBOY { get; set; }
    
    /// <summary>
    /// Yukseklik
    /// </summary>
    public decimal nSUYUK { get; set; }
    
    /// <summary>
    /// Net Agirlik
    /// </summary>
    public decimal nSUNETA { get; set; }  

    /// <summary>
    /// Brut Agirlik
    /// </summary>
    public decimal nSUBRTA { get; set; } 

    /// <summary>
    /// Hacim
    /// </summary>
    public decimal nSUDESI { get; set; }

    /// <summary>
    /// SKU ondalik alma sekli
    /// </summary>
    public int nSUDEFB { get; set; }

    /// <summary>
    /// Tuketicie gonderilebilir mi ?
    /// </summary>
    public bool nSUTOB { get; set; }
    
    /// <summary>
    /// Trace mi ?
    /// </summary>
    public bool nSUISTRACE { get; set; }
}
