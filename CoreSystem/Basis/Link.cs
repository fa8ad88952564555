/*
 * Stores an entry's hash code together with an integer Next link.
 */
namespace CoreSystem.Basis
{
	internal struct Link
	{
		public int HashCode;
		public int Next;
	}
}
