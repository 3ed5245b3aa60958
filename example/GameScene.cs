/*
 * Build is the one entry point: it registers prefabs, a font and sound clips with Resources under
 * the paths scripts load, then creates the scene objects with their children, tags and components.
 * Make is the only place a GameObject is constructed, and it sets parent, tag and active state.
 * Panel is the shortcut for panels whose script needs only label children. Find resolves slash
 * paths, such as the ones Program reads from input, back to objects.
 */
using UnityEngine;

/// <summary>
/// Builds in code the scene that Unity would load: registered prefabs, the hero, the camera,
/// the UI panels, the managers, an NPC, the Shop/Skill/Map objects and two enemies.
/// Children come before the script that looks them up; the hero comes before the UI.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Each name is registered as "Sounds/" + name, the same path SoundManager.PlayAudio loads
    /// from, so any name passed to PlayAudio must appear in this list.
    /// </summary>
    static readonly string[] sounds = { "attack1", "attack2", "attack3", "skill1", "ice_attack",
        "skill3_1", "skill3_2", "skill3_3", "skill3_4", "Die", "PlayerHurt" };

    /// <summary>
    /// The parent is set before SetActive, so an object made with active false under an active
    /// parent is still inactive in the hierarchy. Passing a null tag leaves the default tag
    /// untouched.
    /// </summary>
    public static GameObject Make(string name, GameObject parent = null, string tag = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        if (tag != null) go.tag = tag;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Registers go under path and returns it unchanged, so a call can be chained straight into
    /// AddComponent, as with Skill1 and HurtEffect below.
    /// </summary>
    static GameObject Prefab(string path, GameObject go)
    {
        Resources.Register(path, go);
        return go;
    }

    /// <summary>
    /// The object is named after T, for example "InventoryPopups". The labels are made before T is
    /// added so that T's Awake can find them, as InventoryPopups and EquipPopups do with
    /// transform.Find.
    /// </summary>
    static GameObject Panel<T>(params string[] labels) where T : MonoBehaviour, new()
    {
        GameObject go = Make(typeof(T).Name);
        foreach (string label in labels) Make(label, go).AddComponent<UILabel>();
        go.AddComponent<T>();
        return go;
    }

    /// <summary>
    /// A root object by name, then children by name, or by index where a part is a number.
    /// </summary>
    public static GameObject Find(string path)
    {
        // Example: "ShopItem/PriceSprite/PriceValue" takes the root ShopItem, then finds
        // PriceSprite, then PriceValue. "UIController/0" takes the first child, Hit.
        string[] parts = path.Split('/');
        Transform t = null;
        foreach (GameObject go in Host.Objects)
        {
            // Only root objects match the first part, and the first match in Host.Objects wins.
            // The root "Map" trigger is therefore found, never UIController's child "Map".
            if (go.transform.parent == null && go.name == parts[0])
            {
                t = go.transform;
                break;
            }
        }
        // Once a name is not found, t becomes null, the loop stops and the method returns null.
        for (int i = 1; i < parts.Length && t != null; i++)
        {
            int index;
            t = int.TryParse(parts[i], out index) ? t.GetChild(index) : t.Find(parts[i]);
        }
        return t == null ? null : t.gameObject;
    }

    public static void Build()
    {
        // 预设体和资源
        GameObject hpBar = Make("HpBar");
        // The slider sits on the child Bg rather than on the root. Enemy.TakeDamage relies on this
        // when it destroys the slider's parent to remove the whole bar.
        hpBar.AddComponent<UIFollowTarget>();
        Make("Bg", hpBar).AddComponent<UISlider>();
        Prefab("Prefabs/UI/HpBar", hpBar);
        GameObject hud = Make("HudText");
        hud.AddComponent<UIFollowTarget>();
        hud.AddComponent<HUDText>();
        Prefab("Prefabs/UI/HudText", hud);
        GameObject shopItem = Make("ShopItem");
        Make("Buy", shopItem).AddComponent<UIButton>();
        Make("Name", shopItem).AddComponent<UILabel>();
        // PriceValue is nested two levels deep: ShopItem/PriceSprite/PriceValue.
        Make("PriceValue", Make("PriceSprite", shopItem)).AddComponent<UILabel>();
        Make("Icon", shopItem).AddComponent<UISprite>();
        shopItem.AddComponent<ShopItemUI>();
        Prefab("Prefabs/City/ShopItem", shopItem);
        Prefab("Prefabs/Skill1", Make("Skill1")).AddComponent<ParticleSystem>();
        Prefab("Prefabs/HurtEffect", Make("HurtEffect")).AddComponent<ParticleSystem>();
        Resources.Register("Font/normal", new Font());
        foreach (string clip in sounds) Resources.Register("Sounds/" + clip, new AudioClip(clip));

        // 特效（PlayerAttack.Awake 中隐藏）和主角
        Make("BloodHand");
        Make("skill2fire");
        Make("skill3fire");
        // The "Player" tag is how Program finds the hero, both for touch targets and for position
        // reports.
        GameObject player = Make("Player", null, "Player");
        // This creates AttackEffect0 to AttackEffect3, each with a ParticleSystem.
        for (int i = 0; i < 4; i++) Make("AttackEffect" + i, player).AddComponent<ParticleSystem>();
        foreach (string child in new[] { "skill2", "skill2down", "skill31", "skill32", "skill33", "skill34" })
            Make(child, player, null, false);
        Make("HurtPoint", player);
        // The point sits 2 units above the hero's origin.
        Make("HudTextPoint", player).transform.localPosition = new Vector3(0, 2, 0);
        Animator anim = player.AddComponent<Animator>();
        // Each event ties an animation name to a method name. Skill2 gets two events and Skill3
        // gets four, PlaySE3_1 to PlaySE3_4, one for each of its hits.
        anim.AddEvent("Attack", "PlayAE1", "0.5,0.2");
        anim.AddEvent("Skill1", "PlaySE1", "0.1,0.2");
        anim.AddEvent("Skill2", "PlaySE2Up", "0.1,0.2");
        anim.AddEvent("Skill2", "PlaySE2Down", "0.1,0.2");
        for (int i = 1; i <= 4; i++) anim.AddEvent("Skill3", "PlaySE3_" + i, "0.1,0.2");
        player.AddComponent<Rigidbody>();
        player.AddComponent<ThirdController>();
        player.AddComponent<ThirdAnimator>();
        player.AddComponent<ThirdInput>();
        // PlayerAttack is added last, after the children and the Animator it may look up.
        player.AddComponent<PlayerAttack>();

        GameObject camera = Make("Main Camera", null, "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<ThirdCamera>();

        // UI
        Make("HpManager").AddComponent<HpManager>();
        GameObject ui = Make("UIController");
        GameObject hit = Make("Hit", ui);
        // The alpha starts at 0, so any later rise is reported by Program.Snapshot as a flash.
        hit.AddComponent<UISprite>().alpha = 0;
        hit.AddComponent<TweenAlpha>();
        Make("Map", ui, null, false);
        Make("SceneLoad", ui, null, false);
        ui.AddComponent<UIController>();
        GameObject blood = Make("BloodScreen");
        blood.AddComponent<UISprite>().alpha = 0;
        blood.AddComponent<TweenAlpha>();
        blood.AddComponent<BloodScreen>();
        GameObject head = Make("PlayerHead");
        Make("Level_Label", head).AddComponent<UILabel>();
        Make("HP_Label", Make("HP_ProgressBar", head).AddComponent<UISlider>().gameObject).AddComponent<UILabel>();
        Make("MP_Label", Make("MP_ProgressBar", head).AddComponent<UISlider>().gameObject).AddComponent<UILabel>();
        head.AddComponent<PlayerHead>();
        GameObject menu = Make("Mainmenu");
        foreach (string btn in new[] { "Backpack_Btn", "Skill_Btn", "Task_Btn", "System_Btn" })
            Make(btn, menu).AddComponent<UIButton>();
        menu.AddComponent<Mainmenu>();
        GameObject state = Make("PlayerStateSystem");
        Make("ExpValue", Make("Exp_Fg", Make("Exp_Label", state)).AddComponent<UISlider>().gameObject).AddComponent<UILabel>();
        foreach (string stat in new[] { "Attack", "Defense", "Level", "Power" })
            Make(stat + "Value", Make(stat + "_Label", state)).AddComponent<UILabel>();
        state.AddComponent<PlayerStateSystem>();
        GameObject shop = Make("ShopUI");
        Make("Grid", Make("ScrollView", shop)).AddComponent<UIGrid>();
        Make("CloseBtn", shop).AddComponent<UIButton>();
        shop.AddComponent<ShopUI>();
        Panel<PlayerBackpack>("Coin", "Content");
        Panel<PlayerEquipment>();
        Panel<PlayerTask>();
        Panel<TaskUI>("Content");
        Panel<SkillUI>();
        Panel<Died>();
        Panel<SystemPanel>();
        Panel<TranscriptSystem>();
        // The label names match the ones InventoryPopups.Awake looks up; EquipPopups on the next
        // line needs three more.
        Panel<InventoryPopups>("Name", "Price");
        Panel<EquipPopups>("Name", "Price", "Hp", "Attack", "Defense");

        // 管理器
        GameObject sound = Make("SoundManager");
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundManager>();
        Make("EnemyManager").AddComponent<EnemyManager>();
        NPCManager npcs = Make("NPCManager").AddComponent<NPCManager>();
        // The materials are assigned after AddComponent, so NPCManager.Awake has already run
        // without them.
        npcs.gantan = new Material("gantan");
        npcs.wenhao1 = new Material("wenhao1");
        npcs.wenhao2 = new Material("wenhao2");
        Make("SkillManager").AddComponent<SkillManager>();
        Make("TaskManager").AddComponent<TaskManager>();

        // NPC、商店、技能、地图和敌人
        GameObject npc = Make("1001", null, "NPC");
        npc.transform.position = new Vector3(10, 0, 10);
        GameObject marker = Make("Marker", npc);
        Make("Task", marker).AddComponent<MeshRenderer>();
        marker.AddComponent<LookAtCamera>();
        // The Shop, Skill and Map triggers stand at three corners around the origin and are told
        // apart by their tags.
        Make("Shop", null, "Shop").transform.position = new Vector3(-10, 0, 10);
        Make("Skill", null, "Skill").transform.position = new Vector3(-10, 0, -10);
        Make("Map", null, "Map").transform.position = new Vector3(10, 0, -10);
        for (int i = 1; i <= 2; i++)
        {
            // 一个在主角前方，一个在后方
            GameObject enemy = Make("Enemy" + i);
            // Enemy1 stands at z = 2 and Enemy2 at z = -2.
            enemy.transform.position = new Vector3(0, 0, i == 1 ? 2 : -2);
            enemy.AddComponent<Enemy>();
        }
    }
}
