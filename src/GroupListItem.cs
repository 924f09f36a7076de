/*
 * Holds the same id and name pair as Group, but as a separate type, so moving a value between the
 * two means copying both members. A new instance starts with id 0 and name null.
 */
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace 客户端
{
    public class GroupListItem
    {
        private int _id;

        private string _name;

        public int id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string name
        {
            get
            {
                return _name;
            }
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
