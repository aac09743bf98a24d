/*
 * Spawns ten emission circles as children at Start, tinted with the colour received through
 * OnColorRecieve, which must arrive first because Start reads meta. On the first failure notice it
 * hides its own sprite and emits every child, so the circle bursts. didEmit keeps later failure
 * notices from emitting again.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class EmitCircleCtl : MonoBehaviour, ICircleMetaRecieveMessage, IFailedRecieveMessage
{
	static readonly int CIRCLE_COUNT = 10;
	private GameObject emissionCirclePrefab;
	private BaseCircleMeta meta;
	List<EmitCircle> emitCircles = new List<EmitCircle>();
	bool didEmit;

	private void Awake()
	{
		emissionCirclePrefab = Resources.Load<GameObject>("Prefabs/EmissionCircle");
	}

	private void Start()
	{
		InstantiateEmissionCircles();
	}

	private void InstantiateEmissionCircles()
	{
		for (int i = 0; i < CIRCLE_COUNT; ++i) {
			var emissionCircle = Instantiate(emissionCirclePrefab, transform.position, Quaternion.identity) as GameObject;
			emissionCircle.transform.SetParent(transform);
			var emitCircle = emissionCircle.GetComponent<EmitCircle>();
			// Indices 0–9 wrap to quadrants 0,1,2,3,0,1,2,3,0,1, spreading the burst across all
			// four directions.
			emitCircle.RandIdx = i;
			emissionCircle.GetComponent<SpriteRenderer>().color = meta.color;
			emitCircles.Add(emitCircle);
		}
	}

	private void EmitAll()
	{
		GetComponent<SpriteRenderer>().enabled = false;
		foreach (var emitCircle in emitCircles) {
			emitCircle.Emit();
		}
		didEmit = true;
	}

	public void OnFailedRecieve(Dictionary<int, bool> successes)
	{
		if (didEmit) {
			return;
		}
		EmitAll();
	}

	public void OnColorRecieve(GameObject curveObj, MetaHolder h)
	{
		meta = h.CircleMeta;
	}
}
