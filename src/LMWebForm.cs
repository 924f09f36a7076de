/*
 * Hosts a WebView2 browser in a resizable dialog so that a category's attributes, variants, size,
 * packaging and origin can be edited in an HTML page and then handed back to the owning LMForm.
 * The constructor takes a snapshot of the owner's bridge JSON. Load creates the browser
 * environment, maps a local folder to a virtual host, writes the page file into that folder and
 * navigates to it. The first completed navigation runs a boot script that carries the snapshot.
 * After that, the page posts JSON messages whose command applies the data to the owner, applies
 * and saves it, or cancels, and each of these closes the form.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json.Linq;

namespace 客户端
{
    /// <summary>
    /// 类目设置窗口（WebView2 版）。
    /// 整窗 UI 为内嵌单页 HTML（分组卡片 + 销售/基本属性联动）；
    /// 混合通信：JS → window.chrome.webview.postMessage(JSON)，C# 执行 ExecuteScriptAsync。
    /// </summary>
    public class LMWebForm : Form
    {
        /// <summary>
        /// The form that opened this dialog. It supplies the boot JSON once, in the constructor,
        /// and later receives the page's data through ApplyWebBridgeJson and SaveFromWeb. It is
        /// assigned only in the constructor, so every command reaches the same owner.
        /// </summary>
        private readonly LMForm _owner;
        /// <summary>
        /// Browser control created in InitializeComponent and docked to fill the form. Its
        /// CoreWebView2 property can be used only after EnsureCoreWebView2Async completes in Load.
        /// For that reason, every CoreWebView2 subscription and call is made after that await.
        /// </summary>
        private WebView2 _webView;
        /// <summary>
        /// Set by the first NavigationCompleted event so that the boot script runs once per form
        /// instance. Any later navigation completion, such as a reload inside the page, finds it
        /// true and injects nothing.
        /// </summary>
        private bool _bootInjected;
        /// <summary>
        /// The owner's bridge JSON, captured at construction. It is concatenated into script source
        /// unchanged, so it must be text the page can evaluate. It is never rebuilt, so changes
        /// made in the owner after the dialog opens do not appear in the page.
        /// </summary>
        private string _bootJson;

        /// <summary>内嵌单页 HTML（联动逻辑全在 JS）</summary>
        public const string WebHtml = @"<!DOCTYPE html>
<html lang=""zh-CN"">
<head>
<meta charset=""utf-8"">
<meta name=""viewport"" content=""width=device-width,initial-scale=1"">
<title>TEMU类目属性</title>
<style>
  :root{--brand:#ff6a00;--brand-soft:#fff3e8;--line:#e5e7eb;--bg:#f5f6f8;--txt:#1f2329;--sub:#8a9099;--req:#f5222d;--blue:#1677ff;--red:#f5222d;--ok:#52c41a}
  *{box-sizing:border-box}
  body{margin:0;font-family:-apple-system,""Segoe UI"",""Microsoft YaHei"",sans-serif;color:var(--txt);background:var(--bg);font-size:13px}
  .top{position:sticky;top:0;z-index:30;background:#fff;border-bottom:1px solid var(--line);padding:12px 20px;display:flex;align-items:center;gap:14px;box-shadow:0 2px 8px rgba(0,0,0,.04)}
  .top h1{font-size:17px;margin:0;font-weight:600}
  .btn{border:1px solid var(--line);background:#fff;border-radius:6px;padding:7px 15px;cursor:pointer;font-size:13px;transition:.15s}
  .btn:hover{border-color:var(--brand);color:var(--brand)}
  .btn.primary{background:var(--brand);border-color:var(--brand);color:#fff}
  .btn.primary:hover{opacity:.9;color:#fff}
  .wrap{max-width:1080px;margin:0 auto;padding:18px 20px 70px}
  .card{background:#fff;border:1px solid var(--line);border-radius:10px;margin-bottom:18px;overflow:visible}
  .card>h2{font-size:15px;margin:0;padding:13px 18px;border-bottom:1px solid var(--line);background:#fafbfc;display:flex;align-items:center;gap:8px}
  .card>h2 .no{display:inline-flex;width:22px;height:22px;border-radius:6px;background:var(--brand-soft);color:var(--brand);align-items:center;justify-content:center;font-size:12px}
  .card>h2 .cnt{margin-left:auto;font-size:12px;color:var(--sub);font-weight:400}
  .toolbar{display:flex;align-items:center;padding:14px 24px 4px}
  .toolbar .lab{color:var(--txt);font-weight:500}
  .toolbar .spacer{flex:1}
  .dxm-search{width:300px;padding:8px 12px;border:1px solid var(--line);border-radius:6px;font-size:13px;outline:none}
  .dxm-search:focus{border-color:var(--brand)}
  .rows{padding:10px 0 18px}
  .row{display:flex;align-items:flex-start;padding:15px 24px 0;position:relative}
  .row.hide{display:none}
  .row .nm{flex:0 0 170px;text-align:right;padding-right:16px;line-height:34px;font-weight:400;word-break:break-all}
  .row .nm .star{color:var(--req);margin-right:2px}
  .row .ctl{flex:1;min-width:0;padding-bottom:6px}
  /* 树形分级：实例/参数行缩进 + 左侧层级线（老板「主属性名称-属性-参数」分级） */
  .row.sub{padding-left:48px}
  .row.sub:before{content:"""";position:absolute;left:30px;top:0;bottom:0;width:1px;background:var(--line)}
  .row.sub2{padding-left:72px}
  .row.sub2:before{left:54px}
  /* ctl=1 多选下拉（主属性，范围选取） */
  .selbox{position:relative;display:inline-block;min-width:300px}
  .sel-show{border:1px solid var(--line);border-radius:5px;background:#fff;padding:7px 30px 7px 10px;line-height:20px;cursor:pointer;min-height:34px;max-width:520px;position:relative}
  .sel-show:after{content:"""";position:absolute;right:11px;top:14px;border:4px solid transparent;border-top-color:#999}
  .sel-show.empty{color:var(--sub)}
  .selbox.open .sel-show{border-color:var(--blue)}
  .panel{display:none;position:absolute;top:36px;left:0;width:420px;max-height:340px;background:#fff;border:1px solid var(--line);border-radius:6px;box-shadow:0 6px 20px rgba(0,0,0,.12);z-index:40}
  .selbox.open .panel{display:block}
  .panel .pbar{display:flex;gap:8px;align-items:center;padding:9px 10px;border-bottom:1px solid var(--line);position:sticky;top:0;background:#fff}
  .panel .psearch{flex:1;padding:5px 9px;border:1px solid var(--line);border-radius:4px;font-size:12px;outline:none}
  .panel .plist{max-height:280px;overflow:auto;padding:4px 0}
  .panel .pitem{display:flex;align-items:center;gap:8px;padding:5px 12px;cursor:pointer;font-size:12.5px}
  .panel .pitem:hover{background:var(--brand-soft)}
  .panel .pitem input{accent-color:var(--brand)}
  /* 实例单选下拉（里料纹理N 等，店小蜜单选样式） */
  .onesel{min-width:300px;padding:7px 10px;border:1px solid var(--line);border-radius:5px;font-size:13px;background:#fff;outline:none}
  .onesel:focus{border-color:var(--blue)}
  /* ctl=0 数值输入+单位（克重） */
  .numwrap{display:flex;align-items:center;gap:0}
  .numwrap input{width:150px;padding:7px 10px;border:1px solid var(--line);border-radius:5px 0 0 5px;font-size:13px;outline:none}
  .numwrap .unitbox{padding:7px 12px;border:1px solid var(--line);border-left:none;border-radius:0 5px 5px 0;background:#fafbfc;color:var(--txt);min-width:64px;text-align:center}
  /* ctl=16 比例行组（成分）：上限 5 行，总和必须 100% */
  .ratio-rows{display:flex;flex-direction:column;gap:10px;max-width:560px}
  .rrow{display:flex;align-items:center;gap:10px}
  .rrow select{flex:0 0 230px;padding:6px 8px;border:1px solid var(--line);border-radius:5px;font-size:13px;outline:none;background:#fff}
  .rrow select:focus{border-color:var(--blue)}
  .rrow input{flex:0 0 80px;padding:6px 9px;border:1px solid var(--line);border-radius:5px;font-size:13px;outline:none}
  .rrow .pct{color:var(--sub)}
  .rrow .add{color:var(--blue);font-size:18px;cursor:pointer;font-weight:700;padding:0 6px;user-select:none}
  .rrow .del{color:var(--red);font-size:18px;cursor:pointer;font-weight:700;padding:0 6px;user-select:none;line-height:1}
  .suminfo{font-size:12px;color:var(--sub);margin-top:4px}
  .suminfo .bad{color:var(--red)}
  .suminfo .ok{color:var(--ok)}
  /* 折叠区（showType=1，店小蜜「+展开」） */
  .morebox{border-top:1px dashed var(--line);margin:8px 24px 0;padding:6px 0 14px}
  .morebox .mhead{color:var(--blue);cursor:pointer;padding:10px 0 4px;font-size:13px;user-select:none}
  .morebox .mrows{display:none}
  .morebox.open .mrows{display:block}
  /* ===== 变种区 ===== */
  .variant-tool{display:flex;gap:10px;align-items:center;flex-wrap:wrap;padding:12px 18px;border-bottom:1px solid var(--line)}
  .variant-tool select,.variant-tool input{padding:6px 10px;border:1px solid var(--line);border-radius:6px;font-size:13px;outline:none}
  .vrow{display:flex;align-items:flex-start;gap:12px;padding:10px 18px;border-bottom:1px solid #f0f1f3;flex-wrap:wrap}
  .vrow:last-child{border-bottom:none}
  .vrow .idx{width:26px;height:26px;border-radius:6px;background:#f0f1f3;color:#555;display:flex;align-items:center;justify-content:center;font-size:12px;flex:none}
  .vrow .nm{font-weight:500;min-width:80px;line-height:26px}
  .vrow .meta{color:var(--sub);font-size:12px;line-height:26px}
  .vrow .tags{display:flex;gap:6px;flex-wrap:wrap;flex:1;min-width:200px}
  .vtag{background:#f5f6f8;color:#555;border:1px solid var(--line);border-radius:5px;padding:3px 10px;font-size:12px;cursor:pointer;user-select:none}
  .vtag.on{background:var(--brand-soft);color:var(--brand);border-color:var(--brand)}
  .vrow .ops{display:flex;gap:5px}
  /* 候选值按分类分组（尺码：中国码/常规码/大码…店小蜜同款），组头带全选/反选 */
  .vgroup{margin:2px 0 8px}
  .vgh{display:flex;align-items:center;gap:10px;margin:0 0 6px;font-size:12px}
  .vgh b{color:var(--txt);font-size:12.5px}
  .vgh .ghops a{color:var(--blue);cursor:pointer;margin-right:10px;text-decoration:none}
  .vgh .ghops a:hover{text-decoration:underline}
  /* 必填未填提醒条（老板 15:52 拍板：不填不保存是对的，但要提醒） */
  .reqwarn{display:none;position:sticky;top:58px;z-index:29;background:#fff1f0;border:1px solid #ffa39e;border-radius:8px;margin:10px 20px 0;padding:10px 14px;color:var(--red);font-size:13px;line-height:1.9}
  .reqwarn .mlink{color:var(--blue);cursor:pointer;margin-right:12px;text-decoration:underline;white-space:nowrap}
  .row.miss{outline:1px solid var(--red);border-radius:6px;background:#fff7f7}
  .row.flash{animation:lmflash 1.4s ease 1}
  @keyframes lmflash{0%,70%{background:#ffe0dd}100%{background:transparent}}
  .pack{padding:16px 18px;display:grid;grid-template-columns:120px 1fr;gap:14px 18px;align-items:center}
  .pack label{font-weight:500}
  .pack select,.pack input{padding:7px 10px;border:1px solid var(--line);border-radius:6px;font-size:13px;width:100%;max-width:520px;outline:none}
  .empty{padding:26px;text-align:center;color:var(--sub)}
  .foot{position:fixed;bottom:0;left:0;right:0;background:#fff;border-top:1px solid var(--line);padding:12px 20px;display:flex;gap:12px;align-items:center;z-index:30;box-shadow:0 -2px 8px rgba(0,0,0,.04)}
  .foot .stat{color:var(--sub)}
  .toast{position:fixed;bottom:80px;left:50%;transform:translateX(-50%);background:#32343a;color:#fff;padding:10px 20px;border-radius:8px;display:none;z-index:99;font-size:13px}
  .hint{color:var(--sub);font-size:12px}
  /* ===== 尺码属性（原生 groupBox2：comboBox8/comboBoxCmb2/listView5/checkBox1,3,2） ===== */
  .szgrid{padding:14px 24px 6px;display:grid;grid-template-columns:88px 1fr;gap:12px 16px;align-items:center}
  .szgrid .lab{color:var(--txt);font-weight:500}
  .szgrid select{padding:7px 10px;border:1px solid var(--line);border-radius:6px;font-size:13px;max-width:300px;outline:none}
  .sztable{border-collapse:collapse;margin:8px 24px 16px;min-width:420px}
  .sztable th,.sztable td{border:1px solid var(--line);padding:7px 12px;font-size:13px;text-align:left}
  .sztable th{background:#fafbfc;color:var(--sub);font-weight:500}
  .sztable td.uc{text-align:center;width:88px}
  .sztable input[type=checkbox]{width:15px;height:15px;accent-color:var(--brand);cursor:pointer}
  .szchecks{display:flex;gap:26px;flex-wrap:wrap;padding:2px 24px 16px}
  .szchecks label{display:flex;align-items:center;gap:7px;font-size:13px;cursor:pointer}
  .szchecks input{width:15px;height:15px;accent-color:var(--brand);cursor:pointer}
</style>
</head>
<body>
<div class=""top"">
  <h1>TEMU类目属性</h1>
  <span class=""hint"" id=""lmName""></span>
  <span style=""flex:1""></span>
  <button class=""btn"" onclick=""doCancel()"">取消</button>
  <button class=""btn primary"" onclick=""doApply(false)"">应用</button>
</div>
<div class=""reqwarn"" id=""reqwarn""></div>
<div class=""wrap"">
  <div class=""card"">
    <h2><span class=""no"">2</span> 产品属性 <span class=""cnt"" id=""attrCnt""></span></h2>
    <div class=""toolbar"">
      <span class=""lab"">产品属性</span>
      <span class=""hint"" style=""margin-left:14px"">按店小蜜商品页勾选，未勾选的可不填</span>
      <span class=""spacer""></span>
      <input class=""dxm-search"" id=""attrSearch"" placeholder=""搜索属性名称"" oninput=""filterAttr()"">
    </div>
    <div class=""rows"" id=""attrRows""></div>
    <div class=""morebox"" id=""moreBox"">
      <div class=""mhead"" id=""moreHead"" onclick=""toggleMore()"">展开更多属性</div>
      <div class=""mrows"" id=""moreRows""></div>
    </div>
  </div>

  <div class=""card"">
    <h2><span class=""no"">4</span> 变种属性（颜色/尺码/规格） <span class=""cnt"" id=""varCnt""></span></h2>
    <div class=""variant-tool"">
      <select id=""varSel""><option value=""-1"">---请选择变种属性---</option></select>
      <input id=""varInput"" placeholder=""自定义值/名称"">
      <button class=""btn sm primary"" onclick=""varAdd()"">添加</button>
      <button class=""btn sm"" onclick=""varSwap()"">⇅ 调换顺序</button>
      <span class=""hint"">只勾选类目里有的变种值；顺序与店小蜜一致，↑↓可调、删删除</span>
    </div>
    <div class=""rows"" id=""varRows"" style=""padding-top:4px""></div>
  </div>

  <div class=""card"">
    <h2><span class=""no"">5</span> 尺码属性 <span class=""cnt"" id=""sizeCnt""></span></h2>
    <div class=""szgrid"">
      <span class=""lab"">尺码分类</span>
      <select id=""szCat"" onchange=""szCatChange()""></select>
      <span class=""lab"">尺码表2</span>
      <select id=""szCmb2""></select>
    </div>
    <table class=""sztable"">
      <thead><tr><th>是否使用</th><th>尺码参数</th></tr></thead>
      <tbody id=""szRows""></tbody>
    </table>
    <div class=""szchecks"">
      <label><input type=""checkbox"" id=""szHasCmb"" onchange=""szChkChange()"">有尺码表</label>
      <label><input type=""checkbox"" id=""szMultiCmb"" onchange=""szChkChange()"">是否多尺码</label>
      <label><input type=""checkbox"" id=""szNeedModel"" onchange=""szChkChange()"">需要模特</label>
    </div>
  </div>

  <div class=""card"">
    <h2><span class=""no"">7</span> 包装信息</h2>
    <div class=""pack"">
      <label>包装类型</label><select id=""packLx""></select>
      <label>包装形状</label><select id=""packXz""></select>
      <label>包装图</label><input id=""packTp"" placeholder=""包装图片地址"">
    </div>
  </div>

  <div class=""card"" id=""originCard"">
    <h2><span class=""no"">3</span> 产地</h2>
    <div class=""pack"">
      <label><span class=""star"">*</span>产地</label>
      <select id=""originCountry"" onchange=""setOrigin('country',this.value)"" style=""width:200px"">
        <option value=""中国大陆"">中国大陆</option>
      </select>
      <label><span class=""star"">*</span>省份</label>
      <select id=""originProvince"" onchange=""setOrigin('province',this.value)"" style=""width:200px"">
        <option value="""">请选择省份</option>
      </select>
      <span class=""hint"" id=""originHint""></span>
    </div>
  </div>
</div>
<div class=""foot"">
  <span class=""stat"" id=""stat""></span>
  <span style=""flex:1""></span>
  <button class=""btn"" onclick=""doCancel()"">取消</button>
  <button class=""btn primary"" onclick=""doApply(false)"">应用</button>
</div>
<div class=""toast"" id=""toast""></div>

<script>
""use strict"";
var D = {attrs:[],variants:[],variantOptions:[],pack:{},origin:{country:'中国大陆',province:''},size:{cats:[],catIdx:-1,c2Options:[],c2Idx:-1,hascmb:false,dcmb:false,needModel:false}};
/* 中国省级行政区（公开行政区划常量，非「加工类目数据」）——权威 v4 §5 region2Id=省级区域ID */
var PROVINCES=['北京','天津','河北','山西','内蒙古','辽宁','吉林','黑龙江','上海','江苏','浙江','安徽','福建','江西','山东','河南','湖北','湖南','广东','广西','海南','重庆','四川','贵州','云南','西藏','陕西','甘肃','青海','宁夏','新疆','中国香港','中国澳门','中国台湾'];
function esc(s){return (s==null?"""":String(s)).replace(/&/g,""&amp;"").replace(/</g,""&lt;"").replace(/>/g,""&gt;"").replace(/""/g,""&quot;"");}
function toast(t){var e=document.getElementById('toast');e.textContent=t;e.style.display='block';clearTimeout(e._t);e._t=setTimeout(function(){e.style.display='none'},2600);}
function post(o){window.chrome.webview.postMessage(o);}

window.__LM_BOOT__ = function(){
  D = window.__LM_DATA__ || D;
  if(!D.origin) D.origin={country:'中国大陆',province:''};
  if(!D.size) D.size={cats:[],catIdx:-1,c2Options:[],c2Idx:-1,hascmb:false,dcmb:false,needModel:false};
  renderAttrs(); renderVars(); renderSize(); renderPack(); renderOrigin(); updateStat();
  document.addEventListener('click', function(ev){
    if(!ev.target.closest || !ev.target.closest('.selbox')){
      var ops=document.querySelectorAll('.selbox.open');
      for(var i=0;i<ops.length;i++) ops[i].classList.remove('open');
    }
  });
  // 必填提醒条：点属性名跳转定位+闪烁高亮
  document.getElementById('reqwarn').addEventListener('click', function(ev){
    if(!ev.target.closest) return;
    var t=ev.target.closest('.mlink'); if(!t) return;
    jumpTo(parseInt(t.getAttribute('data-ai'),10));
  });
};

/* ============ 三级机制：树/联动/判据（抓包字段 ptpl/sc/tvp） ============ */
function parseArr(s){ if(!s) return null; try{ return JSON.parse(s); }catch(e){ return null; } }
function instNo(n){ var m=(n||'').match(/(\d+)\s*$/); return m?parseInt(m[1],10):999; }
function rank(a){ return a.inputType==='0'?0 : (a.inputType==='16'?1:2); }  // 参数序：克重→成分（老板截图实证）

function buildTree(){
  D.byId={}; D.kids={};
  D.attrs.forEach(function(a){ D.byId[a.id]=a; });
  D.attrs.forEach(function(a){
    a._parent = (a.ptpl && D.byId[a.ptpl]) ? a.ptpl : null;
    if(a._parent){ (D.kids[a._parent]=D.kids[a._parent]||[]).push(a); }
  });
  Object.keys(D.kids).forEach(function(p){
    D.kids[p].sort(function(x,y){
      var rx=rank(x), ry=rank(y);
      if(rx!==ry) return rx-ry;
      return instNo(x.name)-instNo(y.name);
    });
  });
}
function parentSels(a){
  if(!a._parent) return [];
  return D.byId[a._parent].vals.filter(function(v){return v.sfgx;}).map(function(v){return v.vid;});
}
/* 联动判据：tvp（候选/挂载约束）优先，其次 sc（showCondition 显隐），都无=父有选即可见 */
function linkInfo(a){
  if(!a._parent) return {vis:true, allow:null};
  var sels=parentSels(a);
  if(!sels.length) return {vis:false, allow:null};
  var tvp=parseArr(a.tvp), sc=parseArr(a.sc), vis=false, allow=null;
  if(tvp && tvp.length){
    var pv={}, vl={};
    tvp.forEach(function(t){
      (t.parentVidList||[]).forEach(function(v){
        pv[v]=1;
        if(sels.indexOf(v)>=0) (t.vidList||[]).forEach(function(x){vl[x]=1;});
      });
    });
    vis = sels.some(function(v){return pv[v];});
    if(vis) allow = Object.keys(vl).map(function(x){return parseInt(x,10);});
  }else if(sc && sc.length){
    var pv2={};
    sc.forEach(function(t){ (t.parentVids||[]).forEach(function(v){pv2[v]=1;}); });
    vis = sels.some(function(v){return pv2[v];});
  }else{ vis=true; }
  return {vis:vis, allow:allow};
}
function isVisible(a){
  if(!a._parent) return true;
  return linkInfo(a).vis && isVisible(D.byId[a._parent]);
}
/* 2026-12-05 21:36 v1.4.0.55：三级联动层级修复。
   区分两种「required 子属性」：
   ① 父属性已选了值 → 严格按 tvp/sc 的 parentVidList 联动显隐。
      实证 53983「套装组成件数=2件套(199299)」→ 里料纹理3/4/5(tvp 含199300/199301/199302 不含199299) 必须隐藏；
      抱枕套「电池属性=不可充电(52030)」→ 太阳能/可充电/电池容量(sc 含52031/52029) 必须隐藏。
   ② 父属性一个值都没选 → 该子项作为「展开更多属性」必显项露出来（店小蜜行为），候选全放开。
   这样既修「2件套却冒出1~5组」，又不破坏「父未选时必填项可见」。 */
function parentHasSelection(a){
  if(!a._parent) return false;
  var par=D.byId[a._parent];
  return !!(par && par.vals && par.vals.some(function(v){return !!v.sfgx;}));
}
function shouldRender(a){
  if(!a._parent) return true;
  var vis=isVisible(a);
  if(vis) return true;
  // 父已选值却仍不可见 = tvp/sc 明确排除 → 必须隐藏（层级联动）
  if(parentHasSelection(a)) return false;
  // 父未选任何值 → 必填子项强制显形（展开更多属性必显项）；非必填仍隐藏
  return !!a.required;
}
function clearAttr(a){
  a.vals.forEach(function(v){v.sfgx=false;});
  a.numText='';
  if(a.rows) a.rows=[{vid:null,num:''}];
}
function clearKids(a){
  (D.kids[a.id]||[]).forEach(function(k){ clearAttr(k); clearKids(k); });
}
/* 隐藏即清值：不残留，保证回写落盘不带隐藏属性的旧值 */
function applyVisibility(){
  D.attrs.forEach(function(a){
    if(!a._parent) return;
    // 2026-12-05 21:36 v1.4.0.55：与 shouldRender 同判据——
    // 父已选值而 tvp/sc 排除的必填子项（如2件套下的纹理3/4/5）必须清值，不留旧值落盘；
    // 仅「父未选值」的必填子项（展开更多属性必显项）保留不清。
    if(a.required && !parentHasSelection(a)) return;
    var li=linkInfo(a);
    if(!li.vis || !isVisible(a)){ clearAttr(a); return; }
    if(li.allow){
      a.vals.forEach(function(v){ if(li.allow.indexOf(v.vid)<0) v.sfgx=false; });
      if(a.rows) a.rows.forEach(function(r){ if(r.vid!=null && li.allow.indexOf(r.vid)<0){r.vid=null;r.num='';} });
    }
  });
}
function allowedVals(a){
  var li=linkInfo(a);
  if(!li.allow) return a.vals;
  return a.vals.filter(function(v){return li.allow.indexOf(v.vid)>=0;});
}

/* ============ 分型渲染 ============ */
function rowsInit(a){
  if(a.inputType==='16' && !a.rows){
    a.rows=[];
    a.vals.forEach(function(v){ if(v.sfgx) a.rows.push({vid:v.vid,num:v.num||''}); });
    if(!a.rows.length) a.rows.push({vid:null,num:''});
  }
}
function selShowText(a){
  var on=a.vals.filter(function(v){return v.sfgx;});
  if(!on.length) return '';
  if(on.length<=3) return on.map(function(v){return v.value;}).join('、');
  return on.slice(0,3).map(function(v){return v.value;}).join('、')+' 等'+on.length+'个';
}
/* 展开区根节点：showType=1 且父不在同区；同父连续段按序号升序（店小蜜实例 1→5） */
function sortRoots(rs){
  var out=[],i=0;
  while(i<rs.length){
    var j=i;
    while(j<rs.length && rs[j]._parent===rs[i]._parent) j++;
    var seg=rs.slice(i,j);
    if(rs[i]._parent) seg.sort(function(x,y){return instNo(x.name)-instNo(y.name);});
    out=out.concat(seg); i=j;
  }
  return out;
}
/* 折叠判据（老板 12-05 15:52 真机反馈）：星标必填一律直接展示，不许藏进「展开更多属性」；
   折叠根的子树若含必填（如实例必填带必填克重/成分）也整体提前，保证必填永远可见 */
function hasReqSub(a){
  if(a.required) return true;
  return (D.kids[a.id]||[]).some(hasReqSub);
}
function foldClass(a){ return (a.showType===1 && !a.required && !hasReqSub(a)) ? 1 : 0; }
function renderAttrs(){
  buildTree(); applyVisibility();
  var box=document.getElementById('attrRows');box.innerHTML='';
  var more=document.getElementById('moreRows');more.innerHTML='';
  var mainN=0, moreN=0;
  if(!D.attrs.length){box.innerHTML='<div class=""empty"">暂无产品属性，请先抓取类目</div>';}
  function renderInto(a,depth,area){
    rowsInit(a);
    // 2026-12-05 21:36 v1.4.0.55：三级联动层级修复——用 shouldRender 统一判据（见函数注释）。
    // 父已选值 → 严格按 tvp/sc 联动（2件套只出纹理1~2组；不可充电电池只出对应组）；
    // 父未选值 → 必填子项强制显形（展开更多属性必显项，抱枕套/空类目不消失）。
    // 弃用 v1.4.0.53 的「required 无条件强制显形」（会把纹理3/4/5 错误冒出）。
    if(!shouldRender(a)) return;
    var ai=D.attrs.indexOf(a);
    var row=document.createElement('div');
    row.className='row'+(depth>0?' sub':'')+(depth>1?' sub2':'');
    row.dataset.n=(a.name||'');row.dataset.ai=ai;
    var nm='<div class=""nm"">'+(a.required?'<span class=""star"">*</span>':'')+esc(a.name)+'</div>';
    var ctl='';
    if(a.inputType==='0'){
      ctl='<div class=""numwrap""><input type=""text"" value=""'+esc(a.numText||'')+'"" placeholder=""请输入数值"" oninput=""setNumText('+ai+',this.value)""><span class=""unitbox"">'+esc(a.unit||'')+'</span></div>';
    }else if(a.inputType==='16'){
      ctl='<div class=""ratio-rows"" id=""rr'+ai+'"">'+a.rows.map(function(r,ri){return ratioRow(a,ai,r,ri);}).join('')+'</div><div class=""suminfo"" id=""sum'+ai+'"">'+sumHtml(a)+'</div>';
    }else if(depth>0){
      // 属性实例：单选下拉（店小蜜「里料纹理N」样式），候选按 tvp 约束
      var vs=allowedVals(a);
      var cur=a.vals.filter(function(v){return v.sfgx;})[0];
      ctl='<select class=""onesel"" onchange=""instPick('+ai+',this.value)""><option value="""">请选择</option>'
        +vs.map(function(v){return '<option value=""'+v.vid+'""'+(cur&&cur.vid===v.vid?' selected':'')+'>'+esc(v.value)+'</option>';}).join('')
        +'</select>';
    }else{
      var t=selShowText(a);
      ctl='<div class=""selbox"" id=""selbox'+ai+'"">'
        +'<div class=""sel-show'+(t?'':' empty')+'"" onclick=""togglePanel('+ai+',this)"">'+(t?esc(t):'请选择')+'</div>'
        +'<div class=""panel""><div class=""pbar"">'
        +'<input class=""psearch"" placeholder=""搜候选值…"" oninput=""filterPanel('+ai+',this.value)"">'
        +'<button class=""btn"" style=""padding:2px 8px;font-size:12px"" onclick=""panelAll('+ai+',true)"">全选</button>'
        +'<button class=""btn"" style=""padding:2px 8px;font-size:12px"" onclick=""panelAll('+ai+',false)"">清空</button>'
        +'</div><div class=""plist"">'+panelItems(a,ai,'')+'</div></div></div>';
    }
    row.innerHTML=nm+'<div class=""ctl"">'+ctl+'</div>';
    // 区域随根继承：子节点始终跟父同区（树形不拆散）；根的分区由 foldClass 判定
    (area===1?more:box).appendChild(row);
    if(area===1) moreN++; else mainN++;
    (D.kids[a.id]||[]).forEach(function(k){ renderInto(k,depth+1,area); });
  }
  // 两区根节点：只有「无父」的属性才当根（2026-12-05 16:38 修重复项：旧判定允许与父分区不同
  // 的子节点再当一次根 → 同一属性既随父渲染又进折叠区，即老板截图「填着填着多出来的重复项」）。
  // 可见属性父必可见、必已随父渲染；子节点区域永远随根继承，不再单独分区。
  [[box,0],[more,1]].forEach(function(pair){
    var sec=pair[1];
    var rs=D.attrs.filter(function(a){
      if(foldClass(a)!==sec) return false;
      return !a._parent;
    });
    if(sec) rs=sortRoots(rs);
    rs.forEach(function(a){ renderInto(a,0,sec); });
  });
  document.getElementById('attrCnt').textContent='常显 '+mainN+' 个 · 更多 '+moreN+' 个';
  var mb=document.getElementById('moreBox');
  mb.style.display = moreN? 'block':'none';
  document.getElementById('moreHead').textContent='展开更多属性（'+moreN+'）';
  if(!mainN && moreN) toggleMore();
  filterAttr();
}

/* 2026-12-05 19:38 v1.4.0.51 老板拍板：16 型属性选了「无」=该属性不适用，比例可留空、不校验合计 100%。
   实证：抱枕套11845「内衬材质」ctl=16，19 个候选含 vid=46386 value=""无""；选「无」时比例框空属正常，不该被拦。
   「无」是类目给的合法候选值（数据驱动，非网页补造）；判据按 vid→value 精确匹配，不硬编码 vid。 */
function pickedNone(a,filled){
  return (filled||[]).some(function(r){
    var v=(a.vals||[]).find(function(x){return x.vid===r.vid;});
    return v && String(v.value||'').trim()==='无';
  });
}
function sumHtml(a){
  var filled=(a.rows||[]).filter(function(r){return r.vid!=null;});
  if(pickedNone(a,filled)) return '<span class=""ok"">已选：无 · 无需比例</span>';
  var s=0,n=0;
  a.rows.forEach(function(r){ if(r.vid!=null && String(r.num||'').trim()!==''){s+=parseFloat(r.num)||0;n++;} });
  s=Math.round(s*100)/100;
  if(!n) return '';
  var cls = s===100?'ok':'bad';
  return '<span class=""'+cls+'"">已选 '+n+' 行 · 合计 <b>'+s+'%</b>'+(s===100?' ✓':'（必须等于 100%）')+'</span>';
}

function ratioRow(a,ai,r,ri){
  var vs=allowedVals(a);
  var opts='<option value="""">请选择</option>'
    +vs.map(function(v){return '<option value=""'+v.vid+'""'+(r.vid===v.vid?' selected':'')+'>'+esc(v.value)+'</option>';}).join('');
  var last=ri===a.rows.length-1;
  return '<div class=""rrow"">'
    +'<select onchange=""ratioPick('+ai+','+ri+',this.value)"">'+opts+'</select>'
    +'<input type=""text"" value=""'+esc(r.num||'')+'"" placeholder=""比例"" oninput=""ratioNum('+ai+','+ri+',this.value)"">'
    +'<span class=""pct"">'+esc(a.unit||'%')+'</span>'
    +(last?'<span class=""add"" title=""添加一行（最多5条）"" onclick=""ratioAdd('+ai+')"">＋</span>'
          :'<span class=""del"" title=""删除此行"" onclick=""ratioDel('+ai+','+ri+')"">－</span>')
    +'</div>';
}

function setNumText(ai,val){D.attrs[ai].numText=val;updateStat();}
function instPick(ai,vid){
  var a=D.attrs[ai];
  vid=vid===''?null:parseInt(vid,10);
  a.vals.forEach(function(v){ v.sfgx = (vid!=null && v.vid===vid); });
  clearKids(a);
  renderAttrs();updateStat();
}
function ratioPick(ai,ri,vid){
  var a=D.attrs[ai];
  a.rows[ri].vid = vid===''?null:parseInt(vid,10);
  refreshRows(ai);updateStat();
}
function ratioNum(ai,ri,val){
  D.attrs[ai].rows[ri].num=val;
  var a=D.attrs[ai];
  var el=document.getElementById('sum'+ai); if(el) el.innerHTML=sumHtml(a);
  updateStat();
}
function ratioAdd(ai){
  var a=D.attrs[ai];
  if(a.rows.length>=5){toast('比例行最多 5 条');return;}
  a.rows.push({vid:null,num:''});refreshRows(ai);
}
function ratioDel(ai,ri){D.attrs[ai].rows.splice(ri,1);refreshRows(ai);updateStat();}
function refreshRows(ai){
  var a=D.attrs[ai];
  if(!a.rows.length)a.rows.push({vid:null,num:''});
  var el=document.getElementById('rr'+ai);
  if(el){
    el.innerHTML=a.rows.map(function(r,ri){return ratioRow(a,ai,r,ri);}).join('');
    var sm=document.getElementById('sum'+ai); if(sm) sm.innerHTML=sumHtml(a);
  }
}

function panelItems(a,ai,q){
  q=(q||'').trim().toLowerCase();
  var hit=0,html='';
  for(var i=0;i<a.vals.length;i++){
    var v=a.vals[i];
    if(q && v.value.toLowerCase().indexOf(q)<0) continue;
    hit++;
    if(hit>800){html+='<div class=""pitem hint"">…匹配过多，请细化搜索（仅显示前 800）</div>';break;}
    html+='<label class=""pitem""><input type=""checkbox""'+(v.sfgx?' checked':'')+' onchange=""panelToggle('+ai+','+i+',this.checked)""><span>'+esc(v.value)+'</span></label>';
  }
  return html||'<div class=""pitem hint"">无匹配候选值</div>';
}
function togglePanel(ai,el){
  var box=document.getElementById('selbox'+ai);
  var was=box.classList.contains('open');
  var ops=document.querySelectorAll('.selbox.open');
  for(var i=0;i<ops.length;i++)ops[i].classList.remove('open');
  if(!was){box.classList.add('open');var ps=box.querySelector('.psearch');if(ps)ps.focus();}
}
function filterPanel(ai,q){
  var box=document.getElementById('selbox'+ai);
  box.querySelector('.plist').innerHTML=panelItems(D.attrs[ai],ai,q);
}
function panelToggle(ai,i,on){
  var a=D.attrs[ai];a.vals[i].sfgx=on;
  if(!on) clearKids(a);
  applyVisibility();renderAttrs();updateStat();
}
function panelAll(ai,on){
  var a=D.attrs[ai];a.vals.forEach(function(v){v.sfgx=on;});
  if(!on) clearKids(a);
  applyVisibility();renderAttrs();updateStat();
}
function syncShow(ai){}

function toggleMore(){document.getElementById('moreBox').classList.toggle('open');}

function filterAttr(){
  var q=document.getElementById('attrSearch').value.trim().toLowerCase();
  ['attrRows','moreRows'].forEach(function(id){
    var rows=document.getElementById(id).children;
    for(var i=0;i<rows.length;i++){
      var hit=!q||(rows[i].dataset.n||'').toLowerCase().indexOf(q)>=0;
      rows[i].classList.toggle('hide',!hit);
    }
  });
  if(q && !document.getElementById('moreBox').classList.contains('open')){
    var any=document.getElementById('moreRows').querySelector('.row:not(.hide)');
    if(any) toggleMore();
  }
}

/* ================= #4 变种属性 ================= */
/* 2026-12-05 17:49 老板两次纠正合并口径（v1.4.0.45）：「类目获取到什么就显示什么，别加工」——
   ①颜色：抓到标准色候选就显示，没抓到只显示自定义（撤销 v1.4.0.44 的 isCustomColor 硬过滤）；
   ②尺码：只按抓包 group.name（中国码/巴西码，真机样本实证）原样分组，
     撤销 v1.4.0.43 按值前缀拆「常规码/均码/大码/亚洲-常规/Tall/Asian Tall」的加工。
   候选有无、分组归属完全数据驱动，网页不做任何补造/重命名/二次拆分。 */
function renderVars(){
  var sel=document.getElementById('varSel');
  sel.innerHTML='<option value=""-1"">---请选择变种属性---</option>'+D.variantOptions.map(function(o,i){return '<option value=""'+i+'"">'+esc(o)+'</option>';}).join('');
  var box=document.getElementById('varRows');box.innerHTML='';
  if(!D.variants.length){box.innerHTML='<div class=""empty"">无变种属性（可下拉添加）</div>';}
  D.variants.forEach(function(g,gi){
    var row=document.createElement('div');row.className='vrow';
    // 2026-12-05 15:55：候选值规范化（老格式纯字符串→{v,g:''}），按分类分组展示
    //（尺码真机样本 group.name=「中国码」等，店小蜜同款组名+组内全选/反选；无分类自动平铺）
    var vals=(g.values||[]).map(function(v){return (typeof v==='string')?{v:v,g:''}:v;});
    g.values=vals;
    var groups=[],gm={};
    vals.forEach(function(v,vi){
      var k=v.g||'';
      if(!gm.hasOwnProperty(k)){gm[k]={name:v.g||'',idxs:[]};groups.push(gm[k]);}
      gm[k].idxs.push(vi);
    });
    g._groups=groups;
    // 2026-12-06 往返修复：编辑已存类目时把落盘 webMeta.varsel 的选中索引还原成 _sel，
    // 否则标准色/标准尺码勾选一保存再复编辑就全没了（老板截图 002004/002121）。
    if(!g._sel && g.sel){g._sel={};for(var sk in g.sel){if(g.sel[sk])g._sel[parseInt(sk,10)]=true;}}
    // 2026-12-05 19:18 v1.4.0.49 标准色判据（老板拍板：标准色必须是 controlType=3 标准色板；controlType=1 普通下拉没有标准色）：
    // 颜色行只有 controlType===3 才显示标准色候选；controlType!==3（含抱枕套11845=1、穿戴甲19765 无颜色）不显示，走自定义录入。
    // 作废旧的 parentSpecId==1001 判据——1001/3001 只是槽位语义，同名颜色可两形态（真SKU色 ctl=3 vs 同名非变种 ctl=1），不能单独判标准色。
    // 真机实证：瑜伽53983 ctl=3 有 RGB/色系/英文名=标准色实体；抱枕套11845 ctl=1 只有 vid/value 裸值=页面无标准色。
    // 非颜色变种（尺码/规格）不受此判据影响，照旧按抓到的数据显示。
    var isColorRow = (g.name==='颜色' || g.name==='颜色分类');
    var hasStdColor = (Number(g.ctl)===3);
    var showCandidates = !isColorRow || hasStdColor;
    // 2026-12-05 17:49 老板口径「获取是什么就是什么，别加工」：完全按抓包 group.name 分组，
    // 不再按值前缀二次拆分。values 非空→分组显示；values 空→「未抓取到候选值，按自定义录入」。
    var grouped = showCandidates && vals.length>0 && !!groups[0].name;
    var vhtml;
    if(!showCandidates){
      vhtml='<span class=""hint"">该类目无标准色，颜色值手动录入</span>';
    }else if(grouped){
      g._rgroups=groups;
      vhtml=groups.map(function(gr,gci){
        var chips=gr.idxs.map(function(vi){return '<span class=""vtag'+(g._sel&&g._sel[vi]?' on':'')+'"" onclick=""varVal('+gi+','+vi+')"">'+esc(vals[vi].v)+'</span>';}).join('');
        return '<div class=""vgroup""><div class=""vgh""><b>'+esc(gr.name)+'</b>'
          +'<span class=""ghops""><a onclick=""varGroupSel('+gi+','+gci+',1)"">全选</a><a onclick=""varGroupSel('+gi+','+gci+',0)"">反选</a></span></div>'
          +'<div class=""tags"">'+chips+'</div></div>';
      }).join('');
    }else{
      vhtml=vals.length
        ? vals.map(function(v,vi){return '<span class=""vtag'+(g._sel&&g._sel[vi]?' on':'')+'"" onclick=""varVal('+gi+','+vi+')"">'+esc(v.v)+'</span>';}).join('')
        : '<span class=""hint"">无候选值，手动录入</span>';
    }
    // 2026-12-09 通用平替：颜色/颜色分类固定“自定义数数”；型号、款式、容量等其余变种统一“自定义转换”。
    // 类型由角色固定，不再把旧类目的“规格/指定值数”放进可选值，也不允许网页手工改类型。
    var fixedType = isColorRow ? '自定义数数' : '自定义转换';
    g.type=fixedType;
    if(!isColorRow) g.zdmc='';
    var typeSel='<select class=""vf"" disabled>'
      +'<option value=""'+fixedType+'"" selected>'+fixedType+'</option>'
      +'</select>';
    // 2026-12-05 19:34 v1.4.0.50 老板拍板「尺码不给自定义名称，只有颜色可以自定义名称」（权威 §7.4 自定义名仅用于颜色↔货号）：
    // 自定义名输入框只对颜色行（颜色/颜色分类）渲染；尺码/规格行不渲染。抓取时尺码 Zdmc 本就为空("""")，隐藏不丢数据；
    // 若编辑已存类目时尺码意外带 Zdmc 值，也在 g.zdmc 保留（ApplyWebBridgeJson 原样回写，不改数据层）。
    var zdmcField = isColorRow
      ? '<span class=""vfl"">自定义名</span><input class=""vf"" value=""'+esc(g.zdmc||'')+'"" placeholder=""可编辑，如 Color"" oninput=""varSet('+gi+',\'zdmc\',this.value)"">'
      : '';
    var meta='<div class=""vfields"">'
      +'<span class=""vfl"">类型</span>'+typeSel
      +zdmcField
      +'</div>';
    row.innerHTML='<div class=""idx"">'+(gi+1)+'</div>'
      +'<div class=""nm"">'+esc(g.name)+'</div>'
      +'<div class=""vbody"">'+meta+'<div class=""tags"">'+vhtml+'</div></div>'
      +'<div class=""ops""><button class=""btn sm"" onclick=""varUp('+gi+')"">↑</button><button class=""btn sm"" onclick=""varDown('+gi+')"">↓</button><button class=""btn sm"" onclick=""varDel('+gi+')"">删</button></div>';
    box.appendChild(row);
  });
  document.getElementById('varCnt').textContent=D.variants.length+' 个变种 · 顺序=店小蜜变种列序';
}
function varVal(gi,vi){
  var g=D.variants[gi];if(!g._sel)g._sel={};
  g._sel[vi]=!g._sel[vi];renderVars();
}
/* 组内全选/反选（老板：每一个选项都做全选反选）——按当前渲染单元（大组或细分） */
function varGroupSel(gi,uci,on){
  var g=D.variants[gi];if(!g._sel)g._sel={};
  var u=(g._rgroups||[])[uci];if(!u)return;
  u.idxs.forEach(function(vi){
    if(on) g._sel[vi]=true; else g._sel[vi]=!g._sel[vi];
  });
  renderVars();
}
/* 2026-12-05 17:53：行内可编辑直接写数据（替换旧 prompt 弹窗，WebView2 默认拦截 prompt） */
function varSet(i,field,val){
  var g=D.variants[i]; if(!g)return;
  g[field]=val;  // type/zdmc 由 buildData 带回，C# ApplyWebBridgeJson 已消费（3083-3086/3207-3210）
}
function varAdd(){
  var sel=document.getElementById('varSel');var inp=document.getElementById('varInput');
  var vi=parseInt(sel.value,10);var name='',sxid='';
  if(vi>=0&&vi<D.variantOptions.length){name=D.variantOptions[vi];sxid=String(vi);}
  else{name=inp.value.trim();if(!name){toast('请选择变种属性，或输入自定义名称');return;}sxid='custom';}
  // 2026-12-09 通用平替：只有颜色/颜色分类是自定义数数，其余可选变种属性全部自定义转换。
  if(name==='颜色'||name==='颜色分类'){D.variants.push({name:name,sxid:sxid,type:'自定义数数',zdmc:'Color',values:[]});}
  else{D.variants.push({name:name,sxid:sxid,type:'自定义转换',zdmc:'',values:[]});}
  inp.value='';renderVars();updateStat();
}
function varSwap(){D.variants.reverse();renderVars();}
function varUp(i){if(i<=0)return;var t=D.variants[i-1];D.variants[i-1]=D.variants[i];D.variants[i]=t;renderVars();}
function varDown(i){if(i>=D.variants.length-1)return;var t=D.variants[i+1];D.variants[i+1]=D.variants[i];D.variants[i]=t;renderVars();}
function varDel(i){D.variants.splice(i,1);renderVars();updateStat();}

/* ================= #5 尺码属性（原生 groupBox2；真源仍是原生控件，网页只显示+回写，落盘走 button9_Click）=================
   数据：cats[]=每个尺码分类{name,hascmb,dcmb,rows:[{name,use}]}；catIdx=当前尺码分类；c2Options/c2Idx=尺码表2；
   hascmb=有尺码表 / dcmb=是否多尺码 / needModel=需要模特（后三者对应 checkBox1/3/2）。 */
function renderSize(){
  var s=D.size||{};
  var cats=s.cats||[];
  var sel=document.getElementById('szCat');
  sel.innerHTML='<option value=""-1"">---请选择尺码分类---</option>'
    +cats.map(function(c,i){return '<option value=""'+i+'"">'+esc(c.name)+'</option>';}).join('');
  var ci=(s.catIdx!=null && s.catIdx>=0 && s.catIdx<cats.length)?s.catIdx:-1;
  sel.value=String(ci);
  var c2=document.getElementById('szCmb2');
  c2.innerHTML=(s.c2Options||[]).map(function(o,i){return '<option value=""'+i+'"">'+esc(o)+'</option>';}).join('');
  if(s.c2Idx>=0 && s.c2Idx<(s.c2Options||[]).length) c2.value=String(s.c2Idx);
  var cur=cats[ci]||{};
  document.getElementById('szHasCmb').checked=!!cur.hascmb;
  document.getElementById('szMultiCmb').checked=!!cur.dcmb;
  document.getElementById('szNeedModel').checked=!!s.needModel;
  drawSzRows();
  document.getElementById('sizeCnt').textContent=cats.length+' 个尺码分类';
}
function drawSzRows(){
  var s=D.size||{};
  var ci=parseInt(document.getElementById('szCat').value,10);
  var cats=s.cats||[];
  var cur=(ci>=0 && ci<cats.length)?cats[ci]:null;
  var rows=(cur&&cur.rows)||[];
  document.getElementById('szRows').innerHTML=rows.length
    ? rows.map(function(r,i){
        return '<tr><td class=""uc""><input type=""checkbox"" data-szr=""'+i+'""'+(r.use?' checked':'')+' onchange=""szRowToggle('+i+',this.checked)""></td><td>'+esc(r.name)+'</td></tr>';
      }).join('')
    : '<tr><td colspan=""2"" class=""empty"" style=""padding:14px"">该尺码分类无尺码参数</td></tr>';
}
function szCatChange(){
  var s=D.size||{};
  var ci=parseInt(document.getElementById('szCat').value,10);
  s.catIdx=ci;
  // 切换分类：hascmb/dcmb 是该 CMB 级字段，跟随分类切换显示（回写到该分类对象）
  var cats=s.cats||[];
  if(ci>=0 && ci<cats.length){
    document.getElementById('szHasCmb').checked=!!cats[ci].hascmb;
    document.getElementById('szMultiCmb').checked=!!cats[ci].dcmb;
  }
  drawSzRows();
}
function szRowToggle(i,on){
  var s=D.size||{};
  var ci=parseInt(document.getElementById('szCat').value,10);
  var cur=((s.cats||[])[ci]);
  if(cur && cur.rows && cur.rows[i]) cur.rows[i].use=on;
}
function szChkChange(){
  var s=D.size||{};
  var ci=parseInt(document.getElementById('szCat').value,10);
  var cur=((s.cats||[])[ci]);
  if(cur){
    cur.hascmb=document.getElementById('szHasCmb').checked;
    cur.dcmb=document.getElementById('szMultiCmb').checked;
  }
  s.needModel=document.getElementById('szNeedModel').checked;
}
function readSize(){
  var s=D.size||{};
  // 2026-12-05 22:07 v1.4.0.56：穿戴甲19765 无尺码分类/尺码表，空下拉 parseInt('')=NaN，
  // JSON.stringify(NaN)=null → C# (int)JValue.Null 抛「Can not convert Null to Int32」。
  // 空选一律归一化为 -1（与 C# 侧「>=0 才设 SelectedIndex」一致），不再传 null。
  var ci=parseInt(document.getElementById('szCat').value,10);
  s.catIdx=isNaN(ci)?-1:ci;
  var c2=parseInt(document.getElementById('szCmb2').value,10);
  s.c2Idx=isNaN(c2)?-1:c2;
  // hascmb/dcmb 以勾选框最终态为准写回当前分类对象（szChkChange 已同步，这里兜底）
  szChkChange();
  // 2026-12-06 往返修复：把当前分类的 hascmb/dcmb 同步到顶层——C# ApplyWebBridgeJson 的
  // checkBox1/checkBox3 从顶层 size 读（3466/3467），落盘 button9_Click:1730-1745 又从这两个
  // 复选框写回 CMB。只改分类级 cur 会让顶层留旧值→回写被旧值覆盖→「是否多尺码」勾选丢失。
  var cur=((s.cats||[])[s.catIdx]);
  if(cur){s.hascmb=!!cur.hascmb;s.dcmb=!!cur.dcmb;}
}

/* ================= #7 包装信息 ================= */
function renderPack(){
  var p=D.pack||{};
  var lx=document.getElementById('packLx'),xz=document.getElementById('packXz');
  lx.innerHTML=(p.lxOptions||[]).map(function(o,i){return '<option value=""'+i+'"">'+esc(o)+'</option>';}).join('');
  xz.innerHTML=(p.xzOptions||[]).map(function(o,i){return '<option value=""'+i+'"">'+esc(o)+'</option>';}).join('');
  if(p.lxIdx>=0)lx.selectedIndex=p.lxIdx;
  if(p.xzIdx>=0)xz.selectedIndex=p.xzIdx;
  document.getElementById('packTp').value=p.tp||'';
}
function readPack(){
  D.pack.lxIdx=document.getElementById('packLx').selectedIndex;
  D.pack.xzIdx=document.getElementById('packXz').selectedIndex;
  D.pack.tp=document.getElementById('packTp').value;
}

/* ================= #3 产地（权威 v4 §5：productOrigin=CN / region2Id 省级ID）=================
   内存态显示：该窗口是类目设置窗口，无产地落盘位；产地属发布报文③产品信息，
   本行仅供查看/选择，不进 SXItem/GGXX、不改落盘 JSON（同 _webVariantVals 旁带性质）。 */
function renderOrigin(){
  var o=D.origin||{country:'中国大陆',province:''};
  document.getElementById('originCountry').value=o.country||'中国大陆';
  var sel=document.getElementById('originProvince');
  sel.innerHTML='<option value="""">请选择省份</option>'+PROVINCES.map(function(p){
    return '<option value=""'+p+'""'+(o.province===p?' selected':'')+'>'+p+'</option>';
  }).join('');
  document.getElementById('originHint').textContent=(o.country||'中国大陆')+' · 请选择省份';
}
function setOrigin(field,val){
  if(!D.origin)D.origin={country:'中国大陆',province:''};
  D.origin[field]=val;
  document.getElementById('originHint').textContent=(D.origin.country||'中国大陆')+' · '+((D.origin.province)?('已选：'+D.origin.province):'请选择省份');
}
function originMissing(){ return !D.origin || !D.origin.province; }

/* ================= 汇总 / 校验 / 提交 ================= */
function updateStat(){
  var sel=0,total=0;
  D.attrs.forEach(function(a){
    if(!isVisible(a)) return;
    if(a.inputType==='0'){total++;if(a.numText&&String(a.numText).length)sel++;return;}
    // 16 型：total 按属性计 1；未渲染时 a.rows 未初始化（2026-12-05 16:38 修「保存/应用无反应」，
    // 旧写法 a.rows.forEach 直接抛 TypeError 中断 doApply→post 不执行→按钮无任何反应）
    if(a.inputType==='16'){total+=1;(a.rows||[]).forEach(function(r){if(r.vid!=null)sel++;});return;}
    a.vals.forEach(function(v){total++;if(v.sfgx)sel++;});
  });
  var mr=missingReq().length;
  document.getElementById('stat').innerHTML='已填 '+sel+' / '+total+' · '+D.attrs.length+' 个属性 · '+D.variants.length+' 个变种'
    +(mr?(' · <span style=""color:#f5222d"">必填待填 '+mr+'</span>'):'')
    +(originMissing()?(' · <span style=""color:#fa8c16"">产地未选</span>'):'');
  // 2026-12-06：「应用到类目」后由主窗口保存类目落盘，本窗不负责全量保存——底栏明示，避免误解。
}
/* 必填校验（老板 12-05 15:52 拍板：不填不保存是对的，但要提醒）——列出全部未填必填，可点击定位 */
function attrFilled(a){
  if(a.inputType==='0') return !!(a.numText && String(a.numText).trim()!=='');
  if(a.inputType==='16'){
    if((a.rows||[]).some(function(r){return r.vid!=null;})) return true;
    return a.vals.some(function(v){return v.sfgx;});
  }
  return a.vals.some(function(v){return v.sfgx;});
}
function missingReq(){
  return D.attrs.filter(function(a){return a.required && isVisible(a) && !attrFilled(a);});
}
function markMiss(ai,on){
  var row=document.querySelector('.row[data-ai=""'+ai+'""]');
  if(row) row.classList.toggle('miss',on);
}
function jumpTo(ai){
  var row=document.querySelector('.row[data-ai=""'+ai+'""]');
  if(!row) return;
  var mb=document.getElementById('moreBox');
  if(row.parentElement===document.getElementById('moreRows') && !mb.classList.contains('open')) toggleMore();
  row.scrollIntoView({behavior:'smooth',block:'center'});
  row.classList.remove('flash'); void row.offsetWidth; row.classList.add('flash');
}
/* 应用前校验：比例行总和=100%、已选必填比例、同属性不重复选同一成分（老板 15:28 拍板） */
function validate(){
  var errs=[];
  D.attrs.forEach(function(a){
    if(a.inputType!=='16' || !isVisible(a)) return;
    var filled=(a.rows||[]).filter(function(r){return r.vid!=null;});
    if(!filled.length) return;
    // 2026-12-05 19:38 v1.4.0.51：选「无」=该属性不适用，比例可留空、不校验合计（老板拍板）
    if(pickedNone(a,filled)) return;
    var noNum=filled.filter(function(r){return !String(r.num||'').trim();});
    if(noNum.length){errs.push('「'+a.name+'」有已选成分未填比例');return;}
    var seen={};
    for(var i=0;i<filled.length;i++){
      if(seen[filled[i].vid]){errs.push('「'+a.name+'」同一成分重复选了多行');break;}
      seen[filled[i].vid]=1;
    }
    var sum=0;
    filled.forEach(function(r){sum+=parseFloat(r.num)||0;});
    sum=Math.round(sum*100)/100;
    if(sum!==100) errs.push('「'+a.name+'」比例总和必须 100%（当前 '+sum+'%）');
  });
  return errs;
}
function buildData(){
  readPack();
  readSize();
  var attrs=D.attrs.map(function(a){
    if(a.inputType==='0'){
      return {i:a.i,numText:a.numText||'',vals:[]};
    }
    if(a.inputType==='16'){
      a.vals.forEach(function(v){v.sfgx=false;});
      (a.rows||[]).forEach(function(r){    // 2026-12-05 16:38：未渲染 16 型 rows 未初始化，直接抛错致「保存/应用无反应」
        if(r.vid==null)return;
        var v=a.vals.find(function(x){return x.vid===r.vid;});
        if(v){v.sfgx=true;v.num=r.num||'';}
      });
    }
    return {i:a.i,vals:a.vals.map(function(v){return {vid:v.vid,sfgx:!!v.sfgx,num:v.num||''};})};
  });
  // 2026-12-06：带回变种勾选索引集合（标准色/尺码）——C# 存进 webMeta.varsel 旁带，复编辑还原。
  var variants=D.variants.map(function(g){
    var sel={};
    if(g._sel){for(var k in g._sel){if(g._sel[k]) sel[k]=true;}}
    // 2026-12-09 通用平替：提交前再固定一次角色，旧数据或外部脚本改了类型也以业务规则为准。
    var isColor=(g.name==='颜色'||g.name==='颜色分类');
    g.type=isColor?'自定义数数':'自定义转换';
    if(!isColor) g.zdmc='';
    return {name:g.name,sxid:g.sxid,type:g.type,zdmc:g.zdmc,colorMode:g.colorMode,colorPrefix:g.colorPrefix,sel:sel};
  });
  return {attrs:attrs,variants:variants,pack:D.pack,origin:D.origin||{country:'中国大陆',province:''},size:D.size||{}};
}
function doApply(save){
  var errs=validate();
  var miss=missingReq();
  var warn=document.getElementById('reqwarn');
  if(miss.length || errs.length){
    var html='';
    if(miss.length){
      html+='<div>以下 <b>'+miss.length+'</b> 个星标必填属性未填，已阻止'+(save?'保存':'应用')+'：'
        +miss.map(function(a){return '<span class=""mlink"" data-ai=""'+a.i+'"">'+esc(a.name)+'</span>';}).join('')
        +'</div>';
    }
    if(errs.length) html+='<div>'+errs.map(function(e){return esc(e);}).join('<br>')+'</div>';
    warn.innerHTML=html;warn.style.display='block';
    miss.forEach(function(a){markMiss(a.i,true);});
    if(miss.length) jumpTo(miss[0].i);
    toast(miss.length ? ('必填属性未填：'+miss[0].name+(miss.length>1?(' 等 '+miss.length+' 项，点击红色提醒条里的属性名可跳转'):''))
                      : errs[0]);
    return;
  }
  warn.style.display='none';
  post({cmd:save?'apply_save':'apply',data:buildData()});
}
function doCancel(){post({cmd:'cancel'});}
</script>
</body>
</html>";

        /// <summary>
        /// Requires a non-null owner, because BuildWebBridgeJson is called on it right away, before
        /// any control exists. The snapshot therefore reflects the owner's state when the dialog is
        /// created, not when the page finishes loading.
        /// </summary>
        public LMWebForm(LMForm owner)
        {
            _owner = owner;
            // WebHtml's script reads everything from its data object D. Attrs carry id, i, name,
            // unit, required, showType, inputType ('0' numeric text, '16' ratio rows, anything
            // else a value picker), vals of {vid, value, sfgx, num}, and the linkage fields ptpl,
            // sc and tvp as JSON strings. Variants carry name, sxid, ctl, values and sel. D also
            // holds variantOptions, pack with lxOptions, xzOptions, lxIdx, xzIdx and tp, size with
            // cats, catIdx, c2Options, c2Idx and needModel, and origin with country and province.
            _bootJson = owner.BuildWebBridgeJson();
            // Only builds the controls and wires Load. No browser work happens here, because the
            // WebView2 runtime starts asynchronously once the form loads.
            InitializeComponent();
        }

        /// <summary>
        /// Sets the caption from 协议常量.LMWebForm_Text and a starting size of 1360 by 940 centred on
        /// the parent. It disables minimize, keeps maximize, adds the docked WebView2 and hooks
        /// Load, where the asynchronous setup runs.
        /// </summary>
        private void InitializeComponent()
        {
            Text = 客户端.协议常量.LMWebForm_Text;
            Size = new System.Drawing.Size(1360, 940);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = true;
            _webView = new WebView2 { Dock = DockStyle.Fill };
            Controls.Add(_webView);
            Load += LMWebForm_Load;
        }

        /// <summary>
        /// Declared async void because it is an event handler. Each await returns control to the
        /// message loop while the browser starts, and the try block is the only place where setup
        /// exceptions surface. The steps depend on each other in this order: environment, control
        /// binding, message hook, folder mapping, page file, navigation hook, navigation.
        /// </summary>
        private async void LMWebForm_Load(object sender, EventArgs e)
        {
            // A single try covers both folder creation and every browser call. Whichever step
            // fails first stops all the steps after it.
            try
            {
                // Browser profile data lives in the WebUserDataDir subfolder under the folder
                // AppPaths.Logs gives. It is created when absent, and it is kept between openings
                // of this dialog, along with the cache and storage the page uses.
                string userDataDir = Path.Combine(AppPaths.Logs, 客户端.协议常量.WebUserDataDir);
                if (!Directory.Exists(userDataDir))
                {
                    Directory.CreateDirectory(userDataDir);
                }
                // A null browser folder means the installed WebView2 runtime is used. Null options
                // keep the default environment settings, and only the user data folder is chosen
                // here.
                var env = await CoreWebView2Environment.CreateAsync(null, userDataDir, null);
                // Binds the control to that environment. Until this completes, CoreWebView2 is
                // null, so the lines below would fail if they were moved above it.
                await _webView.EnsureCoreWebView2Async(env);
                // Every postMessage from the page arrives here. It is hooked before navigation so
                // that no early message is lost. In WebHtml, post() is the only sender: doApply
                // calls it with cmd 'apply' or 'apply_save' plus data, and doCancel calls it with
                // cmd 'cancel'.
                _webView.CoreWebView2.WebMessageReceived += OnWebMessageReceived;
                // Page files are served from a second subfolder of AppPaths.Logs, named by
                // WebFormDir, which is created when absent.
                string pageDir = Path.Combine(AppPaths.Logs, 客户端.协议常量.WebFormDir);
                if (!Directory.Exists(pageDir))
                {
                    Directory.CreateDirectory(pageDir);
                }
                // Maps the WebFormHost host name to pageDir, so that URLs on that host load files
                // from disk. Allow lets content of any origin fetch those files. The mapping is
                // made before Navigate so that the page URL resolves when it is requested.
                _webView.CoreWebView2.SetVirtualHostNameToFolderMapping(客户端.协议常量.WebFormHost, pageDir, CoreWebView2HostResourceAccessKind.Allow);
                // Rewrites the page file from 协议常量.WebFormContent as UTF-8 on every load. Any copy
                // already on disk is replaced, so the page always matches that constant.
                System.IO.File.WriteAllText(System.IO.Path.Combine(pageDir, 客户端.协议常量.WebFormFileName), 客户端.协议常量.WebFormContent, Encoding.UTF8);
                // Hooked before Navigate so that the first completion, which delivers the boot
                // data, cannot be missed.
                _webView.CoreWebView2.NavigationCompleted += OnNavigationCompleted;
                // Navigate returns at once. OnNavigationCompleted continues the startup once the
                // page has loaded.
                _webView.CoreWebView2.Navigate(客户端.协议常量.WebFormUrl);
            }
            catch (Exception ex)
            {
                // Any failure above, such as the WebView2 runtime being absent or a folder that
                // cannot be written, is reported with the WebInitFailPrefix text followed by the
                // exception message.
                MessageBox.Show(客户端.协议常量.WebInitFailPrefix + ex.Message);
                // Closes the dialog because the page cannot run. DialogResult is not set here, so
                // a caller using ShowDialog receives Cancel, which WinForms assigns to a modal
                // form closed without a result.
                Close();
            }
        }

        /// <summary>
        /// Dispatches the page's commands. Only the apply, apply-save and cancel constants act. A
        /// message with any other command is parsed and ignored, and the dialog stays open. Parsing
        /// and the owner calls share one try block, so a failure in any of them shows an error and
        /// leaves the dialog open.
        /// </summary>
        private void OnWebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            // WebMessageAsJson gives the posted value as JSON text. An object posted from script
            // arrives as JSON object text, and a posted plain string arrives as a quoted JSON
            // string.
            string msg = e.WebMessageAsJson;
            // The handler runs on the UI thread, so the owner's apply and save work below blocks
            // the window until it finishes.
            try
            {
                // Throws when the message is not a JSON object, for example a bare string, number
                // or array posted from script. The catch below then shows the error.
                JObject root = JObject.Parse(msg);
                // A missing key yields the WebValEmpty constant. A present key is cast to string,
                // which turns numbers and booleans into their text and throws for an object or
                // array value, sending control to the catch.
                string cmd = root[客户端.协议常量.WebCmdKey] == null ? 客户端.协议常量.WebValEmpty : (string)root[客户端.协议常量.WebCmdKey];
                // Apply only: the data goes to the owner and SaveFromWeb is not called, unlike the
                // apply-save branch below.
                if (cmd == 客户端.协议常量.WebCmdApply)
                {
                    // The data token is re-serialized compactly. When it is absent, the
                    // WebValEmptyObj constant is passed instead, so the owner always receives
                    // text. In WebHtml, doApply posts only after validate and missingReq both come
                    // back empty. For example, ratio rows of 60 and 40.004 round to 100 and pass.
                    // Rows of 60 and 39.9 total 99.9, so the warning bar appears and nothing is
                    // posted.
                    string data = root[客户端.协议常量.WebDataKey] == null ? 客户端.协议常量.WebValEmptyObj : root[客户端.协议常量.WebDataKey].ToString(Newtonsoft.Json.Formatting.None);
                    // For a type '16' attribute, buildData clears every sfgx first. It then marks
                    // the val whose vid matches each filled row and copies that row's num. Rows
                    // {vid 7, '60'} and {vid 9, '40'} therefore arrive as vals 7 and 9 selected
                    // with those numbers, and all other vals unselected. Type '0' attributes
                    // arrive as {i, numText} with an empty vals list.
                    _owner.ApplyWebBridgeJson(data);
                    // The message box is modal, so Close below runs only after the user dismisses
                    // the confirmation.
                    System.Windows.Forms.MessageBox.Show(客户端.协议常量.WebApplyDone);
                    // OK tells a ShowDialog caller that the data was applied. On a modal form,
                    // setting DialogResult already ends the dialog, and Close also covers a form
                    // shown without ShowDialog.
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else if (cmd == 客户端.协议常量.WebCmdApplySave)
                {
                    // 先应用网页当前数据，再触发原生「保存」落盘
                    string data = root[客户端.协议常量.WebDataKey] == null ? 客户端.协议常量.WebValEmptyObj : root[客户端.协议常量.WebDataKey].ToString(Newtonsoft.Json.Formatting.None);
                    // Same payload handling as the apply branch. In WebHtml this command comes
                    // only from doApply(true), while both visible Apply buttons call
                    // doApply(false).
                    _owner.ApplyWebBridgeJson(data);
                    // Runs only after ApplyWebBridgeJson returned without throwing. If the save
                    // throws, the owner already holds the applied data, but DialogResult stays
                    // unset and the dialog remains open with the error shown. This branch shows no
                    // confirmation box.
                    _owner.SaveFromWeb();
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else if (cmd == 客户端.协议常量.WebCmdCancel)
                {
                    // Nothing is passed to the owner on this path. The caller sees Cancel, and
                    // this path does not call ApplyWebBridgeJson or SaveFromWeb.
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Shows every failure in this handler with the WebDataParseError prefix, including
                // exceptions thrown by the owner's apply or save, not only JSON errors. The dialog
                // is left open with the page's state intact, so the user can adjust the entries
                // and send again.
                MessageBox.Show(客户端.协议常量.WebDataParseError + ex.Message);
            }
        }

        /// <summary>
        /// Fires after every navigation, whether it succeeded or not, and relies on the flag so
        /// that injection happens once. As an async void handler, it returns to the message loop at
        /// the await while the script runs.
        /// </summary>
        private async void OnNavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            if (_bootInjected) return;
            // Set before the await so that a second completion arriving while the script runs
            // cannot inject again. In WebHtml, window.__LM_BOOT__ adds document and warning-bar
            // click listeners each time it runs, so a second boot would register every listener
            // twice.
            _bootInjected = true;
            // The script source is the WebFormBootPrefix text, then the raw JSON snapshot, then
            // WebBootCall, joined without escaping, so the JSON is read as a JavaScript literal.
            // In WebHtml, __LM_BOOT__ takes window.__LM_DATA__, fills in origin and size when
            // missing, and renders every section. A child attribute whose ptpl names a parent
            // stays hidden once that parent has selections none of which its tvp or sc lists. A
            // multi-select with five picks shows the first three plus a count of 5. The result of
            // ExecuteScriptAsync is never read.
            await _webView.CoreWebView2.ExecuteScriptAsync(客户端.协议常量.WebFormBootPrefix + _bootJson + 客户端.协议常量.WebBootCall);
        }
    }
}
