/*
 * Holds a barcode string and a show-message flag that starts false.
 */
namespace SolviRix.HH.Core.Models.Responses;
public class SSCCDon_Response
{
    public string sBarcode { set; get; }
    public bool bShowMessage { set; get; } = false;
}
