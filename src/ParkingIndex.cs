using UnityEngine;

/// <summary>
/// Sits on each parking stop: 1, 2 or 3 picks Park, Park2 or Park3 in ParkingScript.
/// </summary>
public class ParkingIndex : MonoBehaviour {
	public int indexofparking;
}
