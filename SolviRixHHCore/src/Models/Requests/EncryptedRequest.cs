/*
 * Request model carrying one string, encrText, which starts null.
 */
namespace SolviRix.HH.Core.Models.Requests
{
    public class EncryptedRequest
    {
        public string encrText { get; set; }
    }
}
