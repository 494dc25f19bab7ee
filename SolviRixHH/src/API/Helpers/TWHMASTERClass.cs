/*
 * Data holder of one string, one decimal and many int properties, with no logic. The nCAS numbers
 * skip values, so the fields cannot be walked by index and each must be read or set by name; any
 * left unset reads as 0.
 */
namespace SolviRix.HH.API.Helpers;
public class TWHMASTERClass
{
    public string sCADTN1 { get; set; }
    public int nCALMID { get; set; }
    public int nCAS001 { get; set; }
    public int nCAS002 { get; set; }
    public int nCAS003 { get; set; }
    public int nCAS004 { get; set; }
    public int nCAS007 { get; set; }
    public int nCAS012 { get; set; }
    public int nCAS013 { get; set; }
    public int nCAS014 { get; set; }
    public int nCAS015 { get; set; }
    public int nCAS019 { get; set; }
    public int nCAS020 { get; set; }
    public int nCAS021 { get; set; }
    public int nCAS032 { get; set; }
    public int nCAS034 { get; set; }
    public int nCAS036 { get; set; }
    public int nCAS037 { get; set; }
    public int nCAS039 { get; set; }
    public int nCAS040 { get; set; }
    public int nCAS041 { get; set; }
    public int nCAS042 { get; set; }
    public int nCAS043 { get; set; }
    public int nCAS044 { get; set; }
    public int nCAS063 { get; set; }
    public int nCAS066 { get; set; }
    public int nCAS067 { get; set; }
    public int nCAS071 { get; set; }
    public int nCAS076 { get; set; }
    public decimal nCAYUZ1 { get; set; }
}
