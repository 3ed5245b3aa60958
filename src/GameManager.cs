/*
 * A plain C# singleton, created lazily on first access to Instance, that coordinates UI panels and
 * save files. Panels register under a name with AddUIForm. SetActivity hides all of them and then
 * reopens at most one main panel plus one companion, showing or hiding the cursor to match. The
 * save and read methods move PlayerInfo, InventoryItemList, SkillList, TaskList and PlayerData to
 * and from one indented JSON file each under streamingAssetsPath. Each read falls back to a
 * default or empty state when its file is missing.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

/// <summary>
/// 游戏管理类
/// </summary>
public class GameManager
{

    /// <summary>
    /// 控制所有面板的开关
    /// </summary>
    public Dictionary<string, GameObject> uiForms = new Dictionary<string, GameObject>();

    /// <summary>
    /// This is an ordinary object held in a static field, so a scene change does not destroy it.
    /// Reset is what empties its panel table.
    /// </summary>
    private static GameManager _Instance;

    private bool isPause;

    /// <summary>
    /// True whenever the last SetActivity call found no registered panel under its name argument.
    /// </summary>
    public bool isAllHide = true;

    private string sceneName;

    public int transcriptID = 1;

    public static GameManager Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new GameManager();
            }
            return _Instance;
        }
    }

    /// <summary>
    /// 是否已暂停
    /// </summary>
    public bool IsPause
    {
        get
        {
            return isPause;
        }
        set
        {
            isPause = value;
            // Pausing shows the cursor and resuming hides it. If no UIController exists yet, only
            // the flag changes.
            if (isPause)
            {
                if (UIController.Instance == null) return;
                UIController.Instance.ShowCursor();
            }
            else
            {
                if (UIController.Instance == null) return;
                UIController.Instance.HideCursor();
            }
        }
    }

    public string SceneName
    {
        get
        {
            // The active scene is read again on every get, so the cached field is never out of
            // date when it is returned.
            if (sceneName != SceneManager.GetActiveScene().name)
            {
                sceneName = SceneManager.GetActiveScene().name;
            }
            return sceneName;
        }
    }

    /// <summary>
    /// 设置激活关闭状态的方法
    /// </summary>
    /// <param name="name">激活的场景</param>
    /// <param name="other">需要同时显示的物体</param>
    public void SetActivity(string name = "",string other = "")
    {
        // Every registered panel is hidden first, so at most the two requested panels end up
        // active. For example, SetActivity("PlayerBackpack") hides everything, then reopens the
        // backpack and shows the cursor.
        foreach (KeyValuePair<string,GameObject> item in uiForms)
        {
            item.Value.SetActive(false);
            if (item.Key == "PlayerBackpack")
            {
                // The backpack panel also gets its own SetFalse call, on top of being deactivated.
                item.Value.GetComponent<PlayerBackpack>().SetFalse();
            }
        }

        GameObject value;

        if (uiForms.TryGetValue(name, out value))
        {
            value.SetActive(true);
            UIController.Instance.ShowCursor();
            isAllHide = false;
        }
        else
        {
            // When the name is not registered, no main panel stays open, so the cursor is hidden
            // and isAllHide is set.
            UIController.Instance.HideCursor();
            isAllHide = true;
        }

        // The companion panel is opened on its own terms and changes neither the cursor nor
        // isAllHide.
        if (uiForms.TryGetValue(other, out value))
        {
            value.SetActive(true);
        }
    }

    public void AddUIForm(string name,GameObject gameObject)
    {
        // A duplicate name is ignored, so the first object registered under a name is the one that
        // stays.
        if (!uiForms.ContainsKey(name))
        {
            uiForms.Add(name, gameObject);
        }
    }

    /// <summary>
    /// 保存数据
    /// </summary>
    public void SaveData()
    {
        // The position is captured and written only in the City scene. In any other scene,
        // Position.Json keeps whatever was saved last. The player is located by its Player tag and
        // the camera through Camera.main.
        if(SceneName == "City")
        {
            Transform trans = GameObject.FindGameObjectWithTag("Player").transform;
            PlayerData.Instance.position = trans.position;
            PlayerData.Instance.rotation = trans.rotation;
            PlayerData.Instance.cRotation = Camera.main.transform.rotation;
            SavePosition();
        }
        SaveInventory();
        SavePlayer();
        SaveTask();
        SaveSkill();
    }

    /// <summary>
    /// 重置UI，通关副本之后调用
    /// </summary>
    public void Reset()
    {
        // Clearing the table drops panels from the scene being left, so panels must register
        // again. Setting IsPause through the property also hides the cursor.
        uiForms.Clear();
        IsPause = false;
    }

    /// <summary>
    /// Each data set has its own fixed file. HasData, the read methods and DeleteData all rely on
    /// these same paths.
    /// </summary>
    string JsonPlayerPath() { return Application.streamingAssetsPath + "/Player.Json"; }
    string JsonInventoryPath() { return Application.streamingAssetsPath + "/Inventory.Json"; }
    string JsonSkillPath() { return Application.streamingAssetsPath + "/Skill.Json"; }
    string JsonTaskPath() { return Application.streamingAssetsPath + "/Task.Json"; }
    string JsonPositionPath() { return Application.streamingAssetsPath + "/Position.Json"; }

    /// <summary>
    /// 存储玩家数据
    /// </summary>
    public void SavePlayer()
    {
        if(!File.Exists(JsonPlayerPath()))
        {
            File.Create(JsonPlayerPath()).Close();
        }
        // Passing true to ToJson produces indented JSON. The whole singleton is serialized, not a
        // copy of selected fields.
        string json = JsonUtility.ToJson(PlayerInfo.Instance,true);
        File.WriteAllText(JsonPlayerPath(),json);
    }

    /// <summary>
    /// 存储背包数据
    /// </summary>
    public void SaveInventory()
    {
        if (!File.Exists(JsonInventoryPath()))
        {
            File.Create(JsonInventoryPath()).Close();
        }
        string json = JsonUtility.ToJson(InventoryItemList.Instance, true);
        File.WriteAllText(JsonInventoryPath(), json);
    }

    /// <summary>
    /// 存储技能数据
    /// </summary>
    public void SaveSkill()
    {
        if(!File.Exists(JsonSkillPath()))
        {
            File.Create(JsonSkillPath()).Close();
        }
        string json = JsonUtility.ToJson(SkillList.Instance, true);
        File.WriteAllText(JsonSkillPath(), json);
    }

    /// <summary>
    /// 储存任务数据
    /// </summary>
    public void SaveTask()
    {
        if (!File.Exists(JsonTaskPath()))
        {
            File.Create(JsonTaskPath()).Close();
        }
        string json = JsonUtility.ToJson(TaskList.Instance, true);
        File.WriteAllText(JsonTaskPath(), json);
        Debug.Log("数据存储成功");
    }

    /// <summary>
    /// 储存游戏玩家位置信息
    /// </summary>
    public void SavePosition()
    {
        if (!File.Exists(JsonPositionPath()))
        {
            File.Create(JsonPositionPath()).Close();
        }
        string json = JsonUtility.ToJson(PlayerData.Instance, true);
        File.WriteAllText(JsonPositionPath(), json);
        Debug.Log("数据存储成功");
    }

    /// <summary>
    /// 读取玩家数据
    /// </summary>
    public void ReadPlayer()
    {
        if (!File.Exists(JsonPlayerPath()))
        {
            // With no save file, the player gets default values. Otherwise the parsed data is
            // passed to Init, and the existing PlayerInfo.Instance object is kept.
            PlayerInfo.Instance.Init();
            return;
        }
        string json = File.ReadAllText(JsonPlayerPath());
        PlayerInfo playerInfo = JsonUtility.FromJson<PlayerInfo>(json);
        PlayerInfo.Instance.Init(playerInfo);
    }

    /// <summary>
    /// 读取背包数据
    /// </summary>
    public void ReadInventory()
    {
        if (!File.Exists(JsonInventoryPath()))
        {
            // A missing file empties the bag. A present file replaces the list reference with the
            // one parsed from JSON.
            InventoryItemList.Instance.inventoryItemList.Clear();
            return;
        }
        string json = File.ReadAllText(JsonInventoryPath());
        InventoryItemList itemList = JsonUtility.FromJson<InventoryItemList>(json);
        InventoryItemList.Instance.inventoryItemList = itemList.inventoryItemList;
    }

    /// <summary>
    /// 读取技能数据
    /// </summary>
    public void ReadSkill()
    {
        if(!File.Exists(JsonSkillPath()))
        {
            // The parsed list is stored in SkillList and also passed to SkillManager, so both
            // start from the same data.
            SkillManager.Instance.InitSkill();
            return;
        }
        string json = File.ReadAllText(JsonSkillPath());
        SkillList skills = JsonUtility.FromJson<SkillList>(json);
        SkillList.Instance.skillList = skills.skillList;
        SkillManager.Instance.InitSkill(skills.skillList);
    }

    /// <summary>
    /// 读取任务数据
    /// </summary>
    public void ReadTask()
    {
        if (!File.Exists(JsonTaskPath()))
        {
            // Only a missing file calls TaskManager.InitTask. A loaded file just replaces the task
            // list.
            TaskManager.Instance.InitTask();
            return;
        }
        string json = File.ReadAllText(JsonTaskPath());
        TaskList taskList = JsonUtility.FromJson<TaskList>(json);
        TaskList.Instance.taskList = taskList.taskList;
    }

    /// <summary>
    /// 读取位置数据
    /// </summary>
    /// <returns>是否读取成功</returns>
    public bool ReadPosition()
    {
        if (!File.Exists(JsonPositionPath()))
        {
            return false;
        }
        string json = File.ReadAllText(JsonPositionPath());
        // Unlike the other reads, this replaces the PlayerData.Instance object itself. When the
        // file is missing, it returns false and leaves the current PlayerData untouched.
        PlayerData.Instance = JsonUtility.FromJson<PlayerData>(json);
        return true;
    }

    /// <summary>
    /// 判断存档是否有数据
    /// </summary>
    /// <returns>是否有数据</returns>
    public bool HasData()
    {
        // Only Player.Json is checked. Any other missing file is handled later by its read
        // method's fallback.
        if (!File.Exists(JsonPlayerPath()))
        {
            return false;
        }
        return true;
    }
    

    /// <summary>
    /// 删除存档数据
    /// </summary>
    public void DeleteData()
    {
        // File.Delete does not throw for a file that does not exist, so a partial save is removed
        // without errors.
        File.Delete(JsonPlayerPath());
        File.Delete(JsonInventoryPath());
        File.Delete(JsonPositionPath());
        File.Delete(JsonSkillPath());
        File.Delete(JsonTaskPath());
    }
}
