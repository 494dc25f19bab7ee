/*
 * Holds three string columns, PTACK, SPPKOD and SPDEPO, all initially null.
 */
namespace SolviRix.HH.Core.Models.Responses;

public class PaletTipListModel
{
    public string PTACK { get; set; }
    public string SPPKOD { get; set; }
    public string SPDEPO { get; set; }
}
