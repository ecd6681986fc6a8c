/// <summary>
/// Serializable record for one player unit whose fields are all strings. It holds resource paths
/// for its prefab and its bomb, spark and explosion effects, a pos string array, and
/// numeric-looking stats kept as text.
/// </summary>
[System.Serializable]
public class PlayerData {
	public string idx { get; set; }
    public string type { get; set; }
	public string name { get; set; }
    public string tagName { get; set; }
    public string loadPath { get; set; }
	public string bombPath { get; set; }
    public string sparkPath { get; set; }
	public string explorePath { get; set; }
	public string[] pos { get; set; }
    public string mineralForUse { get; set; }
    public string bullet { get; set; }
    public string bombSpeed { get; set; }
    public string maintainSec { get; set; }
	public string upgrade{ get; set; }
	public string damageToEnemy { get; set; }

}
