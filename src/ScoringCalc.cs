/*
 * Holds game-wide counters and scores as statics that other scripts change directly, such as
 * Bonus1Collision adding to CurrBonus. Every frame it clamps some counters at zero and writes all
 * of them, zero-padded, into SceneConfig's sprite texts. GetAngle converts a direction into
 * degrees.
 */
using UnityEngine;
using System.Timers;

public class ScoringCalc : MonoBehaviour {

    public static int LevelMax { get; set; }
    public static int CurrLevel { get; set; }
    public static int TopLevel{ get; set; }

    public static int MonsterTotal { get; set; }
    public static int Monster{ get; set; }
    public static int Metal{ get; set; }
    public static int HealthPointMax { get; set; }
    public static int HealthPoint { get; set; }
    public static int Bullet{ get; set; }

    //점수계산
    public static int Bonus{ get; set; }
    public static int Score{ get; set; }
    public static int TotalScore{ get; set; }
    public static int CurrBonus{ get; set; }
    public static int CurrScore{ get; set; }
    public static int CurrTotalScore{ get; set; }

    //스테이지의 게임오버카운트
    public static int CountGameOver { get; set; }

    //미사일 발사모드
    public static int ShotMode { get; set; }

    /// <summary>
    /// Together the two steps give the counter-clockwise angle from +x in [0,360). For example,
    /// (1,0) gives atan2 90, base 270, result 0; (0,1) gives 0, 0, 90; (-1,0) gives -90, 90, 180;
    /// and (0,-1) gives 180, 180, 270.
    /// </summary>
    public static float GetAngle(Vector3 _relative) {

        float _baseAngle = GetAngleBase(_relative);
        float _angle = GetAngleCalc(_baseAngle);

        return _angle;
    }

    public static float GetAngleCalc(float _baseAngle) {
        return ( _baseAngle + 90f ) % 360f;
    }

    /// <summary>
    /// Turns the signed atan2(x,y) result, measured clockwise from +y, into 0 to 360
    /// counter-clockwise from +y. The z component is ignored.
    /// </summary>
    public static float GetAngleBase(Vector3 _relative) {

        float _angle = Mathf.Atan2(_relative.x, _relative.y) * Mathf.Rad2Deg;
        if (_angle > 0f) {
            return 360f - _angle;
        } else if (_angle < 0f) {
            return Mathf.Abs(_angle);
        } else {
            return _angle;
        }
    }

    // Use this for initialization
    void Start () {

        LevelMax = 20;

    }
	
	// Update is called once per frame
	void Update () {

        // Other scripts may push these below zero, so they are clamped once per frame before
        // display.
        if (Monster < 0) Monster = 0;
        if (Metal < 0) Metal = 0;
        if (Bullet < 0) Bullet = 0;
                
        // The D formats pad with leading zeros to that many digits, so Metal 37 shows as 0037.
        // Values with more digits print in full.
        SceneConfig.monsterSprText.Text = Monster.ToString("D2") + " of " + MonsterTotal.ToString("D2");
        SceneConfig.metalSprText.Text = Metal.ToString("D4");
        SceneConfig.scoreSprText.Text = CurrScore.ToString("D5");
        SceneConfig.bulletSprText.Text = Bullet.ToString("D4");


        SceneConfig.levelPnSprText.Text = TopLevel.ToString("D4");
        SceneConfig.bonusPnSprText.Text = Bonus.ToString("D5");
        SceneConfig.scorePnSprText.Text = Score.ToString("D5");
        SceneConfig.totalPnSprText.Text = TotalScore.ToString("D8");

        SceneConfig.currLevelPnSprText.Text = CurrLevel.ToString("D4");
        SceneConfig.currBonusPnSprText.Text = CurrBonus.ToString("D5");
        SceneConfig.currScorePnSprText.Text = CurrScore.ToString("D5");
        SceneConfig.currTotalPnSprText.Text = CurrTotalScore.ToString("D8");
                
	}
}
