/// <summary>
/// Saved language index, in the order of the localisation's language list.
/// </summary>
public enum Language
{
    English = 0,
}
