/*
 * Restores a bridge piece. Set records its position, and Reset replays the open or closed
 * animation chosen by toogle, with the same KopruKontrol and collider states that KopruAction
 * uses.
 */
using UnityEngine;

public class KopruSet : MonoBehaviour {
	public GameObject Kopru;
    public GameObject KopruKontrol;
	public Vector3 Pos;
	public bool toogle;
	public void Set () {
		Pos = transform.position;
	}
	public void Reset(){
        if (toogle)
        {
            Kopru.GetComponent<Animation>().Play("bridgeOpen");
            KopruKontrol.SetActive(false);
            transform.GetComponent<Collider>().isTrigger = false;
            }
        else
        {
            Kopru.GetComponent<Animation>().Play("bridgeClose");
            KopruKontrol.SetActive(true);
            transform.GetComponent<Collider>().isTrigger = true;
        }
                
		// Takes this body back out of physics, then puts it at the recorded Pos with zero
		// rotation.
		transform.GetComponent<Rigidbody> ().useGravity = false;
		transform.GetComponent<Rigidbody> ().isKinematic = true;
        transform.position = Pos;
        transform.rotation = Quaternion.Euler (0, 0, 0);

	}
}
