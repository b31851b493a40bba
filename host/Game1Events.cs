using UnityEngine;
using static Kit;

/// <summary>Game1's random events: the queue that draws them and their spawners on the table.</summary>
public static partial class Scenes
{
    static void RandomEvents()
    {
        Obj(Panel + "/RandomEventControler");
    }
}
