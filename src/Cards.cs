/*
 * Looks up card sprites by name and can copy one into a texture of its own. The name map is filled
 * in Start, so lookups made before then find nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class Cards : MonoBehaviour {

    [SerializeField]
    Sprite[] cardSprites;

    Dictionary<string, Sprite> CardDictionary = new Dictionary<string, Sprite>();

    // Use this for initialization
    void Start ()
    {
        for (int i = 0; i < cardSprites.Length; i++)
        {
            // Two sprites with the same name make Add throw ArgumentException.
            CardDictionary.Add(cardSprites[i].name, cardSprites[i]);
        }
    }

    public Sprite GetSpriteOfName(string name)
    {
        if (CardDictionary.ContainsKey(name))
        {
            return CardDictionary[name];
        }
        return null;
    }

    public Texture2D GetTextureOfName(string name)
    {
        Sprite _sp = GetSpriteOfName(name);
        // An unknown name gives a null sprite and a NullReferenceException here. The pixel copy
        // also needs the sprite's texture to be readable.
        Texture2D _tex =  new Texture2D((int)_sp.rect.width, (int)_sp.rect.height);
        Color[] pixels =
            _sp.texture.GetPixels(
                (int)_sp.textureRect.x, 
                (int)_sp.textureRect.y, 
                (int)_sp.textureRect.width, 
                (int)_sp.textureRect.height );

        _tex.SetPixels(pixels);
        _tex.Apply();
        return _tex;
    }

}
