/*
 * Initializes Everyplay once this object starts.
 */
using UnityEngine;

public class MyEveryplayInitializer : MonoBehaviour {



	void Start()
	{
		Everyplay.Initialize();
	}
}
