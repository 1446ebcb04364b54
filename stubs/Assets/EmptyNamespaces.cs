// Stand-in for outside packages whose namespaces the game names in usings but takes nothing from: each namespace exists and is empty.
namespace DG.Tweening
{
	internal static class Placeholder
	{
	}
}

namespace Ez.EventSystem
{
	internal static class Placeholder
	{
	}
}

namespace Ez.EventSystem.CustomEvents
{
	internal static class Placeholder
	{
	}
}

namespace DataY2
{
	internal static class Placeholder
	{
	}
}

namespace OpickGames.RetroPSX
{
	internal static class Placeholder
	{
	}
}

namespace DarkTonic.MasterAudio
{
	internal static class Placeholder
	{
	}
}

namespace PixelCrushers.Wrappers
{
	internal static class Placeholder
	{
	}
}

namespace UnityEngine.EventSystems
{
	internal static class Placeholder
	{
	}
}

namespace UnityEditor
{
	internal static class Placeholder
	{
	}
}

namespace UnityEditor.SceneManagement
{
	internal static class Placeholder
	{
	}
}
