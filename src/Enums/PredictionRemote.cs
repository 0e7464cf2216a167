/// <summary>
/// Player segment predicted by Remote Config.
/// </summary>
public enum PredictionRemote
{
    DEFAULT,
}
