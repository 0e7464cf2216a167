/// <summary>
/// Scenes loaded by name rather than through GameConstan's ids: bank is the boot scene, which
/// loads the data and the sync again.
/// </summary>
public enum SceneEnum
{
    bank = 0,
}
