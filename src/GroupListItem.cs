using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace 客户端
{
    /// <summary>
    /// Holds the same id and name pair as Group but is unrelated to it, so neither type can be used
    /// where the other is expected.
    /// </summary>
    public class GroupListItem
    {
        private int _id;

        private string _name;

        public int id
        {
            [CompilerGenerated]
            get
            {
                return _id;
            }
            [CompilerGenerated]
            set
            {
                _id = value;
            }
        }

        public string name
        {
            [CompilerGenerated]
            get
            {
                return _name;
            }
            [CompilerGenerated]
            set
            {
                _name = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GroupListItem()
        {
            global::A.e.A();
        }
    }
}
