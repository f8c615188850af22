/*
 * Empty marker component; PoliceCarContainer collects the children that carry it.
 */
using UnityEngine;

public class PoliceCar : MonoBehaviour {

}
