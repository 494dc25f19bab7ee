/*
 * Data holder of two string properties, both null until set.
 */
namespace SolviRix.HH.API.Helpers;
public class TSTOKHARTIP
{
    public string sCSTTIP { get; set; }
    public string sCSTTAN { get; set; }
}
