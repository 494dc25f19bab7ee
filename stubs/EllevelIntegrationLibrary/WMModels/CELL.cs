// Stand-in for the maker's EllevelIntegrationLibrary (not served by any registry): the CELL
// entity (a warehouse location), with the columns the app's SQL names for it.
namespace EllevelIntegrationLibrary.WMModels;

public class CELL
{
    public long YID { get; set; }
    public string YSIRKD { get; set; }
    public string YDEPO { get; set; }
    public string YBOLGE { get; set; }
    public string YKORID { get; set; }
    public string YYON { get; set; }
    public int YKAT { get; set; }
    public int YGOZ { get; set; }
    public string YLABEL { get; set; }
}
