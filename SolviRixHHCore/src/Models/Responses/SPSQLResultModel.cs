/*
 * Pairs an untyped result object, of any runtime type, with the string sSQL.
 */
namespace SolviRix.HH.Core.Models.Responses;

public class SPSQLResultModel
{
    public object result { get; set; }
    public string sSQL { get; set; }
}
