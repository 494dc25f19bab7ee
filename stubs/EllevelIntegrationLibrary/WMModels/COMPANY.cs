// Stand-in for the maker's EllevelIntegrationLibrary (not served by any registry): the COMPANY
// entity, with the member the login screen reads.
namespace EllevelIntegrationLibrary.WMModels;

public class COMPANY
{
    /// <summary>Company name.</summary>
    public string CSKADI { get; set; }
}
