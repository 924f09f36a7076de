/*
 * Holds one value entry with its vid, Group, specId and extendInfo. A new instance starts with
 * ColorLibIndex at -1, Sfgx false and NumberInputValue from ra.ua.G().
 */
namespace 客户端
{
    public class VL
    {
        public int vid { get; set; }

        public string value { get; set; }

        public Group group { get; set; }

        public string specId { get; set; }

        public string extendInfo { get; set; }

        public int ColorLibIndex { get; set; }

        public bool Sfgx { get; set; }

        public string NumberInputValue { get; set; }

        public VL()
        {
            this.NumberInputValue = ra.ua.G();
            this.ColorLibIndex = -1;
            this.Sfgx = false;
        }
    }
}
