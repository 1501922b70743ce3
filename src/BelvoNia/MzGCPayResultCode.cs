using UnityEngine;

namespace BelvoNia
{
    /// <summary>
    /// 魅族支付返回码
    /// </summary>
    public enum MzGCPayResultCode
    {
        /// <summary>
        /// 支付成功
        /// </summary>
        PAY_SUCCESS = 0,

        /// <summary>
        /// 支付使用短信
        /// </summary>
        PAY_USE_SMS = -1,

        /// <summary>
        /// 无网络
        /// </summary>
        PAY_ERROR_NETWORK_ERROR = 1,

        /// <summary>
        /// 取消
        /// </summary>
        PAY_ERROR_CANCEL = 2,

        /// <summary>
        /// 参数错误
        /// </summary>
        PAY_ERROR_BAD_REQUEST = 3,

        /// <summary>
        /// flyme账户验证授权错误
        /// </summary>
        PAY_ERROR_AUTH_ERROR = 4,

        /// <summary>
        /// 游戏服务器验签错误
        /// </summary>
        PAY_ERROR_GAME_VERIFY_ERROR = 5,

        /// <summary>
        /// 重复支付
        /// </summary>
        PAY_ERROR_CODE_DUPLICATE_PAY = 6,

        /// <summary>
        /// 双重确认
        /// </summary>
        PAY_ERROR_CONFIRM = 7,

        /// <summary>
        /// 平台服务不支持
        /// </summary>
        PAY_ERROR_SERVICE_NOT_AVAILABLE = 100,

        /// <summary>
        /// 内部异常
        /// </summary>
        PAY_ERROR_EXCEPTION = 101
    }
}
