/*
 * Maps a UserRequests row; RequestId reads and writes the column UserRequestId, and StatusId sits
 * beside it.
 */
using SQLite;

namespace MVINPortableLibrary.Model
{
    [Table("UserRequests")]
    public class UserRequest
    {
        [Column("UserRequestId")]     
        public int RequestId { get; set; }
        [Column("StatusId")]
        public int StatusId { get; set; }
    }
}
