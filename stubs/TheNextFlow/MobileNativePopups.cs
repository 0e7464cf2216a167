// Stands in for TheNextFlow's native popups (TheNextFlow.UnityPlugins): the alert dialog is held like
// the PaperPlaneTools Alert stand-in's, until the host presses its one button (PaperPlaneTools.Alert.Press).
using System;
using PaperPlaneTools;

namespace TheNextFlow.UnityPlugins
{
	public class MobileNativePopups
	{
		public static void OpenAlertDialog(string title, string message, string cancel, Action onCancel)
		{
			new Alert(title, message).SetNeutralButton(cancel, onCancel).Show();
		}
	}
}
