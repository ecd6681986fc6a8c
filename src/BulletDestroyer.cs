/*
 * Destroys its game object about three seconds after its first Update call.
 */
using UnityEngine;

public class BulletDestroyer : MonoBehaviour
{
	void Update()
	{
		if (!IsInvoking("AutoDestruct"))
			Invoke("AutoDestruct", 3);
	}
	void AutoDestruct()
	{
		Destroy(gameObject);
	}
}
