using SolviRix.HH.Core.Models.Responses;

namespace SolviRix.HH.ANDROID.Source.Models;

/// <summary>
/// What the company search popup is opened with: the first search (its code, SQL and rows), the
/// columns searched by the four entries and their captions.
/// </summary>
public class ListeSearchFirmaParameterModel
{
    public string sEdtKod { get; set; }
    public string sSQLSearch { get; set; }
    public string sPrmSearch1 { get; set; }
    public string sPrmSearch2 { get; set; }
    public string sPrmSearch3 { get; set; }
    public string sPrmSearch4 { get; set; }
    public string lblSearch1 { get; set; }
    public string lblSearch2 { get; set; }
    public string lblSearch3 { get; set; }
    public string lblSearch4 { get; set; }
    public string sSearchName { get; set; }
    public List<FirmaHelpModel> firmList { get; set; }
}
