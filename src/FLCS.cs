/*
 * Holds pricing and listing parameters: per-gram freight and registration fees for two shipping
 * tiers, several rates, two tag counts, a deal threshold and a directory string. The array
 * constructor parses a positional string array of formatted values into these properties.
 * Alternatively, callers use the empty constructor and set properties one by one.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Windows.Forms;

namespace 客户端
{
    public class FLCS
    {
        /// <summary>
        /// Private backing fields for the Chinese-named properties below; each property only reads
        /// or writes its field, with no checks.
        /// </summary>
        private double jjmkyf;
        private double bzmkyf;
        private double mkyf;
        private double ghf;
        private double bzghf;
        private double jjghf;
        private double hsl;
        private double zxf;
        private double yj;
        private double tgzb;
        private double lrl;
        private double hdzk;
        private int ztbqsl;
        private int jjbqsl;
        private double cjbz;
        private string mscml;
        // 经济每克运费
        public double 经济每克运费 { get => jjmkyf; set => jjmkyf = value; }

        // 标准每克运费
        public double 标准每克运费 { get => bzmkyf; set => bzmkyf = value; }

        // 每克运费
        public double 每克运费 { get => mkyf; set => mkyf = value; }

        // 挂号费
        public double 挂号费 { get => ghf; set => ghf = value; }

        // 标准挂号费
        public double 标准挂号费 { get => bzghf; set => bzghf = value; }

        // 经济挂号费
        public double 经济挂号费 { get => jjghf; set => jjghf = value; }
        
        //货损率
        public double 货损率 { get => hsl; set => hsl = value; }

        //杂项
        public double 杂项 { get => zxf; set => zxf = value; }

        //佣金
        public double 佣金 { get => yj; set => yj = value; }

        //推广占比
        public double 推广占比 { get => tgzb; set => tgzb = value; }

        //利润率
        public double 利润率 { get => lrl; set => lrl = value; }

        //活动折扣
        public double 活动折扣 { get => hdzk; set => hdzk = value; }

        //主题标签
        public int 主题标签数量 { get => ztbqsl; set => ztbqsl = value; }

        //简介标签
        public int 简介标签数量 { get => jjbqsl; set => jjbqsl = value; }

        //成交标准
        public double 成交标准 { get => cjbz; set => cjbz = value; }

        //描述词目录
        public string 描述词目录 { get => mscml; set => mscml = value; }

        /// <summary>
        /// Leaves every number at 0 and 描述词目录 null.
        /// </summary>
        public FLCS()
        {
        }

        /// <summary>
        /// Reads the array by position: indices 0-9 drop "%" and become doubles, 10 and 11 drop "个"
        /// and become ints, 14 drops "件" and 13 drops "目录". Index 12 is never read. The array needs
        /// at least 15 elements or an IndexOutOfRangeException is thrown, and a null element throws
        /// at Replace.
        /// </summary>
        public FLCS(string[] flarr)
        {
            this.经济每克运费 = Convert.ToDouble(flarr[0].Replace("%", ""));
            this.标准每克运费 = Convert.ToDouble(flarr[1].Replace("%", ""));
            this.经济挂号费 = Convert.ToDouble(flarr[2].Replace("%", ""));
            this.标准挂号费 = Convert.ToDouble(flarr[3].Replace("%", ""));
            this.货损率 = Convert.ToDouble(flarr[4].Replace("%", ""));
            this.杂项 = Convert.ToDouble(flarr[5].Replace("%", ""));
            this.佣金 = Convert.ToDouble(flarr[6].Replace("%", ""));
            this.推广占比 = Convert.ToDouble(flarr[7].Replace("%", ""));
            this.利润率 = Convert.ToDouble(flarr[8].Replace("%", ""));
            this.活动折扣 = Convert.ToDouble(flarr[9].Replace("%", ""));
            this.主题标签数量 = Convert.ToInt32(flarr[10].Replace("个", ""));
            this.简介标签数量 = Convert.ToInt32(flarr[11].Replace("个", ""));
            // Parsed as an integer although the property is a double, so "3件" gives 3.0 while
            // "3.5件" throws FormatException.
            this.成交标准 = Convert.ToInt32(flarr[14].Replace("件", ""));
            this.描述词目录 = flarr[13].Replace("目录", "");

        }
    }
}
