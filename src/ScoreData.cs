/// <summary>
/// Serializable so BinaryFormatter can store it; the numeric values are held as strings.
/// </summary>
[System.Serializable]
public class ScoreData{

    public string idx{ get; set; }
    public string level { get; set; }
    public string levelMax{ get; set; }
    public string bonus{ get; set; }
    public string score{ get; set; }
    public string totalScore{ get; set; }

}
