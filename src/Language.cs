/// <summary>
/// Names two display languages, English and Chinese, as enum values.
/// </summary>
public enum Language
{
    English,
    Chinese

}
