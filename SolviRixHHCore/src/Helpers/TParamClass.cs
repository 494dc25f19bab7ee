namespace SolviRix.HH.Core.Helpers;
/// <summary>
/// One parameter setting, keyed by company, account, depot, movement code and parameter code. The
/// value may come as an int (nPardeg), a decimal (nParVal) or text (sText). sPSql holds an SQL
/// statement text.
/// </summary>
public class TParamClass
{
    /// <summary>
    /// Company Number
    /// </summary>
    public string sSirket { get; set; }


    /// <summary>
    /// Account
    /// </summary> 
    public string sMalik { get; set; }


    /// <summary>
    /// Department Code
    /// </summary> 
    public string sDepo { get; set; }


    /// <summary>
    /// Movement Code
    /// </summary> 
    public string sHarkod { get; set; }


    /// <summary>
    /// Parameter Code
    /// </summary> 
    public string sParkod { get; set; }


    /// <summary>
    /// Parameter Value
    /// </summary> 
    public int nPardeg { get; set; }


    /// <summary>
    /// Value
    /// </summary> 
    public decimal nParVal { get; set; }


    /// <summary>
    /// Text Box Value
    /// </summary> 
    public string sText { get; set; }


    /// <summary>
    /// SQL Statement
    /// </summary> 
    public string sPSql { get; set; }
}
