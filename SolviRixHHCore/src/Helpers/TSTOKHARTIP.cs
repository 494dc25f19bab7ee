namespace SolviRix.HH.Core.Helpers;
/// <summary>
/// Stock movement type as a code and description pair.
/// </summary>
public class TSTOKHARTIP
{
    /// <summary>
    /// Movement Code
    /// </summary>
    public string CSTTIP { get; set; }

    /// <summary>
    /// Movement Desc
    /// </summary>
    public string CSTTAN { get; set; }

}
