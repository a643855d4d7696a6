// Stand-in for the Facebook SDK: only the callback type that the game's social adapter names.
namespace Facebook
{
	public delegate void FacebookDelegate();
}
