// Stand-in for 2D Toolkit (tk2d): sprites that show one name of a sprite collection (the art is
// blank placeholders), a sprite animator that plays a clip by name, and the camera's resolution
// overrides. Only the members the scripts call, and what the host reads to print the screen.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData
{
    public List<string> spriteNames = new List<string>();
}

public class tk2dSprite : MonoBehaviour
{
    public tk2dSpriteCollectionData Collection;
    public int spriteId;

    public int GetSpriteIdByName(string name)
    {
        int id = Collection.spriteNames.IndexOf(name);
        if (id < 0) Debug.LogError("tk2dSpriteCollection: no sprite named " + name);
        return id;
    }

    public void SetSprite(string name) { spriteId = GetSpriteIdByName(name); }

    public string CurrentSpriteName { get { return spriteId >= 0 ? Collection.spriteNames[spriteId] : null; } }
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    public string CurrentClip { get; private set; }
    public void Play(string name) { CurrentClip = name; }
    public void Stop() { CurrentClip = null; }
}

public class tk2dCameraResolutionOverride
{
    public enum AutoScaleMode { None, FitHeight }
    public AutoScaleMode autoScaleMode;
}

public class tk2dCamera : MonoBehaviour
{
    public tk2dCameraResolutionOverride[] resolutionOverride = { new tk2dCameraResolutionOverride() };
}
