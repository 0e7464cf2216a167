// The popups of the cloud save, Facebook and the newsletter, in every scene that holds them: what the editor would have set (see SceneData.cs).
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public partial class GameHost
{
	static void Account(Component[] roots)
	{
		// The settings popup: its Facebook button's two sprites (logged out, logged in) and the like button.
		foreach (TopBarMap topBar in roots.OfType<TopBarMap>())
		{
			SettingControler setting = topBar._setting;
			if (setting.fb.Length == 0)
			{
				setting.fb = new Sprite[] { new Sprite(), new Sprite() };
			}
			AddMissing<Button>(setting.btnLike);
			AddMissing<Image>(setting.btnLike);
		}
		// The profile: its avatar is a remote sprite inside the avatar image that login shows (UserInfoUIController),
		// or a remote image (ShowFBAvatar).
		foreach (UserInfoUIController profile in roots.OfType<UserInfoUIController>())
		{
			profile.avatar.transform.SetParent(profile.imageAvatar.transform, false);
			profile.avatar.SetActive(true);
			AddMissing<SpriteRenderer>(profile.avatar);
			AddMissing<RemoteSprite>(profile.avatar);
		}
		foreach (ShowFBAvatar avatar in roots.OfType<ShowFBAvatar>())
		{
			AddMissing<RemoteImage>(avatar.gameObject);
		}
		// The newsletter popup: the e-mail field shows its text in txtEmail, the accept toggle starts on (Unity's
		// default), and the claim button sits on the OK panel that the reward shows.
		foreach (UIComingSoonHandle newsletter in roots.OfType<UIComingSoonHandle>())
		{
			newsletter.inputField.textComponent = newsletter.txtEmail;
			newsletter.toggleAccept.isOn = true;
			GameObject ok = (GameObject)typeof(UIComingSoonHandle).GetField("btnOK", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(newsletter);
			newsletter.btnClaim.transform.SetParent(ok.transform, false);
		}
		// The world map's coming-soon restaurant opens the newsletter popup (named after that field).
		foreach (WorldmapControll worldMap in roots.OfType<WorldmapControll>())
		{
			worldMap.comingSoon = roots.OfType<UIComingSoonHandle>().First().gameObject;
			worldMap.comingSoon.name = "comingSoon";
		}
	}

	static T AddMissing<T>(GameObject owner) where T : Component
	{
		T component = owner.GetComponent<T>();
		return component ? component : owner.AddComponent<T>();
	}
}
