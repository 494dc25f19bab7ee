/*
 * Starts as a success with the message "Success" and null data.
 */
namespace SolviRix.HH.Core.Models.Responses;
public class MyAPIResult
{
    public bool success { get; set; } = true;
    public string message { get; set; } = "Success";
    public object? data { get; set; } = null;
}
