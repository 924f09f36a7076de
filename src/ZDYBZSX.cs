/*
 * Plain data pair that holds a parent spec's id and its name.
 */
namespace 客户端
{
    public class ZDYBZSX
    {
        // Properties
        public string parentSpecId { get; set; }

        public string parentSpecName { get; set; }
    }
}
