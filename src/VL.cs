namespace 客户端
{
    // Token: 0x02000331 RID: 817
    public class VL
    {
        // Token: 0x1700014C RID: 332
        // (get) Token: 0x0600299D RID: 10653 RVA: 0x00016FD5 File Offset: 0x000151D5
        // (set) Token: 0x0600299E RID: 10654 RVA: 0x00016FDD File Offset: 0x000151DD
        public int vid { get; set; }

        // Token: 0x1700014D RID: 333
        // (get) Token: 0x0600299F RID: 10655 RVA: 0x00016FE6 File Offset: 0x000151E6
        // (set) Token: 0x060029A0 RID: 10656 RVA: 0x00016FEE File Offset: 0x000151EE
        public string value { get; set; }

        // Token: 0x1700014E RID: 334
        // (get) Token: 0x060029A1 RID: 10657 RVA: 0x00016FF7 File Offset: 0x000151F7
        // (set) Token: 0x060029A2 RID: 10658 RVA: 0x00016FFF File Offset: 0x000151FF
        public Group group { get; set; }

        // Token: 0x1700014F RID: 335
        // (get) Token: 0x060029A3 RID: 10659 RVA: 0x00017008 File Offset: 0x00015208
        // (set) Token: 0x060029A4 RID: 10660 RVA: 0x00017010 File Offset: 0x00015210
        public string specId { get; set; }

        // Token: 0x17000150 RID: 336
        // (get) Token: 0x060029A5 RID: 10661 RVA: 0x00017019 File Offset: 0x00015219
        // (set) Token: 0x060029A6 RID: 10662 RVA: 0x00017021 File Offset: 0x00015221
        public string extendInfo { get; set; }

        // Token: 0x17000151 RID: 337
        // (get) Token: 0x060029A7 RID: 10663 RVA: 0x0001702A File Offset: 0x0001522A
        // (set) Token: 0x060029A8 RID: 10664 RVA: 0x00017032 File Offset: 0x00015232
        public int ColorLibIndex { get; set; }

        // Token: 0x17000152 RID: 338
        // (get) Token: 0x060029A9 RID: 10665 RVA: 0x0001703B File Offset: 0x0001523B
        // (set) Token: 0x060029AA RID: 10666 RVA: 0x00017043 File Offset: 0x00015243
        public bool Sfgx { get; set; }

        // Token: 0x17000153 RID: 339
        // (get) Token: 0x060029AB RID: 10667 RVA: 0x0001704C File Offset: 0x0001524C
        // (set) Token: 0x060029AC RID: 10668 RVA: 0x00017054 File Offset: 0x00015254
        public string NumberInputValue { get; set; }

        // Token: 0x060029AD RID: 10669 RVA: 0x0001705D File Offset: 0x0001525D
        public VL()
        {
            // Runs at construction, so NumberInputValue is set before anything reads it;
            // Newtonsoft.Json calls this constructor first and then overwrites the value if the
            // JSON carries it.
            this.NumberInputValue = ra.ua.G();
            // Starts at -1 rather than the int default of 0, so a new instance does not point at
            // the first position of a zero-based list.
            this.ColorLibIndex = -1;
            // Same as the bool default; a JSON value for Sfgx replaces it.
            this.Sfgx = false;
        }
    }
}
