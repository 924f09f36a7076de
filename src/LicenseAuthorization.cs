using System;

namespace 客户端
{
    /// <summary>
    /// 功能授权检查：问后端本账号、本机器是否已授权，未授权时抛出异常，调用它的窗体因此打不开。
    /// 账号取登录时（或启动时 AppState 读回的）AppApi.CurUid / CurMcode，
    /// 因为窗体的 user 要在构造之后才赋值。
    /// </summary>
    public static class LicenseAuthorization
    {
        public static void EnsureAuthorized()
        {
            User user = new User { id = (int)AppApi.CurUid, mcode = AppApi.CurMcode };
            string msg;
            if (!Manger.Licensed(user, out msg))
            {
                throw new UnauthorizedAccessException(string.IsNullOrEmpty(msg) ? "本功能未授权" : msg);
            }
        }
    }
}
