/*
 * Each time it is enabled, this object snaps to target's pose; then each frame, once it is within
 * one unit of Despos, it hides parentobj and, if the player's ParkingScript reports parkcom1 or
 * parkcom2, switches its animator from NoExit to Exit.
 */
using UnityEngine;

public class ItemPosition : MonoBehaviour
{
    public GameObject target;

    public GameObject Despos;

    public GameObject parentobj;

    private void OnEnable()
    {

        gameObject.transform.position = target.transform.position;
        
        gameObject.transform.rotation = target.transform.rotation;
        
    }

    private void Update()
    {
        // Strict less-than: a gap of 0.99 triggers, exactly 1 does not.
        if (Vector3.Distance(this.gameObject.transform.position,Despos.transform.position)< 1)
        {
            parentobj.SetActive(false);

            if (GameObject.FindGameObjectWithTag("Player").GetComponent<ParkingScript>().parkcom1 || GameObject.FindGameObjectWithTag("Player").GetComponent<ParkingScript>().parkcom2)
            {

                // NoExit is cleared before Exit is set.
                GameObject.FindGameObjectWithTag("Player").GetComponent<ParkingScript>().anim.SetBool("NoExit", false);
                GameObject.FindGameObjectWithTag("Player").GetComponent<ParkingScript>().anim.SetBool("Exit", true);
            }

        }
    }

}
