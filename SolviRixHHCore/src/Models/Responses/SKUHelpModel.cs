/*
 * Has the same two string columns, MARGFK and MAMADA, as SKUGozuHelpModel.
 */
namespace SolviRix.HH.Core.Models.Responses;
public class SKUHelpModel
{
    public string MARGFK { get; set; }
    public string MAMADA { get; set; }
}
