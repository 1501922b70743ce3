namespace Omen
{
    // 消息回调
    public delegate void OnNotificationDelegate(Notification notification);
}
