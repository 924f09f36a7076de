/*
 * Holds one video entry. The array constructor takes name, vid and vurl from positions 0 to 2, and
 * shopId from position 3 if present.
 */
using System.Security.Cryptography;

namespace 客户端
{
    public class Video
    {
        public string name { get; set; }
        public string vid { get; set; }
        public string vurl { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        public string shopId { get; set; }

        public Video()
        {
        }

        public Video(string[] arr)
        {
            name = arr[0];
            vid = arr[1];
            vurl = arr[2];
            // With only three elements, shopId falls back to ra.ua.G(). Fewer than three throws
            // IndexOutOfRangeException.
            shopId = arr.Length>3? arr[3]:ra.ua.G();
        }
    }
}
