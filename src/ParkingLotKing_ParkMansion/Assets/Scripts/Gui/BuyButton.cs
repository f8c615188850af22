/*
 * Declares BuyButton, an empty component with no fields or behaviour.
 */
using UnityEngine;

public class BuyButton : MonoBehaviour {
}
