/*
 * Moves its object along its local down axis at 3.5 units per second. It destroys the object once
 * its world x or y leaves the range -20 to 20.
 */
using UnityEngine;

public class Bonus1Movement : MonoBehaviour {

    private 	const 	float 	_minRange = -20;
    private 	const 	float 	_maxRange = 20;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

        float speed = 3.5f;
        
        transform.Translate(Vector3.down * speed * Time.deltaTime);

        
        if (transform.position.x < _minRange || transform.position.x > _maxRange || transform.position.y < _minRange || transform.position.y > _maxRange) {
            Destroy(this.gameObject);
        }

    }
}
