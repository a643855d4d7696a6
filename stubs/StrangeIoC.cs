// Stand-in for the StrangeIoC framework: a context view holds its context, and a context knows its
// view. No bindings are made, since the game binds nothing.
using UnityEngine;

namespace strange.extensions.context.impl
{
	public class ContextView : MonoBehaviour
	{
		public MVCSContext context;
	}

	public class MVCSContext
	{
		public MonoBehaviour contextView;

		public MVCSContext(MonoBehaviour view) { contextView = view; }
	}
}
