// Stand-in for UnityEngine.EventSystems.UIBehaviour and UnityEngine.UI Graphic, MaskableGraphic, Image and Text:
// state holders (nothing is drawn). Text.text, Image.sprite, Image.fillAmount and colours keep what is set.
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
	}
}

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		private Material m_Material;

		public virtual Color color { get; set; } = Color.white;
		public bool raycastTarget { get; set; } = true;
		public RectTransform rectTransform { get { return transform as RectTransform; } }

		// Unity answers the default UI material when none is set.
		public virtual Material material
		{
			get { if (m_Material == null) m_Material = new Material(); return m_Material; }
			set { m_Material = value; }
		}
	}

	public abstract class MaskableGraphic : Graphic
	{
	}

	public class Image : MaskableGraphic
	{
		private float m_FillAmount = 1f;

		public Sprite sprite { get; set; }

		public float fillAmount
		{
			get { return m_FillAmount; }
			set { m_FillAmount = Mathf.Clamp01(value); }
		}

		public void SetNativeSize() { }
	}

	public class Text : MaskableGraphic
	{
		private string m_Text = string.Empty;

		// As in Unity, null is stored as the empty string.
		public virtual string text
		{
			get { return m_Text; }
			set { m_Text = value ?? string.Empty; }
		}

		public int fontSize { get; set; } = 14;
		public bool resizeTextForBestFit { get; set; }
	}
}
