/*
 * A game-center client contract: Pay, Login and Logout are plain calls, and every outcome comes
 * back as an event. SMS payment and successful payment share one argument type.
 */
using System;

namespace BelvoNia
{
    public interface IMzGameCenterClient
    {
        event EventHandler<MzPaySuccessToEventArgs> OnPayUseSms;

        event EventHandler<MzPaySuccessToEventArgs> OnPaySuccess;

        event EventHandler<MzPayFailedToLoadEventArgs> OnPayFailed;

        event EventHandler<MzLoginSuccessToEventArgs> OnLoginSuccess;

        event EventHandler<MzCallbackToEventArgs> OnLoginError;

        event EventHandler<EventArgs> OnLogout;

        void Pay(string totalPrice, string productId, string userInfo, string subject, string body, string unit);

        void Login();

        void Logout();
    }
}
