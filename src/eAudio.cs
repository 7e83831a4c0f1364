/// <summary>
/// Three values numbered zero to two: None, Music and Sound.
/// </summary>
public enum eAudio
{
    None,
    Music,
    Sound

}
