/*
 * Color is a struct, so SetAlpha changes a copy and returns it, leaving the caller's value
 * untouched unless it assigns the result.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.CALTANEX {
	public static class MathUtils {
		public static Color SetAlpha(this Color color, float alpha) {
			color.a = alpha;
			return color;
		}
	}
}
