/*
 * Data holder pairing two string keys and an int with three value slots of different types:
 * string, DateTime and decimal.
 */
namespace SolviRix.HH.API.Helpers;
public class TFIRMASTER_PROPClass
{
    public string FPSKOD { get; set; }
    public string FPFIRM { get; set; }
    public int FPPROP { get; set; }
    public string FPVAL1 { get; set; }
    /// <summary>
    /// Left unset, FPVAL2 reads as DateTime.MinValue, not null.
    /// </summary>
    public DateTime FPVAL2 { get; set; }
    public decimal FPVAL3 { get; set; }
}
