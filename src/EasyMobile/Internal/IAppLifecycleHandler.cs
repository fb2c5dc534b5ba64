/*
 * Contract for objects told of app focus, pause and quit.
 */
namespace EasyMobile.Internal
{
	public interface IAppLifecycleHandler
	{
		void OnApplicationFocus(bool isFocus);
		void OnApplicationPause(bool isPaused);
		void OnApplicationQuit();
	}
}
