/*
 * Lets the user drag a path out from the player with the mouse and then replay it. OnGUI handles
 * the Play and Pause buttons and mouse down/up, while FixedUpdate samples the held mouse into
 * listWD, resamples it into evenly spaced points in mylist, and walks the player along mylist. The
 * two share the touchable and btnMoveClicked flags and the player's 300-vertex LineRenderer.
 */
using UnityEngine;


using System.Collections.Generic;



public class MyTouch_CS : MonoBehaviour {

	public int speed = 9;

	private Touch touch;

	private bool touchable = false;

	public GameObject flags;

	private GameObject gameObj;

	public float speedTimer = 0;

	private Vector3 mousePos;

	private Vector3 mousePosWD;

	private Vector3 vec0;

	private Vector3 vec1;

	private Vector3 playerPos;

	private Vector3 ClickPos;

	private Vector3 lastPos;

	private Vector3 flagPos;

	private List<Vector3> list = new List<Vector3>();

	private List<Vector3> listWD = new List<Vector3>();

	private List<Vector3> mylist = new List<Vector3>();

	private bool btnMoveClicked = false; // 눌림 확인

	private bool btnPauseClicked = false;

	private bool objFlag = false;

	private int listCount = 0;

	private float boundary = 0.5f;

	private float distance = 0;

	private int flag = 0;

	private LineRenderer lineRenderer;

	

	void Start() {

		gameObj = GameObject.FindWithTag("Player");

		lineRenderer = gameObj.GetComponent<LineRenderer>();

		lineRenderer.SetVertexCount(300);

		

		Transform gameTransform = gameObj.transform;

		for (int i = 0; i < 300; i++) {

			Vector3 v = gameTransform.position;

			lineRenderer.SetPosition(i, v);

		}

	}



	/// <summary>
	/// Stops playback, empties all three point lists and collapses every line vertex onto the
	/// player so the drawn path disappears.
	/// </summary>
	private void deletePath() { // 동작시 경로 삭제

		btnMoveClicked = false;

		listWD.Clear();

		list.Clear();

		mylist.Clear();

		distance = 0;

		listCount = 0;



		Transform gameTransform = gameObj.transform;

		for (int i = 0; i < 300; i++) {

			Vector3 v = gameTransform.position;

			lineRenderer.SetPosition(i, v);

		}

	}



	/// <summary>
	/// Places the flag at the last drawn world point; the caller checks that listWD is non-empty
	/// first.
	/// </summary>
	private void insertFlag() { // 목적지 설정

		int size = listWD.Count;



		lastPos = listWD[size - 1];



		flags.transform.position = new Vector3(lastPos.x, lastPos.y, 1);

	}



	/// <summary>
	/// Keeps the flag at the old path end but moves it to z 5 instead of z 1.
	/// </summary>
	private void deleteFlag() {

		flags.transform.position = new Vector3(lastPos.x, lastPos.y, 5);

	}



	/// <summary>
	/// Ignored during playback. A press within 0.5 units of the player starts a new path and clears
	/// the old one; a press near the flag keeps the path so dragging extends it. If both match, the
	/// flag wins.
	/// </summary>
	private void ClickPlayer(Event e) { // 선택된 오브젝트 확인

		if (btnMoveClicked != true) {

			playerPos = gameObj.transform.position;

			flagPos = flags.transform.position;

			

			ClickPos = new Vector3(e.mousePosition.x, e.mousePosition.y, 0);

			ClickPos = camera.ScreenToWorldPoint(ClickPos);

			// Event.mousePosition counts y downward from the top, so the y sign is flipped.
			ClickPos = new Vector3(ClickPos.x, -ClickPos.y, 0);

			

			if ((playerPos.x + boundary > ClickPos.x) && (playerPos.x - boundary < ClickPos.x) &&

			    (playerPos.y + boundary > ClickPos.y) && (playerPos.y - boundary < ClickPos.y)) {

				touchable = true;

				objFlag = false;

			}

			if ((flagPos.x + boundary > ClickPos.x) && (flagPos.x - boundary < ClickPos.x) &&

			    (flagPos.y + boundary > ClickPos.y) && (flagPos.y - boundary < ClickPos.y)) {

				touchable = true;

				objFlag = true;

			}



			if (touchable == false) {

				return;		// don't even pass this point in the function

			}



			//-- if overlap touch the player

			if (touchable == true && objFlag != true) {

				distance = 0;

				deletePath(); // 경로 삭제

				deleteFlag();

			}

		}

	}



	private void DrawDistance() {

		// Draw distance between the list.

		int count = listWD.Count;

		if (count > 1) {

			float distance = Vector3.Distance(listWD[count-2], listWD[count-1]);



			// Splits the newest segment into steps of about 0.01 units, without its end point,
			// which the next segment starts from. Example: (0,0) to (0.05,0) adds x 0, 0.01, 0.02,
			// 0.03, 0.04.
			int time = (int)(distance / 0.01);



			float x = listWD[count-2].x;

			float y = listWD[count-2].y;



			for (float i = 0; i < time; i++) {

				mylist.Add(new Vector3(x, y, 0));

				x += (listWD[count-1].x - listWD[count-2].x) / time;

				y += (listWD[count-1].y - listWD[count-2].y) / time;

			}



		}

	}



	void OnGUI() {

		if (lineRenderer == null) {

			Debug.Log("null lineRenderer");

		}



		if (GUI.Button(new Rect(10, 10, 50, 30), "Play") && (mylist.Count != 0)) {

			btnMoveClicked = true;

			btnPauseClicked = false;

		}

		if (GUI.Button(new Rect(10, 50, 50, 30), "Pause")) {

			btnPauseClicked = true;

		}



		Event e = Event.current;



		// clicked btn

		if (e.type == EventType.MouseDown)

			ClickPlayer(e);



		// touch end

		if (e.type == EventType.MouseUp) {

			touchable = false;

			if (listWD.Count != 0) {

				insertFlag();

			}

		}



		int i = 0;

		// Writes listWD newest first into vertices 0 to 299; later vertices keep their earlier
		// positions.
		for (int j = listWD.Count - 1; j >= 0 && i < 300; j--) {

			vec0 = listWD[j];



			lineRenderer.SetColors(Color.yellow, Color.black);

			lineRenderer.SetPosition(i, vec0);

			lineRenderer.SetWidth(0.2f, 0.2f);

			i++;

		}

	}



	void FixedUpdate() {



		// Unplayed points divided by five (integer division); at 300, about 1500 points, new
		// samples are dropped.
		distance = mylist.Count / 5 - listCount / 5;



		// pressed position is move

		if (touchable == true) {

			mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);

			mousePosWD = camera.ScreenToWorldPoint(mousePos);



			if (distance < 300) {

				list.Add(new Vector3(mousePos.x, mousePos.y, 0));

				listWD.Add(new Vector3(mousePosWD.x, mousePosWD.y, 0));

				DrawDistance();

			}

		}



		if (btnMoveClicked == true) {

			gameObj.transform.position = new Vector3(mylist[listCount].x, mylist[listCount].y, 0);

			// With 10 points and speed 9 the player visits indices 0 and 9, then 18 exceeds 9 and
			// the path is cleared.
			listCount += speed;

			

			if (listCount > mylist.Count - 1) {

				deleteFlag();

				deletePath();

			}

		}



		// Pause cancels playback every step until Play resets btnPauseClicked.
		if (btnPauseClicked == true) {

			btnMoveClicked = false;

		}

	}

}
