/// <summary>
/// Raised once by a thing that can die, when it dies.
/// </summary>
public delegate void HandlerCanDie(ICanDie sender);

/// <summary>
/// A thing that can be killed. Dead stays true once OnDie has been raised.
/// </summary>
public interface ICanDie
{
	event HandlerCanDie OnDie;

	bool Dead { get; }
}
