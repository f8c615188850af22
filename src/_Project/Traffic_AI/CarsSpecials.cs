/*
 * Per-car data holding a health value and an extra-time value.
 */
using UnityEngine;

public class CarsSpecials : MonoBehaviour
{
	public int carHealth;
	public int extraTime;
}
