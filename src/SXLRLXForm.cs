/*
 * Defines a product hierarchy (Spu holds Skc entries, each Skc holds Sku entries), an image record
 * SPTP, an attribute model SXItem with its option type SXZItem, and a WinForms dialog SXLRLXForm
 * that edits a list of SXItem attributes in place. An SXItem is filled either from a TLM template
 * item through its constructor or by GetSXZ, which parses the JSON in values into Valuelist. The
 * dialog builds one card per item in list order and picks a control layout from inputType. On save
 * it writes checkbox states, option selections and typed text back into the same SXItem and VL
 * objects, rebuilds gxzs, calls the supplied callback, then closes with OK. Cancel closes without
 * writing anything back.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Forms;
using ClosedXML.Excel;

namespace 客户端
{
    /// <summary>
    /// SKC类
    /// </summary>
    public class Skc
    {
        /// <summary>
        /// SKC名称
        /// </summary>
        public string skcmc { get; set; }
        /// <summary>
        ///文件夹名
        /// </summary>
        public string wjj { get; set; }
        /// <summary>
        /// SKU集合
        /// </summary>
        public List<Sku> skulist { get; set; }
        /// <summary>
        /// SKU3集合
        /// </summary>
        public List<string> sku3list { get; set; }

        /// <summary>
        /// Both lists are created here so callers can add entries without null checks; skcmc and
        /// wjj stay null.
        /// </summary>
        public Skc()
        {
            skulist = new List<Sku>();
            sku3list = new List<string>();
        }

        /// <summary>
        /// The folder name is derived from the SKC name, e.g. mc "A1" gives wjj "SKC-A1".
        /// </summary>
        public Skc(string mc)
        {
            skulist = new List<Sku>();
            sku3list = new List<string>();
            skcmc = mc;
            wjj = "SKC-" + mc;
        }

     

        
    }


    /// <summary>
    /// A plain data holder with no behaviour beyond its constructors.
    /// </summary>
    public class Sku
    {
        /// <summary>
        /// SKU名称
        /// </summary>
        public string skumc { get; set; }
        /// <summary>
        /// 图片名称
        /// </summary>
        public string tpmc { get; set; }
        /// <summary>
        /// 长度或者尺码图
        /// </summary>
        public string cmh { get; set; }

        public Sku()
        {

        }
        /// <summary>
        /// Arguments map in order: mc to skumc, tp to tpmc, cm to cmh.
        /// </summary>
        public Sku(string mc,string tp,string cm)
        {
            skumc = mc;
            tpmc = tp;
            cmh = cm;
        }

    }

    /// <summary>
    /// A plain data record; nothing in this class reads or validates its fields.
    /// </summary>
    public class SPTP
    {
        /// <summary>
        /// 图片名称
        /// </summary>
        public string tpmc { get; set; }
        public long tpdx { get; set; }
        /// <summary>
        /// 图片排序
        /// </summary>
        public string tppt { get; set; }
        /// <summary>
        /// 定向款 
        /// </summary>
        public string dxmrul { get; set; }
      
    }

    public class Spu
    {
        /// <summary>
        /// SPU名称
        /// </summary>
        public string spumc { get; set; }
        /// <summary>
        /// SKC集合
        /// </summary>
        public List<Skc> skclist { get; set; }

      /// <summary>
      /// Only skclist is initialised; spumc stays null until set.
      /// </summary>
      public   Spu()
        {
            skclist = new List<Skc>();
        }
    }

    /// <summary>
    /// One attribute of a product template. Selection state is kept in three places that the dialog
    /// keeps in step: Sfxz for the row checkbox, Sfgx on each VL in Vllist, and the gxzs summary
    /// string.
    /// </summary>
    public class SXItem
    {
        private bool sxzxz;

        private int xh;

        private string rowID;

        private bool sfbzVal;

        private bool sfbxVal;

        private string arrtNameIdVal;

        private string nameZhVal;

        private string nameEnVal;

        private string inputTypeVal;

        private int ShowTypeVal;

        private string attributeShowTypeVal;

        private string pidVal;

        private string refPidVal;

        private string valuesVal;
        /// <summary>
        /// Filled by GetSXZ from the values JSON; this is a separate list from vllist, which the
        /// dialog uses.
        /// </summary>
        private List<SXZItem> valuelist;

        private string gxzsVal;

        /// <summary>
        /// Options shown in the dialog's list boxes; the TLM constructor replaces this list with
        /// the one held by the template item.
        /// </summary>
        private List<VL> vllist;

        /// <summary>
        /// 属性值选择
        /// </summary>
        public bool Sfxz { get => sxzxz; set => sxzxz = value; }
        public int index { get => xh; set => xh = value; }
        public string id { get => rowID; set => rowID = value; }

        public string ValueUnit { get; set; }
        /// <summary>
        /// 配置是否需要填充，必填：1，选填：0
        /// </summary>
        public bool sfbz { get => sfbzVal; set => sfbzVal = value; }
        /// <summary>
        /// 是否必填项（0:非必填；1:必填；顶级分类属性为必填属性值）
        /// </summary>
        public bool sfbx { get => sfbxVal; set => sfbxVal = value; }
        /// <summary>
        /// 属性名id
        /// </summary>
        public string arrtNameId { get => arrtNameIdVal; set => arrtNameIdVal = value; }
        /// <summary>
        /// 属性名称
        /// </summary>
        public string nameZh { get => nameZhVal; set => nameZhVal = value; }
        /// <summary>
        /// 属性英文
        /// </summary>
        public string nameEn { get => nameEnVal; set => nameEnVal = value; }
        /// <summary>
        /// multiSelect-多选 input-文本框 single-单选
        /// </summary>
        public string inputType { get => inputTypeVal; set => inputTypeVal = value; }
        /// <summary>
        /// 0-非多选；1-多选
        /// </summary>
        public int ShowType { get => ShowTypeVal; set => ShowTypeVal = value; }
        public string attributeShowTypeValue { get => attributeShowTypeVal; set => attributeShowTypeVal = value; }
        /// <summary>
        /// 商品属性组id
        /// </summary>
        public string pid { get => pidVal; set => pidVal = value; }
        /// <summary>
        /// RefPid 是引用属性的pid，用于选择属性值时选择子属性
        /// </summary>
        public string refPid { get => refPidVal; set => refPidVal = value; }

        /// <summary>
        /// 属性值（Json）
        /// </summary>
        public string values { get => valuesVal; set => valuesVal = value; }
        /// <summary>
        /// 所有可选项集合
        /// </summary>
        public List<SXZItem> Valuelist { get => valuelist; set => valuelist = value; }

        /// <summary>
        /// 由选中列表 生成的 属性值集合 以英文逗号隔开
        /// </summary>
        public string gxzs { get => gxzsVal; set => gxzsVal = value; }

        /// <summary>
        /// 属性选择项集合
        /// </summary>
        public List<VL> Vllist { get => vllist; set => vllist = value; }

        /// <summary>
        /// 父级属性id，用于过滤
        /// </summary>
        public string ParentSpecId { get; set; }


      /// <summary>
      /// Returns at once when values is null; otherwise values must parse as a JSON array, or
      /// JArray.Parse throws. Each element is deserialized on its own and appended, and the list is
      /// never cleared, so calling this twice adds every option twice.
      /// </summary>
      public   void GetSXZ()
        {
            if (values == null)
            {
                return;
            }

            var sxzjsonarr = Newtonsoft.Json.Linq.JArray.Parse(values);
            foreach (var item in sxzjsonarr)
            {
                var  nameitem=   Newtonsoft.Json.JsonConvert.DeserializeObject<SXZItem>(item.ToString());
                // The nested Chinese and English names are flattened into name and nameen; when
                // names is absent, those two fields keep whatever deserialization gave them.
                if (nameitem.names!=null)
                {
                    nameitem.name = nameitem.names.zh;
                    nameitem.nameen = nameitem.names.en;
                }
                // names is cleared after copying, so only the flat fields carry the names from
                // here on.
                nameitem.names = null;

                Valuelist.Add(nameitem);

            }
        }


        /// <summary>
        /// Both lists are created so later Add calls and dialog loops do not meet null lists.
        /// </summary>
        public SXItem()
        {
            sfbz = false;
            sfbx = false;
            sxzxz = false;
            ValueUnit = Tools.stringkj();
            ParentSpecId = Tools.stringkj();
            valuelist = new List<SXZItem>();
            vllist = new List<VL>();
        }

        /// <summary>
        /// Defaults are set first and then overwritten from item; a null valueUnit gives an empty
        /// unit.
        /// </summary>
        public SXItem(TLM item) {
            sfbz = false;
            sfbx = false;
            sxzxz = false;
            ValueUnit = Tools.stringkj();
            ParentSpecId = Tools.stringkj();
            valuelist = new List<SXZItem>();
            vllist = new List<VL>();

            Sfxz = false;
            // Numeric and enum-like template fields are stored as strings; the string form of
            // controlType becomes inputType, which the dialog compares with "input" and "single".
            id = item.id.ToString();
            sfbx = item.required;
            ParentSpecId = item.parentSpecId.ToString();
            arrtNameId = item.templatePid.ToString();
            nameZh = item.name;
            inputType = item.controlType.ToString();
            ShowType = item.showType;
            pid = item.pid.ToString();
            refPid = item.refPid.ToString();
            // Square brackets are stripped from the unit, e.g. "[cm]" becomes "cm"; a null unit is
            // replaced before Replace runs.
            ValueUnit = (item.valueUnit ?? Tools.stringkj()).Replace("[", Tools.stringkj()).Replace("]", Tools.stringkj());
            // The list reference is shared, not copied, so Sfgx and NumberInputValue written by
            // the dialog are also seen through the template item.
            Vllist = item.Vllist;
        }
    }

    /// <summary>
    /// 属性填写
    /// </summary>
    public class SXLRLXForm : Form
    {
        /// <summary>
        /// The caller's list; the dialog edits these SXItem objects directly and keeps no copy.
        /// </summary>
        private readonly List<SXItem> _items;
        /// <summary>
        /// Called only from the save path, after every row has been written back and before the
        /// dialog closes.
        /// </summary>
        private readonly Action _onSaved;

        /// <summary>
        /// Ties one SXItem to its controls. chk is always set; Mode 2 also sets tb, Mode 1 sets clb
        /// and singleInput, and Mode 0 sets only clb.
        /// </summary>
        private class RowCtl
        {
            public SXItem Item;
            public CheckBox chk;
            public CheckedListBox clb;
            public TextBox tb;
            public TextBox singleInput;   // 单选：选中值的数值输入
            public int Mode; // 0=multiSelect 1=single 2=input
        }

        private readonly List<RowCtl> _rows = new List<RowCtl>();
        private readonly FlowLayoutPanel flp;

        /// <summary>
        /// Builds the fixed-size dialog shell and then one card per item. flp is added before the
        /// bottom panel so the fill-docked list takes only the space left above the button bar.
        /// </summary>
        public SXLRLXForm(List<SXItem> items, Action onSaved)
        {
            _items = items;
            _onSaved = onSaved;

            Text = "属性填写类型";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(860, 640);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;

            flp = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                AutoScroll = true,
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                Padding = new Padding(10, 8, 10, 8)
            };
            Controls.Add(flp);

            var bottom = new Panel { Dock = DockStyle.Bottom, Height = 52 };
            var btnAi = new Button { Text = "AI开启智能属性选择  适用于不想手工编辑的懒人啊", Size = new System.Drawing.Size(210, 32), Location = new System.Drawing.Point(12, 10) };
            // This button is the only path that writes edits back to the items.
            btnAi.Click += SaveAndClose;
            var btnCancel = new Button { Text = "取消", Size = new System.Drawing.Size(88, 32), Location = new System.Drawing.Point(232, 10) };
            // Cancel leaves the items untouched and skips the callback.
            btnCancel.Click += (_, __) => { DialogResult = DialogResult.Cancel; Close(); };
            bottom.Controls.Add(btnAi);
            bottom.Controls.Add(btnCancel);
            Controls.Add(bottom);

            BuildRows();
        }

        /// <summary>
        /// Creates one 820x62 card per item in _items order, so _rows lines up index for index with
        /// _items.
        /// </summary>
        private void BuildRows()
        {
            foreach (var item in _items)
            {
                var card = new Panel { Size = new System.Drawing.Size(820, 62), Margin = new Padding(1, 2, 1, 2), BorderStyle = BorderStyle.FixedSingle };
                var rc = new RowCtl { Item = item };

                rc.chk = new CheckBox { Text = Tools.stringkj(), Checked = item.Sfxz, Location = new System.Drawing.Point(8, 20), Size = new System.Drawing.Size(24, 20) };
                card.Controls.Add(rc.chk);

                // Required attributes get a marker prefix and a red label; other labels get the
                // value from Tools.stringkj() as the prefix.
                string requiredTag = item.sfbx ? "❗" : Tools.stringkj();
                var name = new Label { Text = requiredTag + item.nameZh, Location = new System.Drawing.Point(38, 8), Size = new System.Drawing.Size(250, 20) };
                if (item.sfbx) name.ForeColor = System.Drawing.Color.Firebrick;
                card.Controls.Add(name);

                var meta = new Label
                {
                    Text = "属性ID: " + item.arrtNameId + " | 类型: " + item.inputType + " | 单位: " + (string.IsNullOrEmpty(item.ValueUnit) ? "无" : item.ValueUnit),
                    Location = new System.Drawing.Point(38, 30),
                    Size = new System.Drawing.Size(250, 20),
                    ForeColor = System.Drawing.Color.Gray
                };
                card.Controls.Add(meta);

                // The comparison is exact and case-sensitive: "input" gives Mode 2, "single" gives
                // Mode 1, and any other value, including null, falls through to multi-select Mode
                // 0.
                if (item.inputType == "input")
                {
                    rc.Mode = 2;
                    // Prefilled with the current gxzs, so reopening the dialog shows the last
                    // saved text.
                    rc.tb = new TextBox { Text = item.gxzs, Location = new System.Drawing.Point(300, 20), Size = new System.Drawing.Size(430, 24) };
                    card.Controls.Add(rc.tb);
                    var lbl = new Label { Text = "内容输入(其他值)：", Location = new System.Drawing.Point(300, 4), Size = new System.Drawing.Size(430, 16), ForeColor = System.Drawing.Color.Gray };
                    card.Controls.Add(lbl);
                }
                else if (item.inputType == "single")
                {
                    rc.Mode = 1;
                    // Holds the VL objects themselves and shows their value member; each entry's
                    // initial check comes from its Sfgx. Nothing here stops several entries from
                    // being checked at once.
                    rc.clb = new CheckedListBox
                    {
                        Location = new System.Drawing.Point(300, 6),
                        Size = new System.Drawing.Size(300, 50),
                        IntegralHeight = false,
                        DisplayMember = "value"
                    };
                    foreach (var v in item.Vllist)
                    {
                        rc.clb.Items.Add(v, v.Sfgx);
                    }
                    card.Controls.Add(rc.clb);

                    // 带值属性： 单选时输入选中项对应的数值
                    rc.singleInput = new TextBox
                    {
                        Location = new System.Drawing.Point(610, 20),
                        Size = new System.Drawing.Size(110, 24)
                    };
                    card.Controls.Add(rc.singleInput);
                    var lblSingleInput = new Label
                    {
                        Text = "选中项数值：",
                        Location = new System.Drawing.Point(610, 4),
                        Size = new System.Drawing.Size(180, 16),
                        ForeColor = System.Drawing.Color.Gray
                    };
                    card.Controls.Add(lblSingleInput);
                }
                else
                {
                    rc.Mode = 0;
                    // Wider than the single-choice list because this mode has no number box beside
                    // it.
                    rc.clb = new CheckedListBox
                    {
                        Location = new System.Drawing.Point(300, 6),
                        Size = new System.Drawing.Size(500, 50),
                        IntegralHeight = false,
                        DisplayMember = "value"
                    };
                    foreach (var v in item.Vllist)
                    {
                        rc.clb.Items.Add(v, v.Sfgx);
                    }
                    card.Controls.Add(rc.clb);
                }

                _rows.Add(rc);
                flp.Controls.Add(card);
            }
        }

        /// <summary>
        /// Walks the rows and copies control state back into the items, using the write-back rule
        /// for each row's Mode.
        /// </summary>
        private void SaveAndClose(object sender, EventArgs e)
        {
            foreach (var rc in _rows)
            {
                var item = rc.Item;
                item.Sfxz = rc.chk.Checked;

                if (rc.Mode == 2)
                {
                    // For text rows, gxzs is the trimmed text itself and does not go through
                    // BuildSelected, so no unit suffix is added.
                    item.gxzs = rc.tb.Text == null ? Tools.stringkj() : rc.tb.Text.Trim();
                    // Only the first option mirrors the text, and it counts as checked only when
                    // the text is non-empty. For example, "  12 " gives gxzs "12" and Vllist[0]
                    // gets "12" and true. With no options, only gxzs changes.
                    if (item.Vllist.Count > 0)
                    {
                        item.Vllist[0].NumberInputValue = item.gxzs;
                        item.Vllist[0].Sfgx = item.gxzs.Length > 0;
                    }
                }
                else if (rc.Mode == 1)
                {
                    // Every checked option gets the same text from the single number box.
                    // Unchecked options keep their old NumberInputValue, but BuildSelected skips
                    // them.
                    for (int i = 0; i < rc.clb.Items.Count; i++)
                    {
                        var vl = (VL)rc.clb.Items[i];
                        vl.Sfgx = rc.clb.GetItemChecked(i);
                        if (vl.Sfgx)
                        {
                            vl.NumberInputValue = rc.singleInput.Text == null ? Tools.stringkj() : rc.singleInput.Text.Trim();
                        }
                    }
                    item.gxzs = BuildSelected(item);
                }
                else
                {
                    // Multi-select rows update only Sfgx; any NumberInputValue stored earlier
                    // stays and still appears in the rebuilt gxzs.
                    for (int i = 0; i < rc.clb.Items.Count; i++)
                    {
                        var vl = (VL)rc.clb.Items[i];
                        vl.Sfgx = rc.clb.GetItemChecked(i);
                    }
                    item.gxzs = BuildSelected(item);
                }
            }

            // The callback runs after all items are updated, so it sees the final state.
            if (_onSaved != null) _onSaved();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Joins checked options in Vllist order. An option with a non-empty NumberInputValue
        /// becomes value=number followed by "cm". While the running string is still zero-length the
        /// first entry replaces it; later entries are appended after a comma. For example, with a
        /// zero-length start, checked "A" with "30" and checked "B" with none give "A=30cm,B".
        /// </summary>
        private static string BuildSelected(SXItem item)
        {
            string joined = Tools.stringkj();
            foreach (var vl in item.Vllist)
            {
                if (vl.Sfgx)
                {
                    string one = vl.value;
                    if (!string.IsNullOrEmpty(vl.NumberInputValue))
                    {
                        one = one + "=" + vl.NumberInputValue + "cm";
                    }
                    joined = joined.Length == 0 ? one : joined + "," + one;
                }
            }
            return joined;
        }
    }


    /// <summary>
    /// One selectable option parsed by GetSXZ; names holds the nested names only until GetSXZ
    /// flattens them and clears the field.
    /// </summary>
    public class SXZItem
    {
        private bool sxzxz;

        /// <summary>
        /// 属性值选择
        /// </summary>
        public bool Sfgx { get => sxzxz; set => sxzxz = value; }

        /// <summary>
        /// 属性值的中英文名称
        /// </summary>
        public Names names { get; set; }

        /// <summary>
        /// 属性值id
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// name
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 英文名称
        /// </summary>
        public string nameen { get; set; }

        /// <summary>
        /// New options start unselected.
        /// </summary>
        public SXZItem()
        {
            sxzxz = false;
        }
    }
}
