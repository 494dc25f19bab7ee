/*
 * Wraps a single licence_key string, which is null until assigned.
 */
namespace SolviRix.HH.Core.Models.Responses;

public class LisansCheckResult
{
    public string licence_key { set; get; }
}
