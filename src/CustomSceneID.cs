/*
 * Holds tuning values set in the Inspector. When IsEditorSceneData is on, Awake fills
 * EditorSceneID from the assets under Resources/SceneData/LevelData. The object then survives
 * scene loads.
 */
using UnityEngine;

/// <summary>
/// add to any obj, can change scene Id
/// </summary>
public class CustomSceneID : MonoBehaviour
{
    /// <summary>
    /// 是否编辑器界面
    /// </summary>
    public bool IsEditorScene;

    /// <summary>
    /// 编辑器场景ID
    /// </summary>
    public int[] EditorSceneID;

    /// <summary>
    /// 编辑器场景刷新时的下标
    /// </summary>
    /// <value>The index.</value>
    [HideInInspector]public int index;

    public bool IsEditorSceneData;

    public float PitchStart;

    public float GoldSpeed = 1.0f;

    public float GoldDistance = 10.0f;

    public float PostionOffset = 5.0f;

    public float PitchEnd = 3.0f;

    public float PitchInterval = 0.1f;

    public float PitchTime = 0.5f;

    void Awake()
    {
        
        if (IsEditorSceneData) {
            Object[] objs = Resources.LoadAll("SceneData/LevelData");
            EditorSceneID = new int[objs.Length];
            for (int i = 0, count = objs.Length; i < count; i++) {
                if (null != objs[i]) {
                    // The first five characters of each asset's ToString text are parsed as an id.
                    // A shorter string throws in Substring, and a non-numeric prefix throws in
                    // int.Parse. A null entry leaves 0 in its slot.
                    string levelName = objs[i].ToString().Substring(0,5);
                    EditorSceneID[i] = (int.Parse(levelName));
                    
                }
            }
        }
    }

    void Start() {
        DontDestroyOnLoad(gameObject);
    }
}
