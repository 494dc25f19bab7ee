/*
 * Declares storage and lookup of ResourceMessageModel messages: replacing the whole set, reading
 * all of them, their count or their language, and fetching by kod singly (with or without async)
 * or as a batch.
 */
using SolviRix.HH.Core.Models.Helpers;

namespace SolviRix.HH.ANDROID.Source.Services.Abstract
{
    public interface IResourcesService
    {
        Task RecreateAllMessages(List<ResourceMessageModel> messages);
        Task<List<ResourceMessageModel>> GetAllMessages();
        Task<int> GetMessageCount();
        Task<string> GetMessageLang();


        string GetMessage(string kod);
        Task<string> GetMessageAsync(string kod);
        Task<List<ResourceMessageModel>> GetMessages(List<string> kods);

    }
}
