using UnityEngine;

/// <summary>
/// It has no members; any behaviour comes from MonoBehaviour alone.
/// </summary>
public class SkipAdsButton : MonoBehaviour
{
}
