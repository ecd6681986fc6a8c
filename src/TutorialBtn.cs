/*
 * Steps the main camera through tutorial screens: Start centers it on t1 at z -1001 as screen 1,
 * and next and back move it to the object named by the new screen number.
 */
using UnityEngine;

public class TutorialBtn : MonoBehaviour {
	public GameObject t1, t2, t3, t4, t5, t6;

	// flag 는 첫 화면에서 출발하기 위한 변수이다.
	private Vector3 flag;
	// 스테이지가 몇인지 확인하는 변수이다.
	private int myState;

	void Start() {
		flag = t1.transform.position;
		Camera.mainCamera.transform.position = new Vector3 (flag.x, flag.y, -1001);
		myState = 1;
	}

	private void next() {
		Debug.Log ("next Btn");
		// Keeps the screen number within 1 through 6.
		if (myState != 6) {
			myState++;
			GameObject g = GameObject.Find(myState.ToString());
			Vector3 v = g.transform.position;
			Camera.mainCamera.transform.position = new Vector3(v.x, v.y, -1001);
		}
	}

	private void back() {
		Debug.Log ("back Btn");
		if (myState != 1) {
			myState--;
			GameObject g = GameObject.Find(myState.ToString());
			Vector3 v = g.transform.position;
			Camera.mainCamera.transform.position = new Vector3(v.x, v.y, -1001);	
		}
	}
}
