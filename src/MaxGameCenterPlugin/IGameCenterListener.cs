namespace MaxGameCenterPlugin
{
    /// <summary>
    /// 游戏中心接口
    /// </summary>
    public interface IGameCenterListener
    {
        /// <summary>
        /// 支付成功回调
        /// </summary>
        /// <param name="callback"></param>
        void SetPaySuccessCallback(OnPaySuccess callback);

        /// <summary>
        /// 支付失败回调
        /// </summary>
        /// <param name="callback"></param>
        void SetPayFailedCallback(OnPayFail callback);

        /// <summary>
        /// 登陆成功回调
        /// </summary>
        /// <param name="callback"></param>
        void SetLoginSuccessCallback(OnLoginSuccess callback);

        /// <summary>
        /// 登陆失败回调
        /// </summary>
        /// <param name="callback"></param>
        void SetLoginErrorCallback(OnLoginError callback);
    }
}
