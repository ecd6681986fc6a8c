/*
 * Bonus pickup that takes its index from the digits in its object name and loads that bonus
 * entry's effect prefab and score. When a Bomb-tagged collider enters, it spawns the effect, adds
 * the score to ScoringCalc.CurrBonus and destroys both objects.
 */
using UnityEngine;

public class Bonus1Collision : MonoBehaviour {

    public  GameObject  BonusEffect0;

    private int         _idx;
    private int         _bonusScore;

    void Start() {

        _idx = SceneConfig.OnFindIdx(this.gameObject.name);

        Debug.Log("[Bonus1Collision:Start] _idx=" + _idx);

        BonusData[] _bonus = DataModeler.LoadBonus();

        // Any effect assigned in the Inspector is replaced here.
        BonusEffect0 = Resources.Load( _bonus[ _idx ].effectPath ) as GameObject;
        _bonusScore = DataModeler.ConvStrToInt(_bonus[_idx].score);
    }

    void Update() {

	}

    void OnTriggerEnter(Collider col) {

        if (col.gameObject.tag == "Bomb") {

            GameObject tEffect0 = Instantiate(BonusEffect0, transform.position, transform.rotation) as GameObject;
            tEffect0.name = "bonus" + _idx;
            ScoringCalc.CurrBonus += _bonusScore;
            // The spawned effect copy is removed one second later.
            Destroy(tEffect0, 1);

            Destroy(col.gameObject);
            Destroy(gameObject);
        }
    }

}
