/*
 * Destroys its own object when a 2D collision's relative speed is above 35.
 */
using UnityEngine;

public class HitVelDetection : MonoBehaviour
{
	void Start()
	{
	}

	void OnCollisionEnter2D(Collision2D collision2D)
	{
		if (collision2D.relativeVelocity.magnitude > 35)
		{
			Destroy(gameObject);
		}
	}

	void Update()
	{
	}
}
