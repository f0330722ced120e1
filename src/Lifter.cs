/*
 * Once setRisingState(true) is called, raises its object at speed units per second. It clamps y at
 * maxHeight and then removes this component, leaving the object in place.
 */
using UnityEngine;

public class Lifter : MonoBehaviour {

    public float speed = 1.0f;
    public float maxHeight;
    bool isRising;
    Vector3 finalPosition;

    void Start() {
        isRising = false;
        finalPosition = transform.position;
    }

    void Update() {
        if (isRising) {
            // Works from the position cached at Start, so x and z stay fixed and any other changes
            // to the transform are overwritten.
            finalPosition.y += Time.deltaTime * speed;
            transform.position = finalPosition;
            if (finalPosition.y >= maxHeight) {
                finalPosition.y = maxHeight;
                transform.position = finalPosition;
                Destroy(gameObject.GetComponent<Lifter>());
            }
        }
    }

    public void setRisingState(bool newState) {
        isRising = newState;
    }
}
