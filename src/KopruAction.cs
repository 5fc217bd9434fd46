/*
 * Switches Kopru between its bridgeOpen and bridgeClose animations, and uses KopruKontrol's active
 * flag as the only record of which one was played last. Opening deactivates it and makes this
 * collider solid; closing reactivates it and makes the collider a trigger. Action toggles, Ac only
 * opens and Kapat only closes. Each call plays a sound through the first move object found in the
 * scene: 2 on opening and 3 otherwise.
 */
using UnityEngine;

public class KopruAction : MonoBehaviour {
	public GameObject Kopru;
	public GameObject KopruKontrol;

	public void Action(){
		if (KopruKontrol.activeSelf) {
		    Kopru.GetComponent<Animation>().Play("bridgeOpen");
            move _move = (move)FindObjectOfType(typeof(move));
            _move.Sounds(2);

		    KopruKontrol.SetActive (false);
		    transform.GetComponent<Collider>().isTrigger = false;
		}
		else {
		    Kopru.GetComponent<Animation>().Play("bridgeClose");
            move _move = (move)FindObjectOfType(typeof(move));
            _move.Sounds(3);
		    KopruKontrol.SetActive (true);
		    transform.GetComponent<Collider>().isTrigger = true;
        }
	}
    /// <summary>
    /// When the bridge is already open, only sound 3 plays.
    /// </summary>
    public void Ac(){
        if (KopruKontrol.activeSelf) {
		    Kopru.GetComponent<Animation>().Play("bridgeOpen");
            move _move = (move)FindObjectOfType(typeof(move));
            _move.Sounds(2);

		    KopruKontrol.SetActive (false);
            transform.GetComponent<Collider>().isTrigger = false;
        }
		else{
            move _move = (move)FindObjectOfType(typeof(move));
            _move.Sounds(3);
		}
	}
    public void Kapat(){
        if (!KopruKontrol.activeSelf) {
            Kopru.GetComponent<Animation>().Play("bridgeClose");
            move _move = (move)FindObjectOfType(typeof(move));
            _move.Sounds(3);

            KopruKontrol.SetActive (true);
            transform.GetComponent<Collider>().isTrigger = true;
        }
        else{
            move _move = (move)FindObjectOfType(typeof(move));
            _move.Sounds(3);
        }
	}
}
