/*
 * Inspector entry pairing a theme name with its sprite for SkinChanger.
 */
using System;
using UnityEngine;

[Serializable]
public struct SkinLine
{
    [SerializeField] public string name;
    [SerializeField] public Sprite sprite;
}
