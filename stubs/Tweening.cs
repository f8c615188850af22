// Stand-in for DOTween (DG.Tweening): only DOScaleX, which sets the scale at once.
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static void DOScaleX(this Transform target, float endValue, float duration)
		{
			Vector3 scale = target.localScale;
			scale.x = endValue;
			target.localScale = scale;
		}
	}
}
