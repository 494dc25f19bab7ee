/*
 * Holds three string columns, CASKOD, CADKOD and CADTN1, all null initially.
 */
namespace SolviRix.HH.Core.Models.Responses;

public class DepoListResult
{
    public string CASKOD { set; get; }
    public string CADKOD { set; get; }
    public string CADTN1 { set; get; }
}
