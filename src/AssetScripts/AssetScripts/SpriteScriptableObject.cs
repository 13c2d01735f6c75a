/*
 * Defines a Unity asset holding one sprite, creatable from the editor's Create menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "ScriptableObjects/SpriteObject", order = 1)]
public class SpriteScriptableObject : ScriptableObject
{
    public Sprite sprite;
}
