using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace 客户端
{
    /// <summary>
    /// AppState —— 跨次运行保留的客户端 state（AppPaths.StateFile，JSON）。
    /// 逻辑：保存已登录账号的 uid 与机器码；启动时 Load 读回 AppApi，登录成功时 Save 写入。
    /// </summary>
    public static class AppState
    {
        private class StateData
        {
            public long uid { get; set; }
            public string mcode { get; set; }
        }

        /// <summary>
        /// 把 state 文件读回 AppApi.CurUid / CurMcode。文件不存在或读不出时保持原值。
        /// </summary>
        public static void Load()
        {
            try
            {
                if (!File.Exists(AppPaths.StateFile)) return;
                StateData s = JsonConvert.DeserializeObject<StateData>(File.ReadAllText(AppPaths.StateFile, Encoding.UTF8));
                if (s == null) return;
                AppApi.CurUid = s.uid;
                AppApi.CurMcode = s.mcode ?? "";
            }
            catch (Exception ex)
            {
                AppGuard.Log("读取客户端状态", ex);
            }
        }

        /// <summary>
        /// 把 AppApi 当前的 uid 与机器码写入 state 文件。
        /// </summary>
        public static void Save()
        {
            StateData s = new StateData { uid = AppApi.CurUid, mcode = AppApi.CurMcode };
            Directory.CreateDirectory(Path.GetDirectoryName(AppPaths.StateFile));
            File.WriteAllText(AppPaths.StateFile, JsonConvert.SerializeObject(s), new UTF8Encoding(false));
        }
    }
}
