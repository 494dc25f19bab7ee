/*
 * Pairs a Kod string with a Value string; both start null.
 */
namespace SolviRix.HH.Core.Models.Helpers
{
    public class KodValueModel
    {
        public string Kod { get; set; }
        public string Value { get; set; }
    }
}
