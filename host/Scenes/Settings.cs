// The popups of settings, ads, push, rate, feedback and more games, in every scene that holds them: what the editor would have set (see SceneData.cs).
using System.Linq;
using ExternalModules.UpLTV;
using UnityEngine;

public partial class GameHost
{
	static void Settings(Component[] roots)
	{
		// Boot: the ads controller sits on the persistent audio object, so it lives through every scene.
		AudioManage audio = roots.OfType<AudioManage>().FirstOrDefault();
		if (audio)
		{
			EngineLoop.Blank<UpLtvController>("UpLtvController", audio);
		}
		TopBarMap topBar = roots.OfType<TopBarMap>().FirstOrDefault();
		if (topBar)
		{
			// The settings popup: the logged-out and logged-in Facebook sprites; its language popup beside it, one button a language.
			SettingControler setting = topBar._setting;
			setting.fb = new[] { new Sprite(), new Sprite() };
			setting.btnLike.AddComponent<UnityEngine.UI.Button>();
			setting.btnLike.AddComponent<UnityEngine.UI.Image>();
			SettingLanguage language = EngineLoop.Blank<SettingLanguage>("ObjLanguage", topBar, false);
			int languages = I2.Loc.LocalizationManager.GetAllLanguages().Count;
			SetSerialized(language, "LstImgButton", Elements<UnityEngine.UI.Image>(language, "Language", languages));
			SetSerialized(language, "lstObjCheck", MapObjects(language, "Check", languages));
			language.ObjSetting = setting.gameObject;
			setting.ObjLanguage = language.gameObject;
			// More games: the list panel and the prefab of one game in it.
			MorgameManage moreGames = EngineLoop.Blank<MorgameManage>("ObjMoregame", topBar, false);
			moreGames.MorgameItem = EngineLoop.Blank<AppItem>("MorgameItem", null).gameObject;
			topBar.ObjMoregame = moreGames.gameObject;
		}
	}
}
