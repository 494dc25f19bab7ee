/*
 * Stores and reads string values by key through MAUI SecureStorage.Default, awaiting each call
 * directly.
 */
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using System;
using System.Threading.Tasks;

namespace SolviRix.HH.ANDROID.Source.Services.Concrete
{
    public class SettingsService : ISettingsService
    {
        /// <summary>
        /// Gives null when nothing is stored under Key.
        /// </summary>
        public async Task<string> GetSecureStorage(string Key)
        {
            return await Microsoft.Maui.Storage.SecureStorage.Default.GetAsync(Key);
        }

        public async Task SetSecureStorage(string Key, string Value)
        {
            await Microsoft.Maui.Storage.SecureStorage.Default.SetAsync(Key, Value);
        }
    }
}
