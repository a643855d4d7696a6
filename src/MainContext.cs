using UnityEngine;
using strange.extensions.context.impl;

/// <summary>
/// The game's context, built by Main with itself as the view. The game binds nothing yet.
/// </summary>
public class MainContext : MVCSContext {

	public MainContext(MonoBehaviour view) : base(view) {
	}
}
