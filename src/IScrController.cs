/// <summary>
/// Raised by a screen controller when its scene is done; the bootstrap reads NextSceneID and loads.
/// </summary>
public delegate void HandlerScr(IScrController sender);

/// <summary>
/// A level's screen controller. Control calls Prepare once and Pause on the pause key.
/// </summary>
public interface IScrController
{
	event HandlerScr OnChangeScene;

	int NextSceneID { get; set; }

	void Prepare();

	void Pause();
}
