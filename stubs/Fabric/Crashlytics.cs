// Stands in for Fabric Crashlytics (Fabric.Crashlytics): crash reporting, here a no-op.
namespace Fabric.Crashlytics
{
	public class Crashlytics
	{
		public static void SetUserIdentifier(string identifier) { }
		public static void SetUserName(string name) { }
		public static void SetUserEmail(string email) { }
	}
}
