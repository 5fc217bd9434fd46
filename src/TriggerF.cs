/*
 * Acts on tagged colliders that enter it. Tag "0" sets move.finish and plays sound 8 once. Tag
 * "10" presses a ButtonAction once until it leaves. Tag "12" runs a TransferAction, sets
 * move.transfer and plays sound 9 on each entry.
 */
using UnityEngine.UI;
using UnityEngine;

public class TriggerF : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "0")
        {
            move.finish = 1;
            // Fdone is static and nothing in this class clears it, so sound 8 plays once across
            // every TriggerF.
            if(Fdone == 0)
            {
                move _move = FindObjectOfType(typeof(move)) as move;
                _move.Sounds(8);
                Fdone = 1;
            }
        }

        if (other.transform.tag == "10")
        {
            if(done == 0)
            {
                ButtonAction Button = other.GetComponent<ButtonAction>();
                Button.Action();
                Button.ButtonDown();
                done = 1;
            }
            
            
        }
        if (other.transform.tag == "12")
        {
            TransferAction Transfer = other.GetComponent<TransferAction>();
                Transfer.Action();
                move.transfer = 1;
            move _move = FindObjectOfType(typeof(move)) as move;
            _move.Sounds(9);
        }

    }

    private void OnTriggerExit(Collider other)
    {
        // Releasing the button clears the shared done flag, which lets the next tag 10 entry press
        // again.
        if (other.transform.tag == "10" && done == 1)
        {
            ButtonAction Button = other.GetComponent<ButtonAction>();
            Button.ButtonUp();
            done = 0;
        }
    }
    public static int done;
    public static int Fdone;
}
