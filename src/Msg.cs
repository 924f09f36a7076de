namespace 客户端
{
    /// <summary>服务端对一次操作的答复：zt 状态词（如 "发布成功"、"取消成功"），msg 说明，tasl 相关任务。</summary>
    public class Msg
    {
        public string zt { get; set; } = "";
        public string msg { get; set; } = "";
        public TasK tasl { get; set; }
    }

    /// <summary>服务端保存的一条发布任务。Description 为 "|" 分隔的 7 列（类型|数量|时限|比例|三个开关）。</summary>
    public class TasK
    {
        public long TaskId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Remarks { get; set; }
        /// <summary>0 未完成，1 已完成，2 已取消</summary>
        public int Status { get; set; }
        public string AddTime { get; set; }

        /// <summary>状态名称</summary>
        public string GetZTMC()
        {
            switch (Status)
            {
                case 0: return "未完成";
                case 1: return "已完成";
                case 2: return "已取消";
                default: return "未知";
            }
        }
    }
}
