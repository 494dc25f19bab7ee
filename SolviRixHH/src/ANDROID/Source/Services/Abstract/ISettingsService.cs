/*
 * Declares asynchronous writing and reading of string values by key in secure storage.
 */
using Microsoft.Maui.Storage;
using System.Security.Cryptography;

namespace SolviRix.HH.ANDROID.Source.Services.Abstract
{
    public interface ISettingsService
    {
        Task SetSecureStorage(string Key, string Value);
        Task<string> GetSecureStorage(string Key);

    }
}
