// Stand-in for the EasyMobile plug-in's types that src/ names; mobile services are not rebuilt and
// no member of these is called, so they are empty.
namespace EasyMobile
{
	public class SavedGame { }
	public class NotificationsSettings { }
	public class NotificationContent { }
	public class NotificationRequest { }
	public class LocalNotification { }
	public class RemoteNotification { }
}
