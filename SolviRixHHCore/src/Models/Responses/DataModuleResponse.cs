/*
 * Carries two string columns, PSSKU and MAMADA, with no defaults set.
 */
namespace SolviRix.HH.Core.Models.Responses;

public class DataModuleResponse
{
    public string PSSKU { set; get; }
    public string MAMADA { set; get; }
}
