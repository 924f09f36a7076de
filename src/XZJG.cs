namespace 客户端
{
    // Token: 0x0200005A RID: 90
    public class XZJG
    {
        // Token: 0x17000057 RID: 87
        // (get) Token: 0x060000A9 RID: 169 RVA: 0x00002DC1 File Offset: 0x00000FC1
        // (set) Token: 0x060000AA RID: 170 RVA: 0x00002DC9 File Offset: 0x00000FC9
        public string Zt { get; set; }

        // Token: 0x17000058 RID: 88
        // (get) Token: 0x060000AB RID: 171 RVA: 0x00002DD2 File Offset: 0x00000FD2
        // (set) Token: 0x060000AC RID: 172 RVA: 0x00002DDA File Offset: 0x00000FDA
        public byte[] Imgstream { get; set; }
    }
}
