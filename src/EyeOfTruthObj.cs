/*
 * Hides its object when Cameraed is called and the Destroy flag is set.
 */
using UnityEngine;

public class EyeOfTruthObj : MonoBehaviour {
    public bool Destroy;
    public void Cameraed() {
        if (Destroy) {
            Die();
        }
    }

    public void Die() {
        this.gameObject.SetActive(false);
    }
}
