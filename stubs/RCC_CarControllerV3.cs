// Stand-in for the car physics asset's controller (RCC_CarControllerV3). The player drives the car
// with its typed commands; the scripts only find it, move it to the spawn point and disable it.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour {
}
