/*
 * Shorthand extension methods that fetch an Animator, TextMesh or SpriteRenderer through
 * GetComponent, from either a GameObject or a Transform. Each returns null when that component is
 * absent, as GetComponent does.
 */
using UnityEngine;

internal static class Extensions {

	public static Animator Animator(this GameObject gameObject){
		return gameObject.GetComponent<Animator> ();
	}
	public static TextMesh TextMesh(this GameObject gameObject){
		return gameObject.GetComponent<TextMesh> ();
	}
	public static SpriteRenderer SpriteRenderer(this GameObject gameObject){
		return gameObject.GetComponent<SpriteRenderer> ();
	}

	public static Animator Animator(this Transform transform){
		return transform.GetComponent<Animator> ();
	}
	public static TextMesh TextMesh(this Transform transform){
		return transform.GetComponent<TextMesh> ();
	}
	public static SpriteRenderer SpriteRenderer(this Transform transform){
		return transform.GetComponent<SpriteRenderer> ();
	}
}
