namespace 客户端
{
    // Token: 0x02000062 RID: 98
    public class ZD
    {
        // Token: 0x17000066 RID: 102
        // (get) Token: 0x060000C6 RID: 198 RVA: 0x0000306B File Offset: 0x0000126B
        // (set) Token: 0x060000C7 RID: 199 RVA: 0x00003073 File Offset: 0x00001273
        public string siteName { get; set; }

        // Token: 0x17000067 RID: 103
        // (get) Token: 0x060000C8 RID: 200 RVA: 0x0000307C File Offset: 0x0000127C
        // (set) Token: 0x060000C9 RID: 201 RVA: 0x00003084 File Offset: 0x00001284
        public string siteIds { get; set; }
    }
}
