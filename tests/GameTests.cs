/*
 * Scene-level tests that drive the game through its own components. Each test calls Load,
 * sometimes naming the "Dungeon" scene, then feeds input strings to Frame or calls game methods
 * directly. Frame takes axis settings such as "Vertical=1", key names, "+"-prefixed keys and
 * "touch:" targets. Results are checked through label text read with Text, panel visibility read
 * with Shown, and the game's singletons. Save tests write Json files under folder and call Load
 * again to check what the next start restores.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : SceneTest
{
    [Fact]
    public void StartsWithDefaultsWithoutASave()
    {
        Load();
        Assert.Equal("9", Text("PlayerHead/Level_Label"));
        Assert.Equal("260/260", Text("PlayerHead/HP_ProgressBar/HP_Label"));
        Assert.Equal("240/240", Text("PlayerHead/MP_ProgressBar/MP_Label"));
        Assert.Equal("1466", Text("PlayerStateSystem/Power_Label/PowerValue"));
        Assert.Equal(10000, PlayerInfo.Instance.Coin);
        Assert.Empty(InventoryItemList.Instance.inventoryItemList);
        Assert.False(Cursor.visible);
    }

    [Fact]
    public void LoadsTheSavedPlayerInventoryAndPose()
    {
        Load();
        // Item 1001 raises full HP by 50, which the reload shows as 260/310; it counts as worn
        // only once both IsDressed and the Helmet slot are set before saving.
        InventoryManager.Instance.AddInventoryItem(InventoryManager.Instance.inventoryDict[1001]);
        InventoryItem helmet = InventoryItemList.Instance.inventoryItemList[0];
        helmet.IsDressed = true;
        PlayerInfo.Instance.Helmet = helmet;
        PlayerInfo.Instance.Coin = 500;
        // Two sideways steps move the hero off the origin, so the pose check can tell a restored
        // position from the default one.
        Frame("Horizontal=1");
        Frame("Horizontal=1");
        Vector3 pose = Player.transform.position;
        GameManager.Instance.SaveData();

        Load();
        Assert.Equal(500, PlayerInfo.Instance.Coin);
        Assert.Equal("260/310", Text("PlayerHead/HP_ProgressBar/HP_Label"));
        Assert.Equal(pose, Player.transform.position);
        // 读档后的装备在槽位里，脱下时减去的正是穿上时加的
        Assert.Equal(1001, PlayerInfo.Instance.Helmet.Inventory.Id);
        // Unequipping after the reload checks that the helmet bonus is counted once: 310 - 50 =
        // 260.
        PlayerInfo.Instance.Helmet = null;
        Assert.Equal(260, PlayerInfo.Instance.FullHp);
        Assert.Equal(2, PlayerInfo.Instance.Defense);

        // 没有玩家存档时，穿着的装备加在写死的属性上（此时头像还没订阅）
        File.Delete(Path.Combine(folder, "Player.Json"));
        Load();
        Assert.Equal("260/310", Text("PlayerHead/HP_ProgressBar/HP_Label"));
        PlayerInfo.Instance.Helmet = null;
        Assert.Equal(260, PlayerInfo.Instance.FullHp);

        // 存档里空着的槽位不留读档前穿的装备
        helmet = InventoryItemList.Instance.inventoryItemList[0];
        helmet.IsDressed = false;
        GameManager.Instance.SaveData();
        PlayerInfo.Instance.Helmet = helmet;
        Load();
        Assert.Null(PlayerInfo.Instance.Helmet);
        PlayerInfo.Instance.Helmet = null;
        Assert.Equal(260, PlayerInfo.Instance.FullHp);
    }
}

public class MoveTests : SceneTest
{
    [Fact]
    public void AxesMoveTheHeroRelativeToTheCameraAndShiftRuns()
    {
        Load();
        // Two walking frames give exactly 0.08 along z, so with the default camera, forward input
        // is world +z.
        Frame("Vertical=1");
        Frame("Vertical=1");
        Assert.Equal(new Vector3(0, 0, 0.08f), Player.transform.position);

        Frame("+LeftShift", "Vertical=1");
        // This frame is not measured, so the step taken next comes after the frame in which Shift
        // went down; a running step is 0.16 in z.
        Frame("Vertical=1");
        Vector3 before = Player.transform.position;
        Frame("Vertical=1");
        Assert.Equal(0.16f, Player.transform.position.z - before.z, 3);

        Frame("LeftShift");
        // Mouse X maps one to one onto camera yaw (see the camera test), so after a 90 degree turn
        // forward input moves the hero along +x with almost no z.
        Frame("Mouse X=90");
        before = Player.transform.position;
        Frame("Vertical=1");
        Frame("Vertical=1");
        Vector3 step = Player.transform.position - before;
        Assert.True(step.x > 0.07f && Mathf.Abs(step.z) < 0.001f, step.ToString());
    }

    [Fact]
    public void AnOpenPanelStopsTheHero()
    {
        Load();
        // The hero moves in the first frame and M opens a panel in the second; from the third
        // frame on, the position must stay put and walking must stop.
        Frame("Vertical=1");
        Frame("M", "Vertical=1");
        Frame("Vertical=1");
        Vector3 stopped = Player.transform.position;
        Frame("Vertical=1");
        Frame("Vertical=1");
        Assert.Equal(stopped, Player.transform.position);
        Assert.False(Player.GetComponent<ThirdAnimator>().IsWalk);
    }
}

public class CameraTests : SceneTest
{
    [Fact]
    public void MousePitchesWithinLimitsYawsAndTheCameraFollows()
    {
        Load();
        Transform camera = Camera.main.transform;
        // Pitch is clamped: Mouse Y of -100 pins it at 25 degrees and +100 pins it at 8, while
        // Mouse X=30 yields a yaw of exactly 30.
        Frame("Mouse Y=-100");
        Assert.Equal(25, camera.eulerAngles.x, 2);
        Frame("Mouse Y=100");
        Assert.Equal(8, camera.eulerAngles.x, 2);
        Frame("Mouse X=30");
        Assert.Equal(30, camera.eulerAngles.y, 2);

        Player.transform.position = new Vector3(0, 0, 10);
        // Thirty frames let the camera settle at its follow offset of 5.7 up and 7 behind, turned
        // by the 30 degree yaw: about (-3.5, 5.7, 3.94) for a hero at (0, 0, 10).
        for (int i = 0; i < 30; i++) Frame();
        Vector3 expected = Quaternion.Euler(0, 30, 0) * new Vector3(0, 5.7f, -7) + new Vector3(0, 0, 10);
        Assert.True(Vector3.Distance(expected, camera.position) < 0.01f, camera.position.ToString());
    }
}

public class PanelTests : SceneTest
{
    [Fact]
    public void KeysToggleTheirPanelsAndShowTheCursor()
    {
        Load();
        // Each pair is a key and the panel it toggles; opening any of them shows the cursor, and
        // closing it hides the cursor again.
        string[,] keys = { { "M", "PlayerStateSystem" }, { "I", "PlayerBackpack" }, { "U", "PlayerEquipment" }, { "O", "PlayerTask" } };
        for (int i = 0; i < keys.GetLength(0); i++)
        {
            Frame(keys[i, 0]);
            Assert.True(Shown(keys[i, 1]));
            Assert.True(Cursor.visible);
            Frame(keys[i, 0]);
            Assert.False(Shown(keys[i, 1]));
            Assert.False(Cursor.visible);
        }

        // The panel is opened through the menu button. The first Escape closes it and sets
        // isAllHide; the second, with nothing open, shows the system panel; M then hides that
        // panel.
        GameScene.Find("Mainmenu/Task_Btn").SendMessage("OnClick");
        Assert.True(Shown("PlayerTask"));
        Frame("Escape");
        Assert.False(Shown("PlayerTask"));
        Assert.True(GameManager.Instance.isAllHide);
        Frame("Escape");
        Assert.True(Shown("SystemPanel"));
        Frame("M");
        Assert.False(Shown("SystemPanel"));
    }

    [Fact]
    public void EscapeOpensTheTranscriptPanelInADungeon()
    {
        // In the dungeon, Escape with nothing open shows the transcript panel instead of the
        // system panel, and a second Escape closes it.
        Load("Dungeon");
        Frame("Escape");
        Assert.True(Shown("TranscriptSystem"));
        Assert.False(Shown("SystemPanel"));
        Frame("Escape");
        Assert.False(Shown("TranscriptSystem"));
    }
}

public class ShopTests : SceneTest
{
    /// <summary>
    /// Gives the index of the first item, in the dictionary's enumeration order, that matches; the
    /// shop grid's rows are named by that index, which Click relies on.
    /// </summary>
    static int Row(System.Func<Inventory, bool> which)
    {
        return InventoryManager.Instance.inventoryDict.Values.ToList().FindIndex(i => which(i));
    }

    static void Click(int row)
    {
        GameScene.Find("ShopUI/ScrollView/Grid/" + row + "/Buy").SendMessage("OnClick");
    }

    [Fact]
    public void SpaceAtTheShopOpensItWithTheBackpackAndBuyingPays()
    {
        Load();
        // Space with the shop touched opens it, together with the backpack, by the next frame; the
        // grid holds one row per known item.
        Frame("Space", "touch:Shop");
        Frame();
        Assert.True(Shown("ShopUI"));
        Assert.True(Shown("PlayerBackpack"));
        Assert.Equal(InventoryManager.Instance.inventoryDict.Count, GameScene.Find("ShopUI/ScrollView/Grid").transform.childCount);

        // The player starts with 10000 coins, so any item priced up to 10000 can be bought. Buying
        // takes its price, adds one undressed item and updates the backpack's coin and content
        // labels.
        int cheap = Row(i => i.Price <= 10000);
        Inventory bought = InventoryManager.Instance.inventoryDict.Values.ElementAt(cheap);
        Assert.Equal("10000", Text("PlayerBackpack/Coin"));
        Click(cheap);
        Assert.Equal(10000 - bought.Price, PlayerInfo.Instance.Coin);
        Assert.Same(bought, InventoryItemList.Instance.inventoryItemList.Single().Inventory);
        Assert.False(InventoryItemList.Instance.inventoryItemList[0].IsDressed);
        Assert.Equal((10000 - bought.Price).ToString(), Text("PlayerBackpack/Coin"));
        Assert.Equal(bought.Name, Text("PlayerBackpack/Content"));

        GameScene.Find("ShopUI/CloseBtn").SendMessage("OnClick");
        Assert.False(Shown("ShopUI"));
        Assert.False(Cursor.visible);
    }

    [Fact]
    public void ATooDearItemOrAFullBackpackKeepsTheCoin()
    {
        Load();
        Frame("Space", "touch:Shop");
        Frame();
        // An item dearer than 10000 is refused: coin and backpack stay as they were, and the Hit
        // sprite shows at alpha 1, then starts fading on the next frame.
        Click(Row(i => i.Price > 10000));
        Assert.Equal(10000, PlayerInfo.Instance.Coin);
        Assert.Empty(InventoryItemList.Instance.inventoryItemList);
        Assert.Equal(1, GameScene.Find("UIController/Hit").GetComponent<UISprite>().alpha);
        Frame();
        Assert.True(GameScene.Find("UIController/Hit").GetComponent<UISprite>().alpha < 1);

        // AddInventoryItem returns false once the backpack is full, which ends the loop; a
        // purchase after that must neither charge nor add anything.
        while (InventoryManager.Instance.AddInventoryItem(InventoryManager.Instance.inventoryDict.Values.First())) { }
        int count = InventoryItemList.Instance.inventoryItemList.Count;
        Click(Row(i => i.Price <= 10000));
        Assert.Equal(10000, PlayerInfo.Instance.Coin);
        Assert.Equal(count, InventoryItemList.Instance.inventoryItemList.Count);
    }

    [Fact]
    public void HoverShowsThePopupOfTheItemsKindAndOutOrClosingHidesIt()
    {
        Load();
        Frame("Space", "touch:Shop");
        Frame();
        // With the mouse at (1000, 600), the equipment popup is expected at local (40, 60, 0),
        // while the other popup stays at GameDefine.hidePoint.
        Input.mousePosition = new Vector3(1000, 600, 0);
        int equipment = Row(i => i.InventoryType == InventoryType.Equiment);
        int other = Row(i => i.InventoryType != InventoryType.Equiment);
        Transform equipPopups = EquipPopups.Instance.transform;
        Transform inventoryPopups = InventoryPopups.Instance.transform;

        GameScene.Find("ShopUI/ScrollView/Grid/" + equipment).SendMessage("OnHoverOver");
        Assert.Equal(new Vector3(40, 60, 0), equipPopups.localPosition);
        Assert.Equal(InventoryManager.Instance.inventoryDict.Values.ElementAt(equipment).Name, Text("EquipPopups/Name"));
        Assert.Equal(GameDefine.hidePoint, inventoryPopups.localPosition);
        GameScene.Find("ShopUI/ScrollView/Grid/" + equipment).SendMessage("OnHoverOut");
        Assert.Equal(GameDefine.hidePoint, equipPopups.localPosition);

        GameScene.Find("ShopUI/ScrollView/Grid/" + other).SendMessage("OnHoverOver");
        Assert.Equal(InventoryManager.Instance.inventoryDict.Values.ElementAt(other).Name, Text("InventoryPopups/Name"));
        Assert.NotEqual(GameDefine.hidePoint, inventoryPopups.localPosition);
        // Escape also hides an open item popup by moving it back to hidePoint.
        Frame("Escape");
        Assert.Equal(GameDefine.hidePoint, inventoryPopups.localPosition);
    }
}

public class NpcTests : SceneTest
{
    static Material Marker()
    {
        // The marker's material reflects the NPC's tasks: gantan while tasks are on offer, wenhao1
        // once one is accepted, wenhao2 once one is finished, and null with no tasks.
        return GameScene.Find("1001/Marker/Task").GetComponent<MeshRenderer>().material;
    }

    [Fact]
    public void SpaceAtTheNpcListsItsTasksOrOpensTheTaskPanelWhenOneIsFinished()
    {
        Load();
        List<Task> tasks = TaskManager.Instance.GetNPCTask(new List<Task>(), 1001);
        Assert.NotEmpty(tasks);
        Assert.Same(NPCManager.Instance.gantan, Marker());

        // With no finished task, Space lists the NPC's task names one per line in TaskUI; once one
        // is finished, Space opens the player's task panel instead.
        Frame("Space", "touch:1001");
        Assert.True(Shown("TaskUI"));
        Assert.Equal(string.Join("\n", tasks.Select(t => t.Name)), Text("TaskUI/Content"));
        Frame("Escape");

        // Indexing tasks[1] requires NPC 1001 to have at least two tasks; setting TaskState alone
        // is expected to refresh the marker.
        tasks[0].TaskState = TaskState.Accept;
        Assert.Same(NPCManager.Instance.wenhao1, Marker());
        tasks[1].TaskState = TaskState.Finish;
        Assert.Same(NPCManager.Instance.wenhao2, Marker());
        Frame("Space", "touch:1001");
        Assert.True(Shown("PlayerTask"));
        Assert.False(Shown("TaskUI"));
    }

    [Fact]
    public void TheMarkerFollowsSavedTasksAndHidesWithoutAny()
    {
        Load();
        // Tasks are first saved as all accepted, then an empty list is saved. Each reload follows
        // the file, so the marker switches to wenhao1 and then vanishes.
        foreach (Task task in TaskList.Instance.taskList) task.TaskState = TaskState.Accept;
        GameManager.Instance.SaveTask();
        Load();
        Assert.Same(NPCManager.Instance.wenhao1, Marker());

        TaskList.Instance.taskList.Clear();
        GameManager.Instance.SaveTask();
        Load();
        Assert.Null(Marker());
    }
}

public class TrainerAndMapTests : SceneTest
{
    [Fact]
    public void SpaceAtTheTrainerOpensSkillsAndTouchingTheMapShowsIt()
    {
        Load();
        // A touch alone does not open the trainer's skills; Space plus the touch does, while the
        // map needs only the touch.
        Frame("touch:Skill");
        Assert.False(Shown("SkillUI"));
        Frame("Space", "touch:Skill");
        Assert.True(Shown("SkillUI"));
        Frame("Escape");
        Frame("touch:Map");
        Assert.True(GameScene.Find("UIController/Map").activeSelf);
    }
}

public class CombatTests : SceneTest
{
    static UISlider Bar(string enemy)
    {
        Transform target = GameScene.Find(enemy).transform;
        // Each enemy has two followers under HpManager. The one without HUDText holds the HP bar,
        // whose Bg slider value is the HP fraction.
        return HpManager.Instance.GetComponentsInChildren<UIFollowTarget>()
            .Single(f => f.target == target && f.GetComponent<HUDText>() == null)
            .transform.Find("Bg").GetComponent<UISlider>();
    }

    [Fact]
    public void AClickHitsTheEnemyInFrontWhichDiesAtZero()
    {
        Load();
        // 动画事件的参数 "0.5,0.2" 与系统的小数点写法无关
        CultureInfo culture = CultureInfo.CurrentCulture;
        // de-DE reads a comma as the decimal mark; the original culture is put back right after
        // the single frame that needs it.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        Frame("Mouse0");
        CultureInfo.CurrentCulture = culture;
        // The click lunges the hero 0.5 forward and takes 0.025 off Enemy1's bar; Enemy2, not in
        // front, is untouched.
        Assert.Equal(0.5f, Player.transform.position.z, 4);
        Assert.Equal(0.975f, Bar("Enemy1").value, 4);
        Assert.Equal(1f, Bar("Enemy2").value);
        Assert.Equal(1, SoundManager.Instance.GetComponent<AudioSource>().played.Count(c => c.name == "attack1"));

        // A bar of 0.975 out of 100 HP leaves 97.5, so this exact damage must kill Enemy1,
        // removing it from the scene, from the enemy list and from the HP bars.
        GameScene.Find("Enemy1").SendMessage("TakeDamage", new float[] { 97.5f, 0, 0 });
        Assert.Null(GameScene.Find("Enemy1"));
        Assert.Single(EnemyManager.Instance.enemyList);
        Assert.Single(HpManager.Instance.GetComponentsInChildren<UISlider>());
    }

    [Fact]
    public void SkillsHitByTheirFormulasAndRanges()
    {
        Load();
        ThirdAnimator animator = Player.GetComponent<ThirdAnimator>();
        // 技能1：(30 + 0) / 3 + 5 * 0.1 = 10.5，前后都打到
        animator.UpdateSkill1();
        // Each 10.5 hit takes 0.105 off a 100 HP bar: 1 - 0.105 = 0.895. Right after a skill
        // CheckAttack is false; two frames later it is true again.
        Assert.Equal(0.895f, Bar("Enemy1").value, 4);
        Assert.Equal(0.895f, Bar("Enemy2").value, 4);
        Assert.False(animator.CheckAttack());
        Frame();
        Frame();
        Assert.True(animator.CheckAttack());
        // 技能2：上挑和下劈各 20 / 2 + 0.5 = 10.5，只打前方
        animator.UpdateSkill2();
        // Two hits of 10.5 land on Enemy1 only: 0.895 - 0.21 = 0.685.
        Assert.Equal(0.685f, Bar("Enemy1").value, 4);
        Assert.Equal(0.895f, Bar("Enemy2").value, 4);
        // 技能3：四段各 40 / 4 + 0.5 = 10.5，周围都打到
        animator.UpdateSkill3();
        // Four hits of 10.5 land on both: 0.685 - 0.42 = 0.265 and 0.895 - 0.42 = 0.475.
        Assert.Equal(0.265f, Bar("Enemy1").value, 4);
        Assert.Equal(0.475f, Bar("Enemy2").value, 4);
    }
}

public class DamageTests : SceneTest
{
    [Fact]
    public void DamageLowersHpFlashesAndAtZeroOpensTheDeathPanel()
    {
        Load("Dungeon");
        ThirdAnimator animator = Player.GetComponent<ThirdAnimator>();
        // Ten damage takes HP from 260 to 250, flashes the blood screen at alpha 1 and shows "10"
        // as the player's floating text.
        animator.TakeDamage(10);
        Assert.Equal("250/260", Text("PlayerHead/HP_ProgressBar/HP_Label"));
        Assert.Equal(1, BloodScreen.Instance.GetComponent<UISprite>().alpha);
        Assert.Equal("10", ThirdController.Instance.hudText.texts.Last());
        Assert.False(Shown("Died"));

        // While the scene-load panel is active, damage is ignored.
        UIController.Instance.sceneLoad.SetActive(true);
        animator.TakeDamage(10);
        Assert.Equal(250, PlayerInfo.Instance.Hp);
        UIController.Instance.sceneLoad.SetActive(false);

        // 300 exceeds the remaining 250, so HP clamps at 0, the Died panel opens and "Die" is the
        // last sound played.
        animator.TakeDamage(300);
        Assert.Equal("0/260", Text("PlayerHead/HP_ProgressBar/HP_Label"));
        Assert.True(Shown("Died"));
        Assert.Equal("Die", SoundManager.Instance.GetComponent<AudioSource>().played.Last().name);
    }
}

public class StatsTests : SceneTest
{
    [Fact]
    public void ExpLevelsUpAndEquipmentChangesStatsAndPower()
    {
        Load();
        PlayerInfo info = PlayerInfo.Instance;
        // Exp 500 stays at level 9, while 1200 reaches level 11 with 150 of 600 toward the next
        // level; the level-up shows HP as 280/300.
        info.Exp = 500;
        Assert.Equal(9, info.Level);
        info.Exp = 1200;
        Assert.Equal(11, info.Level);
        Assert.Equal("150/600", Text("PlayerStateSystem/Exp_Label/Exp_Fg/ExpValue"));
        Assert.Equal("11", Text("PlayerHead/Level_Label"));
        Assert.Equal("280/300", Text("PlayerHead/HP_ProgressBar/HP_Label"));

        Load();
        // HP set below zero clamps at 0.
        info.Hp = 300;
        info.Hp = -5;
        Assert.Equal(0, info.Hp);
        // Weapon 1002 adds its Attack to the base 5 and raises power from 1466 to 1966. Equipping
        // the same item again must not add twice, and removing it restores 5 and 1466.
        InventoryItem weapon = new InventoryItem { Inventory = InventoryManager.Instance.inventoryDict[1002] };
        info.Weapon = weapon;
        Assert.Equal(5 + weapon.Inventory.Attack, info.Attack);
        Assert.Equal("1966", Text("PlayerStateSystem/Power_Label/PowerValue"));
        info.Weapon = weapon;
        Assert.Equal(5 + weapon.Inventory.Attack, info.Attack);
        info.Weapon = null;
        Assert.Equal(5, info.Attack);
        Assert.Equal(1466, info.Power);
    }
}

public class SaveTests : SceneTest
{
    /// <summary>
    /// The five Json files SaveData is expected to write in folder; the dungeon test below shows
    /// that Position.Json is skipped there.
    /// </summary>
    static readonly string[] files = { "Player.Json", "Inventory.Json", "Skill.Json", "Task.Json", "Position.Json" };

    [Fact]
    public void SaveDataWritesFiveFilesTheReadersRestoreAndDeleteRemoves()
    {
        Load();
        GameManager game = GameManager.Instance;
        // No save exists before this test's first SaveData.
        Assert.False(game.HasData());
        InventoryManager.Instance.AddInventoryItem(InventoryManager.Instance.inventoryDict[1005]);
        SkillList.Instance.skillList[0].Level = 4;
        TaskList.Instance.taskList[0].TaskState = TaskState.Finish;
        PlayerInfo.Instance.Coin = 123;
        game.SaveData();
        Assert.All(files, f => Assert.True(File.Exists(Path.Combine(folder, f))));
        Assert.True(game.HasData());

        // State is wiped in memory before the readers run, so the asserts can pass only if they
        // restore it from the files. Reading the skills must also point PlayerAttack's Skill1 at
        // the list entry itself.
        PlayerInfo.Instance.Coin = 0;
        InventoryItemList.Instance.inventoryItemList.Clear();
        game.ReadPlayer();
        game.ReadInventory();
        game.ReadSkill();
        game.ReadTask();
        Assert.Equal(123, PlayerInfo.Instance.Coin);
        Assert.Equal(1005, InventoryItemList.Instance.inventoryItemList.Single().Inventory.Id);
        Assert.Equal(4, PlayerAttack.Instance.Skill1.Level);
        Assert.Same(SkillList.Instance.skillList[0], PlayerAttack.Instance.Skill1);
        Assert.True(PlayerTask.Instance.HasTaskFinish(TaskList.Instance.taskList[0].NpcId));

        game.DeleteData();
        Assert.All(files, f => Assert.False(File.Exists(Path.Combine(folder, f))));
        Assert.False(game.HasData());
        // After DeleteData, ReadInventory finds no file and leaves the backpack empty.
        game.ReadInventory();
        Assert.Empty(InventoryItemList.Instance.inventoryItemList);
    }

    [Fact]
    public void OutsideTheCityThePoseIsNeitherSavedNorRestored()
    {
        // A dungeon save writes no Position.Json, and a dungeon load ignores the city pose saved
        // just before, leaving the hero at the origin.
        Load("Dungeon");
        GameManager.Instance.SaveData();
        Assert.False(File.Exists(Path.Combine(folder, "Position.Json")));

        Load();
        Player.transform.position = new Vector3(3, 0, 3);
        GameManager.Instance.SaveData();
        Load("Dungeon");
        Assert.Equal(Vector3.zero, Player.transform.position);
    }
}

public class PauseTests : SceneTest
{
    [Fact]
    public void PauseStopsInputAndShowsTheCursor()
    {
        Load();
        // Pausing shows the cursor and blocks both the M key and movement; unpausing hides the
        // cursor and M works again.
        GameManager.Instance.IsPause = true;
        Assert.True(Cursor.visible);
        Frame("M");
        Frame("Vertical=1");
        Frame("Vertical=1");
        Assert.False(Shown("PlayerStateSystem"));
        Assert.Equal(Vector3.zero, Player.transform.position);

        GameManager.Instance.IsPause = false;
        Assert.False(Cursor.visible);
        Frame("M");
        Assert.True(Shown("PlayerStateSystem"));
    }
}
