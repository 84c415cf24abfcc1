/*
 * Profile reply pairing a user with that user's shared posts.
 */
using System.Collections.Generic;

namespace BelsaNor.Models
{
    public class UyeProfilModel
    {
        public UserModel uye { get; set; }
        public List<ShareItemModel> Paylasilanlar { get; set; }
    }
}
