/*
 * Writes rotation_z as the local Z rotation in degrees on every physics step, replacing any other
 * rotation of the object.
 */
using UnityEngine;

public class Anim_Rot : MonoBehaviour{

    [SerializeField]
    float rotation_z;

    public float _rotation_z {
        get { return rotation_z; }
        set { rotation_z = value; }
    }

    void FixedUpdate()
    {
        transform.localRotation = Quaternion.Euler(0.0f, 0.0f, rotation_z);
    }
}
