/*
 * Pairs a description string with a width that starts at zero.
 */
namespace SolviRix.HH.Core.Models.Responses;

public class GridHeaderModel
{
    public string MSGDES { get; set; }
    public int WIDTH { get; set; } = 0;
}
