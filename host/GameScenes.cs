// The game scenes, Game and GameFase2, and their prefabs (../shared/SCENES.md).
using UnityEngine;

public static partial class Scenes
{
    static void Game(bool aSec)
    {
    }
}
