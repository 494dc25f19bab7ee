using System;

namespace SolviRix.HH.Core.Helpers;
/// <summary>
/// Print layout for one reference code: type, page height and width, character and line height,
/// header and footer height, and default copy count. All sizes are ints in one shared unit. If the
/// copy count is not set, it is 0.
/// </summary>
public class TPRINT_FORMATClass
{
    /// <summary>
    /// Ref Code
    /// </summary>
    public string sCODE { get; set; }

    /// <summary>
    /// Type
    /// </summary>

    public int nTYPE { get; set; }

    /// <summary>
    /// Page Height
    /// </summary>

    public int nPAGE_H { get; set; }

    /// <summary>
    /// Page Width
    /// </summary>

    public int nPAGE_W { get; set; }

    /// <summary>
    /// Char Height
    /// </summary>

    public int nCHAR_H { get; set; }

    /// <summary>
    /// Line Height
    /// </summary>

    public int nLINE_H { get; set; }

    /// <summary>
    /// Header Height
    /// </summary>

    public int nHEADER_H { get; set; }

    /// <summary>
    /// Footer Height
    /// </summary>

    public int nFOOTER_H { get; set; }

    /// <summary>
    /// # Of Copy
    /// </summary>

    public int nDEFAULT_COPY { get; set; }
}
