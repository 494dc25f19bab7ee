/*
 * Pairs two string columns, MARGFK and MAMADA, with no defaults.
 */
namespace SolviRix.HH.Core.Models.Responses;
public class SKUGozuHelpModel
{
    public string MARGFK { get; set; }
    public string MAMADA { get; set; }
}
