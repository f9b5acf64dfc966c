using UnityEngine;

public class barb : MonoBehaviour {

    void OnCollisionEnter(Collision col) {
        // A barb touching a barb becomes "poop"; anything else makes it "wallT1", which the wrench
        // can upgrade.
        if(col.gameObject.tag == "barb") {
            this.gameObject.tag = "poop";
        }
        else {
            this.gameObject.tag = "wallT1";
        }
    }
}
