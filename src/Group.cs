/*
 * Pairs a name with an integer id as plain get/set properties. A new instance has name null and id
 * 0 until they are assigned.
 */
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace 客户端
{
    public class Group
    {
        private string _name;

        /// <summary>
        /// id is an int, so it defaults to 0 and cannot be null.
        /// </summary>
        private int _id;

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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Group()
        {
            global::A.e.A();
        }
    }
}
