using System.Collections.Generic;

namespace 客户端
{
    // Token: 0x0200004C RID: 76
    public class XRS
    {
        // Token: 0x17000029 RID: 41
        // (get) Token: 0x06000032 RID: 50 RVA: 0x0000239C File Offset: 0x0000059C
        // (set) Token: 0x06000033 RID: 51 RVA: 0x000023A4 File Offset: 0x000005A4
        public int code { get; set; }

        // Token: 0x1700002A RID: 42
        // (get) Token: 0x06000034 RID: 52 RVA: 0x000023AD File Offset: 0x000005AD
        // (set) Token: 0x06000035 RID: 53 RVA: 0x000023B5 File Offset: 0x000005B5
        public string msg { get; set; }

        // Token: 0x1700002B RID: 43
        // (get) Token: 0x06000036 RID: 54 RVA: 0x000023BE File Offset: 0x000005BE
        // (set) Token: 0x06000037 RID: 55 RVA: 0x000023C6 File Offset: 0x000005C6
        public string msgCode { get; set; }

        // Token: 0x1700002C RID: 44
        // (get) Token: 0x06000038 RID: 56 RVA: 0x000023CF File Offset: 0x000005CF
        // (set) Token: 0x06000039 RID: 57 RVA: 0x000023D7 File Offset: 0x000005D7
        public List<TLM> data { get; set; }
    }
}
