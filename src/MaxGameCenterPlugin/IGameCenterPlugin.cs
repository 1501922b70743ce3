/*
 * A game-platform contract for login, logout and pay, plus the result delegate types that
 * IGameCenterListener also registers. Pay can be called with or without its own success callback.
 */
namespace MaxGameCenterPlugin
{
    /// <summary>
    /// 游戏平台登陆接口
    /// </summary>
    public interface IGameCenterPlugin
    {
        /// <summary>
        /// 登陆游戏平台
        /// </summary>
        void Login();

        /// <summary>
        /// 退出游戏平台
        /// </summary>
        void Logout();

        void Pay(string productId);

        void Pay(string productId, OnPaySuccess paySuccess);
    }

    public delegate void OnLoginSuccess(string result);
    public delegate void OnLoginError(string result);
    public delegate void OnPaySuccess(string productId, string result);
    public delegate void OnPayFail(string result);
}
