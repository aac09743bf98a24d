/*
 * Holds a circle frozen as kinematic until Emit, then makes it dynamic and applies one force of
 * strength 600 in a random direction within the quadrant chosen by RandIdx.
 */
using UnityEngine;

public class EmitCircle : MonoBehaviour
{
	private float power = 600.0f;
	private Rigidbody2D rb;

	public class RandPoint
	{
		public RandPoint(float X, float Y)
		{
			this.X = X;
			this.Y = Y;
		}

		public float X { get; set; }

		public float Y { get; set; }
	}

	private RandPoint[] randPoints = {
		new RandPoint(1, 1),
		new RandPoint(-1, 1),
		new RandPoint(-1, -1),
		new RandPoint(1, -1)
	};

	private int randIdx;
	public int RandIdx { 
		get {
			// The stored index wraps over the four quadrants, so 5 reads as 1, the (-1, 1)
			// quadrant.
			return randIdx % randPoints.Length;
		}
		set {
			randIdx = value;
		}
	}

	private void Awake()
	{
		rb = GetComponent<Rigidbody2D>();
		rb.isKinematic = true;
	}

	public void Emit()
	{
		rb.isKinematic = false;
		var randPoint = randPoints[RandIdx];
		// Each axis is a random 0–1 value times the quadrant sign, normalised so only direction
		// varies.
		var vector = new Vector2(Random.Range(0f, 1f) * randPoint.X, Random.Range(0f, 1f) * randPoint.Y).normalized;
		rb.AddForce(vector * power);
	}
}
