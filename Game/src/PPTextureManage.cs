using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sprites out of the texture atlases in Resources: the sprite named name of atlas "atlas" is the
/// Resources Sprite "&lt;atlas&gt;/&lt;name&gt;". Loaded sprites are kept for later calls.
/// </summary>
public class PPTextureManage
{
    private static PPTextureManage instance;

    public static PPTextureManage getInstance()
    {
        if (instance == null)
        {
            instance = new PPTextureManage();
        }
        return instance;
    }

    private readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

    /// <summary>
    /// Null when the atlas has no such sprite.
    /// </summary>
    public Sprite LoadAtlasSprite(string atlas, string name)
    {
        string path = atlas + "/" + name;
        Sprite sprite;
        if (!sprites.TryGetValue(path, out sprite))
        {
            sprite = Resources.Load<Sprite>(path);
            if (sprite != null)
            {
                sprites[path] = sprite;
            }
        }
        return sprite;
    }
}
