/*
 * Declares one parameterless void callback delegate.
 */
namespace MiPay.Android {
    public delegate void MiBuyCallBackFunction();
}
