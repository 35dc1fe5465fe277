/*
 * Parameterless and single-argument delegate types, both named Callback, told apart by arity.
 */
namespace Facebook {
	public delegate void Callback();
	public delegate void Callback<T>(T value);
}
