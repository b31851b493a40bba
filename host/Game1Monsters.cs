using UnityEngine;
using static Kit;

/// <summary>Game1's monster stand, the emergency event's puppets and their panel.</summary>
public static partial class Scenes
{
    /// <summary>The monsters in the order of their award families (Jewel, Rabbit_Ear, ... Cactus); the last three are summoned.</summary>
    static readonly string[] s_monsters = { "Cabbage", "Clover", "Mushroom", "Radishi", "Callalily", "Corpse", "Anana", "Jasmine", "Cactus" };

    /// <summary>An animation with the clips a script plays (length in seconds, negative loops).</summary>
    static Animation Clips(GameObject go, params (string name, float length)[] clips)
    {
        var animation = go.AddComponent<Animation>();
        foreach (var clip in clips) animation.clips[clip.name] = clip.length;
        return animation;
    }

    /// <summary>A one-shot effect template: its particle plays for half a second.</summary>
    static ParticleContrl Particle(string name)
    {
        GameObject go = Prefab(name);
        go.AddComponent<ParticleSystem>().duration = 0.5f;
        return go.AddComponent<ParticleContrl>();
    }

    /// <summary>A scene sound that scripts play in place or copy (it stays after playing).</summary>
    static AudioEffect Sound(string path)
    {
        Add<AudioSource>(path);
        var sound = Add<AudioEffect>(path);
        sound.m_bPlayOnWake = false;
        return sound;
    }

    /// <summary>The rotating stand with ten slots, the monster templates and the hit bands.</summary>
    static void Monsters(Coin[] items)
    {
        var effects = new ParticleContrl[(int)Coin.MagicEffect.None];
        for (int i = 0; i < effects.Length; i++) effects[i] = Particle("Hit_" + (Coin.MagicEffect)i);
        GameObject smoke = Prefab("VenomSmoke");
        Add<AudioSource>("3DSound/NPCSound/Dead");

        var monsters = new GameObject[s_monsters.Length];
        for (int i = 0; i < monsters.Length; i++)
        {
            Add<AudioSource>("3DSound/NPCSound/" + s_monsters[i]);
            GameObject go = Prefab("Npc_" + s_monsters[i]);
            go.AddComponent<Collider>();
            Clips(go, ("State1", -1f), ("State2", -1f), ("State3", -1f), ("Attacked", 0.5f), ("Dead", 1f));
            var npc = go.AddComponent<NPCControl>();
            npc.m_AnimObj = npc.m_RootObject = go;
            npc.m_strAudioName = s_monsters[i];
            npc.m_eAwardType = (Coin.ItemType)(1 + 3 * i);
            npc.m_NpcAwardObj = items[(int)npc.m_eAwardType].gameObject;
            for (int k = 0; k < npc.AwardTexture.Length; k++) npc.AwardTexture[k] = new Texture { name = "Award_" + (npc.m_eAwardType + k) };
            npc.m_lstParticleContrl = effects;
            npc.m_objVenomSmokeEffect = smoke;
            monsters[i] = go;
        }

        const string stand = Table3D + "/NpcSubstrate";
        var substrate = Add<NpcSubstrateCtrl>(stand);
        substrate.transform.position = new Vector3(0, 0.2f, 1.6f);
        substrate.BaseNpcObject = new GameObject[6];
        substrate.AdvNpcObject = new GameObject[3];
        System.Array.Copy(monsters, substrate.BaseNpcObject, 6);
        System.Array.Copy(monsters, 6, substrate.AdvNpcObject, 0, 3);
        for (int i = 0; i < 10; i++)
        {
            GameObject box = Obj(stand + "/AIBox" + (i + 1));
            box.tag = "NPCStandPos";
            box.AddComponent<Collider>();
            box.AddComponent<NPCStandPosEvent>().BoxID = i;
            double angle = i * System.Math.PI / 5;
            box.transform.localPosition = new Vector3(0.8f * (float)System.Math.Sin(angle), 0, -0.8f * (float)System.Math.Cos(angle));
        }
        var bornPoint = Add<NPCBornPointEvent>(Table3D + "/NpcBornPoint");
        bornPoint.m_clsNpcSubstrateCtrl = substrate;
        bornPoint.gameObject.AddComponent<Collider>();

        // five bands of 0.5 across the table, the middle one around the launcher (x = 0)
        Add<AttackResultDetection>(Table3D + "/AttackResultDetection");
        for (int i = 1; i <= 6; i++)
        {
            Obj(Table3D + "/AttackResultDetection/AIDetectionPoint" + i).transform.position = new Vector3(-1.75f + 0.5f * i, 0, 0.8f);
        }
        Obj(Table3D + "/AwardBronPoint/AICenter").transform.position = new Vector3(0, 0.5f, 0.6f);
    }

    /// <summary>The emergency event: puppet templates (in NPC_ICON_TYPE order), their timer and the finishing line.</summary>
    static void Puppets()
    {
        GameObject timer = Prefab("NpcTimer");
        timer.AddComponent<NpcEventTimer>();
        Label("Prefabs/NpcTimer/Time");
        ParticleContrl burst = Particle("PuppetBurst");

        var puppets = new NpcPuppet[9];
        for (int i = 0; i < puppets.Length; i++)
        {
            var type = (EmergencyEventControler.NPC_ICON_TYPE)i;
            GameObject go = Prefab("Puppet_" + type);
            go.tag = "puppet";
            go.AddComponent<Rigidbody>();
            go.AddComponent<Collider>();
            var puppet = go.AddComponent<NpcPuppet>();
            puppet.m_eNpcType = type;
            puppet.m_EntCenterPoint = Obj("Prefabs/Puppet_" + type + "/Center").transform;
            puppet.m_ObjTimerTemplate = timer.GetComponent<NpcEventTimer>();
            puppet.m_clsParticleDestory = burst;
            puppets[i] = puppet;
        }
        Obj(Table3D + "/NPCTimerEvent").GetComponent<NPCPuppetFactroy>().m_lstNpcPuppet = puppets;
        GameObject line = Obj(Table3D + "/NPCTimerEvent/FinishingLine");
        line.AddComponent<Collider>();
        line.transform.position = new Vector3(0, 0, -0.3f);
    }

    /// <summary>The emergency event's bar (icon, countdown, detail button) and its detail dialog.</summary>
    static void EmergencyPanel()
    {
        const string root = Panel + "/EmergencyEventControler";
        Add<EmergencyEventControler>(root);
        Add<BaseMenu>(root + "/EmergencyPanle");
        Sprite(root + "/EmergencyPanle/IconPanel/ItemCoin", "");
        Label(root + "/EmergencyPanle/Label_Number");
        Button(root + "/EmergencyPanle/Show_Detial_Button", "UI_Detail");
        Add<EmergencyDialog>(root + "/InfomationDialog");
        Label(root + "/InfomationDialog/Label_Mission_Info");
        Label(root + "/InfomationDialog/Label_Award_Info");
        Button(root + "/InfomationDialog/Close_Button", "UI_Close");
        Sprite(root + "/InfomationDialog/BG", "UI_Dialog_BG");
        Park(root + "/InfomationDialog");
    }
}
