/// <summary>
/// One of the player's tools. Acquired tells whether the player owns it, so EdgeLord and the dock
/// skip the tools not yet found.
/// </summary>
public interface IWeapon
{
	bool Acquired { get; set; }
}
