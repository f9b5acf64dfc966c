using UnityEngine;

public class barb : MonoBehaviour {

    void OnCollisionEnter(Collision col) {
        // A barb touching a barb becomes "poop"; anything else makes it "wallT1", which the wrench
        // can upgrade. The other barb may have turned "poop" already in the same step.
        if(col.gameObject.tag == "barb" || col.gameObject.tag == "poop") {
            this.gameObject.tag = "poop";
        }
        else {
            this.gameObject.tag = "wallT1";
        }
    }
}
