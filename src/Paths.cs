namespace 客户端
{
    /// <summary>
    /// 各窗体读写的数据文件路径：以 \ 开头的接在 AppPaths.Root 之后；
    /// 经 TFFADict 读取的（站点、价格区间、电商参数）是数据目录 TFFAPaths.FolderData 下的文件名。
    /// 店铺列表 DPFilePath 与 FileCatalog.ShopListFile 是同一个文件。
    /// </summary>
    public static class Paths
    {
        public const string ConfigFilePath = "config.ini";
        public const string DPFilePath = "\\DB\\数据\\店铺列表.json";
        public const string LMFilePath = "\\DB\\数据\\类目模板\\";
        public const string ZDFilePath = "站点.txt";
        public const string jgFile = "价格区间.txt";
        public const string DZCSFilePath = "电商参数.txt";
        public const string VideoFilePath = "\\DB\\数据\\视频库.json";
        public const string dpcsFilePath = "\\DB\\数据\\店铺参数\\";
    }

    /// <summary>OZON 生成器用到的目录与提示文字。</summary>
    public static class FileCatalog
    {
        public const string ShopListFile = Paths.DPFilePath;
        public const string lmbtc = "\\DB\\数据\\OZON\\";
        public const string ScMod = "\\DB\\数据\\OZON\\上传产品模板.xlsx";
        public const string ExcelOutputDir = "\\DB\\数据\\OZON\\属性表\\";
        public const string ExcelTemplateDir = lmbtc + "类目模板\\";
        public const string ExcelSubmitDir = "\\DB\\数据\\OZON\\提交\\";
        public const string DirNotFoundPrefix = "目录不存在：";
        public const string DirNotFoundSuffix = "，请检查商品目录设置。";
        public const string PromptTitle = "提示";
        public const string ProductDirMissing = "商品目录不存在：";
    }

    /// <summary>本地落盘文件名。</summary>
    public static class FileNames
    {
        public const string LocalPlcm = "plcm.sealed";
    }
}
