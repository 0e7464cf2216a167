// Stands in for PaperPlaneTools' native alert dialog (PaperPlaneTools.Alert). A shown dialog is held
// until the host presses one of its buttons: Show prints "dialog: <title> [<button>, ...]" to standard
// output and keeps the alert until then; Alert.Press(label) runs that button's action and closes it.
using System;
using System.Collections.Generic;

namespace PaperPlaneTools
{
	public class AlertAndroidOptions
	{
		public bool Cancelable { get; set; }
	}

	public class Alert
	{
		static List<Alert> pending = new List<Alert>();

		List<string> labels = new List<string>();
		List<Action> handlers = new List<Action>();

		public string Title { get; private set; }
		public string Message { get; private set; }

		public Alert(string title, string message)
		{
			Title = title;
			Message = message;
		}

		public Alert SetPositiveButton(string label, Action handler = null)
		{
			return AddButton(label, handler);
		}

		public Alert SetNegativeButton(string label, Action handler = null)
		{
			return AddButton(label, handler);
		}

		public Alert SetNeutralButton(string label, Action handler = null)
		{
			return AddButton(label, handler);
		}

		Alert AddButton(string label, Action handler)
		{
			labels.Add(label ?? "");
			handlers.Add(handler);
			return this;
		}

		public Alert AddOptions(AlertAndroidOptions options)
		{
			return this;
		}

		public void Show()
		{
			pending.Add(this);
			Console.WriteLine("dialog: " + Title + " [" + string.Join(", ", labels) + "]");
		}

		// The host's entry: presses the button so labelled on the newest dialog that has one. False if none has.
		public static bool Press(string buttonLabel)
		{
			for (int pass = 0; pass < 2; pass++)
			{
				for (int i = pending.Count - 1; i >= 0; i--)
				{
					Alert alert = pending[i];
					int button = alert.labels.FindIndex(l => pass == 0 ? l == buttonLabel : string.Equals(l.Trim(), (buttonLabel ?? "").Trim(), StringComparison.OrdinalIgnoreCase));
					if (button >= 0)
					{
						pending.RemoveAt(i);
						if (alert.handlers[button] != null) alert.handlers[button]();
						return true;
					}
				}
			}
			return false;
		}
	}
}
