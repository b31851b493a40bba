using UnityEngine;
using static Kit;

/// <summary>Game1's random events: the queue that draws them and their spawners on the table.</summary>
public static partial class Scenes
{
    static void RandomEvents()
    {
        const string queue = Panel + "/RandomEventControler";
        var events = Add<BaseEventQueue>(queue);
        events.m_UIRoot = Add<BaseMenu>(queue + "/Board");
        events.m_uiLogo = Sprite(queue + "/Board/Logo", "");
        events.m_uiNumber = Label(queue + "/Board/Number");
        Add<RandomEventControler>(queue);
        foreach (var name in new[] { "Lightning", "Tornado", "MushRoomUp", "MushRoomExplode", "CloverIn", "CloverRotate", "Bird", "PigIn", "PigDown" })
        {
            Sound("3DSound/RandomEventSound/" + name);
        }

        Coin[] items = Items();
        Spawner<TimeBornControlerMgr>(RandomEventBase.EventType.Lightning, LightningStrike(), 6, 3, 5);
        Spawner<BaseControlerManager>(RandomEventBase.EventType.Tornado, Tornado(), 2, 1, 1);
        Spawner<BaseControlerManager>(RandomEventBase.EventType.Murshroom, Mushroom(items), 6, 3, 5);
        Spawner<BaseControlerManager>(RandomEventBase.EventType.Fans, CloverFans(), 4, 1, 2);
        Spawner<TimeBornControlerMgr>(RandomEventBase.EventType.Brid, Bird(items), 3, 1, 2);
        Spawner<BaseControlerManager>(RandomEventBase.EventType.BigHead, PigHead(), 1, 1, 1);
    }

    /// <summary>An event's spawner: its template is copied to MIN..MAX of its points across the table.</summary>
    static void Spawner<T>(RandomEventBase.EventType type, GameObject template, int points, int min, int max) where T : BaseControlerManager
    {
        string path = Table3D + "/RandomEvent/" + type;
        var spawner = Add<T>(path);
        spawner.m_eType = type;
        spawner.m_clsControlerTemplate = template;
        spawner.MIN_NUMBER = min;
        spawner.MAX_NUMBER = max;
        for (int i = 0; i < points; i++)
        {
            Obj(path + "/Point" + (i + 1)).transform.position = new Vector3(-0.6f + 1.2f * i / System.Math.Max(1, points - 1), 0.1f, 0.4f + 0.2f * (i % 2));
        }
    }

    /// <summary>A strike: its effect plays the "Lightning" clip while its collider grows and clears items.</summary>
    static GameObject LightningStrike()
    {
        GameObject go = Prefab("LightningStrike");
        go.AddComponent<Collider>();
        go.AddComponent<Lightning>();
        Clips(Obj("Prefabs/LightningStrike/Effect"), ("Lightning", 0.5f));
        return go;
    }

    /// <summary>A tornado: enters, rotates and leaves; its wind zone spins and lifts items.</summary>
    static GameObject Tornado()
    {
        GameObject go = Prefab("Tornado");
        Clips(go, ("Enter", 1f), ("Rotation", 4f), ("Out", 1f));
        go.AddComponent<TornadoControler>();
        Add<Rigidbody>("Prefabs/Tornado/Wind").useGravity = false;
        Add<Collider>("Prefabs/Tornado/Wind");
        Add<Tornado>("Prefabs/Tornado/Wind");
        return go;
    }

    /// <summary>A mushroom: grows, bursts and drops its draw (power-up coins 0-4, coins 6-9, the bonus 10).</summary>
    static GameObject Mushroom(Coin[] items)
    {
        GameObject go = Prefab("Mushroom");
        Clips(go, ("GrowUp", 1f));
        var mushroom = go.AddComponent<Mushroom>();
        mushroom.g_clsBurstEffectBornPoint = Obj("Prefabs/Mushroom/BurstPoint").transform;
        mushroom.g_clsBurstEffectBornPoint.localPosition = new Vector3(0, 0.2f, 0);
        mushroom.m_lstBurstParticle = Particle("MushroomBurst");
        mushroom.m_clsCoinTemp = new Coin[11];
        for (int i = 0; i < 11; i++) mushroom.m_clsCoinTemp[i] = items[0];
        for (int i = 0; i <= 4; i++) mushroom.m_clsCoinTemp[i] = items[(int)Coin.ItemType.Lightning_Coin + i];
        mushroom.m_clsCoinTemp[10] = items[(int)Coin.ItemType.Bonus];
        return go;
    }

    /// <summary>A clover fan: grows, rotates and falls; its blades push items away.</summary>
    static GameObject CloverFans()
    {
        GameObject go = Prefab("CloverFans");
        Clips(go, ("Grow", 1f), ("Rotate", 3f), ("Fall", 1f));
        go.AddComponent<CloverFansControl>();
        Add<Collider>("Prefabs/CloverFans/Fan");
        Add<CloverFans>("Prefabs/CloverFans/Fan");
        return go;
    }

    /// <summary>A bird: flies in with coins on its hooks, drops them onto the table and flies off.</summary>
    static GameObject Bird(Coin[] items)
    {
        GameObject go = Prefab("Bird");
        Clips(go, ("Enter", 1f), ("Drop", 0.5f), ("Out", 1f));
        var bird = go.AddComponent<BirdControler>();
        bird.m_objTagTemplate = items[0].gameObject;
        bird.m_EntHookList = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            bird.m_EntHookList[i] = Obj("Prefabs/Bird/Hook" + (i + 1)).transform;
            bird.m_EntHookList[i].localPosition = new Vector3(-0.2f + 0.2f * i, 0.6f, 0);
        }
        return go;
    }

    /// <summary>The pig head: falls in, shakes the table as it lands, and leaves.</summary>
    static GameObject PigHead()
    {
        GameObject go = Prefab("PigHead");
        Clips(go, ("Enter", 1f), ("Shock", 1f), ("Out", 1f));
        go.AddComponent<PigHeadFallControler>();
        return go;
    }
}
