/*
 * Declares HTTP access: a raw HttpClient, plus GET and POST calls for a sub-URL that each return a
 * MyAPIResult. Both calls take a flag that defaults to true.
 */
using SolviRix.HH.Core.Models.Responses;
using System.Net.Http;

namespace SolviRix.HH.ANDROID.Source.Services.Abstract
{
    public interface IAPIService
    {
        HttpClient GetHttpClient();
        Task<MyAPIResult> GetDataAsync(string subUrl, bool isbaseUrladd = true);
        Task<MyAPIResult> PostDataAsync(string subUrl, HttpContent content, bool isbaseUrladd = true);
    }
}
