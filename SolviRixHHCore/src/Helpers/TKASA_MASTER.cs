using System;

namespace SolviRix.HH.Core.Helpers;
/// <summary>
/// Box (carton) hierarchy type: code, description, weight, dimensions, volume and score. bOrijinal
/// and bTekSKU are flags. bTekSKU marks a box meant to hold a single SKU. Dimensions are ints while
/// weight, volume and score are decimals.
/// </summary>
public class TKASA_MASTER
{
    /// <summary>
    /// Box Hierarchy No
    /// </summary>
    public string sKoliTipi { get; set; }
    
    /// <summary>
    /// Box Hierarchy Description
    /// </summary>
    public string sKoliTan { get; set; }

    /// <summary>
    /// Weight of Hierarchy 
    /// </summary>
    public decimal nAgirlik { get; set; }


    /// <summary>
    /// Length of Hierarchy
    /// </summary>
    public int nEn { get; set; }


    /// <summary>
    /// Width of Hierarchy
    /// </summary>
    public int nBoy { get; set; }

    /// <summary>
    /// High of Hierarchy
    /// </summary>
    public int nYukseklik { get; set; }

    /// <summary>
    /// Volume Of Hierarchy
    /// </summary>
    public decimal nHacim { get; set; }

    /// <summary>
    /// Score Of Hierarchy
    /// </summary>
    public decimal nPuan { get; set; }

    /// <summary>
    /// Original Of Hierarchy
    /// </summary>
    public bool bOrijinal { get; set; }

    /// <summary>
    /// Single SKU
    /// </summary>
    public bool bTekSKU { get; set; }

   
}
