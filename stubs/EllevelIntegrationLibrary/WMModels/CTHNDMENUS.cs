// Stand-in for the maker's EllevelIntegrationLibrary (not served by any registry): the CTHNDMENUS
// entity, one handheld menu row as the menu screen reads it.
namespace EllevelIntegrationLibrary.WMModels;

public class CTHNDMENUS
{
    /// <summary>Page code of an item (e.g. EH01001P).</summary>
    public string KOD { get; set; }
    public string CAPTION { get; set; }
    /// <summary>Non-zero for a page item, zero for a folder.</summary>
    public decimal MENU { get; set; }
    /// <summary>Folder a folder item opens.</summary>
    public decimal FOLDER { get; set; }
}
