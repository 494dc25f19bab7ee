using EllevelIntegrationLibrary.WMModels;

namespace SolviRix.HH.Core.Models.Responses
{
    /// <summary>
    /// Cell data with an added display label and the BLYED1 format text.
    /// </summary>
    public class CELLExtend: CELL
    {
        public string FormattedLabel { get; set; } // To store the formatted location
        public string BLYED1 { get; set; }
    }
}
