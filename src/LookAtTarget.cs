/*
 * Each frame, turns this object to face the object tagged "character park", if one exists.
 */
using UnityEngine;

public class LookAtTarget : MonoBehaviour
{
		private Transform target;

		void Start ()
		{

		}

		void Update ()
		{
				if (GameObject.FindGameObjectWithTag ("character park") != null) {
						target = GameObject.FindGameObjectWithTag ("character park").transform;
			gameObject.transform.LookAt (target);
				}
		}

}
