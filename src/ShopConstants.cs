namespace 客户端
{
    /// <summary>店铺表（ShopSheetIO）各列对应的内部字段键。</summary>
    public static class ShopSheetColKeys
    {
        public const string DpName = "dpname";
        public const string PtId = "ptid";
        public const string ZySp = "zysp";
        public const string Pt = "pt";
        public const string YyLx = "yylx";
        public const string Site = "site";
        public const string DxmZh = "dxmzh";
        public const string DxmPass = "dxmpass";
        public const string SmtZh = "smtzh";
        public const string SmtPass = "smtpass";
        public const string DpCqZk = "dpcqzk";
        public const string LrLv = "lrlv";
        public const string BtGlrLv = "btglrlv";
        public const string ZyLrLv = "zylrlv";
        public const string SmtYj = "smtyj";
        public const string LmYj = "lmyj";
        public const string Hlv = "hlv";
        public const string Hbzl = "hbzl";
        public const string DpYhq = "dpyhq";
        public const string Wcypbc = "wcypbc";
        public const string Mkyf = "mkyf";
        public const string GsMc = "gsmc";
        public const string FhDz = "fhdz";
    }

    /// <summary>店铺运营类型（运营 / 代加工 / 返佣）及其别称。</summary>
    public static class ShopConstants
    {
        public const string OpLocal = "运营";
        public const string OpLocalAlt = "本地运营";
        public const string OpProcessing = "代加工";
        public const string OpProcessingAlt = "代工";
        public const string OpReturnComm = "返佣";
    }
}
