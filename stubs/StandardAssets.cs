// Stand-ins for the two control scripts of Unity's mobile Standard Assets, which the game only
// switches on and off.
using UnityEngine;

public class FirstPersonControl : MonoBehaviour { }

public class CameraRelativeControl : MonoBehaviour { }
