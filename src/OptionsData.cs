/// <summary>
/// Serializable record of one options entry, holding its index, vibration and sound settings as
/// strings.
/// </summary>
[System.Serializable]
public class OptionsData{
    public string idx { get; set; }
    public string vibration { get; set; }
    public string sound { get; set; }
}
