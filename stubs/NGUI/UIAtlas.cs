// Stands in for NGUI's UIAtlas: a named atlas (Object.name) and the names of the sprites it holds.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    public class Sprite
    {
        public string name;
    }

    public List<string> spriteNames = new List<string>();

    // The sprite with that name, or null when the atlas lacks it.
    public Sprite GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name) || !spriteNames.Contains(name))
        {
            return null;
        }
        // Each call makes a new Sprite; NGUI returns the atlas's stored one.
        Sprite sprite = new Sprite();
        sprite.name = name;
        return sprite;
    }
}
