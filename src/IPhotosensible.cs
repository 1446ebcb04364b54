/// <summary>
/// Something that reacts when the player's camera takes a photo of it.
/// </summary>
public interface IPhotosensible
{
	void OnCaptured();
}
