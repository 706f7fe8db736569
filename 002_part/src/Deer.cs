/*
 * Drives an Animator's bool parameters from the number keys 1 through 0, checked every frame in
 * Update. Each key sets one parameter true and clears one other, so parameters it leaves alone
 * stay set.
 */
using System;
using UnityEngine;

[Serializable]

public partial class Deer : MonoBehaviour {
    /// <summary>
    /// Must be assigned before a number key is held, or the SetBool calls fail.
    /// </summary>
    public Animator deer;

    public Deer() {
    }

    public void Start() {
    }

    public void Update() {
        // GetKey is true on each frame the key is held, so these calls repeat; with keys 1 and 2
        // held together, the later check wins and leaves Backward true, Walking false.
        if (Input.GetKey (KeyCode.Alpha1) ){
            deer.SetBool ("Walking", true);
            deer.SetBool ("Backward", false);
        }
        if (Input.GetKey (KeyCode.Alpha2) ){
            deer.SetBool ("Backward", true);
            deer.SetBool ("Walking", false);
        }
        if (Input.GetKey (KeyCode.Alpha3) ){
            deer.SetBool ("Trotting", true);
            deer.SetBool ("Backward", false);
        }
        if (Input.GetKey (KeyCode.Alpha4) ){
            deer.SetBool ("Galloping", true);
            deer.SetBool ("Trotting", false);
        }
        if (Input.GetKey (KeyCode.Alpha5) ){
            deer.SetBool ("Galloping", false);
            deer.SetBool ("Eating", true);
        }
        if (Input.GetKey (KeyCode.Alpha6) ){
            deer.SetBool ("Lay", true);
            deer.SetBool ("Eating", false);
        }
        if (Input.GetKey (KeyCode.Alpha7) ){
            deer.SetBool ("Lay", false);
            deer.SetBool ("Up", true);
        }
        if (Input.GetKey (KeyCode.Alpha8) ){
            deer.SetBool ("Up", false);
            deer.SetBool ("Attack", true);
        }
        if (Input.GetKey (KeyCode.Alpha9) ){
            deer.SetBool ("Attack", false);
            deer.SetBool ("Jumping", true);
        }
        if (Input.GetKey (KeyCode.Alpha0) ){
            deer.SetBool ("Jumping", false);
            deer.SetBool ("Died", true);
        }
    }
}
