using UnityEngine;

/// <summary>
/// Shorthand for GetComponent lookups on a GameObject or Transform. Each returns null when the
/// component is absent.
/// </summary>
internal static class Extensions {

	public static Animator Animator(this GameObject getAnimaatora){
		return getAnimaatora.GetComponent<Animator> ();
	}
	public static TextMesh TextMesh(this GameObject getAnimaatora){
		return getAnimaatora.GetComponent<TextMesh> ();
	}
	public static SpriteRenderer SpriteRenderer(this GameObject getAnimaatora){
		return getAnimaatora.GetComponent<SpriteRenderer> ();
	}

	public static Animator Animator(this Transform getAnimaatora){
		return getAnimaatora.GetComponent<Animator> ();
	}
	public static TextMesh TextMesh(this Transform getAnimaatora){
		return getAnimaatora.GetComponent<TextMesh> ();
	}
	public static SpriteRenderer SpriteRenderer(this Transform getAnimaatora){
		return getAnimaatora.GetComponent<SpriteRenderer> ();
	}
}
