using System;

namespace SolviRix.HH.Core.Helpers;
/// <summary>
/// One result row from an ITS check: SKU, lot, count, types, row number and the record id. nError
/// starts at 0, so a row is reported as error-free until something sets it.
/// </summary>
public class TITSReturnValue
{
    /// <summary>
    /// Product Number
    /// </summary>

    public string sSKU { get; set; }

    /// <summary>
    /// LOT No
    /// </summary>

    public string sLot1 { get; set; }

    /// <summary>
    /// Count
    /// </summary>

    public int nSayi { get; set; }

    /// <summary>
    /// Types
    /// </summary>

    public string sTypes { get; set; }

    /// <summary>
    /// No
    /// </summary>

    public int nSira { get; set; }

    /// <summary>
    /// Error Status
    /// </summary>

    public int nError { get; set; } = 0;

    /// <summary>
    /// ITS Record ID
    /// </summary>
    public Int64 nITSID { get; set; }
}
