/*
 * Hides its object's renderer and clears its tag when picked up, leaving the object in place.
 */
using UnityEngine;

public class Pickup : MonoBehaviour
{
	private GameObject thisGameObject;
	private Renderer thisRenderer;
	
	void Awake()
	{
		thisGameObject = gameObject;
		thisRenderer = renderer;
	}
	
	public void PickMeUp()
	{
		thisRenderer.enabled = false;
		thisGameObject.tag = "Untagged";
	}
}
