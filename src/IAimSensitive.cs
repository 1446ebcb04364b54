/// <summary>
/// Raised by an aim-sensitive object about itself.
/// </summary>
public delegate void HandlerAimSensitive(IAimSensitive sender);

/// <summary>
/// Something that reacts to the player's aim: Seen when the aim moves onto it, StopSeen when it
/// moves away, Interaction when the liker is used while it is the one seen.
/// </summary>
public interface IAimSensitive
{
	void Seen();

	void StopSeen();

	void Interaction();
}
