// The build's scenes by build index, as Unity's build settings list them; each build method makes what the scene file holds.
using UnityEngine;

public static partial class Scenes
{
    public static void Register()
    {
        EngineHost.RegisterScene(0, Boot);
        EngineHost.RegisterScene(2, MainMenu);
        EngineHost.RegisterScene(3, Match);
        EngineHost.RegisterScene(4, Practice);
    }
}
