/*
 * Holds a result flag that starts false, a message and an optional focus.
 */
namespace SolviRix.HH.Core.Models;
public class InfoMessageModel
{
    public bool result { get; set; } = false;
    public string message { get; set; }
    public string? focus { get; set; }
}
