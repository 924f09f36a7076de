using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace 客户端
{
    public class TLM
    {
        /// <summary>
        /// 属性模板id
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 类目id
        /// </summary>
        public int catId { get; set; }
        /// <summary>
        /// 此属性挂载到某个值下
        /// </summary>
        public int parentSpecId { get; set; }
        /// <summary>
        /// 属性名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 最大值，数字型才有值
        /// </summary>
        public string maxValue { get; set; }
        /// <summary>
        /// 最小值，数字型才有值
        /// </summary>
        public string minValue { get; set; }
        /// <summary>
        /// 属性值，select/check多选/radio等的可选值
        /// </summary>
        public string values { get; set; }
        /// <summary>
        /// 属性值单位
        /// </summary>
        public string valueUnit { get; set; }
        /// <summary>
        /// 多选时允许最多选择个数
        /// </summary>
        public int chooseMaxNum { get; set; }
        /// <summary>
        /// 上一个属性模板id，0表示第一级
        /// </summary>
        public int pid { get; set; }
        /// <summary>
        /// 当前属性模版id
        /// </summary>
        public int templatePid { get; set; }
        /// <summary>
        /// 是否必填
        /// </summary>
        public bool required { get; set; }
        /// <summary>
        /// 输入方式 1 单选 2 多选 4 文本输入框 8 带单位输入框(带单位的数值类型) 16 uploader 32 带搜索的单选 64 带搜索的多选 128 checkbox 256 颜色属性 512 图算文写样式 1024 文件上传 2048 选填复选框添加文本
        /// </summary>
        public int controlType { get; set; }
        /// <summary>
        /// 扩展信息，是OPENVALUE的情况 为 配置对象，AutoFillVO
        /// </summary>
        public string valueExtendInfo { get; set; }
        /// <summary>
        /// 单行输入框最大可填入内容 当inputMaxSpecNum>1时,才起效,可能为空都填入,不限长度
        /// </summary>
        public int inputMaxNum { get; set; }
        /// <summary>
        /// 数字精度
        /// </summary>
        public int valuePrecision { get; set; }
        /// <summary>
        /// PropertyValue取值类型 0 枚举值 1 文本值 2 单文本值数组 3 对象值 4 多文本数组
        /// </summary>
        public int propertyValueType { get; set; }
        /// <summary>
        /// 属性特征
        /// </summary>
        public int feature { get; set; }
        /// <summary>
        /// 采购关键属性
        /// </summary>
        public string isSale { get; set; }
        /// <summary>
        /// 主搜索属性
        /// </summary>
        public string mainSale { get; set; }
        /// <summary>
        /// 当前属性的关联 属性 templatePid
        /// </summary>
        public int refPid { get; set; }
        /// <summary>
        /// 单行输入框支持填入规格数量  当前操作propertyValueType只能取值 枚举值
        /// </summary>
        public int inputMaxSpecNum { get; set; }
        /// <summary>
        /// 多选框所有可选规格 PropertyValue 表示所有属性
        /// </summary>
        public string chooseAllQualifySpec { get; set; }
        /// <summary>
        /// 输入框类型的属性 可以选计的规格数量1
        /// </summary>
        public int singleSpecValueNum { get; set; }
        /// <summary>
        /// 属性值填写规则
        /// </summary>
        public int valueRule { get; set; }
        /// <summary>
        /// 属性的选择器标题
        /// </summary>
        public string propertyChooseTitle { get; set; }
        /// <summary>
        /// 属性的输入框标题
        /// </summary>
        public string numberInputTitle { get; set; }
        /// <summary>
        /// 模版属性的父属性的模版值 示例 超过[1] 公斤 超过 [1]为父属性模版值
        /// </summary>
        public string templatePropertyValueParent { get; set; }
        /// <summary>
        /// 默认展示模式 1:折叠 2:展开
        /// </summary>
        public int showType { get; set; }
        /// <summary>
        /// 模板绑定父属性pid
        /// </summary>
        public long parentTemplatePid { get; set; }
        /// <summary>
        /// 显示条件对象,ShowCondition
        /// </summary>
        public string showCondition { get; set; }
        /// <summary>
        /// 是否删除
        /// </summary>
        public string deleted { get; set; }
        /// <summary>
        /// 属性更最近修改时间
        /// </summary>
        public long updateTime { get; set; }
        /// <summary>
        /// 属性创建时间
        /// </summary>
        public long createTime { get; set; }
        /// <summary>
        /// 属性选项
        /// </summary>
        public List<VL> Vllist { get; set; }

        /// <summary>
        /// Fills Vllist from the JSON option list in values, one VL per array element, in array
        /// order.
        /// </summary>
        public void GetVL()
        {
            // An attribute with no stored option list keeps Vllist exactly as it was. That is
            // empty, unless options were added earlier.
            if(values == null)
            {
                return;
            }
            // The values text must be a JSON array. Any other text, including an object or a bare
            // value, makes JArray.Parse throw, and the exception leaves this method.
            JArray options = JArray.Parse(values);
            foreach (var option in options)
            {
                // Each array element is turned back into JSON text and deserialized on its own. If
                // one element fails to map to VL, the exception stops the loop, and the entries
                // already added stay in the list.
                VL vl = JsonConvert.DeserializeObject<VL>(option.ToString());
                // Entries are appended and the list is never cleared, so calling GetVL twice on
                // the same instance duplicates every option.
                Vllist.Add(vl);
            }
        }
        public TLM()
        {
            // Vllist starts as an empty list so GetVL can add to it right away.
            Vllist = new List<VL>();
        }
    }
}
