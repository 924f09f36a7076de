namespace 客户端
{
    // Token: 0x0200005E RID: 94
    public class YFMB
    {
        // Token: 0x1700005D RID: 93
        // (get) Token: 0x060000B2 RID: 178 RVA: 0x00002FB4 File Offset: 0x000011B4
        // (set) Token: 0x060000B3 RID: 179 RVA: 0x00002FBC File Offset: 0x000011BC
        public string id { get; set; }

        // Token: 0x1700005E RID: 94
        // (get) Token: 0x060000B4 RID: 180 RVA: 0x00002FC5 File Offset: 0x000011C5
        // (set) Token: 0x060000B5 RID: 181 RVA: 0x00002FCD File Offset: 0x000011CD
        public string puid { get; set; }

        // Token: 0x1700005F RID: 95
        // (get) Token: 0x060000B6 RID: 182 RVA: 0x00002FD6 File Offset: 0x000011D6
        // (set) Token: 0x060000B7 RID: 183 RVA: 0x00002FDE File Offset: 0x000011DE
        public bool sfgx { get; set; }

        // Token: 0x17000060 RID: 96
        // (get) Token: 0x060000B8 RID: 184 RVA: 0x00002FE7 File Offset: 0x000011E7
        // (set) Token: 0x060000B9 RID: 185 RVA: 0x00002FEF File Offset: 0x000011EF
        public string shopId { get; set; }

        // Token: 0x17000061 RID: 97
        // (get) Token: 0x060000BA RID: 186 RVA: 0x00002FF8 File Offset: 0x000011F8
        // (set) Token: 0x060000BB RID: 187 RVA: 0x00003000 File Offset: 0x00001200
        public string site { get; set; }

        // Token: 0x17000062 RID: 98
        // (get) Token: 0x060000BC RID: 188 RVA: 0x00003009 File Offset: 0x00001209
        // (set) Token: 0x060000BD RID: 189 RVA: 0x00003011 File Offset: 0x00001211
        public string siteName { get; set; }

        // Token: 0x17000063 RID: 99
        // (get) Token: 0x060000BE RID: 190 RVA: 0x0000301A File Offset: 0x0000121A
        // (set) Token: 0x060000BF RID: 191 RVA: 0x00003022 File Offset: 0x00001222
        public string freightTemplateId { get; set; }

        // Token: 0x17000064 RID: 100
        // (get) Token: 0x060000C0 RID: 192 RVA: 0x0000302B File Offset: 0x0000122B
        // (set) Token: 0x060000C1 RID: 193 RVA: 0x00003033 File Offset: 0x00001233
        public string templateName { get; set; }

        // Token: 0x17000065 RID: 101
        // (get) Token: 0x060000C2 RID: 194 RVA: 0x0000303C File Offset: 0x0000123C
        // (set) Token: 0x060000C3 RID: 195 RVA: 0x00003044 File Offset: 0x00001244
        public string ckid { get; set; }

        // Token: 0x060000C4 RID: 196 RVA: 0x0000304D File Offset: 0x0000124D
        public YFMB()
        {
            // Matches the bool default; a deserialized sfgx replaces it, because Newtonsoft.Json
            // sets properties only after this constructor has run.
            this.sfgx = false;
            // Gives siteName a value at construction instead of leaving it null. A siteName
            // supplied by JSON or by the caller after construction replaces it, while the other
            // string properties stay null until set.
            this.siteName = ra.ua.G();
        }
    }
}
