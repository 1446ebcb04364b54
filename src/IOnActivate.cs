/// <summary>
/// What a switch drives: OnActive when it is pressed, OnDeactive to undo it.
/// </summary>
public interface IOnActivate
{
	void OnActive();

	void OnDeactive();
}
