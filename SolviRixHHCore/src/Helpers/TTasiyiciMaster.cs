using System;

namespace SolviRix.HH.Core.Helpers;
/// <summary>
/// Carrier record: code, type, status, user, follow-control flag and priority. nFID is the numeric
/// id, while code is the text key. The status and user fields default to 0, so an unassigned
/// carrier has user 0.
/// </summary>
public class TTasiyiciMaster
{
    /// <summary>
    /// Carriers
    /// </summary>
    public string code { get; set; }
 

    /// <summary>
    /// Carrier Type
    /// </summary>
    public string ftype { get; set; }


    /// <summary>
    /// Statue
    /// </summary>
    public int status { get; set; }


    /// <summary>
    /// User
    /// </summary>
    public int userid { get; set; }


    /// <summary>
    /// FLLOWCONTROL
    /// </summary>
    public int nFollowControl { get; set; }

    /// <summary>
    /// Oncelik
    /// </summary>
    public string sOncelik { get; set; }

    /// <summary>
    /// ID
    /// </summary>
    public Int64 nFID { get; set; }
}
