using System;

namespace SolviRix.HH.Core.Helpers;
/// <summary>
/// One company property value. FPSKOD is the property code, for example LS2TOP or TIN. FPPROP is
/// the property number, 1 to 5 per the doc comment. The value is split across text (FPVAL1), a date
/// (FPVAL2) and a decimal time (FPVAL3).
/// </summary>
public class TFIRMASTER_PROPClass
{
    /// <summary>
    /// Property Code (LS2TOP,AS2TOP,PS2TOP,TIN,TING)
    /// </summary>

    public string FPSKOD { get; set; }

    /// <summary>
    /// Firma Number
    /// </summary>

    public string FPFIRM { get; set; }

    /// <summary>
    /// PROP Number (1-5)
    /// </summary>

    public int FPPROP { get; set; }

    /// <summary>
    /// Value
    /// </summary>

    public string FPVAL1 { get; set; }

    /// <summary>
    /// SR DATE 
    /// </summary>

    public DateTime FPVAL2 { get; set; }

    /// <summary>
    /// SR TIME
    /// </summary>

    public decimal FPVAL3 { get; set; }
}
