/*
 * Pairs a string Zt with an image held as a byte array.
 */
namespace 客户端
{
    public class XZJG
    {
        public string Zt { get; set; }

        public byte[] Imgstream { get; set; }
    }
}
