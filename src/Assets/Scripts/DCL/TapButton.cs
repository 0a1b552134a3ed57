/*
 * Sets the Animator "on" flag, turning it off during physics steps once the player is to the right
 * of this object.
 */
using UnityEngine;

public class TapButton : MonoBehaviour {
    void Start() {
    }

    public void OnMouseDown() {
    }

    public void TurnOff() {
        GetComponent<Animator>().SetBool("on", false);
    }

    public void TurnOn() {
        GetComponent<Animator>().SetBool("on", true);
    }

    void FixedUpdate() {
        // Only x is compared, so after the player passes, the flag is set false again on every
        // physics step.
        if (SingletonPlayer.self.position.x > transform.position.x) {
            TurnOff();
        }
    }
}
