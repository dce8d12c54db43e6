/*
 * A serializable help book menu entry: a graphic prefab plus localization keys for the title and
 * content.
 */
using System;
using UnityEngine;

[Serializable]
public struct HelpBookMenuItemVO
{
    public GameObject graphicPrefab;
    public string TitleLocaKey;
    public string ContentLocaKey;
}
