// Stand-in for UnityEngine.UI Selectable, Button, Toggle and InputField: state holders whose events really fire.
// A click is Button.onClick.Invoke(); setting Toggle.isOn or InputField.text sends onValueChanged when the value changes.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Selectable : UIBehaviour
	{
		private Image m_Image;

		public bool interactable { get; set; } = true;

		// The button's own Image (Unity's targetGraphic as set up in the scene).
		public Image image
		{
			get
			{
				if (m_Image == null) m_Image = GetComponent<Image>();
				if (m_Image == null) m_Image = gameObject.AddComponent<Image>();
				return m_Image;
			}
			set { m_Image = value; }
		}
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }
	}

	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool>
		{
		}

		private bool m_IsOn;

		public ToggleEvent onValueChanged = new ToggleEvent();

		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if (m_IsOn == value) return;
				m_IsOn = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class InputField : Selectable
	{
		public class SubmitEvent : UnityEvent<string>
		{
		}

		public class OnChangeEvent : UnityEvent<string>
		{
		}

		private string m_Text = string.Empty;
		private Text m_TextComponent;
		private SubmitEvent m_OnEndEdit = new SubmitEvent();
		private OnChangeEvent m_OnValueChanged = new OnChangeEvent();

		public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
		public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

		// The label that shows the typed text (a child "Text" object, as Unity's default InputField has).
		public Text textComponent
		{
			get
			{
				if (m_TextComponent == null)
				{
					GameObject label = new GameObject("Text");
					label.transform.SetParent(transform, false);
					m_TextComponent = label.AddComponent<Text>();
					m_TextComponent.text = m_Text;
				}
				return m_TextComponent;
			}
			set { m_TextComponent = value; }
		}

		public string text
		{
			get { return m_Text; }
			set
			{
				string v = value ?? string.Empty;
				if (m_Text == v) return;
				m_Text = v;
				textComponent.text = v;
				m_OnValueChanged.Invoke(v);
			}
		}
	}
}
