using System.ComponentModel.DataAnnotations.Schema;

namespace SolviRix.HH.Core.Models.Helpers
{
    /// <summary>
    /// Mapped to the "message" table; each row holds a Value for a Lang and Kod.
    /// </summary>
    [Table("message")]
    // Avoid naming this class "Resource" as it's the same name in Microsoft's namespace and can cause conflicts
    public class ResourceMessageModel
    {  
        public string Lang { get; set; }      
        public string Kod { get; set; }
        public string Value { get; set; }
    }
}
