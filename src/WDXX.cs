using System.Collections.Generic;

namespace 客户端
{
    // Token: 0x0200033A RID: 826
    public class WDXX
    {
        // Token: 0x17000172 RID: 370
        // (get) Token: 0x0600290E RID: 10510 RVA: 0x00016D65 File Offset: 0x00014F65
        // (set) Token: 0x0600290F RID: 10511 RVA: 0x00016D6D File Offset: 0x00014F6D
        public Dictionary<int, string> dbzdlist { get; set; }

        // Token: 0x17000173 RID: 371
        // (get) Token: 0x06002910 RID: 10512 RVA: 0x00016D76 File Offset: 0x00014F76
        // (set) Token: 0x06002911 RID: 10513 RVA: 0x00016D7E File Offset: 0x00014F7E
        public string wd { get; set; }

        // Token: 0x17000174 RID: 372
        // (get) Token: 0x06002912 RID: 10514 RVA: 0x00016D87 File Offset: 0x00014F87
        // (set) Token: 0x06002913 RID: 10515 RVA: 0x00016D8F File Offset: 0x00014F8F
        public string cc { get; set; }

        // Token: 0x17000175 RID: 373
        // (get) Token: 0x06002914 RID: 10516 RVA: 0x00016D98 File Offset: 0x00014F98
        // (set) Token: 0x06002915 RID: 10517 RVA: 0x00016DA0 File Offset: 0x00014FA0
        public string xh { get; set; }

        // Token: 0x06002916 RID: 10518 RVA: 0x00016DA9 File Offset: 0x00014FA9
        public WDXX()
        {
            // Created up front so entries can be added without a null check. Newtonsoft.Json by
            // default fills this existing dictionary rather than replacing it.
            this.dbzdlist = new Dictionary<int, string>();
        }
    }
}
