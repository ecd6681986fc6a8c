using UnityEngine;

public class BackgroundScroll : MonoBehaviour {
    public float scrollSpeed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Offset grows with Time.time, so it stops while timeScale is 0.
        float offset = Time.time * scrollSpeed;
        renderer.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
	}
}
