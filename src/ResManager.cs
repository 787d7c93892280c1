using System.Collections;
using UnityEngine;

/// <summary>
/// Loads the game's prefabs, sprites and animations from Resources.
/// </summary>
public class ResManager
{
    private const string PREFAB_PATH = "Prefabs/";
    private const string SPRITE_PATH = "Sprites/";
    private const string ANIM_PATH = "Anims/";

    private static ResManager _instance;

    public static ResManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ResManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Assets load on demand, so there is nothing to wait for here.
    /// </summary>
    public IEnumerator Init()
    {
        yield break;
    }

    /// <summary>
    /// A new instance of the prefab.
    /// </summary>
    public GameObject LoadPrefab(string name)
    {
        return GameObject.Instantiate(Resources.Load<GameObject>(PREFAB_PATH + name));
    }

    public Sprite LoadSprite(string name)
    {
        return Resources.Load<Sprite>(SPRITE_PATH + name);
    }

    public RuntimeAnimatorController LoadAnim(string name)
    {
        return Resources.Load<RuntimeAnimatorController>(ANIM_PATH + name);
    }
}
