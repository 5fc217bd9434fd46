/*
 * While another collider stays inside this trigger, its tag picks a check against the static
 * fields konum, kare and daire of move. The result goes to move.Lleft: 0 when the check passes and
 * 1 when it fails. Unity calls OnTriggerStay on each physics step of the overlap, so Lleft follows
 * changes in those fields for as long as the collider stays inside. Leaving the trigger sets Lleft
 * back to 0.
 */
using UnityEngine.UI;
using UnityEngine;

public class Trigger4 : MonoBehaviour {

   /// <summary>
   /// The checks are separate ifs, but a tag holds one string, so at most one branch runs; a
   /// collider with any other tag leaves Lleft as it was.
   /// </summary>
   private void OnTriggerStay(Collider other)
    {
        // Tags 1 to 4 each need one konum value: "1" needs 5, "2" needs 6, "3" needs 4 and "4"
        // needs 1. For example, tag "3" with konum 4 gives Lleft 0, while konum 5 gives 1.
        if (other.transform.tag == "1")
        {
            if (move.konum == 5)
            {
                move.Lleft = 0;
            }
            else
            {
                move.Lleft = 1;
            }

        }
        if (other.transform.tag == "2")
        {
            if (move.konum == 6)
            {
                move.Lleft = 0;
            }
            else
            {
                move.Lleft = 1;
            }

        }
        if (other.transform.tag == "3")
        {
            if (move.konum == 4)
            {
                move.Lleft = 0;
            }
            else
            {
                move.Lleft = 1;
            }
        }
        if (other.transform.tag == "4")
        {
            if (move.konum == 1)
            {
                move.Lleft = 0;
            }
            else
            {
                move.Lleft = 1;
            }
        }
        // Tags 21 and 22 test only kare or daire, each against 2.
        if (other.transform.tag == "21")
        {
            if (move.kare == 2)
            {
                move.Lleft = 0;
            }
            else
            {
                move.Lleft = 1;
            }
        }
        if (other.transform.tag == "22")
        {
            if (move.daire == 2)
            {
                move.Lleft = 0;
            }
            else
            {
                move.Lleft = 1;
            }
        }
        // Tags 31 to 34 need kare equal to 2 and also the konum value of the matching tag 1 to 4;
        // if either test fails, Lleft is 1.
        if (other.transform.tag == "31")
        {
            if (move.kare == 2 && move.konum == 5)
            {
                move.Lleft = 0;
            }
            else
            {
                move.Lleft = 1;
            }

        }
        if (other.transform.tag == "32")
        {
            if (move.kare == 2 && move.konum == 6)
            {
                move.Lleft = 0;
            }
            else
            {
                move.Lleft = 1;
            }

        }
        if (other.transform.tag == "33")
        {
            if (move.kare == 2 && move.konum == 4)
            {
                move.Lleft = 0;
            }
            else
            {
                move.Lleft = 1;
            }
        }
        if (other.transform.tag == "34")
        {
            if (move.kare == 2 && move.konum == 1)
            {
                move.Lleft = 0;
            }
            else
            {
                move.Lleft = 1;
            }
        }
        // Tags 41 to 44 use the same pairing, with daire in place of kare.
        if (other.transform.tag == "41")
        {
            if (move.daire == 2 && move.konum == 5)
            {
                move.Lleft = 0;
            }
            else
            {
                move.Lleft = 1;
            }

        }
        if (other.transform.tag == "42")
        {
            if (move.daire == 2 && move.konum == 6)
            {
                move.Lleft = 0;
            }
            else
            {
                move.Lleft = 1;
            }

        }
        if (other.transform.tag == "43")
        {
            if (move.daire == 2 && move.konum == 4)
            {
                move.Lleft = 0;
            }
            else
            {
                move.Lleft = 1;
            }
        }
        if (other.transform.tag == "44")
        {
            if (move.daire == 2 && move.konum == 1)
            {
                move.Lleft = 0;
            }
            else
            {
                move.Lleft = 1;
            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
            // The reset happens for every collider that leaves, whatever its tag.
            move.Lleft = 0;
    }
}
