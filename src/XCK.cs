namespace 客户端
{
    // Token: 0x02000046 RID: 70
    public class XCK
    {
        // Token: 0x17000015 RID: 21
        // (get) Token: 0x06000008 RID: 8 RVA: 0x000020D5 File Offset: 0x000002D5
        // (set) Token: 0x06000009 RID: 9 RVA: 0x000020DD File Offset: 0x000002DD
        public string siteId { get; set; }

        // Token: 0x17000016 RID: 22
        // (get) Token: 0x0600000A RID: 10 RVA: 0x000020E6 File Offset: 0x000002E6
        // (set) Token: 0x0600000B RID: 11 RVA: 0x000020EE File Offset: 0x000002EE
        public string siteName { get; set; }

        // Token: 0x17000017 RID: 23
        // (get) Token: 0x0600000C RID: 12 RVA: 0x000020F7 File Offset: 0x000002F7
        // (set) Token: 0x0600000D RID: 13 RVA: 0x000020FF File Offset: 0x000002FF
        public string id { get; set; }

        // Token: 0x17000018 RID: 24
        // (get) Token: 0x0600000E RID: 14 RVA: 0x00002108 File Offset: 0x00000308
        // (set) Token: 0x0600000F RID: 15 RVA: 0x00002110 File Offset: 0x00000310
        public string name { get; set; }

        // Token: 0x17000019 RID: 25
        // (get) Token: 0x06000010 RID: 16 RVA: 0x00002119 File Offset: 0x00000319
        // (set) Token: 0x06000011 RID: 17 RVA: 0x00002121 File Offset: 0x00000321
        public int managementType { get; set; }
    }
}
