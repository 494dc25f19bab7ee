/*
 * Pairs two string columns, LMLOTN and LMDESC, both null until assigned.
 */
namespace SolviRix.HH.Core.Models.Responses;

public class GetLOTHelpModel
{
    public string LMLOTN { get; set; }
    public string LMDESC { get; set; }
}
